using UnityEngine;

/// <summary>
/// Ball cannon: fires a cannonball from the nozzle along its forward, tagged with the cannon's side.
/// </summary>
public class Cannon : CannonBarrelBase
{
    public GameObject CannonBallPrefab;
    public Transform Nozzle;

    public float FireRate = 1f;
    public float Speed = 20f;

    float LastFireTime;

    void Start()
    {
        Init();
    }

    public override void Launch()
    {
        // As in WhirlpoolCannon: zero means nothing has fired yet, and rapid fire quarters the
        // cooldown.
        if (LastFireTime == 0 || Time.time - LastFireTime >= CurrentFireRate)
        {
            LastFireTime = Time.time;

            var cannonBall = Instantiate(CannonBallPrefab, Nozzle.position, Nozzle.rotation);
            cannonBall.GetComponent<CannonBall>().IsPlayerOne = IsPlayerOne;
            cannonBall.GetComponent<Rigidbody>().velocity = Nozzle.forward * Speed;
        }
    }

    public float CurrentFireRate
    {
        get { return IsRapidFire ? FireRate / 4f : FireRate; }
    }
}
