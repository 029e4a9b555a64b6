/*
 * Grows the object named "Duck" toward four times its scale while the power-up runs, then eases it
 * back to unit scale and removes the pickup. PowerUpBase.Activate calls PowerUp, waits
 * PowerUpDuration and then runs PowerUpComplete, while the per-frame UpdatePowerUp does the
 * scaling under two flags.
 */
using System.Collections;
using UnityEngine;

public class BigDuckPowerUp : PowerUpBase
{
    private GameObject Duck;
    private bool IsDuckGrowing;
    private bool IsDuckShrinking;
    private GameObject growSound;
    private GameObject shrinkSound;

    private void Start()
    {
        Init();
        Duck = GameObject.Find("Duck");
        growSound = GameObject.Find("GrowSound");
        shrinkSound = GameObject.Find("ShrinkSound");
    }

    protected override void UpdatePowerUp()
    {
        base.UpdatePowerUp();

        // A Lerp factor of Time.deltaTime closes that fraction of the gap each frame, about 1.7%
        // at 60 fps, so the scale approaches 4 without reaching it.
        if (IsDuckGrowing)
        {
            Duck.transform.localScale = Vector3.Lerp(
                Duck.transform.localScale,
                new Vector3(4f, 4f, 4f),
                Time.deltaTime);
        }

        if (IsDuckShrinking)
        {
            Duck.transform.localScale = Vector3.Lerp(
                Duck.transform.localScale,
                new Vector3(1f, 1f, 1f),
                Time.deltaTime);
        }
    }

    public override void PowerUp(bool isPlayerOne)
    {
        IsDuckGrowing = true;
        growSound.GetComponent<AudioSource>().Play();
    }

    public override IEnumerator PowerUpComplete()
    {
        base.PowerUpComplete();

        // Growing is cleared before shrinking is set so the two lerps never pull against each
        // other.
        IsDuckGrowing = false;
        IsDuckShrinking = true;
        shrinkSound.GetComponent<AudioSource>().Play();

        // A second wait of PowerUpDuration gives the shrink time to play before the pickup is
        // destroyed.
        yield return new WaitForSeconds(PowerUpDuration);

        Destroy(gameObject);
    }
}
