using UnityEngine;

/// <summary>
/// Base of the three barrels: while its cannon is the selected one, reads that side's fire input.
/// </summary>
public abstract class CannonBarrelBase : MonoBehaviour
{
    public bool IsPlayerOne;

    private bool IsActive;
    private PowerUps powerUps;

    /// <summary>
    /// Barrels call this from Start; Duck League has no PowerUps object, so no rapid fire there.
    /// </summary>
    public void Init()
    {
        var powerUpsGameObject = GameObject.Find("PowerUps");
        if (powerUpsGameObject != null)
        {
            powerUps = powerUpsGameObject.GetComponent<PowerUps>();
        }
    }

    public bool IsRapidFire
    {
        get { return powerUps != null && (IsPlayerOne ? powerUps.Player1RapidFire : powerUps.Player2RapidFire); }
    }

    public void SetActive(bool isActive)
    {
        IsActive = isActive;
    }

    public virtual void Launch()
    {
    }

    public virtual void ContinuousLaunch()
    {
    }

    public virtual void ContinuousLaunchEnd()
    {
    }

    void Update()
    {
        if (!IsActive)
        {
            return;
        }

        // Right Ctrl fires for player one and left Ctrl for player two, or the pad's fire button.
        var fireKey = IsPlayerOne ? KeyCode.RightControl : KeyCode.LeftControl;
        var fireButton = "FireP" + (IsPlayerOne ? "1" : "2");

        if (Input.GetKeyDown(fireKey) || Input.GetButtonDown(fireButton))
        {
            Launch();
        }
        if (Input.GetKey(fireKey) || Input.GetButton(fireButton))
        {
            ContinuousLaunch();
        }
        if (Input.GetKeyUp(fireKey) || Input.GetButtonUp(fireButton))
        {
            ContinuousLaunchEnd();
        }
    }
}
