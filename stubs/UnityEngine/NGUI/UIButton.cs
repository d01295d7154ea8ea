// NGUI stand-in: UIButton: its onClick list fires on a click while it is enabled; the sprite names
// it holds are put on the sprite of its target (normalSprite shows at rest).
using System.Collections.Generic;
using UnityEngine;

public partial class UIButton : MonoBehaviour
{
    public static UIButton current;

    public GameObject tweenTarget;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mIsEnabled = true;
    string mNormalSprite;
    string mPressedSprite;

    /// <summary>Off, the button takes no touch at all: NGUI turns its collider off.</summary>
    public bool isEnabled
    {
        get { return enabled && takesTouch; }
        set
        {
            mIsEnabled = value;
            var col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
        }
    }
    internal bool takesTouch
    {
        get
        {
            var col = GetComponent<Collider>();
            return col != null ? col.enabled : mIsEnabled;
        }
    }

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            var sp = TargetSprite();
            if (sp != null) sp.spriteName = value;
        }
    }

    public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; } }

    UISprite TargetSprite()
    {
        var go = tweenTarget != null ? tweenTarget : gameObject;
        return go.GetComponent<UISprite>();
    }

    /// <summary>Delivers a click to this object (same as UIEventListener.Click); the player calls it.</summary>
    public void Click() { UICamera.Click(gameObject); }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
