/*
 * Moves one duck by physics forces, driven either by a human player's axes and keys or by a simple
 * AI that picks a random goal for a random stretch of time. Input axis names end in the player
 * number chosen in Start, so both players read separate controls. The AI picks among five goals:
 * chase the ball, chase and fire, turn toward the ball and fire, head to the enemy goal, or head
 * to its own goal. FireWeapon launches the cannon only when CannonSelected is set.
 */
using UnityEngine;

using Assets._Waves.Assets.Cannon;

public class DuckyMovement : MonoBehaviour
{

    public Rigidbody rb;
    Vector3 movementVector;

    float movementSpeed = 10f;

    public bool AI = false;

    public Camera GameCamera;
    public GameObject ball;
    public Cannon cannon;
    public WaterCannon waterCannon;
    //Just for AI
    public GameObject EnemyGoal;
    public GameObject OwnGoal;
    public int AIGoal = 0;

    public float AIGoalTime = 0;
    public float AIMoveSpeed = 0;

    /// <summary>
    /// Player one uses the arrow keys, and player two uses W, A, S and D.
    /// </summary>
    public KeyCode ForwardKey
    {
        get
        {
            return IsPlayerOne ? KeyCode.UpArrow : KeyCode.W;
        }
    }
    public KeyCode BackKey
    {
        get
        {
            return IsPlayerOne ? KeyCode.DownArrow : KeyCode.S;
        }
    }
    public KeyCode RotateLeftKey
    {
        get
        {
            return IsPlayerOne ? KeyCode.LeftArrow : KeyCode.A;
        }
    }
    public KeyCode RotateRightKey
    {
        get
        {
            return IsPlayerOne ? KeyCode.RightArrow : KeyCode.D;
        }
    }

    public bool IsPlayerOne = true;
    public string PlayerNumber = string.Empty;

    public bool CannonSelected = true;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();

        if(IsPlayerOne)
        {
            PlayerNumber = "1";
        } else
        {
            PlayerNumber = "2";
        }

        if(AI)
        {
            GameCamera.enabled = false;
        } else
        {
            GameCamera.enabled = true;
        }
		
	}
	
	// Update is called once per frame
	void Update () {

        // The camera is enabled or disabled again every frame, so flipping AI at run time takes
        // effect on the next frame.
        if (AI)
        {
            GameCamera.enabled = false;
        } else
        {
            GameCamera.enabled = true;
        }

        if (!AI)
        {
            rb.AddForce(transform.forward * Input.GetAxis("VerticalP" + PlayerNumber) * movementSpeed);
            rb.AddForce(transform.right * Input.GetAxis("HorizontalP" + PlayerNumber) * movementSpeed);
            // A full right-stick deflection turns the duck 3 degrees per frame about the vertical
            // axis.
            transform.eulerAngles = transform.eulerAngles + new Vector3(0, Input.GetAxis("HorizontalRightStickP" + PlayerNumber) * 3f, 0);

            if (Input.GetAxis("LeftTriggerP" + PlayerNumber) > 0.2)
            {
                // LookAt snaps the duck to face the ball, and the lerp then keeps only part of
                // that turn, so the duck swings toward the ball gradually while the trigger is
                // past 0.2.
                var rotationStart = transform.rotation;
                transform.LookAt(ball.gameObject.transform);
                transform.rotation = Quaternion.Lerp(rotationStart, transform.rotation, Time.deltaTime * 5);

            }
            if (Input.GetKey(ForwardKey))
                {
                rb.AddForce(transform.forward*movementSpeed);
            }

            if (Input.GetKey(BackKey))
            {
                rb.AddForce(-transform.forward * movementSpeed);
            }

            if (Input.GetKey(RotateLeftKey))
            {
                transform.Rotate(0, -1, 0);
            }


            if (Input.GetKey(RotateRightKey))
            {
                transform.Rotate(0, 1, 0);
            }

        }


        if (AI)
        {
            // These buttons override the current goal with 2 or 5 and a fresh timer, even before
            // the old timer has run out.
            if (Input.GetButton("AIAttackP" + PlayerNumber))
            {
                AIGoal = 2;
                AIGoalTime = Time.time + Random.Range(10, 41);
                AIMoveSpeed = Random.Range(2, 5);
            }


            if (Input.GetButton("AIDefendP" + PlayerNumber))
            {
                AIGoal = 5;
                AIGoalTime = Time.time + Random.Range(10, 41);
                AIMoveSpeed = Random.Range(2, 5);
            }

        }

        if (AI)
        {
            // Integer Random.Range excludes its top value, so the goal is 1 to 5, the timer 10 to
            // 40 seconds and AIMoveSpeed 2 to 4. With movementSpeed 10, the force divisor then
            // gives 5, about 3.3 or 2.5.
            if (AIGoal == 0)
            {
                AIGoal = Random.Range(1, 6);
                AIGoalTime = Time.time + Random.Range(10, 41);
                AIMoveSpeed = Random.Range(2, 5);
            }

            // A goal picked above acts in the same frame. When the timer lapses, the goal goes
            // back to 0 and a new one is drawn next frame.
            if (AIGoalTime > Time.time)
            {

                if (AIGoal == 1)
                {
                    var rotationStart = transform.rotation;
                    transform.LookAt(ball.gameObject.transform);
                    transform.rotation = Quaternion.Lerp(rotationStart, transform.rotation, Time.deltaTime);
                    rb.AddForce(transform.forward * (movementSpeed / AIMoveSpeed));
                }

                if (AIGoal == 2)
                {
                    var rotationStart = transform.rotation;
                    transform.LookAt(ball.gameObject.transform);
                    transform.rotation = Quaternion.Lerp(rotationStart, transform.rotation, Time.deltaTime);
                    rb.AddForce(transform.forward * (movementSpeed / AIMoveSpeed));

                    // Only rolls of 991 to 999 pass, about 9 chances in 1000 per frame.
                    if (Random.Range(0, 1000) > 990)
                    {
                        FireWeapon();
                    }
                }

                if (AIGoal == 3)
                {
                    var rotationStart = transform.rotation;
                    transform.LookAt(ball.gameObject.transform);
                    transform.rotation = Quaternion.Lerp(rotationStart, transform.rotation, Time.deltaTime);

       
                    // Only 8 or 9 pass, so this goal, which turns but adds no force, fires on
                    // about 2 frames in 10.
                    if (Random.Range(0, 10) > 7)
                    {
                        FireWeapon();
                    }
                }

                if (AIGoal == 4)
                {
                    var rotationStart = transform.rotation;
                    transform.LookAt(EnemyGoal.transform);
                    transform.rotation = Quaternion.Lerp(rotationStart, transform.rotation, Time.deltaTime);
                    rb.AddForce(transform.forward * (movementSpeed / AIMoveSpeed));
                }


                if (AIGoal == 5)
                {
                    var rotationStart = transform.rotation;
                    transform.LookAt(OwnGoal.transform);
                    transform.rotation = Quaternion.Lerp(rotationStart, transform.rotation, Time.deltaTime);
                    rb.AddForce(transform.forward * (movementSpeed / AIMoveSpeed));
                }
            }
            else {
                AIGoal = 0;
            }
        }
    }

    public void FireWeapon()
    {
        if(CannonSelected)
        {
            cannon.Launch();
        }

    }
}
