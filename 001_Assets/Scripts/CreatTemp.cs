using UnityEngine;

/// <summary>
/// XML工具的“新建模板”场景脚本：要编辑的模板名
/// </summary>
public class CreatTemp : MonoBehaviour
{
    public static string TEMPNAME = "";
}
