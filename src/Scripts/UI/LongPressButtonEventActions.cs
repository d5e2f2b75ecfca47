/*
 * Turns a press held for LongPressTime seconds into an OnPointerLongPress call on every
 * IPointerLongPressHandler on this object. OnPointerDown records the event and the time, and
 * releasing early clears them. Update fires once and then clears the press, so one hold triggers
 * only once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface ILongPressHandler
{
    bool Enabled { get; set; }
}

public interface IPointerLongPressHandler : IEventSystemHandler
{
    void OnPointerLongPress(PointerEventData eventData);
}

public class LongPressButtonEventActions : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, ILongPressHandler
{
    public float LongPressTime = 1f;

    public bool Enabled { get; set; } = true;

    PointerEventData pressed;
    float pressTime;

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = eventData;
        pressTime = Time.time;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = null;
    }

    void Update()
    {
        // Setting Enabled to false pauses detection without dropping the press. For example, a
        // press at 2.0 with LongPressTime 1 fires on the first frame at or after 3.0.
        if (pressed != null && Enabled && Time.time - pressTime >= LongPressTime)
        {
            foreach (IPointerLongPressHandler handler in GetComponents<IPointerLongPressHandler>())
                handler.OnPointerLongPress(pressed);
            pressed = null;
        }
    }
}
