/*
 * Switches between mouse and keyboard UI modes by turning the GraphicRaycaster on or off. Any key
 * that is not a mouse button switches to keyboard mode, and mouse movement, a click or a scroll
 * switches back.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyboardAndMouseSwitcher : MonoBehaviour
{
    public GraphicRaycaster raycaster;

    bool usingMouse;
    Vector3 lastMousePosition = Vector3.zero;

    void Start()
    {
        if (Input.mousePresent)
            SetMouseEnabled(true);
        else
            SetMouseEnabled(false);
    }

    void Update()
    {
        if (usingMouse)
        {
            // The position is recorded every frame in mouse mode so that keyboard mode can spot
            // movement against it.
            lastMousePosition = Input.mousePosition;
            if (Input.anyKeyDown && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1) && !Input.GetMouseButtonDown(2))
                SetMouseEnabled(false);
        }
        else
        {
            if (lastMousePosition != Input.mousePosition || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)
                || Input.GetMouseButtonDown(2) || Input.mouseScrollDelta.y != 0 || Input.mouseScrollDelta.x != 0)
                SetMouseEnabled(true);
        }
    }

    public void SetMouseEnabled(bool enabled)
    {
        usingMouse = enabled;
        // Without a mouse only the flag changes, and the raycaster is left as it is.
        if (Input.mousePresent)
            raycaster.enabled = enabled;
    }
}
