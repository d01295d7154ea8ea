// NGUI stand-in: UIRect, UIWidget, UIBasicSprite, UISprite, UITexture and the atlases: the widgets hold
// their values (color, alpha, size, depth, sprite name, fill amount, atlas); nothing is drawn.
using UnityEngine;

public abstract partial class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public partial class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    protected Color mColor = Color.white;
    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth;
    protected Pivot mPivot = Pivot.Center;
    protected Material mMat;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = value; } }
    public virtual int height { get { return mHeight; } set { mHeight = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
    public virtual Material material { get { return mMat; } set { mMat = value; } }

    public void SetDimensions(int w, int h) { width = w; height = h; }
    public virtual void MakePixelPerfect() { }

    /// <summary>Fits the box collider on this object to the widget's rectangle.</summary>
    public void ResizeCollider()
    {
        var box = GetComponent<BoxCollider>();
        if (box == null) return;
        float px = (int)mPivot % 3 * 0.5f, py = 1f - (int)mPivot / 3 * 0.5f;
        box.center = new Vector3((0.5f - px) * mWidth, (0.5f - py) * mHeight, box.center.z);
        box.size = new Vector3(mWidth, mHeight, 0f);
    }
}

public abstract partial class UIBasicSprite : UIWidget
{
    protected float mFillAmount = 1f;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public partial class UISprite : UIBasicSprite
{
    INGUIAtlas mAtlas;
    string mSpriteName;

    public INGUIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public partial class UITexture : UIBasicSprite
{
    Texture mTexture;
    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

/// <summary>What a sprite draws from: the old atlas component and the newer atlas asset.</summary>
public partial interface INGUIAtlas { }

public partial class UIAtlas : MonoBehaviour, INGUIAtlas { }

public partial class NGUIAtlas : ScriptableObject, INGUIAtlas { }
