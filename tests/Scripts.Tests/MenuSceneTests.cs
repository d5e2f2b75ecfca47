/*
 * Checks that selecting an item with the keyboard scrolls the menu's content until that item fits
 * inside the viewport, and that text commands move the selection. The inViewport helper gives each
 * test a way to ask whether an item lies wholly within the viewport.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The example's scene: a ScrollRect whose viewport is 300 high, its content ten items 100 high, the slider at 1.
public class MenuSceneTests : SceneTest
{
    static bool inViewport(MenuScene menu, GameObject item)
    {
        // The item's world position is mapped into the viewport's local space, whose origin is at
        // the viewport's centre. Each item is 100 high, so its centre y must lie within 50 of each
        // ±150 edge. For example, y = 120 gives a top edge of 170, which is outside.
        float y = menu.Viewport.worldToLocalMatrix.MultiplyPoint(item.transform.position).y;
        return y + 50f <= 150f && y - 50f >= -150f;
    }

    [Fact]
    public void ScrollRectScrollToElementScrollsASelectedItemIntoView()
    {
        MenuScene menu = new MenuScene();
        Transform content = menu.Items[0].transform.parent;
        Vector3 top = content.localPosition;

        // The first item is already visible at the top, so selecting it must leave the slider at 1
        // and the content where it was.
        Events.Raise(new KeyboardItemSelectionEvent { Object = menu.Items[0] });
        Assert.Equal(1f, menu.Slider.value);
        Assert.Equal(top, content.localPosition);

        Assert.False(inViewport(menu, menu.Items[5]));
        Events.Raise(new KeyboardItemSelectionEvent { Object = menu.Items[5] });
        Assert.True(menu.Slider.value < 1f);
        Assert.True(inViewport(menu, menu.Items[5]));

        // Standard error is captured so the message logged for an event with no Object can be
        // checked. It is restored before the asserts run.
        TextWriter standardError = Console.Error;
        StringWriter error = new StringWriter();
        Console.SetError(error);
        float value = menu.Slider.value;
        Events.Raise(new KeyboardItemSelectionEvent());
        Console.SetError(standardError);
        Assert.Contains("had no game object", error.ToString());
        Assert.Equal(value, menu.Slider.value);
    }

    [Fact]
    public void ExampleMovesTheSelectionThroughTheMenu()
    {
        MenuScene menu = new MenuScene();
        string line = null;

        // Six "down" commands end on item 6, which is index 5.
        for (int i = 0; i < 6; i++)
            line = menu.Handle("down");
        Assert.StartsWith("Item 6 selected", line);
        Assert.True(inViewport(menu, menu.Items[5]));

        // An unknown command only returns a hint and leaves the current selection alone.
        Assert.Equal("Unknown command 'left': type down or up.", menu.Handle("left"));
        Assert.Same(menu.Items[5], EventSystem.current.currentSelectedGameObject);

        // Six "up" commands from item 6 pass item 1 and are expected to wrap to item 10, with the
        // slider at 0 at the bottom.
        for (int i = 0; i < 6; i++)
            line = menu.Handle("up");
        Assert.Equal("Item 10 selected, slider 0", line);
        Assert.True(inViewport(menu, menu.Items[9]));
    }
}
