// NGUI stand-in: NGUITools (the helpers the project calls) and UISpriteAnimation (the missing atlases
// have no frames to step through: Play switches it on, Pause has nothing to stop).
using UnityEngine;

public static partial class NGUITools
{
    /// <summary>Takes every child off t and destroys it.</summary>
    public static void DestroyChildren(this Transform t)
    {
        while (t.childCount != 0)
        {
            Transform child = t.GetChild(0);
            child.SetParent(null);
            Object.Destroy(child.gameObject);
        }
    }
}

public partial class UISpriteAnimation : MonoBehaviour
{
    public void Play() { enabled = true; }
    public void Pause() { }
}
