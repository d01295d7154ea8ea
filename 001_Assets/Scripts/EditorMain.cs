/*
 * Decides the XML tool's working directory once, when the class is first used. The XXGAME_WORK
 * environment variable wins; if it is unset or empty, a "work" folder under persistentDataPath is
 * used.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 编辑器工具（XML生成）的工作目录：取自设置 XXGAME_WORK，默认本次运行的数据目录下的 work 文件夹
/// </summary>
public static class EditorMain
{
    /// <summary>
    /// Computed once during static initialization, so later changes to the variable are not picked
    /// up.
    /// </summary>
    public static string WORKURL = GetWorkUrl();

    private static string GetWorkUrl()
    {
        string url = Environment.GetEnvironmentVariable("XXGAME_WORK");
        if (string.IsNullOrEmpty(url))
        {
            url = Path.Combine(Application.persistentDataPath, "work");
        }
        return url;
    }
}
