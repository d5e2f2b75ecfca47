/*
 * Drives the UI components by calling their pointer and submit handlers directly, then checks what
 * each one forwards or changes. RunFrames moves time forward at 0.25 per frame, which is how the
 * long-press timing is exercised.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class UITests : SceneTest
{
    /// <summary>
    /// The event has no EventSystem, and only its button is set, because the handlers tested here
    /// only read the button.
    /// </summary>
    static PointerEventData click(PointerEventData.InputButton button)
    {
        return new PointerEventData(null) { button = button };
    }

    [Fact]
    public void ButtonEventActionsPassesEachPointerEventOn()
    {
        ButtonEventActions actions = new GameObject("button").AddComponent<ButtonEventActions>();
        List<string> received = new List<string>();
        actions.OnEnter += e => received.Add("enter");
        actions.OnExit += e => received.Add("exit");
        actions.OnDown += e => received.Add("down");
        actions.OnUp += e => received.Add("up");
        actions.OnClick += e => received.Add("click " + e.button);
        PointerEventData left = click(PointerEventData.InputButton.Left);

        actions.OnPointerEnter(left);
        actions.OnPointerDown(left);
        actions.OnPointerUp(left);
        actions.OnPointerClick(left);
        // The expected list has no "click Right", so a right click must not reach OnClick.
        actions.OnPointerClick(click(PointerEventData.InputButton.Right));
        actions.OnPointerExit(left);

        Assert.Equal(new[] { "enter", "down", "up", "click Left", "exit" }, received);
    }

    [Fact]
    public void LongPressReachesOnLongPressOnceWhenHeldLongEnough()
    {
        GameObject button = new GameObject("button");
        ButtonEventActions actions = button.AddComponent<ButtonEventActions>();
        LongPressButtonEventActions longPress = button.AddComponent<LongPressButtonEventActions>();
        // With frames of 0.25, the press must be held for at least four frames before it counts as
        // long.
        longPress.LongPressTime = 1f;
        int longPresses = 0;
        actions.OnLongPress += e => longPresses++;
        PointerEventData press = click(PointerEventData.InputButton.Left);

        // Eight frames add up to 2, which is past the 1 threshold, yet OnLongPress must fire only
        // once while the press is held.
        longPress.OnPointerDown(press);
        RunFrames(8);
        longPress.OnPointerUp(press);
        Assert.Equal(1, longPresses);

        // Two frames add up to only 0.5, and the frames after release must not complete a long
        // press.
        longPress.OnPointerDown(press);
        RunFrames(2);
        longPress.OnPointerUp(press);
        RunFrames(8);
        Assert.Equal(1, longPresses);

        // When the component is disabled, a press held just as long must be ignored.
        longPress.Enabled = false;
        longPress.OnPointerDown(press);
        RunFrames(8);
        Assert.Equal(1, longPresses);
    }

    [Fact]
    public void ButtonSetStateAndDisableSelfActsOnLeftClickAndSubmit()
    {
        GameObject target = new GameObject("target");
        // The target starts inactive, so setting it to state true is visible in the asserts.
        target.SetActive(false);
        ButtonSetStateAndDisableSelf button = new GameObject("button").AddComponent<ButtonSetStateAndDisableSelf>();
        button.target = target;
        button.state = true;

        // A right click must change neither the target nor the button.
        button.OnPointerClick(click(PointerEventData.InputButton.Right));
        Assert.False(target.activeSelf);
        Assert.True(button.gameObject.activeSelf);

        button.OnPointerClick(click(PointerEventData.InputButton.Left));
        Assert.True(target.activeSelf);
        Assert.False(button.gameObject.activeSelf);

        // The button is shown again so that OnSubmit can be tested. With state false, submit
        // deactivates the target and hides the button again.
        button.gameObject.SetActive(true);
        button.state = false;
        button.OnSubmit(new BaseEventData(null));
        Assert.False(target.activeSelf);
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void TextColorChangeOnInteractShowsEachState()
    {
        GameObject button = new GameObject("button");
        TextMeshProUGUI text = button.AddComponent<TextMeshProUGUI>();
        TextColorChangeOnInteract colors = button.AddComponent<TextColorChangeOnInteract>();
        // The text reference is set through the Engine helper instead of by direct assignment.
        Engine.SetSerializedField(colors, "text", text);
        PointerEventData left = click(PointerEventData.InputButton.Left);

        colors.OnPointerEnter(left);
        Assert.Equal(Color.green, text.color);
        colors.OnPointerDown(left);
        Assert.Equal(Color.red, text.color);
        // The text goes back to green on release because the pointer has not left yet. It only
        // turns white on exit.
        colors.OnPointerUp(left);
        Assert.Equal(Color.green, text.color);
        colors.OnPointerExit(left);
        Assert.Equal(Color.white, text.color);
    }
}
