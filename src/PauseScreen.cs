/*
 * Runs a three-item pause menu driven by the arrow keys or either player's vertical axis. Every
 * confirm unpauses and fades this screen out, then either unloads the game scenes and returns to
 * the start screen, loads the game scene, or only fades the image, depending on SelectedMenuItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : ScreenBase
{
    public GameObject StartScreen;
    public GameObject Arrow;
    private int SelectedMenuItem;
    private float TimeSinceLastMenuSelection;
    private GameObject selectSound;
    private GameObject enterSound;

    private void Start()
    {
        selectSound = GameObject.Find("SelectSound");
        enterSound = GameObject.Find("EnterSound");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) ||
            Input.GetAxis("VerticalP1") > 0.2f ||
            Input.GetAxis("VerticalP2") > 0.2f)
        {
            // The index is kept within 0..2; CanSelect spaces moves 0.25 s apart because a held
            // stick keeps the axis past 0.2 on every frame.
            if (SelectedMenuItem > 0 && CanSelect())
            {
                // Stamping the time before moving starts the next 0.25 s wait.
                TimeSinceLastMenuSelection = Time.time;
                SelectedMenuItem--;
                UpdateArrowPosition();
                selectSound.GetComponent<AudioSource>().Play();
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) ||
                 Input.GetAxis("VerticalP1") < -0.2f ||
                 Input.GetAxis("VerticalP2") < -0.2f)
        {
            if (SelectedMenuItem < 2 && CanSelect())
            {
                TimeSinceLastMenuSelection = Time.time;
                SelectedMenuItem++;
                UpdateArrowPosition();
                selectSound.GetComponent<AudioSource>().Play();
            }
        }
        else if (Input.GetKeyDown(KeyCode.Space) ||
            Input.GetKeyDown(KeyCode.Return) ||
            Input.GetKeyDown(KeyCode.KeypadEnter) ||
            Input.GetButtonDown("AButton"))
        {
            // IsPaused is cleared whichever item is chosen.
            MainGame.IsPaused = false;
            FadeOut();
            enterSound.GetComponent<AudioSource>().Play();
            switch (SelectedMenuItem)
            {
                case 0:
                    MainGame.UnloadAllGameScenes();
                    StartScreen.GetComponent<ScreenBase>().FadeIn();
                    break;
                case 1:
                    MainGame.LoadGameScene();
                    break;
                case 2:
                    GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
                    break;
            }
        }
    }

    private bool CanSelect()
    {
        // Example: a move at 3.0 s allows the next one at 3.25 s or later.
        return (Time.time - TimeSinceLastMenuSelection) >= 0.25f;
    }

    private void UpdateArrowPosition()
    {
        // Arrow height is 50 − 55 × index, giving 50, −5 and −60 for items 0, 1 and 2.
        Arrow.transform.localPosition = new Vector3(
            Arrow.transform.localPosition.x,
            50 - (SelectedMenuItem * 55),
            Arrow.transform.localPosition.z);
    }
}
