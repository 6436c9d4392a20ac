/*
 * Passes Unity's pointer click and drag events to public delegates that callers set, and ignores
 * an event whose delegate is null. onClick receives the GameObject this component sits on, while
 * the drag delegates receive the raw PointerEventData. GetListener goes through
 * XUtility.FindOrCreateComponent, so repeated calls share one component. Assigning a delegate with
 * = replaces any earlier handler.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer callbacks on any object (not only buttons): GetListener adds the component once and
/// returns it.
/// </summary>
public class XEventTrigger : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public Action<PointerEventData> onBeginDrag;
    public Action<PointerEventData> onDrag;
    public Action<PointerEventData> onEndDrag;

    public static XEventTrigger GetListener(GameObject go)
    {
        return XUtility.FindOrCreateComponent<XEventTrigger>(go);
    }

    public void OnPointerClick(PointerEventData eventData) { if (onClick != null) onClick(gameObject); }
    public void OnBeginDrag(PointerEventData eventData) { if (onBeginDrag != null) onBeginDrag(eventData); }
    public void OnDrag(PointerEventData eventData) { if (onDrag != null) onDrag(eventData); }
    public void OnEndDrag(PointerEventData eventData) { if (onEndDrag != null) onEndDrag(eventData); }
}
