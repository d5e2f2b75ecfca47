/*
 * Sets a TextMeshPro label's color on hover, exit and press. On release it restores the color that
 * the last enter or exit set.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TextColorChangeOnInteract : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    private Color NormalColor = Color.white;
    [SerializeField]
    private Color HighlightedColor = Color.green;
    [SerializeField]
    private Color PressedColor = Color.red;

    private Color lastColor;

    public void OnPointerEnter(PointerEventData eventData)
    {
        text.color = HighlightedColor;
        // Remembering this color lets a release return to highlighted while still hovering, and to
        // normal after leaving.
        lastColor = text.color;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        text.color = NormalColor;
        lastColor = text.color;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        text.color = PressedColor;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        text.color = lastColor;
    }
}
