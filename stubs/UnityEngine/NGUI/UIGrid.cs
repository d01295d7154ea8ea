// NGUI stand-in: UIGrid and UITable lay out their children's localPosition (grid: fixed cells of
// cellWidth x cellHeight, maxPerLine per line; table: rows stacked by their widgets' heights).
using System.Collections.Generic;
using UnityEngine;

public partial class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical, CellSnap }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive;
    public bool repositionNow;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            var t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public virtual void Reposition()
    {
        repositionNow = false;
        int x = 0, y = 0;
        // Children go in sibling order with no sorting and no pivot offset; NGUI's UIGrid can sort
        // them and shift the whole block by its pivot.
        foreach (var t in GetChildList())
        {
            Vector3 pos = t.localPosition;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            else if (arrangement == Arrangement.Horizontal) { pos.x = cellWidth * x; pos.y = 0f - cellHeight * y; }
            else { pos.x = cellWidth * y; pos.y = 0f - cellHeight * x; }
            t.localPosition = pos;
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }

    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}

public partial class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            var t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public void Reposition()
    {
        repositionNow = false;
        var list = GetChildList();
        int cols = columns > 0 ? columns : 1;
        float y = 0f;
        for (int row = 0; row * cols < list.Count; ++row)
        {
            float x = 0f, rowHeight = 0f;
            for (int c = 0; c < cols && row * cols + c < list.Count; ++c)
            {
                var t = list[row * cols + c];
                var w = t.GetComponent<UIWidget>();
                t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
                // Each row advances by its own widths, so columns need not line up; NGUI's UITable
                // makes each column as wide as its widest cell.
                x += (w != null ? w.width : 0) + padding.x * 2f;
                rowHeight = Mathf.Max(rowHeight, w != null ? w.height : 0);
            }
            y -= rowHeight + padding.y * 2f;
        }
    }

    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}
