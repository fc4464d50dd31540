/*
 * Get adds a listener only when the object has none, so callers can set onClick or onDrag without
 * stacking components; the EventSystem then calls the two handlers on the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes clicks and drags on its object to plain delegates; unassigned delegates are skipped.
/// </summary>
public class UGUIEventLestener : MonoBehaviour, IPointerClickHandler, IDragHandler
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void VectorDelegate(Vector2 delta);

    public VoidDelegate onClick;
    public VectorDelegate onDrag;

    public static UGUIEventLestener Get(GameObject go)
    {
        UGUIEventLestener listener = go.GetComponent<UGUIEventLestener>();
        if (listener == null)
        {
            listener = go.AddComponent<UGUIEventLestener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            // Only the pointer's movement since the previous event is passed on, not the event
            // data.
            onDrag(eventData.delta);
        }
    }
}
