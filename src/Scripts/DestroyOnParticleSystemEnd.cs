/*
 * Destroys this object after its particle system's duration plus its constant start lifetime, so
 * the last particles can finish.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class DestroyOnParticleSystemEnd : MonoBehaviour
{
    void Start()
    {
        ParticleSystem.MainModule mainModule = GetComponent<ParticleSystem>().main;
        Destroy(this.gameObject, mainModule.duration + mainModule.startLifetime.constant);
    }
}
