/*
 * Spawns one random power-up at a time at a random floor spot and plays a sound.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    public GameObject[] PossiblePowerUps;
    GameObject PowerUpsGameObject;

    public bool IsPowerUpOnScreen;
    public bool Player1RapidFire = false;
    public bool Player2RapidFire = false;
    public int ChanceOfPowerUpAppearing = 500;
    GameObject powerupSound;

    // Use this for initialization
    void Start()
    {
        PowerUpsGameObject = GameObject.Find("PowerUps");
        powerupSound = GameObject.Find("PowerUpSound");
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing in this class clears IsPowerUpOnScreen, so after a spawn this stays idle until
        // the flag is reset.
        if (!IsPowerUpOnScreen)
        {
            // With the default of 500, only a roll of 1 spawns, a 1 in 500 chance per frame.
            int PowerUpAfter = UnityEngine.Random.Range(0, ChanceOfPowerUpAppearing);
            if (PowerUpAfter == 1)
            {
                // Upper bounds are excluded, so x runs from -8 to 7 and z from -6 to 5.
                int x = UnityEngine.Random.Range(-8, 8);
                int z = UnityEngine.Random.Range(-6, 6);
                GameObject g = Instantiate(PossiblePowerUps[UnityEngine.Random.Range(0, PossiblePowerUps.Length)], new Vector3(x, 0.5f, z), Quaternion.identity);
                g.transform.parent = PowerUpsGameObject.transform;
                IsPowerUpOnScreen = true;
                powerupSound.GetComponent<AudioSource>().Play();
            }
        }
    }
}
