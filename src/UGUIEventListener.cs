/*
 * Turns Unity UI pointer, selection and drag events on one GameObject into plain delegate calls.
 * Get finds or adds the component, and callers assign or add to the delegate fields. Each override
 * invokes its delegate with the GameObject, and drag events also pass the PointerEventData.
 * Unassigned delegates are skipped by a null check.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIEventListener : UnityEngine.EventSystems.EventTrigger
{

    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;

    public delegate void PointerDelegate(GameObject go, PointerEventData data);
    public PointerDelegate onDragBegin;
    public PointerDelegate onDrag;
    public PointerDelegate onDragEnd;

    public void AddClickAction(VoidDelegate clickAction)
    {
        // onClick is multicast: adding the same method twice makes it run twice per click, and
        // RemoveClickAction removes one of those copies.
        onClick += clickAction;
    }

    public void RemoveClickAction(VoidDelegate clickAction)
    {
        if (clickAction != null)
            onClick -= clickAction;
    }

    /// <summary>
    /// Get or Add a TouchGesture to game object.
    /// </summary>
    static public UGUIEventListener Get(GameObject go)
    {
        // An existing listener is reused, so repeated Get calls on one object return it rather
        // than adding another.
        UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UGUIEventListener>();

        return listener;
    }

    /// <summary>
    /// overrided of UI Pointer events
    /// </summary>
    #region Click & Tap ---------------------------------------
    public override void OnPointerClick(PointerEventData eventData)
    {

        // These overrides don't call the EventTrigger base methods, so entries in the inherited
        // triggers list do not run for these events; only the delegate fields do.
        if (onClick != null)
            onClick(gameObject);

    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
            onEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(gameObject);
    }


    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
            onSelect(gameObject);
    }

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        // The EventSystem sends this to the selected object every frame, so onUpdateSelect runs
        // continuously while the object stays selected.
        if (onUpdateSelect != null)
            onUpdateSelect(gameObject);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (onDragBegin != null) onDragBegin(gameObject, eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onDragEnd != null) onDragEnd(gameObject, eventData);
    }


    #endregion

}
