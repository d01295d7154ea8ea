// NGUI stand-in: UILabel holds its text and style; its printed size is estimated from the text
// (each character a square of fontSize, lines wrapped at the width unless it resizes freely).
using UnityEngine;

public partial class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    string mText = "";
    int mFontSize = 16;
    Overflow mOverflow = Overflow.ShrinkContent;
    int mOverflowWidth;
    int mOverflowHeight;
    Color mEffectColor = Color.black;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; } }
    public int overflowWidth { get { return mOverflowWidth; } set { mOverflowWidth = value; } }
    public int overflowHeight { get { return mOverflowHeight; } set { mOverflowHeight = value; } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

    public Vector2 printedSize
    {
        get
        {
            if (string.IsNullOrEmpty(mText)) return Vector2.zero;
            int lines = 0, longest = 0;
            foreach (var line in mText.Split('\n'))
            {
                int w = line.Length * mFontSize;
                // Lines wrap at the widget width alone, and overflowWidth is only stored; NGUI
                // caps a freely resizing label at overflowWidth when it is set.
                if (mOverflow != Overflow.ResizeFreely && mWidth > 0 && w > mWidth)
                {
                    lines += Mathf.CeilToInt((float)w / mWidth);
                    w = mWidth;
                }
                else lines++;
                if (w > longest) longest = w;
            }
            return new Vector2(longest, lines * mFontSize);
        }
    }
}
