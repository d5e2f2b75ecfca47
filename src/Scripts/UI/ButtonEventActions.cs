/*
 * Re-exposes this UI object's pointer events as C# events, so other code can subscribe without
 * implementing the handler interfaces. Each event starts with an empty handler, so raising it
 * needs no null check even with no subscribers. Long presses arrive through
 * IPointerLongPressHandler, which LongPressButtonEventActions calls on components of the same
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonEventActions : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler,
IPointerDownHandler, IPointerUpHandler, IPointerLongPressHandler
{
    public event System.Action<PointerEventData> OnEnter = a => { };
    public event System.Action<PointerEventData> OnExit = a => { };
    public event System.Action<PointerEventData> OnClick = a => { };
    public event System.Action<PointerEventData> OnDown = a => { };
    public event System.Action<PointerEventData> OnUp = a => { };
    public event System.Action<PointerEventData> OnLongPress = a => { };
    public void OnPointerEnter(PointerEventData eventData)
    {
        OnEnter(eventData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        OnExit(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only left-button clicks raise OnClick, and right or middle clicks are ignored.
        if (eventData.button == PointerEventData.InputButton.Left)
            OnClick(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnDown(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnUp(eventData);
    }

    public void OnPointerLongPress(PointerEventData eventData)
    {
        OnLongPress(eventData);
    }
}
