/*
 * Plays the penguin sound whenever something hits this object with a relative speed above 10.
 */
using UnityEngine;

public class Quack : MonoBehaviour
{
    GameObject PenguinSound;
    void Start()
    {
        PenguinSound = GameObject.Find("PenguinSound");
    }

    
    void Update()
    {

    }

    void OnCollisionEnter(Collision col)
    {
       
        if (col.relativeVelocity.magnitude > 10f)
        {
            PenguinSound.GetComponent<AudioSource>().Play();
        }
    }
}
