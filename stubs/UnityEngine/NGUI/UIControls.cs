// NGUI stand-in: the value controls UIInput, UIProgressBar, UISlider, UIScrollBar, UIToggle, UIPopupList:
// each holds its value; a change of value fires its onChange list with the control as `current` (a progress bar or slider only while active).
using System.Collections.Generic;
using UnityEngine;

public partial class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (mValue == value) return;
            mValue = value;
            if (label == null) label = GetComponentInChildren<UILabel>(true);
            if (label != null) label.text = value;
            Fire(onChange);
        }
    }

    /// <summary>What the Enter key does: fires onSubmit (the player's `type` sets value and then submits).</summary>
    public void Submit() { Fire(onSubmit); }

    void Fire(List<EventDelegate> list)
    {
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = null; }
    }
}

public partial class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            // NGUI notifies only for an active control: a hidden one is not the user's to change
            if (current != null || !gameObject.activeInHierarchy) return;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = null; }
        }
    }

    public virtual void ForceUpdate() { }
}

public partial class UISlider : UIProgressBar { }

public partial class UIScrollBar : UISlider { }

public partial class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;

    public bool value { get { return mIsActive; } set { Set(value); } }

    public void Set(bool state)
    {
        if (mIsActive == state) return;
        mIsActive = state;
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = null; }
    }

    void OnClick() { if (enabled) value = !value; }
}

public partial class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (current != null) return;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = null; }
        }
    }

    public void AddItem(string text) { items.Add(text); }
}
