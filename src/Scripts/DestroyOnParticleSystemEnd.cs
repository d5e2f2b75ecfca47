using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class DestroyOnParticleSystemEnd : MonoBehaviour
{
    void Start()
    {
        ParticleSystem.MainModule prtclSysMainMdle = GetComponent<ParticleSystem>().main;
        Destroy(this.gameObject, prtclSysMainMdle.duration + prtclSysMainMdle.startLifetime.constant);
    }
}
