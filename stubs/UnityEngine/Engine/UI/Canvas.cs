// Stands for the uGUI base of UnityEngine: RectTransform, CanvasRenderer.
namespace UnityEngine
{
    public partial class RectTransform : Transform
    {
        Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f), m_sizeDelta = new Vector2(100, 100), m_pivot = new Vector2(0.5f, 0.5f);
        Vector2 ParentSize
        {
            // Any object without a RectTransform parent is measured against the Screen size here,
            // whereas in Unity a root Canvas component sets the size of its own rect.
            get { var p = parent as RectTransform; return p != null ? p.rect.size : new Vector2(Screen.width, Screen.height); }
        }
        public Rect rect
        {
            get
            {
                var ps = ParentSize;
                var size = new Vector2(ps.x * (m_anchorMax.x - m_anchorMin.x) + m_sizeDelta.x, ps.y * (m_anchorMax.y - m_anchorMin.y) + m_sizeDelta.y);
                return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
            }
        }
        internal override void CopyFrom(Transform o)
        {
            base.CopyFrom(o);
            if (o is RectTransform r) { m_anchorMin = r.m_anchorMin; m_anchorMax = r.m_anchorMax; m_sizeDelta = r.m_sizeDelta; m_pivot = r.m_pivot; }
        }
    }

    public sealed partial class CanvasRenderer : Component
    {
        /// <summary>The mesh last built by the Graphic on this object.</summary>
        public Mesh mesh { get; private set; }
        public void SetMesh(Mesh mesh) { this.mesh = mesh; }
    }
}
