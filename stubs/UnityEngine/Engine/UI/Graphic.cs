// Stands for UnityEngine.UI: Graphic and its mesh (VertexHelper, UIVertex, mesh effects such as BaseMeshEffect,
// Shadow, Outline), Text, Image, RawImage, Selectable, Button, Toggle, InputField. A Graphic marked dirty
// rebuilds its mesh at the end of the frame: OnPopulateMesh, then each IMeshModifier on the object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public partial struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0, uv1, uv2, uv3;
        public static UIVertex simpleVert = new UIVertex { position = Vector3.zero, normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1), color = new Color32(255, 255, 255, 255) };
    }

    public partial class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_verts = new List<UIVertex>();
        readonly List<int> m_indices = new List<int>();
        public VertexHelper() { }
        public VertexHelper(Mesh m)
        {
            var c = m.colors32;
            for (int i = 0; i < m.vertices.Length; i++)
                m_verts.Add(new UIVertex { position = m.vertices[i], color = i < c.Length ? c[i] : new Color32(255, 255, 255, 255), uv0 = i < m.uv.Length ? (Vector4)m.uv[i] : Vector4.zero, normal = Vector3.back });
            m_indices.AddRange(m.triangles);
        }
        public int currentVertCount { get { return m_verts.Count; } }
        public int currentIndexCount { get { return m_indices.Count; } }
        public void Clear() { m_verts.Clear(); m_indices.Clear(); }
        public void Dispose() { Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_verts[i] = vertex; }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { AddVert(position, color, uv0, Vector2.zero, Vector3.back, new Vector4(1, 0, 0, -1)); }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0, Vector2 uv1, Vector3 normal, Vector4 tangent)
        {
            m_verts.Add(new UIVertex { position = position, color = color, uv0 = uv0, uv1 = uv1, normal = normal, tangent = tangent });
        }
        public void AddVert(UIVertex v) { m_verts.Add(v); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_indices.Add(idx0); m_indices.Add(idx1); m_indices.Add(idx2); }
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = m_verts.Count;
            for (int i = 0; i < 4; i++) m_verts.Add(verts[i]);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }
        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices) { int s = m_verts.Count; m_verts.AddRange(verts); if (indices != null) m_indices.AddRange(indices.Select(i => i + s)); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { int s = m_verts.Count; m_verts.AddRange(verts); for (int i = 0; i < verts.Count; i++) m_indices.Add(s + i); }
        /// <summary>The triangle list: three vertices per triangle.</summary>
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); foreach (var i in m_indices) stream.Add(m_verts[i]); }
        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.vertices = m_verts.Select(v => v.position).ToArray();
            mesh.colors32 = m_verts.Select(v => v.color).ToArray();
            mesh.uv = m_verts.Select(v => (Vector2)v.uv0).ToArray();
            mesh.normals = m_verts.Select(v => v.normal).ToArray();
            mesh.triangles = m_indices.ToArray();
            mesh.RecalculateBounds();
        }
    }

    public interface IMeshModifier
    {
        [Obsolete] void ModifyMesh(Mesh mesh);
        void ModifyMesh(VertexHelper verts);
    }

    public abstract partial class Graphic : UIBehaviour
    {
        static readonly HashSet<Graphic> s_dirty = new HashSet<Graphic>();
        static Graphic() { PlayerLoop.BeforeRender += RebuildDirty; }
        public static Material defaultGraphicMaterial { get; } = new Material(Shader.Find("UI/Default"));
        Material m_material;
        Color m_color = Color.white;
        public virtual Color color { get { return m_color; } set { if (m_color != value) { m_color = value; SetVerticesDirty(); } } }
        public virtual Material material { get { return m_material ?? defaultMaterial; } set { m_material = value; SetMaterialDirty(); } }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { return Texture2D.whiteTexture; } }
        public bool raycastTarget { get; set; } = true;
        public int depth { get { return transform.GetSiblingIndex(); } }
        public RectTransform rectTransform { get { return transform as RectTransform ?? (RectTransform)gameObject.AddComponent<RectTransform>(); } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }
        public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); SetLayoutDirty(); }
        public virtual void SetVerticesDirty() { s_dirty.Add(this); }
        public virtual void SetMaterialDirty() { }
        public virtual void SetLayoutDirty() { }
        public virtual void SetNativeSize() { }
        public virtual void Rebuild(CanvasUpdate update) { UpdateGeometry(); }
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled && raycastTarget; }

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
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public abstract partial class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
        public bool isMaskingGraphic { get; set; }
        public virtual void RecalculateClipping() { }
        public virtual void RecalculateMasking() { }
    }

    [RequireComponent(typeof(RectTransform))]
    public partial class Text : MaskableGraphic
    {
        string m_text = "";
        public Font font { get; set; }
        public virtual string text { get { return m_text; } set { if (m_text != (value ?? "")) { m_text = value ?? ""; SetVerticesDirty(); } } }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public float lineSpacing { get; set; } = 1f;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        float CharWidth(char ch) { return ch < 128 ? fontSize * 0.5f : fontSize; }
        public virtual float preferredWidth { get { return m_text.Split('\n').Select(l => l.Sum(CharWidth)).DefaultIfEmpty(0).Max(); } }
        public virtual float preferredHeight { get { return m_text.Split('\n').Length * fontSize * lineSpacing; } }
        /// <summary>One quad per visible character, laid out left to right, lines downwards.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Color32 c = color;
            float x = 0, y = 0;
            foreach (var ch in m_text)
            {
                if (ch == '\n') { x = 0; y -= fontSize * lineSpacing; continue; }
                float w = CharWidth(ch);
                if (!char.IsWhiteSpace(ch))
                {
                    int s = vh.currentVertCount;
                    vh.AddVert(new Vector3(x, y - fontSize), c, new Vector2(0, 0));
                    vh.AddVert(new Vector3(x, y), c, new Vector2(0, 1));
                    vh.AddVert(new Vector3(x + w, y), c, new Vector2(1, 1));
                    vh.AddVert(new Vector3(x + w, y - fontSize), c, new Vector2(1, 0));
                    vh.AddTriangle(s, s + 1, s + 2);
                    vh.AddTriangle(s + 2, s + 3, s);
                }
                x += w;
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public partial class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
        Sprite m_sprite;
        public Sprite sprite { get { return m_sprite; } set { m_sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get; set; }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public float fillAmount { get { return m_fill; } set { m_fill = Mathf.Clamp01(value); SetVerticesDirty(); } }
        float m_fill = 1f;
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public bool fillCenter { get; set; } = true;
        public bool preserveAspect { get; set; }
        public float alphaHitTestMinimumThreshold { get; set; }
        public override Texture mainTexture { get { var s = overrideSprite ?? m_sprite; return s != null ? s.texture : base.mainTexture; } }
        public override void SetNativeSize()
        {
            var s = overrideSprite ?? m_sprite;
            if (s != null) rectTransform.sizeDelta = s.rect.size;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public partial class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override Texture mainTexture { get { return texture ?? base.mainTexture; } }
        public override void SetNativeSize() { if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
    }

    public abstract partial class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        protected override void OnEnable() { base.OnEnable(); graphic?.SetVerticesDirty(); }
        protected override void OnDisable() { base.OnDisable(); graphic?.SetVerticesDirty(); }
        public virtual void ModifyMesh(Mesh mesh) { using (var vh = new VertexHelper(mesh)) { ModifyMesh(vh); vh.FillMesh(mesh); } }
        public abstract void ModifyMesh(VertexHelper vh);
    }
    public partial class PositionAsUV1 : BaseMeshEffect
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            var v = new UIVertex();
            for (int i = 0; i < vh.currentVertCount; i++) { vh.PopulateUIVertex(ref v, i); v.uv1 = new Vector2(v.position.x, v.position.y); vh.SetUIVertex(v, i); }
        }
    }
    /// <summary>Adds a copy of the mesh behind it, moved by effectDistance, in effectColor.</summary>
    public partial class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;
        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; i++)
            {
                var v = verts[i];
                verts.Add(v);
                var p = v.position; p.x += x; p.y += y; v.position = p;
                var c = color;
                if (useGraphicAlpha) c.a = (byte)(c.a * verts[i].color.a / 255);
                v.color = c;
                verts[i] = v;
            }
        }
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var list = new List<UIVertex>();
            vh.GetUIVertexStream(list);
            ApplyShadow(list, effectColor, 0, list.Count, effectDistance.x, effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(list);
        }
    }
    /// <summary>Four shadows around the mesh.</summary>
    public partial class Outline : Shadow
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var list = new List<UIVertex>();
            vh.GetUIVertexStream(list);
            int n = list.Count, s = 0;
            foreach (var d in new[] { new Vector2(1, 1), new Vector2(1, -1), new Vector2(-1, 1), new Vector2(-1, -1) })
            {
                ApplyShadow(list, effectColor, s, s + n, effectDistance.x * d.x, effectDistance.y * d.y);
                s += n;
            }
            vh.Clear();
            vh.AddUIVertexTriangleStream(list);
        }
    }

    public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Transition transition { get; set; } = Transition.ColorTint;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public virtual bool IsInteractable()
        {
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>()) { if (!g.interactable) return false; if (g.ignoreParentGroups) return interactable; }
            return interactable;
        }
        public override bool IsActive() { return base.IsActive() && IsInteractable(); }
        public virtual void Select() { EventSystem.current?.SetSelectedGameObject(gameObject); }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public partial class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        void Press() { if (IsActive()) onClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    public partial class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> m_toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        internal void Register(Toggle t) { if (!m_toggles.ContainsRef(t)) m_toggles.Add(t); }
        internal void Unregister(Toggle t) { m_toggles.RemoveRef(t); }
        internal void NotifyOn(Toggle t) { foreach (var o in m_toggles.ToArray()) if (o != t) o.isOn = false; }
        public IEnumerable<Toggle> ActiveToggles() { return m_toggles.Where(t => t.isOn); }
        public bool AnyTogglesOn() { return m_toggles.Any(t => t.isOn); }
        public void SetAllTogglesOff() { foreach (var t in m_toggles.ToArray()) t.isOn = false; }
    }
    public partial class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public partial class ToggleEvent : UnityEvent<bool> { }
        bool m_isOn;
        ToggleGroup m_group;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public Graphic graphic { get; set; }
        public ToggleGroup group { get { return m_group; } set { m_group?.Unregister(this); m_group = value; m_group?.Register(this); if (m_isOn) m_group?.NotifyOn(this); } }
        public bool isOn { get { return m_isOn; } set { Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }
        void Set(bool value, bool notify)
        {
            if (m_isOn == value) return;
            if (!value && m_group != null && !m_group.allowSwitchOff && !m_group.ActiveToggles().Any(t => t != this)) return;
            m_isOn = value;
            if (value) m_group?.NotifyOn(this);
            if (graphic != null) graphic.canvasRenderer.SetAlpha(value ? 1f : 0f);
            if (notify) onValueChanged.Invoke(value);
        }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive()) isOn = !isOn; }
        public virtual void OnSubmit(BaseEventData eventData) { if (IsActive()) isOn = !isOn; }
    }

    public partial class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        [Serializable] public partial class SubmitEvent : UnityEvent<string> { }
        [Serializable] public partial class OnChangeEvent : UnityEvent<string> { }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        string m_text = "";
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public OnValidateInput onValidateInput { get; set; }
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused { get; private set; }
        public int caretPosition { get; set; }
        public bool shouldHideMobileInput { get; set; }
        public string text { get { return m_text; } set { Set(value, true); } }
        public void SetTextWithoutNotify(string value) { Set(value, false); }
        void Set(string value, bool notify)
        {
            value = value ?? "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (m_text == value) return;
            m_text = value;
            if (textComponent != null) textComponent.text = contentType == ContentType.Password ? new string('*', value.Length) : value;
            if (notify) onValueChanged.Invoke(m_text);
        }
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_text); } }
        public void ForceLabelUpdate() { }
        public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { DeactivateInputField(); }
    }
}

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7, Social = 9, Search = 10 }

    public static partial class PlayerLoop
    {
        /// <summary>Runs at the end of each frame, before objects are destroyed (the UI rebuilds its meshes here).</summary>
        internal static event System.Action BeforeRender;
        internal static void RunBeforeRender() { BeforeRender?.Invoke(); }
    }
}
