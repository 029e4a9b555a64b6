/*
 * Waits on the credits screen for a confirm or back input. It then plays the shared enter sound,
 * fades itself out, and half a second later fades in the start screen.
 */
using UnityEngine;
using System.Collections;

public class CreditsScreen : ScreenBase
{
    public GameObject StartScreen;

    /// <summary>
    /// Looked up by name once in Start; Update expects an object named EnterSound to exist.
    /// </summary>
    private GameObject enterSound;

    // Use this for initialization
    void Start ()
    {
        enterSound = GameObject.Find("EnterSound");
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(Input.GetKeyDown(KeyCode.Space) ||    
          Input.GetKeyDown(KeyCode.Return) ||
          Input.GetKeyDown(KeyCode.KeypadEnter) ||
          Input.GetButtonDown("AButton") ||
          Input.GetButtonDown("BButton")
        )
        {
            enterSound.GetComponent<AudioSource>().Play();
            FadeOut();
            StartCoroutine(StartStartScreen());
        }
    }

    IEnumerator StartStartScreen()
    {
        yield return new WaitForSeconds(0.5f);

        StartScreen.GetComponent<StartScreen>().FadeIn();
    }
}
