// NGUI stand-in: UICamera, the event source. No raycast: events come from UICamera.Click (the player's `click`)
// and UICamera.Press (the player's `press`, `slide`, `drag`), sent as NGUI sends them, by message to the object's scripts.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public partial class UICamera : MonoBehaviour
{
    static readonly System.Collections.Generic.List<UICamera> list = new System.Collections.Generic.List<UICamera>();

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    public delegate void MoveDelegate(Vector2 delta);

    public partial class MouseOrTouch
    {
        public Vector2 pos { get { return Input.mousePosition; } }
    }

    static Camera mCurrentCamera;
    static readonly MouseOrTouch mMouse0 = new MouseOrTouch();

    public static MoveDelegate onMouseMove;
    public static GameObject currentObject;

    /// <summary>The camera of the current event; else the first event camera's, else the main camera.</summary>
    public static Camera currentCamera
    {
        get
        {
            if (mCurrentCamera != null) return mCurrentCamera;
            foreach (var ui in list)
                if (ui != null && ui.GetComponent<Camera>() != null) return ui.GetComponent<Camera>();
            return Camera.main;
        }
        set { mCurrentCamera = value; }
    }

    public static MouseOrTouch mouse0 { get { return mMouse0; } }

    /// <summary>Whether a touch reaches go: it is active, and no collider or button on it is disabled
    /// (a disabled collider takes no touch).</summary>
    public static bool TakesTouch(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        var col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return false;
        foreach (var b in go.GetComponents<UIButton>())
            if (!b.takesTouch) return false;
        return true;
    }

    /// <summary>A touch going down on go (OnPress(true)) or up (OnPress(false), then OnClick when it did not drag),
    /// sent to its scripts as the touch's events.</summary>
    public static void Press(GameObject go, bool pressed, bool click = true)
    {
        if (go == null || !go.activeInHierarchy) return;
        var prev = currentObject;
        currentObject = go;
        try
        {
            go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
            if (!pressed && click && go != null && go.activeInHierarchy)
                go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
        finally { currentObject = prev; }
    }

    /// <summary>One tap on go: OnPress(true), OnPress(false), OnClick to its scripts, unless it takes no touch.</summary>
    public static void Click(GameObject go)
    {
        if (!TakesTouch(go)) return;
        Press(go, true);
        Press(go, false);
    }
}
