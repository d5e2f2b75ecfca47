/*
 * Tracks a keyboard selection index over a list of items, with -1 meaning nothing is selected.
 * Next and Previous either wrap or clamp the index, or hand it to a caller-supplied filter. Any
 * move is skipped while an index is set but the current EventSystem has no selected object.
 * SetItemCount must be kept up to date, since wrapping and clamping use the count.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Payload carrying the chosen UI object, and ScrollRectScrollToElement listens for it.
/// </summary>
public class KeyboardItemSelectionEvent
{
    public GameObject Object;
}

public class KeyboardItemListSelector
{
    public int SelectedIndex
    {
        get { return selectedIndex; }
        set
        {
            // Any assigned value is wrapped or clamped at once, so assigning -1 with looping
            // selects the last item, and ResetSelected is the way to clear the selection.
            selectedIndex = value;
            clampSelectedIndex();
        }
    }
    protected int selectedIndex;

    int itemCount; // after filtering out disabled items
    bool doLoopSelection;

    public KeyboardItemListSelector(bool doLoopSelection = true)
    {
        this.doLoopSelection = doLoopSelection;
        ResetSelected();
    }

    public void SetItemCount(int itemCount)
    {
        this.itemCount = itemCount;
        // With no selection, the -1 sentinel is kept rather than wrapped or clamped.
        if (selectedIndex != -1)
            clampSelectedIndex();
    }

    public void ResetSelected()
    {
        selectedIndex = -1;
    }

    public void Next()
    {
        if (!shouldHighlightItemFirst())
        {
            selectedIndex++;
            clampSelectedIndex();
        }
    }

    public void Next(System.Func<int, int> filter)
    {
        if (!shouldHighlightItemFirst())
            selectedIndex = filter(selectedIndex);
    }

    public void Previous()
    {
        // Starting from no selection, Previous steps from 0 to -1, which wraps to the last item,
        // for example 4 of 5. If the highlight check blocks the step, the index stays at 0.
        if (selectedIndex == -1)
            selectedIndex = 0;

        if (!shouldHighlightItemFirst())
        {
            selectedIndex--;
            clampSelectedIndex();
        }
    }

    public void Previous(System.Func<int, int> filter)
    {
        if (selectedIndex == -1)
            selectedIndex = 0;

        if (!shouldHighlightItemFirst())
            selectedIndex = filter(selectedIndex);
    }

    public bool CanInteract()
    { return !shouldHighlightItemFirst(); }

    /// <summary>
    /// Next, Previous and CanInteract treat this state as not yet ready to move.
    /// </summary>
    bool shouldHighlightItemFirst()
    {
        return selectedIndex != -1 && EventSystem.current != null
                               && EventSystem.current.currentSelectedGameObject == null;
    }

    void clampSelectedIndex()
    {
        if (doLoopSelection)
        {
            // A negative index counts back from the end, so -1 with 5 items becomes 4. An index at
            // or past the count takes the remainder, so 7 becomes 2. With zero items the index is
            // left unchanged.
            if (selectedIndex < 0)
                selectedIndex = itemCount + selectedIndex;
            else if (selectedIndex >= itemCount && itemCount > 0)
                selectedIndex %= itemCount;
        }
        else
        {
            // Without looping the index is held within 0 to itemCount - 1.
            selectedIndex = Mathf.Clamp(selectedIndex, 0, itemCount - 1);
        }
    }
}
