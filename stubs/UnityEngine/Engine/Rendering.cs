// Stands for the rendering side of UnityEngine: Camera, Renderer (Mesh/Sprite), Mesh, Material, Shader,
// Texture/Texture2D, Sprite. Nothing is drawn: they hold their values, and the (orthographic) camera
// maps screen to world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        /// <summary>
        /// Screen points become viewport points through pixelRect, then world points through
        /// orthographicSize, aspect and the camera transform, and the reverse calls undo those
        /// steps in the opposite order. Cameras add themselves to s_all when constructed and leave
        /// it in OnDestroy.
        /// </summary>
        static readonly List<Camera> s_all = new List<Camera>();
        public static Camera main
        {
            get
            {
                foreach (var c in s_all) if (c && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                // When no active camera is tagged MainCamera this falls back to the first active
                // one, whereas Unity's Camera.main returns null.
                foreach (var c in s_all) if (c && c.isActiveAndEnabled) return c;
                return null;
            }
        }

        public Camera() { s_all.Add(this); }
        void OnDestroy() { s_all.RemoveRef(this); }

        public float orthographicSize { get; set; } = 1f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { var r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); } }
        /// <summary>
        /// Assigning aspect is ignored here, so it always follows pixelRect; in Unity the
        /// assignment overrides the ratio.
        /// </summary>
        public float aspect { get { var r = pixelRect; return r.height == 0 ? 1f : r.width / r.height; } set { } }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = orthographicSize, hw = hh * aspect;
            var local = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = orthographicSize, hw = hh * aspect;
            if (hh == 0) hh = 1; if (hw == 0) hw = 1;
            return new Vector3(local.x / hw * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { var r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(v.x * r.width + r.x, v.y * r.height + r.y, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
    }

    public partial class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Here visibility only means enabled and active in hierarchy, while Unity also requires
        /// that some camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get { return m_materials.Length > 0 ? m_materials[0] : null; } set { m_materials = value == null ? new Material[0] : new[] { value }; } }
        public Material material
        {
            // Unity clones the shared material on first read so that edits touch only this
            // renderer; here the shared material itself is returned, and a blank one is made only
            // when none is set.
            get { if (m_materials.Length == 0) m_materials = new[] { new Material((Shader)null) }; return m_materials[0]; }
            set { sharedMaterial = value; }
        }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed partial class MeshFilter : Component
    {
        Mesh m_mesh;
        /// <summary>
        /// Like material, this returns the same Mesh, not the per-filter copy that Unity makes from
        /// sharedMesh.
        /// </summary>
        public Mesh mesh { get { return m_mesh ?? (m_mesh = new Mesh()); } set { m_mesh = value; } }
    }

    public sealed partial class Mesh : Object
    {
        public Mesh() { name = ""; }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
    }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        Shader() { }
        /// <summary>Every shader name is found (shaders are missing art): the same Shader object for the same name.</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (s_shaders)
            {
                if (!s_shaders.TryGetValue(name, out var s) || !s) s_shaders[name] = s = new Shader { name = name };
                return s;
            }
        }
        internal static Shader CreatePlaceholder() { return new Shader(); }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Default-Material"; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value;
            m_keywords.UnionWith(source.m_keywords);
        }
        internal static Material CreatePlaceholder() { return new Material((Shader)null); }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 3000;
        public void SetFloat(string n, float v) { m_props[n] = v; }
        public void SetVector(string n, Vector4 v) { m_props[n] = v; }
        protected override Object CloneAsset() { return new Material(this); }
    }

    public partial class Texture : Object
    {
        protected int m_width = 2, m_height = 2;
        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
        internal static Texture CreatePlaceholder() { return new Texture2D(2, 2); }
    }

    public sealed partial class Texture2D : Texture
    {
        Color32[] m_pixels;
        public Texture2D(int width, int height) { Resize(width, height); }
        internal static new Texture2D CreatePlaceholder() { return new Texture2D(2, 2); }
        public bool Resize(int width, int height) { m_width = Math.Max(1, width); m_height = Math.Max(1, height); m_pixels = new Color32[m_width * m_height]; return true; }
        public Color32[] GetPixels32() { return (Color32[])m_pixels.Clone(); }
        /// <summary>Reads the size from PNG or JPEG bytes; the pixels stay blank (no image decoding here).</summary>
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
            {
                int w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                int h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                Resize(w, h);
                return true;
            }
            if (data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 8 < data.Length;)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    byte marker = data[i + 1];
                    int len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3) { Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]); return true; }
                    i += 2 + len;
                }
                Resize(8, 8);
                return true;
            }
            return false;
        }
        /// <summary>A PNG with this texture's size (blank, uncompressed pixels).</summary>
        public byte[] EncodeToPNG() { return ImageConversion.EncodePng(this); }
    }

    public static partial class ImageConversion
    {
        internal static byte[] EncodePng(Texture2D tex)
        {
            int w = tex.width, h = tex.height;
            var px = tex.GetPixels32();
            var raw = new System.IO.MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { var p = px[y * w + x]; raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a); }
            }
            var z = new System.IO.MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var o = new System.IO.MemoryStream();
            o.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            void Chunk(string type, byte[] d)
            {
                var len = BitConverter.GetBytes(d.Length); Array.Reverse(len); o.Write(len, 0, 4);
                var td = System.Text.Encoding.ASCII.GetBytes(type).Concat(d).ToArray();
                o.Write(td, 0, td.Length);
                var crc = BitConverter.GetBytes(Crc(td)); Array.Reverse(crc); o.Write(crc, 0, 4);
            }
            var ihdr = new byte[13];
            ihdr[0] = (byte)(w >> 24); ihdr[1] = (byte)(w >> 16); ihdr[2] = (byte)(w >> 8); ihdr[3] = (byte)w;
            ihdr[4] = (byte)(h >> 24); ihdr[5] = (byte)(h >> 16); ihdr[6] = (byte)(h >> 8); ihdr[7] = (byte)h;
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk("IHDR", ihdr); Chunk("IDAT", z.ToArray()); Chunk("IEND", new byte[0]);
            return o.ToArray();
        }
        static uint Crc(byte[] d)
        {
            uint c = 0xFFFFFFFF;
            foreach (var b in d) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            return c ^ 0xFFFFFFFF;
        }
    }

    public sealed partial class Sprite : Object
    {
        Sprite() { }
        internal static Sprite CreatePlaceholder() { return new Sprite { rect = new Rect(0, 0, 2, 2), pixelsPerUnit = 100f, name = "" }; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
    }
}
