/*
 * Keeps an in-memory list of log lines and a status color for the log button. The last component
 * to run Awake becomes the static Instance that other code writes to. SetColor stores the color
 * and tints the button's widget.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏内日志面板：记下热更层的调试输出；日志按钮的颜色显示心跳（发出变红，收到回应变黄）
/// </summary>
public class DebugMessage : MonoBehaviour
{
    public static DebugMessage Instance;

    // 打开日志的按钮（出错时变色提示）
    public GameObject logBtn;
    public readonly List<string> lines = new List<string>();
    public Color color = Color.white;

    /// <summary>
    /// Creates a bare logBtn child with a UISprite when none is assigned, so SetColor always finds
    /// a UIWidget to tint.
    /// </summary>
    void Awake()
    {
        Instance = this;
        if (logBtn == null)
        {
            logBtn = new GameObject("logBtn");
            logBtn.transform.SetParent(transform, false);
            logBtn.AddComponent<UISprite>();
        }
    }

    void OnDestroy()
    {
        // Clears Instance only if it still points here, so destroying an older panel does not
        // remove a newer one.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void Print(string msg)
    {
        lines.Add(msg);
    }

    public void Error(string msg)
    {
        // Error lines go into the same list as Print lines, marked only by the "[error] " prefix.
        lines.Add("[error] " + msg);
    }

    // 清空按钮：清掉已记下的日志
    public void OnClear(GameObject btn)
    {
        lines.Clear();
    }

    public void SetColor(Color c)
    {
        color = c;
        // The button is tinted with the same color that is stored in the color field.
        logBtn.GetComponent<UIWidget>().color = c;
    }
}
