/*
 * Fires whirlpools. Each shot the fire-rate timer allows casts a ray up to 100 units from the
 * nozzle against the water layers. A whirlpool owned by this player spawns at the hit point with Y
 * set to zero. A laser line to it and a sound show for half a second.
 */
using UnityEngine;
using System.Collections;

public class WhirlpoolCannon : CannonBarrelBase
{
    public GameObject WhirlpoolPrefab;

    public float FireRate = 10f;

    float LastFireTime;

    public Transform Nozzle;
    public LayerMask WaterRaycastLayer;

    public LineRenderer Laser;

    private GameObject laserSound;

    // Use this for initialization
    void Start()
    {
        Init();

        laserSound = GameObject.Find("LaserSound");
    }

    public override void Launch()
    {
        // LastFireTime 0 means the cannon has never fired. The timer resets before the raycast, so
        // a shot that misses the water still waits out the interval.
        if (LastFireTime == 0 || Time.time - LastFireTime >= CurrentFireRate)
        {
            LastFireTime = Time.time;

            RaycastHit hit;
            if (Physics.Raycast(Nozzle.position, Nozzle.forward, out hit, 100f, WaterRaycastLayer, QueryTriggerInteraction.Collide))
            {
                var whirlpoolEmissionPoint = hit.point.TrimY();
                var whirlpool = Instantiate(WhirlpoolPrefab, whirlpoolEmissionPoint, Quaternion.identity);
                whirlpool.GetComponent<Whirlpool>().IsPlayerOne = IsPlayerOne;
                whirlpool.name = "Whirlpool";

                Laser.SetPosition(0, Nozzle.position);
                Laser.SetPosition(1, whirlpoolEmissionPoint);
                Laser.gameObject.SetActive(true);

                laserSound.GetComponent<AudioSource>().Play();

                StartCoroutine(DisableLaser());
            }
        }
    }

    /// <summary>
    /// Seconds between shots: 10 by default, 2.5 under rapid fire.
    /// </summary>
    public float CurrentFireRate
    {
        get { return IsRapidFire ? FireRate / 4f : FireRate; }
    }

    IEnumerator DisableLaser()
    {
        yield return new WaitForSeconds(0.5f);
        Laser.gameObject.SetActive(false);
    }
}
