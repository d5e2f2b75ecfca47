/*
 * Scrolls a vertical scroll view so that a keyboard-selected element comes into view, in response
 * to KeyboardItemSelectionEvent messages. It subscribes in Awake and unsubscribes in OnDestroy. In
 * Start it caches the scroll rect, the viewport and the slider from ScrollRectSliderExtension. For
 * each selection it measures how far the element sticks out of the viewport and moves the slider
 * by that overflow as a fraction of the scrollable height.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectScrollToElement : MonoBehaviour
{
    UnityEngine.UI.ScrollRect ScrollRect;
    RectTransform ScrollRectContent;

    Slider Slider;

    Rect checkRect;
    RectTransform Viewport;

    Transform Parent;

    void Awake()
    {
        Events.AddListener<KeyboardItemSelectionEvent>(onKeyboardItemSelection);
    }

    void OnDestroy()
    {
        Events.RemoveListener<KeyboardItemSelectionEvent>(onKeyboardItemSelection);
    }

    void Start()
    {
        ScrollRect = GetComponent<UnityEngine.UI.ScrollRect>();
        ScrollRectContent = ScrollRect.content;
        Slider = GetComponent<ScrollRectSliderExtension>().VerticalSlider;

        Viewport = ScrollRect.viewport;
        // The viewport rect is captured once, so later viewport resizes are not reflected in
        // checkRect.
        checkRect = Viewport.rect;
    }

    void onKeyboardItemSelection(KeyboardItemSelectionEvent ev)
    {
        if (ev.Object == null)
            Debug.LogError("Keyboard Item Selection Event - had no game object attached");
        else
            ScrollToElement(ev.Object);
    }

    public void ScrollToElement(GameObject objToFollow)
    {
        // The element's bounds are taken into viewport-local space so they compare directly with
        // checkRect.
        Rect r = objToFollow.GetComponent<RectTransform>().RectRelativeTo(Viewport);

        float offset = 0f;
        // The offset is positive when the element overflows the top and negative when it overflows
        // the bottom, so yMax 120 against a viewport yMax of 100 gives 20.
        if (r.yMax > checkRect.yMax)
            offset = r.yMax - checkRect.yMax;
        else if (r.yMin < checkRect.yMin)
            offset = r.yMin - checkRect.yMin;

        if (offset != 0)
        {
            // The content span is taken from the first and last children's anchored y positions,
            // so the content needs at least one child. That span minus the viewport height is the
            // scrollable distance.
            float start = ScrollRectContent.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y;
            float end = ScrollRectContent.GetChild(ScrollRectContent.childCount - 1).GetComponent<RectTransform>().anchoredPosition.y;
            float height = Math.Abs(end - start) - checkRect.height;

            // Pixels become slider units here, so a 20 offset over a 400 scrollable height moves
            // the slider by 0.05. A nonpositive height leaves the slider unchanged.
            offset = height > 0 ? offset / height : 0;
            offset = (float)Math.Round((decimal)offset, 5);

            // The slider clamps the new value to its own minimum and maximum.
            Slider.value = Slider.value + offset;
        }
    }
}

/// <summary>
/// Maps a RectTransform's rectangle into another transform's local space.
/// </summary>
internal static class RectExtensions
{
    public static Matrix4x4 TransformTo(this Transform from, Transform to)
    {
        // from the local space of 'from' to the local space of 'to'
        return to.worldToLocalMatrix * from.localToWorldMatrix;
    }
    /// <summary>
    /// Only the min and max corners are mapped, which gives the true box when the two spaces differ
    /// just by translation and positive scale.
    /// </summary>
    public static Rect RectRelativeTo(this RectTransform transform, Transform to)
    {
        Matrix4x4 transformation = TransformTo(transform, to);
        Rect result = transform.rect;

        // Transform the bottom left (min) and top right (max) corners by 
        // applying the transformation matrix
        Vector3 min = new Vector2(result.xMin, result.yMin);
        Vector3 max = new Vector2(result.xMax, result.yMax);
        min = transformation.MultiplyPoint(min);
        max = transformation.MultiplyPoint(max);

        // Copy the results back into the result rect
        result.xMin = min.x;
        result.yMin = min.y;
        result.xMax = max.x;
        result.yMax = max.y;

        return result;
    }
}
