/*
 * Runs a two-item start menu. While the game is not paused and the screen is active and enabled,
 * the up/down keys or either player's vertical axis move the arrow between the game-mode and
 * credits items. Confirm fades this screen out and, after half a second, fades in the chosen
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartScreen : ScreenBase
{
    public GameObject Arrow;
    public GameObject GameModeScreen;
    public GameObject CreditsScreen;
    private int SelectedMenuItem;
    private GameObject selectSound;
    private GameObject enterSound;

    private void Start()
    {
        selectSound = GameObject.Find("SelectSound");
        enterSound = GameObject.Find("EnterSound");
    }

    private void Update()
    {
        // no interactions when the game is paused
        if (!MainGame.IsPaused && isActiveAndEnabled)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow) ||
                Input.GetAxis("VerticalP1") > 0.2f ||
                Input.GetAxis("VerticalP2") > 0.2f)
            {
                // Kept within 0..1; with no timer, a held stick simply stays on the end item.
                if (SelectedMenuItem > 0)
                {
                    SelectedMenuItem--;
                    UpdateArrowPosition();
                    selectSound.GetComponent<AudioSource>().Play();
                }
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow) ||
                     Input.GetAxis("VerticalP1") < -0.2f ||
                     Input.GetAxis("VerticalP2") < -0.2f)
            {
                if (SelectedMenuItem < 1)
                {
                    SelectedMenuItem++;
                    UpdateArrowPosition();
                    selectSound.GetComponent<AudioSource>().Play();
                }
            }

            // A separate if rather than else-if, so a move and a confirm in the same frame both
            // take effect.
            if (Input.GetKeyDown(KeyCode.Space) ||
                Input.GetKeyDown(KeyCode.Return) ||
                Input.GetKeyDown(KeyCode.KeypadEnter) ||
                Input.GetButtonDown("AButton"))
            {
                // menu item selected
                FadeOut();
                enterSound.GetComponent<AudioSource>().Play();
                switch (SelectedMenuItem)
                {
                    case 0:
                        StartCoroutine(StartGameModeScreen());
                        break;
                    case 1:
                        StartCoroutine(StartCreditsScreen());
                        break;
                }
            }
        }
    }
    
    private void UpdateArrowPosition()
    {
        // Arrow height is −64 − 45 × index: −64 for item 0 and −109 for item 1.
        Arrow.transform.localPosition = new Vector3(
            Arrow.transform.localPosition.x,
            -64 - (SelectedMenuItem * 45),
            Arrow.transform.localPosition.z);
    }

    IEnumerator StartGameModeScreen()
    {
        // The half-second delay brings the next screen in while this one is halfway through its 1
        // s fade-out.
        yield return new WaitForSeconds(0.5f);
        GameModeScreen.GetComponent<GameModeScreen>().FadeIn();
        // HasStarted is set only after FadeIn has run.
        GameModeScreen.GetComponent<GameModeScreen>().HasStarted = true;
    }

    IEnumerator StartCreditsScreen()
    {
        yield return new WaitForSeconds(0.5f);
        CreditsScreen.GetComponent<CreditsScreen>().FadeIn();
    }
}
