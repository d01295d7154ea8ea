// Stand-in for NGUI members the services call (services helper).

public partial class TweenAlpha
{
    /// <summary>Fades to alpha over duration, starting after delay (MapProbeService fades probed tiles in).</summary>
    public static TweenAlpha Begin(UnityEngine.GameObject go, float duration, float alpha, float delay)
    {
        TweenAlpha comp = Begin(go, duration, alpha);
        comp.delay = delay;
        return comp;
    }
}
