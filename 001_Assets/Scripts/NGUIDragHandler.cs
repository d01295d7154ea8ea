/*
 * Forwards NGUI drag start, move and end messages on this object to callbacks set from outside,
 * passing the stored data with each one; the end callback also gets UICamera.hoveredObject.
 */
using System;
using UnityEngine;

/// <summary>
/// 拖拽物体：把NGUI的拖拽消息（开始、移动、松开）转给热更界面设置的回调，回调带上 data
/// </summary>
public class NGUIDragHandler : MonoBehaviour
{
    public object data;
    public Action<object> OnDragDropStartHandler;
    public Action<Vector2, object> OnDragDropMoveHandler;
    // 松开时落在的物体
    public Action<GameObject, object> OnDragDropReleaseHandler;

    void OnDragStart()
    {
        OnDragDropStartHandler?.Invoke(data);
    }

    void OnDrag(Vector2 delta)
    {
        OnDragDropMoveHandler?.Invoke(delta, data);
    }

    void OnDragEnd()
    {
        OnDragDropReleaseHandler?.Invoke(UICamera.hoveredObject, data);
    }
}
