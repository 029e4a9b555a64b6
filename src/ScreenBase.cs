/*
 * Base for menu screens: fades a screen's own Image and its direct Image or Text children in or
 * out with CrossFadeAlpha, deactivates the screen a second after a fade-out, and toggles the
 * AudioListener on the object named "UI Main Camera". Init must have run before either listener
 * method is called.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenBase : MonoBehaviour
{
    protected GameObject UIMainCamera;

    public void Init()
    {
        UIMainCamera = GameObject.Find("UI Main Camera");
    }

    public void FadeIn()
    {
        gameObject.SetActive(true);
        enabled = true;
        // The listener is switched on only when SceneManager.sceneCount is 1.
        if (SceneManager.sceneCount == 1)
        {
            EnableUIMainCameraAudioListener();
        }

        // A zero-duration fade snaps alpha to 0 so the fade-in always starts from invisible, even
        // if the screen was left visible.
        GetComponent<Image>().CrossFadeAlpha(0f, 0f, false);

        foreach (Transform child in transform)
        {
            // Each child fades its Image or, if it has none, its Text; deeper descendants are not
            // faded.
            if (child.GetComponent<Image>())
            {
                child.GetComponent<Image>().CrossFadeAlpha(0f, 0f, false);
            }
            else if (child.GetComponent<Text>())
            {
                child.GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
            }
        }

        // The root reaches full alpha after 1 s and the children after 1.5 s.
        GetComponent<Image>().CrossFadeAlpha(1f, 1f, false);

        foreach (Transform child in transform)
        {
            if (child.GetComponent<Image>())
            {
                child.GetComponent<Image>().CrossFadeAlpha(1f, 1.5f, false);
            }
            else if (child.GetComponent<Text>())
            {
                child.GetComponent<Text>().CrossFadeAlpha(1f, 1.5f, false);
            }
        }
    }

    public void FadeOut()
    {
        // Snapping to 1 first makes the 1 s fade-out start from fully visible.
        GetComponent<Image>().CrossFadeAlpha(1f, 0f, false);

        foreach (Transform child in transform)
        {
            if (child.GetComponent<Image>())
            {
                child.GetComponent<Image>().CrossFadeAlpha(1f, 0f, false);
            }
            else if (child.GetComponent<Text>())
            {
                child.GetComponent<Text>().CrossFadeAlpha(1f, 0f, false);
            }
        }

        GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);

        foreach (Transform child in transform)
        {
            if (child.GetComponent<Image>())
            {
                child.GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
            }
            else if (child.GetComponent<Text>())
            {
                child.GetComponent<Text>().CrossFadeAlpha(0f, 1f, false);
            }
        }

        // Deactivated after the 1 s fade; its own Update stops at once, so a second press is not
        // read during the fade.
        enabled = false;
        StartCoroutine(Deactivate());
    }

    /// <summary>
    /// Coroutines keep running on a disabled behaviour, so this still fires after FadeOut sets
    /// enabled to false; the 1 s wait matches the fade length.
    /// </summary>
    private IEnumerator Deactivate()
    {
        yield return new WaitForSeconds(1f);

        gameObject.SetActive(false);
    }

    protected void EnableUIMainCameraAudioListener()
    {
        UIMainCamera.GetComponent<AudioListener>().enabled = true;
    }

    protected void DisableUIMainCameraAudioListener()
    {
        UIMainCamera.GetComponent<AudioListener>().enabled = false;
    }
}
