/*
 * Expands a wave outward while flattening it, fades its tint, and pushes nearby non-kinematic
 * rigidbodies away from its centre until Duration runs out. The trigger callbacks keep a list of
 * bodies inside the sphere collider. Update resizes that collider to follow the wave's x scale, so
 * the list grows as the wave spreads.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShockWave : MonoBehaviour
{
    public float ExpandRate;
    public float SinkRate;
    public float Duration;
    public float Force = 3;

    public Renderer WaveRenderer;
    public Color TintColorStart;

    public Color CurrentTintColor;
    public Transform WaveToScale;
    public SphereCollider ColliderToSize;

	private List<Rigidbody> AffectedBodies = new List<Rigidbody>();

    // Use this for initialization
    void Start ()
    {
        CurrentTintColor = TintColorStart;
	}
	
	// Update is called once per frame
	void Update ()
    {
        Duration -= Time.deltaTime;
        // Once Duration drops below zero the object is deactivated and only this component is
        // destroyed; the return skips scaling and forces for that frame.
        if(Duration < 0)
        {
            gameObject.SetActive(false);
            Destroy(this);
            return;
        }

        // Height shrinks but is clamped at 0.01, so the wave never reaches zero or negative scale.
        WaveToScale.localScale = new Vector3((WaveToScale.localScale.x + ExpandRate * Time.deltaTime),
            Mathf.Max(0.01f,WaveToScale.localScale.y - SinkRate * Time.deltaTime),
            (WaveToScale.localScale.z + ExpandRate * Time.deltaTime));

        // The radius is 1.25 times the x scale, so a scale of 2 gives a radius of 2.5.
        ColliderToSize.radius = WaveToScale.localScale.x * 1.25f;

        WaveRenderer.material.SetColor("_TintColor", CurrentTintColor);
        // Each frame alpha moves toward zero by deltaTime over the remaining Duration, so the fade
        // speeds up near the end; the colour set above lags one frame behind.
        CurrentTintColor = new Color(TintColorStart.r, TintColorStart.g, TintColorStart.b, 
            Mathf.Lerp(CurrentTintColor.a,0,Time.deltaTime/Duration));

		// Apply the shockwave accelaration to any rigidbodies added to our list
		foreach (var body in AffectedBodies)
		{
			Vector3 direction = (body.position - this.transform.position).TrimY().normalized;
			body.AddForce(direction * Force, ForceMode.Force);
		}
    }

	void OnTriggerEnter(Collider c)
	{
        var body = c.attachedRigidbody;
        // Kinematic bodies and duplicates are skipped, so each body is pushed at most once per
        // frame.
        if (body != null && body.isKinematic == false && !AffectedBodies.Contains(body)) {
			AffectedBodies.Add(body);
		}
	}

	void OnTriggerExit(Collider c)
	{
        var body = c.attachedRigidbody;
		// A body that turns kinematic while inside fails this check and stays in the list.
		if (body != null && body.isKinematic == false && AffectedBodies.Contains(body)) {
			AffectedBodies.Remove(body);
		}
	}
	
}
