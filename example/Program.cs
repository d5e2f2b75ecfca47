// The example: plays the host's part for one small menu scene, ten items in a scroll view, through the
// stand-in for Unity. Each line read is one frame: "down" and "up" move the selection.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuScene
{
    public readonly GameObject[] Items = new GameObject[10];
    public readonly RectTransform Viewport;
    public readonly Slider Slider;

    readonly EventSystem eventSystem;
    readonly KeyboardItemListSelector selector = new KeyboardItemListSelector();

    // Scroll View (ScrollRect, ScrollRectSliderExtension, ScrollRectScrollToElement) > Viewport, 300 high
    // > Content > ten items 100 high; and a Slider at 1, the top.
    public MenuScene()
    {
        eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        Slider = new GameObject("Slider").AddComponent<Slider>();
        Slider.value = 1f;

        GameObject scrollView = new GameObject("Scroll View", typeof(RectTransform));
        ScrollRect scrollRect = scrollView.AddComponent<ScrollRect>();
        scrollRect.viewport = Viewport = newRectTransform("Viewport", scrollView.transform, 300f);
        scrollRect.content = newRectTransform("Content", Viewport, 100f * Items.Length);
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i] = newRectTransform("Item " + (i + 1), scrollRect.content, 100f).gameObject;
            // Item centres sit 100 apart, top first, inside the 1000-high content centred on its
            // pivot: Item 1 at 450, Item 10 at -450.
            Items[i].transform.localPosition = new Vector3(0f, 50f * (Items.Length - 1) - 100f * i, 0f);
        }
        // The slider's listener is added only in Start, during the first frame, and setting the
        // slider to 1 again would not fire, so the content is put at the top directly.
        scrollRect.verticalNormalizedPosition = Slider.value;
        scrollView.AddComponent<ScrollRectSliderExtension>().VerticalSlider = Slider;
        scrollView.AddComponent<ScrollRectScrollToElement>();
        selector.SetItemCount(Items.Length);
        Engine.Update(0.02f);
    }

    // One frame for one line; returns the line to print.
    public string Handle(string line)
    {
        if (line == "down")
            selector.Next();
        else if (line == "up")
            selector.Previous();
        else
            return "Unknown command '" + line + "': type down or up.";

        GameObject item = Items[selector.SelectedIndex];
        // The selector does not move while the event system has nothing selected (see
        // HelperTests), so every handled key sets the selection.
        eventSystem.SetSelectedGameObject(item);
        Events.Raise(new KeyboardItemSelectionEvent { Object = item });
        Engine.Update(0.02f);
        // Invariant culture, so the value prints with a point on any locale.
        return item.name + " selected, slider " + Slider.value.ToString("0.###", CultureInfo.InvariantCulture);
    }

    static RectTransform newRectTransform(string name, Transform parent, float height)
    {
        RectTransform rectTransform = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        rectTransform.parent = parent;
        rectTransform.sizeDelta = new Vector2(200f, height);
        return rectTransform;
    }
}

public static class Program
{
    public static void Main()
    {
        MenuScene menu = new MenuScene();
        string line;
        // ReadLine gives null at end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(menu.Handle(line.Trim()));
    }
}
