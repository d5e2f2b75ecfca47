/*
 * On a left click or a submit, sets the target's active state to state and deactivates its own
 * object, so it acts once until it is reactivated.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonSetStateAndDisableSelf : MonoBehaviour, IPointerClickHandler, ISubmitHandler
{
    public GameObject target;
    public bool state;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
            activateTarget();
    }

    public void OnSubmit(BaseEventData eventData)
    { activateTarget(); }

    void activateTarget()
    {
        // A missing target is skipped, but the button still hides itself.
        if (target != null)
            target.SetActive(state);

        this.gameObject.SetActive(false);
    }
}
