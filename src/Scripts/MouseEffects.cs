/*
 * On each release of the left mouse button, spawns a copy of the click particle effect under the
 * cursor and parents it to this object.
 */
using UnityEngine;

public class MouseEffects : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem mouseClickEffect;
    [SerializeField]
    private Camera effectCamera;

    private Transform thisTransform;

    private void Start()
    {
        thisTransform = transform;
    }

    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Vector3 mousePos = effectCamera.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the cursor's world x and y but sets z to 10 units past the camera's z
            // position.
            Vector3 effectSpawnPos = new Vector3(mousePos.x, mousePos.y, effectCamera.transform.position.z + 10f);
            ParticleSystem curParticle = Instantiate(mouseClickEffect, effectSpawnPos, Quaternion.identity);
            // Parenting makes the spawned effects move with this object and be destroyed along
            // with it.
            curParticle.transform.parent = thisTransform;
        }
    }
}
