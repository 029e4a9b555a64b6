/*
 * Two-item menu choosing between Fuscannon and Duck League. While HasStarted is set, left/right
 * input moves the selection and its arrow marker. Confirm resets the game through MainGame,
 * records the chosen mode and stops listening for input. After half a second it fades in that
 * mode's intro screen.
 */
using UnityEngine;
using System.Collections;

public class GameModeScreen : ScreenBase
{
    public GameObject Arrow;

    public GameObject FuscannonGameIntroScreen;
    public GameObject DuckLeagueGameIntroScreen;


    /// <summary>
    /// No input is read until this is set; the start coroutines clear it so a confirm takes effect
    /// only once.
    /// </summary>
    public bool HasStarted;

    /// <summary>
    /// 0 selects Fuscannon and 1 Duck League; the arrow sits at x = -205 or 205 to match.
    /// </summary>
    int SelectedMenuItem;

    private GameObject selectSound;
    private GameObject enterSound;

    // Use this for initialization
    void Start()
    {
        selectSound = GameObject.Find("SelectSound");
        enterSound = GameObject.Find("EnterSound");
    }

	// Update is called once per frame
	void Update ()
    {
        if (HasStarted)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow) || 
                Input.GetAxis("HorizontalP1") < -0.2f ||
                Input.GetAxis("HorizontalP2") < -0.2f
            )
            {
                // Stick axes report a value on every frame they are held, so this index check
                // keeps the select sound from repeating while the stick stays left.
                if (SelectedMenuItem > 0)
                {
                    SelectedMenuItem = 0;
                    Arrow.transform.localPosition = new Vector3(-205, Arrow.transform.localPosition.y, Arrow.transform.localPosition.z);
                    selectSound.GetComponent<AudioSource>().Play();
                }
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow) || 
                     Input.GetAxis("HorizontalP1") > 0.2f ||
                     Input.GetAxis("HorizontalP2") > 0.2f
            )
            {
                if (SelectedMenuItem < 1)
                {
                    SelectedMenuItem = 1;
                    Arrow.transform.localPosition = new Vector3(205, Arrow.transform.localPosition.y, Arrow.transform.localPosition.z);
                    selectSound.GetComponent<AudioSource>().Play();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Space) ||
                Input.GetKeyDown(KeyCode.Return) ||
                Input.GetKeyDown(KeyCode.KeypadEnter) ||
                Input.GetButtonDown("AButton")
            )
            {
                FadeOut();
                enterSound.GetComponent<AudioSource>().Play();

                MainGame.ResetGame();

                if (SelectedMenuItem == 0)
                {
                    StartCoroutine(StartFuscannon());
                }
                else
                {
                    StartCoroutine(StartDuckLeague());
                }
            }
        }
    }

    IEnumerator StartFuscannon()
    {
        // StartCoroutine runs this body up to the first yield at once, so the mode and HasStarted
        // change in the same frame as the confirm press.
        MainGame.GameMode = GameMode.Fuscannon;
        HasStarted = false;
                
        yield return new WaitForSeconds(0.5f);

        FuscannonGameIntroScreen.GetComponent<GameIntroScreen>().FadeIn();
    }

    IEnumerator StartDuckLeague()
    {
        MainGame.GameMode = GameMode.DuckLeague;
        HasStarted = false;

        yield return new WaitForSeconds(0.5f);

        DuckLeagueGameIntroScreen.GetComponent<GameIntroScreen>().FadeIn();
    }
}
