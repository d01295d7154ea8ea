// Stands for UnityEngine.UI: Graphic and its mesh (VertexHelper, UIVertex, mesh effects on BaseMeshEffect) and Text.
// A Graphic marked dirty rebuilds its mesh at the end of the frame: OnPopulateMesh, then each IMeshModifier on the object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public partial struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector4 uv0;
    }

    public partial class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_verts = new List<UIVertex>();
        readonly List<int> m_indices = new List<int>();
        public int currentVertCount { get { return m_verts.Count; } }
        public void Clear() { m_verts.Clear(); m_indices.Clear(); }
        public void Dispose() { Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_verts[i] = vertex; }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            m_verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 });
        }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_indices.Add(idx0); m_indices.Add(idx1); m_indices.Add(idx2); }
        /// <summary>
        /// Writes only positions, colors and triangles, unlike Unity's FillMesh, which also writes
        /// the UV channels, normals and tangents, so the uv0 given to AddVert never reaches the
        /// mesh here.
        /// </summary>
        public void FillMesh(Mesh mesh)
        {
            mesh.vertices = m_verts.Select(v => v.position).ToArray();
            mesh.colors32 = m_verts.Select(v => v.color).ToArray();
            mesh.triangles = m_indices.ToArray();
        }
    }

    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public abstract partial class Graphic : UIBehaviour
    {
        static readonly HashSet<Graphic> s_dirty = new HashSet<Graphic>();
        static Graphic() { PlayerLoop.BeforeRender += RebuildDirty; }
        Color m_color = Color.white;
        public virtual Color color { get { return m_color; } set { if (m_color != value) { m_color = value; SetVerticesDirty(); } } }
        public RectTransform rectTransform { get { return transform as RectTransform ?? (RectTransform)gameObject.AddComponent<RectTransform>(); } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

        protected override void OnEnable() { base.OnEnable(); SetVerticesDirty(); }
        public virtual void SetVerticesDirty() { s_dirty.Add(this); }

        protected virtual void UpdateGeometry()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (var m in GetComponents<IMeshModifier>())
                if (!(m is Behaviour b) || b.isActiveAndEnabled) m.ModifyMesh(vh);
            var mesh = new Mesh();
            vh.FillMesh(mesh);
            canvasRenderer.SetMesh(mesh);
        }
        /// <summary>A quad over the rect, in the graphic's color.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            var r = rectTransform.rect;
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0, 0));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1, 0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
        internal static void RebuildDirty()
        {
            foreach (var g in s_dirty.ToArray())
            {
                s_dirty.Remove(g);
                if (g && g.isActiveAndEnabled) g.UpdateGeometry();
            }
        }
    }

    public partial class Text : Graphic
    {
        string m_text = "";
        public virtual string text { get { return m_text; } set { if (m_text != (value ?? "")) { m_text = value ?? ""; SetVerticesDirty(); } } }
        public int fontSize { get; set; } = 14;
        /// <summary>One square quad per character, fontSize wide, laid out left to right, lines downwards.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Color32 c = color;
            float x = 0, y = 0;
            // Unlike Unity's Text, which places font glyphs inside the rect with wrapping and
            // alignment, this ignores the rect and starts at the local origin; for example,
            // "ab\nc" at size 14 gives top-line quads at x 0 and x 14 spanning y -14 to 0, then a
            // quad at x 0 spanning y -28 to -14.
            foreach (var ch in m_text)
            {
                if (ch == '\n') { x = 0; y -= fontSize; continue; }
                int s = vh.currentVertCount;
                vh.AddVert(new Vector3(x, y - fontSize), c, new Vector2(0, 0));
                vh.AddVert(new Vector3(x, y), c, new Vector2(0, 1));
                vh.AddVert(new Vector3(x + fontSize, y), c, new Vector2(1, 1));
                vh.AddVert(new Vector3(x + fontSize, y - fontSize), c, new Vector2(1, 0));
                vh.AddTriangle(s, s + 1, s + 2);
                vh.AddTriangle(s + 2, s + 3, s);
                x += fontSize;
            }
        }
    }

    public abstract partial class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        protected override void OnEnable() { base.OnEnable(); graphic?.SetVerticesDirty(); }
        protected override void OnDisable() { base.OnDisable(); graphic?.SetVerticesDirty(); }
        public abstract void ModifyMesh(VertexHelper vh);
    }
}

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        /// <summary>Runs at the end of each frame, before objects are destroyed (the UI rebuilds its meshes here).</summary>
        internal static event System.Action BeforeRender;
        internal static void RunBeforeRender() { BeforeRender?.Invoke(); }
    }
}
