/*
 * Routes Unity EventSystem pointer and selection callbacks on a GameObject to assignable
 * delegates, so callers can hook clicks, presses, hovers and selection without a dedicated
 * component per object. Get finds or adds the one listener on an object. Each overridden handler
 * forwards the event, together with the listener's own GameObject, when its delegate is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : EventTrigger {

	public delegate void VoidDelegate(GameObject go, BaseEventData eventData);
	/// <summary>
	/// These are public fields, so assigning with = replaces earlier handlers while += chains onto
	/// them.
	/// </summary>
	public VoidDelegate onClick;
	public VoidDelegate onDown;
	public VoidDelegate onEnter;
	public VoidDelegate onExit;
	public VoidDelegate onUp;
	public VoidDelegate onSelect;
	public VoidDelegate onUpdateSelect;

	/// <summary>
	/// Returns null for a null object. Otherwise it reuses an existing listener, so repeated calls
	/// share one set of delegates.
	/// </summary>
	static public EventTriggerListener Get(GameObject go)
	{
		if (go != null)
		{
			EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
			if (listener == null)
				listener = go.AddComponent<EventTriggerListener>();
			return listener;
		}
		return null;
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (onClick != null)
			onClick(gameObject, eventData);
	}
	
	public override void OnPointerDown (PointerEventData eventData)
	{
		if (onDown != null)
			onDown(gameObject, eventData);
	}
	
	public override void OnPointerEnter (PointerEventData eventData)
	{
		if (onEnter != null)
			onEnter(gameObject, eventData);
	}
	
	public override void OnPointerExit (PointerEventData eventData)
	{
		if (onExit != null)
			onExit(gameObject, eventData);
	}
	
	public override void OnPointerUp (PointerEventData eventData)
	{
		if (onUp != null)
			onUp(gameObject, eventData);
	}
	
	public override void OnSelect (BaseEventData eventData)
	{
		if (onSelect != null)
			onSelect(gameObject, eventData);
	}
	
	public override void OnUpdateSelected (BaseEventData eventData)
	{
		if (onUpdateSelect != null)
			onUpdateSelect(gameObject, eventData);
	}
}
