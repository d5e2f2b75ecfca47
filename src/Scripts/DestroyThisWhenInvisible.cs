/*
 * Destroys its own game object once its renderer leaves every camera's view.
 */
using UnityEngine;

public class DestroyThisWhenInvisible : MonoBehaviour
{
    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
