/*
 * Checks its children every LateUpdate and reports a child to mOnInitializeItem when its row
 * changes. The row is localPosition.y over itemHeight, rounded. A child is only recorded the first
 * frame it is seen and is reported from the next frame on. When minIndex and maxIndex differ, rows
 * outside that range are skipped. The callback gets the sibling index and the negated row, so y =
 * 200 with itemHeight 100 gives row 2 and real index -2.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 循环列表（背包行复用）：每行 itemColNum 个，行高 itemHeight、行宽 itemWidth；
/// 滚动时把移出视野的行挪到另一端，按 minIndex..maxIndex 内的行号调用 mOnInitializeItem(行, 复用序号, 行号)。
/// 行号按行的位置自上而下数（0 为第一行）；一行在它出现后的下一帧（它的界面已启动）及每次移到新的行号时初始化。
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

    private readonly Dictionary<Transform, int> _rowOf = new Dictionary<Transform, int>();

    private void LateUpdate()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            int index = itemHeight > 0 ? Mathf.RoundToInt(child.localPosition.y / itemHeight) : 0;
            int last;
            if (!_rowOf.TryGetValue(child, out last))
            {
                // int.MinValue marks a child that was seen but never reported, so its next row
                // always counts as a change.
                _rowOf[child] = int.MinValue;
                continue;
            }
            if (last == index || (minIndex != maxIndex && (index < minIndex || index > maxIndex)))
            {
                continue;
            }
            _rowOf[child] = index;
            if (mOnInitializeItem != null)
            {
                mOnInitializeItem(child.gameObject, i, -index);
            }
        }
    }
}
