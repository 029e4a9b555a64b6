/*
 * Sets up and drives one player's row of six cannons. Start finds each cannon object by name for
 * player 1 or 2, stamps the player side onto its cannon, barrel and switcher components, swaps two
 * shared materials for this player's, picks the player's keys and shows only the selected cannon.
 * Update steps the selection left or right with wrap-around and refreshes which cannon is active.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public bool IsPlayerOne = true;
    /// <summary>
    /// One-based; _selectedCannonIndex gives the zero-based view used to index CannonGameObjects.
    /// </summary>
    public int SelectedCannon = 1;
    public Material SelectorMaterial;
    public Material CannonMaterial;
    private KeyCode Left = KeyCode.Insert;
    private KeyCode Right = KeyCode.Delete;
    private int NumCannons = 6;
    private GameObject[] CannonGameObjects;
    private GameObject selectSound;

    private int _selectedCannonIndex
    {
        get { return SelectedCannon - 1; }
        set { SelectedCannon = value + 1; }
    }

    private void Start()
    {
        CannonGameObjects = new GameObject[NumCannons];

        for (int i = 0; i < NumCannons; i++)
        {
            // Names take the form "Cannon P1 - 1" through "Cannon P2 - 6".
            CannonGameObjects[i] = GameObject.Find("Cannon P" + (IsPlayerOne ? 1 : 2) + " - " + (i + 1));

            // The true argument includes inactive children, so hidden cannons are configured as
            // well.
            foreach (var cannon in CannonGameObjects[i].GetComponentsInChildren<CannonBase>(true))
            {
                cannon.IsPlayerOne = IsPlayerOne;
            }

            foreach (var barrel in CannonGameObjects[i].GetComponentsInChildren<CannonBarrelBase>(true))
            {
                barrel.IsPlayerOne = IsPlayerOne;
            }

            foreach (var material in CannonGameObjects[i].GetComponentsInChildren<MeshRenderer>(true))
            {
                // Matching is by material name, so only renderers whose shared material is
                // "Selector 1" or "CannonBarrelImage 1" get this player's materials.
                if (material.sharedMaterial.name == "Selector 1")
                {
                    material.sharedMaterial = SelectorMaterial;
                }
                else if (material.sharedMaterial.name == "CannonBarrelImage 1")
                {
                    material.sharedMaterial = CannonMaterial;
                }
            }

            foreach (var cannonSwitcher in CannonGameObjects[i].GetComponentsInChildren<CannonSwitcher>(true))
            {
                cannonSwitcher.PlayerNumber = PlayerNumber;
            }
        }

        // Player one keeps Insert and Delete; player two uses Q and E.
        if (!IsPlayerOne)
        {
            Left = KeyCode.Q;
            Right = KeyCode.E;
        }

        UpdateCannons();
        selectSound = GameObject.Find("SwitchSound1");
    }

    private void Update()
    {
        if (Input.GetKeyDown(Left) || Input.GetButtonDown("AIPreviousCannonP" + PlayerNumber))
        {
            // Wraps around: index 0 goes to 5 here, and in the other branch 5 goes to 0.
            if (_selectedCannonIndex == 0)
            {
                _selectedCannonIndex = NumCannons - 1;
            }
            else
            {
                _selectedCannonIndex--;
            }

            UpdateCannons();
            selectSound.GetComponent<AudioSource>().Play();
        }
        else if (Input.GetKeyDown(Right) || Input.GetButtonDown("AINextCannonP" + PlayerNumber))
        {
            if (_selectedCannonIndex == NumCannons - 1)
            {
                _selectedCannonIndex = 0;
            }
            else
            {
                _selectedCannonIndex++;
            }

            UpdateCannons();
            selectSound.GetComponent<AudioSource>().Play();
        }
    }

    private void UpdateCannons()
    {
        for (int i = 0; i < NumCannons; i++)
        {
            foreach (var cannon in CannonGameObjects[i].GetComponentsInChildren<CannonBase>(true))
            {
                // Each cannon component is switched on only in the selected slot and off in all
                // others.
                cannon.SetActive(i == _selectedCannonIndex);
            }
        }
    }

    public string PlayerNumber
    {
        // Also used to build per-player input names such as "AINextCannonP2".
        get { return IsPlayerOne ? "1" : "2"; }
    }
}
