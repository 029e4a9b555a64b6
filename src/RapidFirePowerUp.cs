/*
 * Gives the player who fired the activating ball rapid fire by setting that player's flag on the
 * PowerUps component. While the power-up lasts, UpdatePowerUp sets the flag again every frame;
 * PowerUpComplete clears it, plays the shrink sound and destroys the pickup after another
 * PowerUpDuration.
 */
using System.Collections;
using UnityEngine;

public class RapidFirePowerUp : PowerUpBase
{
    private const float ActivateSpeed = 5f;
    private bool _isPlayerOne;
    private bool IsPowerActive;
    private bool IsPowerDeactivated;
    private GameObject growSound;
    private GameObject shrinkSound;

    private void Start()
    {
        Init();
        growSound = GameObject.Find("GrowSound");
        shrinkSound = GameObject.Find("ShrinkSound");
    }

    protected override void UpdatePowerUp()
    {
        base.UpdatePowerUp();

        // Setting the flag every frame keeps it true for the whole duration, whatever else writes
        // to it meanwhile.
        if (IsActivated && !IsPowerDeactivated)
        {
            ActivateRapidFire(_isPlayerOne, true);
        }

        // Keeps forcing the flag off during the wind-down before the object is destroyed, until a
        // new power-up appears and may set it again.
        if (IsPowerDeactivated && !PowerUpsGameObject.GetComponent<PowerUps>().IsPowerUpOnScreen)
        {
            ActivateRapidFire(_isPlayerOne, false);
        }
    }

    public override void PowerUp(bool isPlayerOne)
    {
        // The side is stored because UpdatePowerUp and PowerUpComplete receive no argument.
        _isPlayerOne = isPlayerOne;
        IsPowerActive = true;
        growSound.GetComponent<AudioSource>().Play();
        ActivateRapidFire(isPlayerOne, true);
    }

    public override IEnumerator PowerUpComplete()
    {
        base.PowerUpComplete();

        ActivateRapidFire(_isPlayerOne, false);
        IsPowerActive = false;
        // This stops the branch that sets the flag and starts the branch that forces it off.
        IsPowerDeactivated = true;
        shrinkSound.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(PowerUpDuration);

        Destroy(gameObject);
    }

    private void ActivateRapidFire(bool isPlayerOne, bool active)
    {
        if (isPlayerOne)
        {
            PowerUpsGameObject.GetComponent<PowerUps>().Player1RapidFire = active;
        }
        else
        {
            PowerUpsGameObject.GetComponent<PowerUps>().Player2RapidFire = active;
        }
    }
}
