// Stand-in for Unity's uGUI (not the real engine): Canvas, CanvasGroup and UnityEngine.UI holders
// with real events (Button click, Slider/Toggle onValueChanged only on a change), no drawing.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public bool overrideSorting, pixelPerfect;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName = "Default";
        public Camera worldCamera;
        public float scaleFactor = 1, planeDistance = 100, referencePixelsPerUnit = 100;
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
        public Canvas rootCanvas { get { Canvas r = this; for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) r = c; } return r; } }
        /// <summary>
        /// Empty in this stub, unlike Unity, which runs pending canvas layout and graphic updates;
        /// here layout happens only through layout group OnEnable, LayoutRebuilder and
        /// ContentSizeFitter.LateUpdate.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        float _alpha = 1;
        public float alpha { get => _alpha; set => _alpha = Mathf.Clamp01(value); }
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        /// <summary>Screen point to the rect's local plane (overlay canvases: screen space is world space).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Always returns true and takes the depth as the camera-to-rect distance; Unity casts
            // a ray onto the rect's plane and returns false when it misses.
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, Vector3.Distance(cam.transform.position, rect.position)));
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, Vector3.Distance(cam.transform.position, rect.position)));
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
        {
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var l);
            return rect.rect.Contains(l);
        }
    }
}

namespace UnityEngine.UI
{
    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize = 14;
    }

    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public virtual Material materialForRendering => material;
        public virtual void SetNativeSize() { }
        public virtual void SetAllDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetLayoutDirty() { }
        /// <summary>
        /// Both cross-fades set color at once, ignoring duration, time scale and useAlpha; Unity
        /// tweens the CanvasRenderer's color over the duration and leaves Graphic.color unchanged.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
        public void CrossFadeColor(Color c, float duration, bool ignoreTimeScale, bool useAlpha) { color = c; }
    }
    public abstract class MaskableGraphic : Graphic { public bool maskable = true; }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font;
        public int fontSize = 14, resizeTextMinSize = 10, resizeTextMaxSize = 40;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool supportRichText = true, resizeTextForBestFit, alignByGeometry;
        public float lineSpacing = 1;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        static float Width(char c) => c >= 0x2E80 ? 1f : 0.55f;
        /// <summary>Width of the widest line: about half the font size a Latin character, a full one a CJK character.</summary>
        public float preferredWidth
        {
            get
            {
                float best = 0;
                foreach (var line in StripTags(m_Text).Split('\n')) { float w = 0; foreach (var c in line) w += Width(c) * fontSize; best = Math.Max(best, w); }
                return best;
            }
        }
        /// <summary>Line count (wrapped at the rect's width unless overflowing) times the line height.</summary>
        public float preferredHeight
        {
            get
            {
                float width = horizontalOverflow == HorizontalWrapMode.Wrap && rectTransform != null ? rectTransform.rect.width : 0;
                int lines = 0;
                foreach (var line in StripTags(m_Text).Split('\n'))
                {
                    float w = 0; foreach (var c in line) w += Width(c) * fontSize;
                    lines += width > 0 ? Math.Max(1, (int)Math.Ceiling(w / width)) : 1;
                }
                return lines * fontSize * 1.15f * lineSpacing;
            }
        }
        static string StripTags(string s) => System.Text.RegularExpressions.Regex.Replace(s ?? "", "<[^>]*>", "");
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum OriginHorizontal { Left, Right }
        public enum OriginVertical { Bottom, Top }
        public enum Origin360 { Bottom, Right, Top, Left }
        public Sprite sprite, overrideSprite;
        public Type type;
        public FillMethod fillMethod = FillMethod.Radial360;
        public int fillOrigin;
        public bool fillClockwise = true, fillCenter = true, preserveAspect;
        [SerializeField] float m_FillAmount = 1;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public override void SetNativeSize()
        {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        [SerializeField] bool m_Interactable = true;
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public Graphic targetGraphic;
        public Transition transition = Transition.ColorTint;
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
        /// <summary>Interactable itself and through every CanvasGroup above it.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled) { if (!g.interactable) return false; if (g.ignoreParentGroups) break; }
            }
            return true;
        }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void Select() => EventSystem.current?.SetSelectedGameObject(gameObject);
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
        void Press() { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData == null || eventData.button == PointerEventData.InputButton.Left) Press(); }
        public virtual void OnSubmit(BaseEventData eventData) => Press();
    }

    public class Slider : Selectable, IDragHandler
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_MinValue, m_MaxValue = 1, m_Value;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
        public RectTransform fillRect, handleRect;
        public Direction direction;
        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value, false); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value, false); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value, false); } }
        /// <summary>Clamped (and rounded for whole numbers); onValueChanged fires only when it changes.</summary>
        public virtual float value { get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; set => Set(value, true); }
        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : Mathf.InverseLerp(m_MinValue, m_MaxValue, value);
            set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value);
        }
        public void SetValueWithoutNotify(float v) => Set(v, false);
        protected virtual void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
        /// <summary>
        /// Empty here, so a drag never moves a Slider, unlike Unity, where dragging sets the value
        /// from the pointer position; only the value setters change it.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData) { }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ToggleTransition { None, Fade }
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;
        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public ToggleGroup group
        {
            get => m_Group;
            set { m_Group?.toggles.Remove(this); m_Group = value; if (value != null) { if (!value.toggles.Contains(this)) value.toggles.Add(this); if (m_IsOn) value.NotifyToggleOn(this, false); } }
        }
        /// <summary>onValueChanged fires only on a change; turning one on in a group turns the others off first.</summary>
        public bool isOn { get => m_IsOn; set => Set(value, true); }
        public void SetIsOnWithoutNotify(bool v) => Set(v, false);
        void Awake() { if (m_Group != null && !m_Group.toggles.Contains(this)) m_Group.toggles.Add(this); }
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive() && (m_IsOn || !m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
            {
                m_IsOn = true;
                m_Group.NotifyToggleOn(this, sendCallback);
            }
            if (graphic != null) graphic.color.a = m_IsOn ? 1 : 0;
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnSubmit(BaseEventData eventData) => OnPointerClick(null);
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        [NonSerialized] internal List<Toggle> toggles = new List<Toggle>();
        internal void NotifyToggleOn(Toggle t, bool sendCallback = true)
        {
            foreach (var o in toggles.ToArray())
                if (o != t && o != null && o.isOn) { if (sendCallback) o.isOn = false; else o.SetIsOnWithoutNotify(false); }
        }
        public bool AnyTogglesOn() => toggles.Exists(t => t != null && t.isOn);
        public IEnumerable<Toggle> ActiveToggles() => toggles.FindAll(t => t != null && t.isOn);
        public void SetAllTogglesOff(bool sendCallback = true)
        {
            bool old = allowSwitchOff; allowSwitchOff = true;
            foreach (var t in toggles.ToArray()) if (t != null) { if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false); }
            allowSwitchOff = old;
        }
        public void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        public void UnregisterToggle(Toggle t) => toggles.Remove(t);
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true, inertia = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f, decelerationRate = 0.135f, scrollSensitivity = 1;
        public Vector2 velocity;
        public Scrollbar horizontalScrollbar, verticalScrollbar;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        [SerializeField] Vector2 m_Normalized = new Vector2(0, 1);
        /// <summary>
        /// Only stores the position and fires onValueChanged; content is never moved, and the drag
        /// and scroll handlers below do nothing, unlike Unity's ScrollRect, which positions content
        /// and scrolls on input.
        /// </summary>
        public Vector2 normalizedPosition { get => m_Normalized; set { if (m_Normalized == value) return; m_Normalized = value; onValueChanged.Invoke(value); } }
        public float horizontalNormalizedPosition { get => m_Normalized.x; set => normalizedPosition = new Vector2(value, m_Normalized.y); }
        public float verticalNormalizedPosition { get => m_Normalized.y; set => normalizedPosition = new Vector2(m_Normalized.x, value); }
        public void StopMovement() => velocity = Vector2.zero;
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnScroll(PointerEventData data) { }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        float m_Value;
        public float size = 0.2f;
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float value { get => m_Value; set { var v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); } }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        string m_Text = "";
        public Text textComponent;
        public int characterLimit;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        /// <summary>
        /// There is no typing in this stub and nothing here invokes onEndEdit, unlike Unity, which
        /// raises it when editing ends.
        /// </summary>
        public string text { get => m_Text; set { var v = value ?? ""; if (v == m_Text) return; m_Text = v; onValueChanged.Invoke(v); } }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public ScaleMode uiScaleMode = ScaleMode.ScaleWithScreenSize;
        public ScreenMatchMode screenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        public Vector2 referenceResolution = new Vector2(800, 600);
        [SerializeField] float m_MatchWidthOrHeight;
        public float matchWidthOrHeight { get => m_MatchWidthOrHeight; set => m_MatchWidthOrHeight = Mathf.Clamp01(value); }
        /// <summary>
        /// These settings are never applied to any Canvas here, unlike Unity, where CanvasScaler
        /// sets the canvas scale from the screen size.
        /// </summary>
        public float scaleFactor = 1, referencePixelsPerUnit = 100;
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public bool ignoreReversedGraphics = true;
        public BlockingObjects blockingObjects;
    }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
        public TextAnchor childAlignment;
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void SetLayoutHorizontal() { }
    }
    /// <summary>Lays its active children out in a row or column (by sizeDelta and spacing) when enabled.</summary>
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
        public bool childForceExpandWidth = true, childForceExpandHeight = true, childControlWidth, childControlHeight;
        protected abstract bool Vertical { get; }
        void OnEnable() => Arrange();
        /// <summary>
        /// Only positions children, starting from padding.left or padding.top; childAlignment and
        /// the force-expand and control flags are ignored and no child is resized, unlike Unity,
        /// which also sizes and aligns children.
        /// </summary>
        internal void Arrange()
        {
            float pos = Vertical ? -padding.top : padding.left;
            foreach (Transform t in transform)
            {
                if (!t.gameObject.activeSelf || !(t is RectTransform r)) continue;
                var p = r.anchoredPosition;
                if (Vertical) { p.y = pos - r.sizeDelta.y * (1 - r.pivot.y); pos -= r.sizeDelta.y + spacing; }
                else { p.x = pos + r.sizeDelta.x * r.pivot.x; pos += r.sizeDelta.x + spacing; }
                r.anchoredPosition = p;
            }
        }
    }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected override bool Vertical => false; }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected override bool Vertical => true; }
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100), spacing;
        /// <summary>
        /// Never arranges its children, and LayoutRebuilder skips it, unlike Unity's grid layout.
        /// </summary>
        public int constraintCount = 2;
    }
    /// <summary>After LateUpdate (when Unity lays out canvases), sizes the rect to its Text's preferred size.</summary>
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        public FitMode horizontalFit, verticalFit;
        void LateUpdate()
        {
            var r = transform as RectTransform; var text = GetComponent<Text>();
            if (r == null || text == null) return;
            var ps = r.parent is RectTransform pr ? pr.rect.size : Vector2.zero;
            // Only a Text on the same object is measured and MinSize acts like PreferredSize;
            // Unity reads any layout element and uses minimum sizes for MinSize.
            if (horizontalFit != FitMode.Unconstrained) r.sizeDelta = new Vector2(text.preferredWidth - (r.anchorMax.x - r.anchorMin.x) * ps.x, r.sizeDelta.y);
            if (verticalFit != FitMode.Unconstrained) r.sizeDelta = new Vector2(r.sizeDelta.x, text.preferredHeight - (r.anchorMax.y - r.anchorMin.y) * ps.y);
        }
    }
    public class LayoutElement : UIBehaviour
    {
        public float minWidth = -1, minHeight = -1, preferredWidth = -1, preferredHeight = -1, flexibleWidth = -1, flexibleHeight = -1;
        public bool ignoreLayout;
    }
    public static class LayoutRebuilder
    {
        /// <summary>
        /// Rebuilds only a row or column group on the root itself, not nested groups or fitters,
        /// unlike Unity, which rebuilds the whole layout tree under the root.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { var g = layoutRoot.GetComponent<HorizontalOrVerticalLayoutGroup>(); if (g != null && g.enabled) g.Arrange(); }
        public static void MarkLayoutForRebuild(RectTransform rect) => ForceRebuildLayoutImmediate(rect);
    }

    /// <summary>
    /// Shadow, Outline, Mask and RectMask2D only hold settings here and neither draw nor clip
    /// anything, unlike Unity.
    /// </summary>
    public class Shadow : UIBehaviour
    {
        public Color effectColor = new Color(0, 0, 0, 0.5f);
        public Vector2 effectDistance = new Vector2(1, -1);
        public bool useGraphicAlpha = true;
    }
    public class Outline : Shadow { }
    public class Mask : UIBehaviour { public bool showMaskGraphic = true; }
    public class RectMask2D : UIBehaviour { }
}
