/*
 * Keeps one of three cannon objects enabled and cycles through them with the player's
 * previous/next weapon buttons or keys. Start builds the array in a fixed order (normal, water
 * bubble, whirlpool) with each one's CannonBase. It then enables the cannon at CurrentCannonIndex.
 * The named setters select indices 0 to 2, and SetCannonActive disables every other cannon.
 */
using UnityEngine;
using System.Linq;

public class CannonSwitcher : MonoBehaviour
{
    public bool AllowUserToSwitch = true;
    public string PlayerNumber = "1";
    public bool OnlyChangeActive;

    public GameObject Cannon;
    public GameObject WaterBubbleCannon;
    public GameObject WhirlpoolCannon;

    public int CurrentCannonIndex;

    /// <summary>
    /// Player "1" uses the Up and Down arrows; any other PlayerNumber uses the 1 and 2 number keys.
    /// </summary>
    private KeyCode Key
    {
        get
        {
            return PlayerNumber == "1" ? KeyCode.UpArrow : KeyCode.Alpha1;
        }
    }

    private KeyCode NextKey
    {
        get
        {
            return PlayerNumber == "1" ? KeyCode.DownArrow : KeyCode.Alpha2;
        }
    }

    private GameObject[] Cannons;
    private CannonBase[] CannonBases;

    void Start()
    {
        Cannons = new[] { Cannon, WaterBubbleCannon, WhirlpoolCannon };
        CannonBases = Cannons.Select(c => c.GetComponentInChildren<CannonBase>()).ToArray();

        SetCannonActive(CurrentCannonIndex);
    }

    // Update is called once per frame
    void Update()
    {
        if (!AllowUserToSwitch)
        {
            return;
        }

        if (OnlyChangeActive)
        {
            // With OnlyChangeActive set, switching is ignored until at least one of the three
            // CannonBase components reports active.
            if (!CannonBases.Any(cb => cb.GetActive()))
            {
                return;
            }
        }

        // These two checks are not exclusive, so pressing both in one frame steps back and then
        // forward to the same cannon.
        if (Input.GetButtonDown("PrevWeaponP" + PlayerNumber) || Input.GetKeyDown(Key))
        {
            SetPreviousCannonActive();
        }
        if (Input.GetButtonDown("NextWeaponP" + PlayerNumber) || Input.GetKeyDown(NextKey))
        {
            SetNextCannonActive();
        }
    }

    public GameObject SetNextCannonActive()
    {
        return SetCannonActive(CurrentCannonIndex + 1);
    }

    public GameObject SetPreviousCannonActive()
    {
        return SetCannonActive(CurrentCannonIndex - 1);
    }

    public GameObject SetNormalCannonActive()
    {
        return SetCannonActive(0);
    }

    public GameObject SetWaterBubbleCannonActive()
    {
        return SetCannonActive(1);
    }

    public GameObject SetWhirlpoolCannonActive()
    {
        return SetCannonActive(2);
    }

    public GameObject SetCannonActive(int index)
    {
        // Out-of-range indices wrap by one step: 3 becomes 0 and -1 becomes the last index, 2.
        if (index >= Cannons.Length)
        {
            index = 0;
        }
        if (index < 0)
        {
            index = Cannons.Length - 1;
        }

        CurrentCannonIndex = index;

        for (int i = 0; i < Cannons.Length; i++)
        {
            Cannons[i].SetActive(i == CurrentCannonIndex);
        }

        return Cannons[CurrentCannonIndex];
    }
}
