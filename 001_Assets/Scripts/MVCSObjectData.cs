/*
 * Component that holds per-object data, its ResLoader and its pool entry; of these, MVCSPool
 * assigns only poolVO.
 */
using CoolFramework;
using UnityEngine;

/// <summary>
/// 挂在生成的界面物体上：创建时传入的数据、加载它的资源加载器、所属的对象池
/// </summary>
public class MVCSObjectData : MonoBehaviour
{
    public object data;
    public ResLoader resLoader;
    public MVCSPoolVO poolVO;
}
