/*
 * Turns EventSystem drag callbacks into three static events, for the start, movement and end of a
 * drag, each carrying the pointer's screen position. Each event fires only when a listener is
 * subscribed, and a tap without dragging raises none.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GSFPSTouchesHandler : EventTrigger {

    public delegate void TouchDelegate(Vector2 touch);
    public static event TouchDelegate onTouchBeginEvent;
    public static event TouchDelegate onTouchMovEvent;
    public static event TouchDelegate onTouchEndEvent;

    public override void OnBeginDrag(PointerEventData data)
    {
        if (onTouchBeginEvent != null)
        {
            onTouchBeginEvent(data.position);
        }
    }

    public override void OnDrag(PointerEventData data)
    {
        if (onTouchMovEvent != null)
        {
            onTouchMovEvent(data.position);
        }
    }

    public override void OnEndDrag(PointerEventData data)
    {
        if (onTouchEndEvent != null)
        {
            onTouchEndEvent(data.position);
        }
    }
}
