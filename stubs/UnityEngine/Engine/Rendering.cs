// Stands for the rendering side of UnityEngine: Camera, Renderer (Mesh/Sprite/Line), Mesh, Material, Shader,
// Texture/Texture2D/RenderTexture, Sprite, Font. Nothing is drawn: they hold their values, and the camera
// maps screen to world (orthographic, or perspective by its field of view).
#pragma warning disable CS0067
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34, ETC2_RGBA8 = 47, ASTC_4x4 = 48 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, RGB565 = 4, ARGB4444 = 5, R8 = 16 }
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }
    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
    public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1, VisibleOutsideMask = 2 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    [Serializable]
    public partial struct LayerMask
    {
        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }
        static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static string LayerToName(int layer) { return layer >= 0 && layer < s_names.Length ? s_names[layer] : ""; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(s_names, layerName); }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public partial class Camera : Behaviour
    {
        static readonly List<Camera> s_all = new List<Camera>();
        public static Camera main
        {
            get
            {
                foreach (var c in s_all) if (c && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                foreach (var c in s_all) if (c && c.isActiveAndEnabled) return c;
                return null;
            }
        }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return s_all.Where(c => c && c.isActiveAndEnabled).ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        public Camera() { s_all.Add(this); }
        void OnDestroy() { s_all.RemoveRef(this); }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 1f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = -10f;
        public float farClipPlane { get; set; } = 10f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Depth;
        public Color backgroundColor { get; set; } = Color.black;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }
        public bool useOcclusionCulling { get; set; }
        public Rect pixelRect { get { var r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public float aspect { get { var r = pixelRect; return r.height == 0 ? 1f : r.width / r.height; } set { } }
        public Matrix4x4 worldToCameraMatrix { get { return transform.worldToLocalMatrix; } }
        public Matrix4x4 cameraToWorldMatrix { get { return transform.localToWorldMatrix; } }
        public void Render() { }
        public void ResetAspect() { }

        float HalfHeightAt(float distance)
        {
            return orthographic ? orthographicSize : Math.Abs(distance) * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfHeightAt(v.z), hw = hh * aspect;
            var local = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = HalfHeightAt(local.z), hw = hh * aspect;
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
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; }
        public int shadowCastingMode { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Material sharedMaterial { get { return m_materials.Length > 0 ? m_materials[0] : null; } set { m_materials = value == null ? new Material[0] : new[] { value }; } }
        public Material material
        {
            get { if (m_materials.Length == 0) m_materials = new[] { new Material((Shader)null) }; return m_materials[0]; }
            set { sharedMaterial = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_materials.Clone(); } set { m_materials = value ?? new Material[0]; } }
        public Material[] materials { get { return (Material[])m_materials.Clone(); } set { m_materials = value ?? new Material[0]; } }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
        public SpriteDrawMode drawMode { get; set; }
        public SpriteMaskInteraction maskInteraction { get; set; }
    }

    public sealed partial class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }
        public Mesh mesh { get { return m_mesh ?? (m_mesh = new Mesh()); } set { m_mesh = value; } }
    }

    public sealed partial class Mesh : Object
    {
        public Mesh() { name = ""; }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public int subMeshCount { get; set; } = 1;
        public Bounds bounds { get; set; }
        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
        public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
        public void SetNormals(List<Vector3> inNormals) { normals = inNormals.ToArray(); }
        public void SetTangents(List<Vector4> inTangents) { tangents = inTangents.ToArray(); }
        public void SetColors(List<Color> inColors) { colors = inColors.ToArray(); }
        public void SetColors(List<Color32> inColors) { colors32 = inColors.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
        public void SetTriangles(int[] tris, int submesh) { triangles = tris; }
        public void SetTriangles(List<int> tris, int submesh) { triangles = tris.ToArray(); }
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { triangles = indices; }
        public int[] GetTriangles(int submesh) { return triangles; }
        public void GetVertices(List<Vector3> result) { result.Clear(); result.AddRange(vertices); }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals() { normals = vertices.Select(_ => Vector3.back).ToArray(); }
        public void RecalculateTangents() { }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLongerReadable) { }
    }
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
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
        public static int PropertyToID(string name)
        {
            lock (s_ids) { if (!s_ids.TryGetValue(name, out var id)) s_ids[name] = id = s_ids.Count + 1; return id; }
        }
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalTexture(string name, Texture value) { }
        public bool isSupported { get { return true; } }
        public int renderQueue { get { return 3000; } }
        public int maximumLOD { get; set; }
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
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
        public string[] shaderKeywords { get { return m_keywords.ToArray(); } set { m_keywords.Clear(); m_keywords.UnionWith(value); } }
        public int passCount { get { return 1; } }
        T Get<T>(string n, T dflt) { return m_props.TryGetValue(n, out var v) && v is T t ? t : dflt; }
        public bool HasProperty(string n) { return true; }
        public bool HasProperty(int id) { return true; }
        public void SetFloat(string n, float v) { m_props[n] = v; }
        public void SetFloat(int id, float v) { m_props["#" + id] = v; }
        public float GetFloat(string n) { return Get(n, 0f); }
        public float GetFloat(int id) { return Get("#" + id, 0f); }
        public void SetInt(string n, int v) { m_props[n] = (float)v; }
        public int GetInt(string n) { return (int)Get(n, 0f); }
        public void SetColor(string n, Color v) { m_props[n] = v; }
        public void SetColor(int id, Color v) { m_props["#" + id] = v; }
        public Color GetColor(string n) { return Get(n, Color.white); }
        public Color GetColor(int id) { return Get("#" + id, Color.white); }
        public void SetVector(string n, Vector4 v) { m_props[n] = v; }
        public void SetVector(int id, Vector4 v) { m_props["#" + id] = v; }
        public Vector4 GetVector(string n) { return Get(n, Vector4.zero); }
        public void SetTexture(string n, Texture t) { m_props[n] = t; }
        public void SetTexture(int id, Texture t) { m_props["#" + id] = t; }
        public Texture GetTexture(string n) { return Get<Texture>(n, null); }
        public Texture GetTexture(int id) { return Get<Texture>("#" + id, null); }
        public void SetTextureOffset(string n, Vector2 v) { m_props[n + "_ST_O"] = v; }
        public Vector2 GetTextureOffset(string n) { return Get(n + "_ST_O", Vector2.zero); }
        public void SetTextureScale(string n, Vector2 v) { m_props[n + "_ST_S"] = v; }
        public Vector2 GetTextureScale(string n) { return Get(n + "_ST_S", Vector2.one); }
        public void SetMatrix(string n, Matrix4x4 m) { m_props[n] = m; }
        public void EnableKeyword(string k) { m_keywords.Add(k); }
        public void DisableKeyword(string k) { m_keywords.Remove(k); }
        public bool IsKeywordEnabled(string k) { return m_keywords.Contains(k); }
        public void CopyPropertiesFromMaterial(Material m) { foreach (var kv in m.m_props) m_props[kv.Key] = kv.Value; }
        public void SetPass(int pass) { }
        protected override Object CloneAsset() { return new Material(this); }
    }

    public partial class Texture : Object
    {
        protected int m_width = 2, m_height = 2;
        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(1f / width, 1f / height); } }
        public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
        internal static Texture CreatePlaceholder() { return new Texture2D(2, 2); }
    }

    public sealed partial class Texture2D : Texture
    {
        Color32[] m_pixels;
        public TextureFormat format { get; private set; }
        public bool isReadable { get { return true; } }
        public int mipmapCount { get { return 1; } }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { Resize(width, height); format = textureFormat; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }
        internal static new Texture2D CreatePlaceholder() { return new Texture2D(2, 2); }
        static Texture2D Filled(Color c) { var t = new Texture2D(4, 4); for (int i = 0; i < t.m_pixels.Length; i++) t.m_pixels[i] = c; return t; }
        public static Texture2D whiteTexture { get { return Filled(Color.white); } }
        public static Texture2D blackTexture { get { return Filled(Color.black); } }
        public static Texture2D grayTexture { get { return Filled(Color.gray); } }
        public static Texture2D normalTexture { get { return Filled(new Color(0.5f, 0.5f, 1f)); } }
        public bool Resize(int width, int height) { m_width = Math.Max(1, width); m_height = Math.Max(1, height); m_pixels = new Color32[m_width * m_height]; return true; }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
        public void Reinitialize(int width, int height) { Resize(width, height); }
        public Color GetPixel(int x, int y) { x = Mathf.Clamp(x, 0, m_width - 1); y = Mathf.Clamp(y, 0, m_height - 1); return m_pixels[y * m_width + x]; }
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_width), (int)(v * m_height)); }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = c; }
        public Color[] GetPixels() { return m_pixels.Select(p => (Color)p).ToArray(); }
        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
            return r;
        }
        public Color32[] GetPixels32() { return (Color32[])m_pixels.Clone(); }
        public void SetPixels(Color[] colors) { for (int i = 0; i < Math.Min(colors.Length, m_pixels.Length); i++) m_pixels[i] = colors[i]; }
        public void SetPixels(int x, int y, int w, int h, Color[] colors) { for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]); }
        public void SetPixels32(Color32[] colors) { for (int i = 0; i < Math.Min(colors.Length, m_pixels.Length); i++) m_pixels[i] = colors[i]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Compress(bool highQuality) { }
        public byte[] GetRawTextureData() { return m_pixels.SelectMany(p => new[] { p.r, p.g, p.b, p.a }).ToArray(); }
        public void LoadRawTextureData(byte[] data) { for (int i = 0; i + 3 < data.Length && i / 4 < m_pixels.Length; i += 4) m_pixels[i / 4] = new Color32(data[i], data[i + 1], data[i + 2], data[i + 3]); }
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
        public byte[] EncodeToJPG() { return EncodeToPNG(); }
        public byte[] EncodeToJPG(int quality) { return EncodeToPNG(); }
    }

    public static partial class ImageConversion
    {
        public static bool LoadImage(Texture2D tex, byte[] data) { return tex.LoadImage(data); }
        public static bool LoadImage(Texture2D tex, byte[] data, bool markNonReadable) { return tex.LoadImage(data, markNonReadable); }
        public static byte[] EncodeToPNG(Texture2D tex) { return EncodePng(tex); }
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

    public partial class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_width = width; m_height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        internal static new RenderTexture CreatePlaceholder() { return new RenderTexture(2, 2, 0); }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get; set; }
        public bool Create() { return true; }
        public void Release() { }
        public bool IsCreated() { return true; }
        public void DiscardContents() { }
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public sealed partial class Sprite : Object
    {
        Sprite() { }
        internal static Sprite CreatePlaceholder() { return Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f)); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };
        }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 textureRectOffset { get { return Vector2.zero; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
        public bool packed { get { return false; } }
        public Vector2[] vertices { get { return new Vector2[0]; } }
        public Vector2[] uv { get { return new Vector2[0]; } }
        public ushort[] triangles { get { return new ushort[0]; } }
    }

    public sealed partial class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public string[] fontNames { get; set; } = new string[0];
        public bool dynamic { get { return true; } }
        public int fontSize { get { return 16; } }
        public int lineHeight { get { return 16; } }
        public static event Action<Font> textureRebuilt;
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 16, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            int adv = ch < 128 ? size / 2 : size;
            info = new CharacterInfo { index = ch, size = size, style = style, advance = adv, glyphWidth = adv, glyphHeight = size, minX = 0, maxX = adv, minY = 0, maxY = size };
            return true;
        }
        public bool HasCharacter(char c) { return true; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
        public static Font CreateDynamicFontFromOSFont(string[] fontnames, int size) { return new Font(fontnames.Length > 0 ? fontnames[0] : ""); }
        public static string[] GetOSInstalledFontNames() { return new string[0]; }
    }
    public partial struct CharacterInfo
    {
        public int index, size;
        public FontStyle style;
        public int advance, glyphWidth, glyphHeight, minX, maxX, minY, maxY, bearing;
        public Vector2 uvBottomLeft, uvBottomRight, uvTopLeft, uvTopRight;
        [Obsolete] public Rect uv;
        [Obsolete] public Rect vert;
        [Obsolete] public float width;
        [Obsolete] public bool flipped;
    }
}
