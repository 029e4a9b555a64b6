/*
 * Destroys its object once the attached particle system's configured duration has passed after
 * Start.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class DestroyAfterParticles : MonoBehaviour
{

    private ParticleSystem _particleSystem;

    // Use this for initialization
    void Start()
    {
        _particleSystem = GetComponent<ParticleSystem>();

        Destroy(gameObject, _particleSystem.duration);
    }

}
