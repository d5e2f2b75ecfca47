/*
 * Destroys Target once this object's renderer is no longer seen by any camera.
 */
using UnityEngine;

public class DestroyTargetWhenInvisible : MonoBehaviour
{
    public GameObject Target;

    private void OnBecameInvisible()
    {
        Destroy(Target);
    }
}
