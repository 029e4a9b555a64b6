/*
 * Plays the scene's single squeak sound whenever something hits this object with a relative speed
 * above 10.
 */
using UnityEngine;

public class DuckSqueak : MonoBehaviour
{
    GameObject SqueakSingle;
    void Start()
    {
        SqueakSingle = GameObject.Find("SqueakSingleSound");
    }

    
    void Update()
    {

    }

    void OnCollisionEnter(Collision col)
    {
       
        if (col.relativeVelocity.magnitude > 10f)
        {
            SqueakSingle.GetComponent<AudioSource>().Play();
        }
    }
}
