/*
 * Once Target stops playing, destroys TargetObject, or the animation's own object if that is
 * unset, then disables itself.
 */
using UnityEngine;

public class DestroyTargetWhenAnimationEnds : MonoBehaviour
{
    public Animation Target;
    public GameObject TargetObject;

    void Update()
    {
        if (!Target.isPlaying)
        {
            Destroy(TargetObject != null ? TargetObject : Target.gameObject);
            enabled = false;
        }
    }
}
