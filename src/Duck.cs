/*
 * Shows two scene objects, found by the names Laser Left and Laser Right, while Space is held;
 * they are hidden at Start and again when Space is released.
 */
using UnityEngine;

public class Duck : MonoBehaviour
{

    private GameObject LaserLeftGameObject;
    private GameObject LaserRightGameObject;

    // Use this for initialization
    void Start () {
        // GameObject.Find only returns active objects and gives null otherwise, so the lookup
        // happens before they are deactivated below; the null checks cover scenes without them.
        LaserLeftGameObject = GameObject.Find("Laser Left");
        LaserRightGameObject = GameObject.Find("Laser Right");

        if (LaserLeftGameObject != null) {
            LaserLeftGameObject.SetActive(false);
        }

        if (LaserRightGameObject != null) {
            LaserRightGameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKeyDown(KeyCode.Space)) {
            if (LaserLeftGameObject != null) {
                LaserLeftGameObject.SetActive(true);
            }
            if (LaserRightGameObject != null) {
                LaserRightGameObject.SetActive(true);
            }
        }

        if (Input.GetKeyUp(KeyCode.Space)) {
            if (LaserLeftGameObject != null) {
                LaserLeftGameObject.SetActive(false);
            }
            if (LaserRightGameObject != null) {
                LaserRightGameObject.SetActive(false);
            }
        }
    }

}
