using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Falling hazard that waits a random time, then turns on gravity and plays a sound.
/// </summary>
public class PlungerFall : MonoBehaviour {

    /// <summary>
    /// Integer Random.Range excludes 45, giving 10 to 44 whole seconds.
    /// </summary>
    public int plungeWait;
    GameObject plungerSound;

    private void Awake()
    {
        // randomise plunge between 10 seconds and 44 seconds
        plungeWait = Random.Range(10, 45);
    }

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(PlungeFall());
        // Found after the coroutine starts, which is fine because the coroutine waits at least ten
        // seconds first.
        plungerSound = GameObject.Find("PlungerSound");
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator PlungeFall()
    {
        // wait for the needed time before plunging
        yield return new WaitForSeconds(plungeWait);

        print("plunger fall now!");
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        plungerSound.GetComponent<AudioSource>().Play();
    }
}
