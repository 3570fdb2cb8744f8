// Stand-in for Unity's UnityEngine.EventSystems (not the real engine): event data, the pointer
// handler interfaces, EventTrigger with entries and overridable handlers, ExecuteEvents, and the
// click routing EngineHost.Click uses (reachability through raycasters and canvas groups).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
        public bool IsDestroyed() => destroyed;
    }

    public class AbstractEventData { protected bool m_Used; public virtual bool used => m_Used; public virtual void Use() => m_Used = true; public virtual void Reset() => m_Used = false; }
    public class BaseEventData : AbstractEventData
    {
        /// <summary>
        /// The eventSystem argument is ignored and currentInputModule always stays null in this
        /// stub, whereas Unity keeps the event system and reads the current input module from it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { currentInputModule = null; }
        public BaseInputModule currentInputModule { get; }
        public GameObject selectedObject { get; set; }
    }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int pointerId { get; set; }
        /// <summary>
        /// A new PointerEventData starts with clickCount 1 and pointerId 0 in this stub; Unity's
        /// constructor sets clickCount to 0 and pointerId to -1.
        /// </summary>
        public int clickCount { get; set; } = 1;
        public float clickTime { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        /// <summary>
        /// Both cameras are always null in this stub; Unity takes them from the event camera of the
        /// raycaster that produced the press or enter raycast.
        /// </summary>
        public Camera pressEventCamera => null;
        public Camera enterEventCamera => null;
    }
    public struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
        public Vector3 worldPosition;
        public Vector2 screenPosition;
        public bool isValid => gameObject != null;
    }
    public abstract class BaseInputModule : UIBehaviour { }
    public class StandaloneInputModule : BaseInputModule { }
    public abstract class BaseRaycaster : UIBehaviour { }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }
    public class AxisEventData : BaseEventData { public AxisEventData(EventSystem e) : base(e) { } public Vector2 moveVector { get; set; } }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static EventFunction<IPointerClickHandler> pointerClickHandler => (h, d) => h.OnPointerClick((PointerEventData)d);
        public static EventFunction<IPointerDownHandler> pointerDownHandler => (h, d) => h.OnPointerDown((PointerEventData)d);
        public static EventFunction<IPointerUpHandler> pointerUpHandler => (h, d) => h.OnPointerUp((PointerEventData)d);
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler => (h, d) => h.OnPointerEnter((PointerEventData)d);
        public static EventFunction<IPointerExitHandler> pointerExitHandler => (h, d) => h.OnPointerExit((PointerEventData)d);
        public static EventFunction<IBeginDragHandler> beginDragHandler => (h, d) => h.OnBeginDrag((PointerEventData)d);
        public static EventFunction<IDragHandler> dragHandler => (h, d) => h.OnDrag((PointerEventData)d);
        public static EventFunction<IEndDragHandler> endDragHandler => (h, d) => h.OnEndDrag((PointerEventData)d);
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool any = false;
            foreach (var c in target.GetComponents<T>())
                if (!(c is Behaviour b) || b.isActiveAndEnabled)
                {
                    any = true;
                    try { functor(c, eventData); } catch (Exception e) { Debug.LogException(e); }
                }
            return any;
        }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root ? root.transform : null; t != null; t = t.parent)
                foreach (var c in t.gameObject.GetComponents<T>())
                    if (!(c is Behaviour b) || b.isActiveAndEnabled) return t.gameObject;
            return null;
        }
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            var h = GetEventHandler<T>(root);
            if (h != null) Execute(h, eventData, callbackFunction);
            return h;
        }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;
        public static EventSystem current { get => _current ? _current : null; set => _current = value; }
        public GameObject currentSelectedGameObject { get; private set; }
        public bool sendNavigationEvents = true;
        public int pixelDragThreshold = 10;
        void OnEnable() { if (!_current) _current = this; }
        void OnDisable() { if (_current == this) _current = null; }
        /// <summary>
        /// Only the stored object changes in this stub; Unity's SetSelectedGameObject also sends a
        /// deselect event to the previously selected object and a select event to the new one.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
        /// <summary>
        /// Both overloads always return false in this stub; Unity asks the current input module
        /// whether the pointer is over an event-system object.
        /// </summary>
        public bool IsPointerOverGameObject() => false;
        public bool IsPointerOverGameObject(int pointerId) => false;

        /// <summary>Whether a tap could reach the object: active, under a canvas with a GraphicRaycaster,
        /// and no CanvasGroup on the way that blocks raycasts.</summary>
        internal static bool Reachable(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            bool raycaster = false, groupsDone = false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (!groupsDone && g != null && g.enabled)
                {
                    if (!g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) groupsDone = true;
                }
                var canvas = t.GetComponent<Canvas>();
                if (canvas != null && canvas.enabled)
                {
                    var r = t.GetComponent<UI.GraphicRaycaster>();
                    if (r != null && r.enabled) raycaster = true;
                    if (canvas.overrideSorting || t.parent == null || t.parent.GetComponentInParent<Canvas>() == null) return raycaster;
                }
            }
            return raycaster || go.GetComponentInParent<Canvas>() == null;
        }

        /// <summary>
        /// Unity's EventSystem has no such method. Here it sends pointer down, up and click, in
        /// that order, each to the nearest enabled handler up the parent chain. No enter, exit or
        /// drag events are sent. It returns true only when a click handler was found, and an object
        /// that fails Reachable gets no events.
        /// </summary>
        internal static bool Click(GameObject go)
        {
            if (!Reachable(go)) return false;
            var data = new PointerEventData(current) { position = RectTransformUtility.WorldToScreenPoint(null, go.transform.position), eligibleForClick = true };
            data.pointerPress = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
            return ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler) != null;
        }
    }

    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
        Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    /// <summary>Entries fire for their event types; subclasses override the handlers instead.</summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler,
        IScrollHandler, IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        [SerializeField] List<Entry> m_Delegates;
        public List<Entry> triggers { get => m_Delegates ?? (m_Delegates = new List<Entry>()); set => m_Delegates = value; }
        [Obsolete] public List<Entry> delegates { get => triggers; set => triggers = value; }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var e in triggers.ToArray())
                if (e.eventID == id) e.callback?.Invoke(eventData);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
        public virtual void OnDrop(PointerEventData eventData) => Execute(EventTriggerType.Drop, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public virtual void OnSelect(BaseEventData eventData) => Execute(EventTriggerType.Select, eventData);
        public virtual void OnDeselect(BaseEventData eventData) => Execute(EventTriggerType.Deselect, eventData);
        public virtual void OnScroll(PointerEventData eventData) => Execute(EventTriggerType.Scroll, eventData);
        public virtual void OnMove(AxisEventData eventData) => Execute(EventTriggerType.Move, eventData);
        public virtual void OnUpdateSelected(BaseEventData eventData) => Execute(EventTriggerType.UpdateSelected, eventData);
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) => Execute(EventTriggerType.InitializePotentialDrag, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
        public virtual void OnSubmit(BaseEventData eventData) => Execute(EventTriggerType.Submit, eventData);
        public virtual void OnCancel(BaseEventData eventData) => Execute(EventTriggerType.Cancel, eventData);
    }
}
