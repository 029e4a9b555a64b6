/*
 * Waits for a confirm key or pad button, then fades out and, half a second later, hands over to
 * the get-ready screen for the current GameMode while the game scene loads. Fuscannon gets its own
 * screen; every other mode goes to the duck league screen.
 */
using System.Collections;
using UnityEngine;

public class InstructionsScreen : ScreenBase
{
    public GameObject FuscannonGetReadyScreen;
    public GameObject DuckLeagueGetReadyScreen;
    private GameObject enterSound;

    private void Start()
    {
        enterSound = GameObject.Find("EnterSound");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) ||
            Input.GetKeyDown(KeyCode.Return) ||
            Input.GetKeyDown(KeyCode.KeypadEnter) ||
            Input.GetButtonDown("AButton") ||
            Input.GetButtonDown("BButton"))
        {
            enterSound.GetComponent<AudioSource>().Play();
            // FadeOut disables this component, so Update stops reading input after this frame and
            // the coroutine below starts once per press.
            FadeOut();
            if (MainGame.GameMode == GameMode.Fuscannon)
            {
                StartCoroutine(StartFuscannon());
            }
            else
            {
                StartCoroutine(StartDuckLeague());
            }
        }
    }

    IEnumerator StartFuscannon()
    {
        yield return new WaitForSeconds(0.5f);
        // The other mode's get-ready screen is hidden so only one shows; the UI camera's audio
        // listener is turned off once the game scene load is requested.
        DuckLeagueGetReadyScreen.SetActive(false);
        FuscannonGetReadyScreen.GetComponent<GetReadyScreen>().FadeIn();
        FuscannonGetReadyScreen.GetComponent<GetReadyScreen>().StartGetReady();
        MainGame.LoadGameScene();
        DisableUIMainCameraAudioListener();
    }

    IEnumerator StartDuckLeague()
    {
        yield return new WaitForSeconds(0.5f);
        FuscannonGetReadyScreen.SetActive(false);
        DuckLeagueGetReadyScreen.GetComponent<GetReadyScreen>().FadeIn();
        DuckLeagueGetReadyScreen.GetComponent<GetReadyScreen>().StartGetReady();
        MainGame.LoadGameScene();
        DisableUIMainCameraAudioListener();
    }
}
