/*
 * Drives a keyboard-controlled character over a row of cubes it spawns at start. The space key
 * toggles a wave that gives each cube except the first a growing amplitude and phase, and
 * switching the wave off flattens every cube back to height zero.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    //PROPERTIES
    GameObject LandscapeGameObject;
    GameObject CubeGameObject;

    bool IsJumping;
    bool IsWaving;
    float WaveStart;
    float JumpPower = 5;

    float speed = 10;
    float amplitude = 10;
    float wavelength = 0.5f;

    //INIT
    void Start()
    {
        LandscapeGameObject = GameObject.Find("Landscape");
        CubeGameObject = GameObject.Find("Cube");
        
        CreateLandscape();
    }

    void Update()
    {
        // Only one branch of this chain runs per frame, so holding a direction key blocks the
        // space toggle below it.
        if(Input.GetKeyDown(KeyCode.UpArrow))
        {
            IsJumping = true;
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(-Vector3.up * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(Vector3.left * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(-Vector3.left * Time.deltaTime);
        }
        else if (Input.GetKeyDown(KeyCode.Space))
        {
            IsWaving = !IsWaving;
            if(IsWaving)
            {
                WaveStart = Time.time;
                int i = 0;
                foreach (Transform T in LandscapeGameObject.transform)
                {
                    // The first child is skipped; for child i the amplitude is 10 + 2i and the
                    // wavelength 0.5i, so child 2 gets 14 and 1.0.
                    if(i > 0)
                    {
                        T.GetComponent<Cube>().IsWaving = true;
                        T.GetComponent<Cube>().Amplitude = amplitude + (i*2);
                        T.GetComponent<Cube>().Wavelength = i * wavelength;
                    }
                    i++;
                }
            }

            if (!IsWaving)
            {
                foreach (Transform T in LandscapeGameObject.transform)
                {
                    T.position = new Vector3(T.position.x,0,T.position.z);
                }
            }
        }

        // The character keeps rising each frame until a collision with an object named Cube clears
        // IsJumping.
        if (IsJumping)
        {
            transform.Translate(Vector3.up * JumpPower * Time.deltaTime);
        }
    }

    void CreateLandscape()
    {
        int CubesCreated = 20;
        GameObject C;
        // Starting at 1 gives 19 clones at x = 1 through 19, and each clone is renamed so its name
        // matches what OnCollisionEnter checks.
        for (int i = 1; i < CubesCreated; i++)
        {
            C = Instantiate(CubeGameObject, new Vector3(i, 0, 0), Quaternion.identity);
            C.name = "Cube";
            C.transform.parent = LandscapeGameObject.transform;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.name == "Cube")
        {
            IsJumping = false;
        }
    }
}
