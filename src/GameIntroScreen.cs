/*
 * Intro screen shown after a game mode is picked. On confirm it plays the enter sound and fades
 * out, then after half a second fades in the instructions screen matching MainGame.GameMode.
 */
using UnityEngine;
using System.Collections;

public class GameIntroScreen : ScreenBase
{
    public GameObject FuscannonInstructionsScreen;
    public GameObject DuckLeagueInstructionsScreen;
    
    private GameObject enterSound;

    // Use this for initialization
    void Start ()
    {
        enterSound = GameObject.Find("EnterSound");
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The B button is not among the inputs that advance this screen.
        if (Input.GetKeyDown(KeyCode.Space) ||
            Input.GetKeyDown(KeyCode.Return) ||
            Input.GetKeyDown(KeyCode.KeypadEnter) ||
            Input.GetButtonDown("AButton")
        )
        {
            enterSound.GetComponent<AudioSource>().Play();
            FadeOut();

            // Any mode other than Fuscannon leads to the Duck League instructions.
            if (MainGame.GameMode == GameMode.Fuscannon)
            {
                StartCoroutine(ShowFuscannonInstructions());
            }
            else
            {
                StartCoroutine(StartDuckLeagueInstructions());
            }            
        }
    }

    IEnumerator ShowFuscannonInstructions()
    {
        yield return new WaitForSeconds(0.5f);

        FuscannonInstructionsScreen.GetComponent<InstructionsScreen>().FadeIn();
    }

    IEnumerator StartDuckLeagueInstructions()
    {
        yield return new WaitForSeconds(0.5f);

        DuckLeagueInstructionsScreen.GetComponent<InstructionsScreen>().FadeIn();
    }
}
