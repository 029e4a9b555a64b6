/*
 * Keeps a camera trailing a duck: at start it detaches from its parent and records its position in
 * the duck's local space. Each physics step it then eases toward that same duck-relative spot and
 * turns to face the ball while that player's left trigger is held, or the duck otherwise.
 */
using UnityEngine;

public class CameraReleaseAndFollow : MonoBehaviour
{
    public GameObject theBall;
    public GameObject theDuck;
    Vector3 LocalSpaceOffset;
    Vector3 WorldSpaceOffset;

    public bool IsPlayerOne = true;
    public string PlayerNumber = string.Empty;
    public float lookAtSpeed = 1;
    public float cameraMoveSpeed = 10;

    void Start() {

        if(IsPlayerOne)
        {
            PlayerNumber = "1";
        } else
        {
            PlayerNumber = "2";
        }
 
        // Once detached, the camera no longer moves rigidly with the duck, so the easing in
        // FixedUpdate is what makes it follow.
        gameObject.transform.parent = null;

        LocalSpaceOffset = theDuck.transform.InverseTransformPoint(transform.position);
        WorldSpaceOffset = transform.position - theDuck.transform.position;
    }

    void Update()
    {
     

    }

    void FixedUpdate()
    {
        if(theBall != null)
        {
            if (Input.GetAxis("LeftTriggerP"+PlayerNumber) > 0.2)  {

                // Inside FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 s step and
                // cameraMoveSpeed 10, the camera covers a fifth of the remaining gap each step.
                transform.position = Vector3.Lerp(transform.position, theDuck.transform.TransformPoint(LocalSpaceOffset), Time.deltaTime * cameraMoveSpeed);

                var position = transform.position + transform.forward;
                transform.LookAt(Vector3.Lerp(position, theBall.transform.position, Time.deltaTime * lookAtSpeed));
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, theDuck.transform.TransformPoint(LocalSpaceOffset), Time.deltaTime * cameraMoveSpeed);

                var position = transform.position + transform.forward;
                transform.LookAt(Vector3.Lerp(position, theDuck.transform.position, Time.deltaTime * lookAtSpeed));
            }
        }
    }


}
