// NGUI stand-in: UIPanel (alpha, depth, sorting order, clip region), UIScrollView (drag notifications,
// ResetPosition back to where it started) and SpringPanel (moves a scroll view to a target over frames).
using UnityEngine;

public partial class UIPanel : UIRect
{
    float mAlpha = 1f;
    int mDepth;
    int mSortingOrder;
    Vector2 mClipOffset = Vector2.zero;
    Vector4 mClipRange = Vector4.zero;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    /// <summary>The clip region's size, or the screen's when the panel does not clip.</summary>
    public Vector2 GetViewSize()
    {
        // This stub has no clipping mode, so any non-zero clip size counts as clipping; NGUI
        // decides by the panel's clipping setting.
        if (mClipRange.z > 0f || mClipRange.w > 0f) return new Vector2(mClipRange.z, mClipRange.w);
        return new Vector2(Screen.width, Screen.height);
    }
}

public partial class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public UIProgressBar verticalScrollBar;
    public UIProgressBar horizontalScrollBar;

    bool mStartSaved;
    Vector3 mStartPosition;
    Vector2 mStartClipOffset;

    UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Awake() { SaveStart(); }

    void SaveStart()
    {
        if (mStartSaved) return;
        mStartSaved = true;
        mStartPosition = transform.localPosition;
        var p = panel;
        if (p != null) mStartClipOffset = p.clipOffset;
    }

    /// <summary>Back to the top-left: where the view stood when it woke.</summary>
    public void ResetPosition()
    {
        SaveStart();
        var sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        transform.localPosition = mStartPosition;
        var p = panel;
        if (p != null) p.clipOffset = mStartClipOffset;
        UpdateScrollbars();
    }

    public void UpdatePosition() { UpdateScrollbars(); }

    void UpdateScrollbars()
    {
        // ForceUpdate is empty in this stub, so the bars' values stay as they are; NGUI's scroll
        // view sets them from its content bounds.
        if (verticalScrollBar != null) verticalScrollBar.ForceUpdate();
        if (horizontalScrollBar != null) horizontalScrollBar.ForceUpdate();
    }

    void OnDragStart() { if (onDragStarted != null) onDragStarted(); }
    void OnDragEnd() { if (onDragFinished != null) onDragFinished(); }
}

public partial class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        // This uses scaled time, so a timeScale of 0 stops the spring; NGUI's SpringPanel runs on
        // real time.
        float t = Mathf.Clamp01(strength * Time.deltaTime);
        Vector3 after = Vector3.Lerp(before, target, t);
        if ((after - target).sqrMagnitude < 0.01f) after = target;
        transform.localPosition = after;
        var p = GetComponent<UIPanel>();
        if (p != null)
        {
            Vector3 d = after - before;
            p.clipOffset = new Vector2(p.clipOffset.x - d.x, p.clipOffset.y - d.y);
        }
        if (after == target)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
