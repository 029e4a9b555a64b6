/*
 * Returns both teams to their starting layout: each of the ten players is moved to its own spawn
 * point, turned to face its team's goal, and stopped. GoalScore calls Reset after its five-second
 * pause. Every field is used with no null check, so all of them must be assigned.
 */
using UnityEngine;

public class ResetComponent : MonoBehaviour
{
    /// <summary>
    /// Each player object needs a Rigidbody, which Reset fetches.
    /// </summary>
    public GameObject Player1;
    public GameObject Player1AI1;
    public GameObject Player1AI2;
    public GameObject Player1AI3;
    public GameObject Player1AI4;
    public GameObject Player1SpawnPoint;
    public GameObject Player1AI1SpawnPoint;
    public GameObject Player1AI2SpawnPoint;
    public GameObject Player1AI3SpawnPoint;
    public GameObject Player1AI4SpawnPoint;

    /// <summary>
    /// Player two's group mirrors player one's: a controlled player, four AI players and matching
    /// spawn points.
    /// </summary>
    public GameObject Player2;
    public GameObject Player2AI1;
    public GameObject Player2AI2;
    public GameObject Player2AI3;
    public GameObject Player2AI4;
    public GameObject Player2SpawnPoint;
    public GameObject Player2AI1SpawnPoint;
    public GameObject Player2AI2SpawnPoint;
    public GameObject Player2AI3SpawnPoint;
    public GameObject Player2AI4SpawnPoint;

    public GameObject LeftGoal;
    public GameObject RightGoal;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Position is set before LookAt so each player's facing is computed from its spawn point
    /// rather than from where it was.
    /// </summary>
    public void Reset()
    {

          //Player 1 Team
        Player1.transform.position = Player1SpawnPoint.transform.position;
        // LookAt aims the forward axis at the goal's position, which can tilt the player if the
        // goal sits at a different height.
        Player1.transform.LookAt(LeftGoal.transform);
        // Clearing both velocities stops the body drifting or spinning from its pre-goal motion
        // once physics resumes.
        Player1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        // The four player-one AI players follow the same three steps, each with its own spawn
        // point and LeftGoal as the facing target.
        Player1AI1.transform.position = Player1AI1SpawnPoint.transform.position;
        Player1AI1.transform.LookAt(LeftGoal.transform);
        Player1AI1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player1AI1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        Player1AI2.transform.position = Player1AI2SpawnPoint.transform.position;
        Player1AI2.transform.LookAt(LeftGoal.transform);
        Player1AI2.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player1AI2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        Player1AI3.transform.position = Player1AI3SpawnPoint.transform.position;
        Player1AI3.transform.LookAt(LeftGoal.transform);
        Player1AI3.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player1AI3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        Player1AI4.transform.position = Player1AI4SpawnPoint.transform.position;
        Player1AI4.transform.LookAt(LeftGoal.transform);
        Player1AI4.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player1AI4.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

          //Player 2 Team
        Player2.transform.position = Player2SpawnPoint.transform.position;
        // Player two's side faces RightGoal instead of LeftGoal.
        Player2.transform.LookAt(RightGoal.transform);
        Player2.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        // The player-two AI players repeat the same move, face and stop steps toward RightGoal.
        Player2AI1.transform.position = Player2AI1SpawnPoint.transform.position;
        Player2AI1.transform.LookAt(RightGoal.transform);
        Player2AI1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player2AI1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        Player2AI2.transform.position = Player2AI2SpawnPoint.transform.position;
        Player2AI2.transform.LookAt(RightGoal.transform);
        Player2AI2.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player2AI2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        Player2AI3.transform.position = Player2AI3SpawnPoint.transform.position;
        Player2AI3.transform.LookAt(RightGoal.transform);
        Player2AI3.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player2AI3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        Player2AI4.transform.position = Player2AI4SpawnPoint.transform.position;
        Player2AI4.transform.LookAt(RightGoal.transform);
        Player2AI4.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Player2AI4.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

    }
}
