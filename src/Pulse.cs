/*
 * Scales the object uniformly on a sine wave around its starting x scale, so with Scale 0.5 and a
 * start of 1 it spans 0.5 to 1.5.
 */
using UnityEngine;

public class Pulse : MonoBehaviour {
    float originalScale;
    public float Scale = 0.5f;
    public float Speed = 0.5f;

    void Start()
    {
        originalScale = transform.localScale.x;
    }

    void Update()
    {
        float newScale = originalScale + Scale * Mathf.Sin(Time.time * Speed);
        transform.localScale = new Vector3(newScale, newScale, newScale);
    }
}
