/*
 * Shared lifecycle for power-up pickups. An untouched pickup lives for LifeTime seconds, then
 * turns its light off, shrinks over HideTime and is lost; a cannon ball entering its trigger
 * activates it instead, hiding the ball, running the subclass PowerUp, waiting PowerUpDuration and
 * then running PowerUpComplete. Both endings clear IsPowerUpOnScreen on the PowerUps object, and
 * Init must run first so the ball, light and PowerUps references exist.
 */
using System.Collections;
using UnityEngine;

public abstract class PowerUpBase : MonoBehaviour
{
    protected bool IsActivated;
    public float PowerUpDuration;
    protected float StartTime;

    protected float HideStartTime;
    private float LifeTime = 8f;
    private float HideTime = 1f;

    private bool IsShrinking;

    protected GameObject BallGameObject;
    protected GameObject LightGameObject;
    protected GameObject PowerUpsGameObject;

    void Start()
    {
        Init();
    }

    void Update()
    {
        UpdatePowerUp();
    }

    protected virtual void UpdatePowerUp()
    {
        // Once activated, the timeout and shrink stop applying, even if the pickup was mid-shrink.
        if (!IsActivated)
        {
            // if time exceeds lifetime, start hiding
            if (!IsShrinking && (Time.time - StartTime) >= LifeTime)
            {
                // With LifeTime 8 and HideTime 1, a pickup spawned at 10 s starts shrinking at 18
                // s and is lost at 19 s; a factor of 4 × deltaTime closes about 6.7% of the scale
                // per frame at 60 fps.
                IsShrinking = true;
                HideStartTime = Time.time;
                LightGameObject.SetActive(false);
            }

            // if in hide mode, shrink and hide the power up
            if (IsShrinking)
            {
                transform.localScale = Vector3.Lerp(
                    transform.localScale,
                    new Vector3(0f, 0f, 0f),
                    Time.deltaTime * 4f);

                if ((Time.time - HideStartTime) >= HideTime)
                {
                    PowerUpLost();
                }
            }
        }

        // Offsetting by Time.time on both axes keeps the ball's texture scrolling.
        BallGameObject.GetComponent<Renderer>().material.SetTextureOffset(
            "_MainTex",
            new Vector2(Time.time, Time.time));
    }

    /// <summary>
    /// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so Activate's waits
    /// happen inside it.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        var cball = other.gameObject.GetComponent<CannonBall>();

        if (cball != null)
        {
            yield return Activate(cball.IsPlayerOne);
        }
    }

    public IEnumerator Activate(bool isPlayerOne)
    {
        IsActivated = true;
        BallGameObject.SetActive(false);
        PowerUp(isPlayerOne);
        yield return new WaitForSeconds(PowerUpDuration);
        // A subclass iterator runs as a nested coroutine; the base version returns null, which
        // only waits one frame.
        yield return PowerUpComplete();
    }

    protected void Init()
    {
        StartTime = Time.time;
        PowerUpsGameObject = GameObject.Find("PowerUps");

        // Only direct children named "Ball", and that child's direct children named "Light", are
        // looked at.
        foreach (Transform child in transform)
        {
            if (child.name == "Ball")
            {
                BallGameObject = child.gameObject;

                foreach (Transform subChild in child.transform)
                {
                    if (subChild.name == "Light")
                    {
                        LightGameObject = subChild.gameObject;
                    }
                }
            }
        }
    }

    public abstract void PowerUp(bool isPlayerOne);
    
    public virtual IEnumerator PowerUpComplete()
    {
        PowerUpsGameObject.GetComponent<PowerUps>().IsPowerUpOnScreen = false;
        return null;
    }

    public virtual void PowerUpLost()
    {
        PowerUpsGameObject.GetComponent<PowerUps>().IsPowerUpOnScreen = false;
        Destroy(gameObject);
    }
}
