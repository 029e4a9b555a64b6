/*
 * Pulls the keeper back to its starting position at MoveSpeed units per second, turning it to face
 * its horizontal direction of travel. Once it is home, it eases the rotation back to the starting
 * one.
 */
using UnityEngine;

public class GoalKeeper : MonoBehaviour
{
    Vector3 _initPosition;
    Quaternion _initRotation;

    public float MoveSpeed = 1f;
    public float RotateSpeed = 1f;

    public bool IsPlayerOne = true;

    // Use this for initialization
    void Start()
    {
        _initPosition = transform.position;
        _initRotation = transform.rotation;
    }
	
    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, _initPosition, MoveSpeed * Time.deltaTime);

        var lookVector = _initPosition - transform.position;
        lookVector = new Vector3(lookVector.x, 0, lookVector.z);

        // LookRotation needs a non-zero direction, so when the keeper is at its start the starting
        // rotation becomes the target instead.
        if (!Mathf.Approximately(lookVector.sqrMagnitude, 0f))
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookVector, Vector3.up), Time.deltaTime * RotateSpeed);
        }
        else
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, _initRotation, Time.deltaTime * RotateSpeed);
        }
    }
}
