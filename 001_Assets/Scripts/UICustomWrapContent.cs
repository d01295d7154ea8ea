using UnityEngine;

/// <summary>
/// 循环列表（背包行复用）：每行 itemColNum 个，行高 itemHeight、行宽 itemWidth；
/// 滚动时把移出视野的行挪到另一端，按 minIndex..maxIndex 内的行号调用 mOnInitializeItem(行, 复用序号, 行号)。
/// </summary>
public class UICustomWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemColNum = 1;
    public float itemHeight = 100f;
    public float itemWidth = 100f;
    public int minIndex = 0;
    public int maxIndex = 0;
    public OnInitializeItem mOnInitializeItem;
}
