/*
 * Holds scene references for one list button in the XML tool, filled in through the inspector.
 */
using UnityEngine;

/// <summary>
/// XML工具的列表按钮：文字、选中遮罩、对应的条目编号
/// </summary>
public class BtnClass : MonoBehaviour
{
    public GameObject label;
    public GameObject ban;
    public int id;
}
