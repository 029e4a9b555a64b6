/*
 * Trigger volume that pulls each non-kinematic rigidbody inside it toward its centre in the
 * horizontal plane until Duration runs out. A power-up that enters is activated for the owning
 * player instead of being pulled. OnTriggerEnter and OnTriggerExit keep the list of bodies that
 * Update pulls.
 */
using UnityEngine;
using System.Collections.Generic;

public class Whirlpool : MonoBehaviour
{
    public bool IsPlayerOne;

    public float Duration;

    public float Force = 3f;

    public ParticleSystem Particles;

    /// <summary>
    /// Holds each body once; the Contains check stops a body with several colliders from being
    /// added twice.
    /// </summary>
    private List<Rigidbody> AffectedBodies = new List<Rigidbody>(); 

    bool _isDestroyRequested;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (_isDestroyRequested)
        {
            return;
        }

        // Duration counts down in seconds. When it runs out the particles stop and the pull ends,
        // and the whirlpool is destroyed five seconds later.
        Duration -= Time.deltaTime;

        if (Duration < 0f)
        {
            Particles.Stop();

            Destroy(gameObject, 5f);

            _isDestroyRequested = true;
            return;
        }

        foreach (var body in AffectedBodies)
        {
            Debug.DrawRay(body.transform.position, Vector3.up * 5, Color.cyan, 0.5f);
            Debug.DrawRay(body.position, Vector3.up * 5, Color.magenta, 0.5f);

            // Direction from the centre to the body with Y removed, negated below for a pull. The
            // force is Force (3 by default) regardless of distance, and a body straight above the
            // centre gets none, since a zero vector normalizes to zero.
            var deltaVector = (body.position - transform.position).TrimY().normalized;
            body.AddForce(-deltaVector * Force, ForceMode.Force);

            Debug.DrawRay(body.position, -deltaVector * Force, Color.red, 0.5F);
        }
    }

    void OnTriggerEnter(Collider c)
    {
        var powerUp = c.transform.GetComponentInParent<PowerUpBase>();
        if (powerUp != null)
        {
            StartCoroutine(powerUp.Activate(IsPlayerOne));
            return;
        }

        var rigidBody = c.attachedRigidbody;
        if (rigidBody != null && !rigidBody.isKinematic && !AffectedBodies.Contains(rigidBody))
        {
            AffectedBodies.Add(rigidBody);
        }
    }

    void OnTriggerExit(Collider c)
    {
        var rigidBody = c.attachedRigidbody;
        if (rigidBody != null && !rigidBody.isKinematic && AffectedBodies.Contains(rigidBody))
        {
            AffectedBodies.Remove(rigidBody);
        }
    }

}
