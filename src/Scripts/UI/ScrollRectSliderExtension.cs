/*
 * Makes a slider drive the sibling ScrollRect: from Start on, each change of the slider's value
 * becomes the ScrollRect's vertical normalized position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSliderExtension : MonoBehaviour
{
    public Slider VerticalSlider;

    ScrollRect scrollRect;

    void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
        VerticalSlider.onValueChanged.AddListener(onVerticalSliderValueChanged);
    }

    void onVerticalSliderValueChanged(float value)
    {
        scrollRect.verticalNormalizedPosition = value;
    }
}
