/*
 * Turns a cannon about its local Y axis one degree per frame, from keys or the player's stick
 * axes, but only while it is active. Its angle stays within 70 degrees either side of zero. The
 * IsPlayerOne setter picks the keys, and PlayerNumber is appended to the input axis names.
 * SetActive switches the child barrel and the direct children named Selector and Point light along
 * with the rotation.
 */
using UnityEngine;

public class CannonBase : MonoBehaviour
{
    public string PlayerNumber
    {
        get { return IsPlayerOne ? "1" : "2"; }
    }

    private bool IsActive;

    private bool _isPlayerOne;
    /// <summary>
    /// Assigning this rebinds the keys: player one turns with the arrow keys, the other player with
    /// A and D.
    /// </summary>
    public bool IsPlayerOne
    {
        get { return _isPlayerOne; }
        set
        {
            _isPlayerOne = value;

            if (_isPlayerOne)
            {
                RotateLeftKey = KeyCode.LeftArrow;
                RotateRightKey = KeyCode.RightArrow;
            }
            else
            {
                RotateLeftKey = KeyCode.A;
                RotateRightKey = KeyCode.D;
            }
        }
    }

    /// <summary>
    /// Flips the turn direction, so the same input turns this cannon the other way.
    /// </summary>
    public bool IsNear = true;

    private KeyCode RotateLeftKey = KeyCode.LeftArrow;
    private KeyCode RotateRightKey = KeyCode.RightArrow;

    int MaxAngleThreshold = 70;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (IsActive)
        {
            // localEulerAngles.y lies in 0 to 360, so turning is allowed from 0 up to 71 and from
            // 289 up to 360: the plus or minus 70 arc with one degree of slack.
            if ((transform.localEulerAngles.y > -1 && transform.localEulerAngles.y < MaxAngleThreshold + 1) ||
                (transform.localEulerAngles.y > 360 - MaxAngleThreshold - 1 && transform.localEulerAngles.y < 361))
            {
                if (Input.GetKey(RotateLeftKey) || Input.GetAxis("HorizontalRightStickP" + PlayerNumber) < -0.2 || Input.GetAxis("HorizontalP" + PlayerNumber) < -0.2)
                {
                    transform.Rotate(0, IsNear ? -1 : 1, 0);
                }
                else if (Input.GetKey(RotateRightKey) || Input.GetAxis("HorizontalRightStickP" + PlayerNumber) > 0.2 || Input.GetAxis("HorizontalP" + PlayerNumber) > 0.2)
                {
                    transform.Rotate(0, IsNear ? 1 : -1, 0);
                }
            }
        }

        // Snaps an overshoot back to the limit, e.g. 289 after a left step becomes 290; anything
        // between 285 and 290 is caught, and these checks run even while inactive.
        if (transform.localEulerAngles.y < 360 - MaxAngleThreshold)
        {
            if (transform.localEulerAngles.y > 360 - MaxAngleThreshold - 5)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 360 - MaxAngleThreshold, transform.localEulerAngles.z);
            }
        }

        // Likewise 71 up to just under 75 snaps to 70, so one-degree steps never leave the arc.
        if (transform.localEulerAngles.y > MaxAngleThreshold)
        {
            if (transform.localEulerAngles.y < MaxAngleThreshold + 5)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, MaxAngleThreshold, transform.localEulerAngles.z);
            }
        }
    }

    public void SetActive(bool isActive)
    {
        IsActive = isActive;
        GetComponentInChildren<CannonBarrelBase>().SetActive(isActive);

        foreach (Transform child in transform)
        {
            if (child.name == "Selector" || child.name == "Point light")
            {
                child.gameObject.SetActive(isActive);
            }
        }
    }

    public bool GetActive()
    {
        return IsActive;
    }
}
