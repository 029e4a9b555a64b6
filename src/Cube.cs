/*
 * Moves a cube up and down on a sine curve while IsWaving is set, then stops it and snaps it to
 * height zero once the curve dips to -0.1.
 */
using UnityEngine;

public class Cube : MonoBehaviour {

    public bool IsWaving;
    public float WaveStart;

    public float Speed = 10;
    public float Amplitude = 10;
    public float Wavelength = 2;

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (IsWaving)
        {
            // Wavelength acts as a phase shift in this curve.
            float coSin = -Mathf.Sin((Time.time * Speed) + Wavelength);
            transform.Translate(Vector3.up * coSin * Amplitude * Time.deltaTime);

            if (coSin <= -0.1f)
            {
                IsWaving = false;
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);
            }

            Debug.Log(coSin);
        }
    }
}
