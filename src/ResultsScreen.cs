/*
 * Shows the end-of-match screen. UpdateResults fills in the winner sprite, both scores and a mode
 * image from MainGame; Update then moves an arrow between two items with the left/right keys or
 * either player's horizontal axis. Confirm resets the game and either loads a new game scene or
 * returns to the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultsScreen : ScreenBase
{
    public GameObject Arrow;
    public GameObject StartScreen;
    public GameObject Player1ScoreText;
    public GameObject Player2ScoreText;
    public GameObject CannonsImage;
    public GameObject DucksImage;
    public Sprite Player1WinSprite;
    public Sprite Player2WinSprite;
    public Sprite PlayerDrawSprite;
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
        // navigate menu
        if (Input.GetKeyDown(KeyCode.LeftArrow) ||
            Input.GetAxis("HorizontalP1") < -0.2f ||
            Input.GetAxis("HorizontalP2") < -0.2f)
        {
            // Item 0 sits at x −99 and item 1 at x 99; the guard means a held stick plays the
            // sound only on the first frame, so no repeat timer is needed.
            if (SelectedMenuItem > 0)
            {
                SelectedMenuItem = 0;
                Arrow.transform.localPosition = new Vector3(
                    -99f,
                    Arrow.transform.localPosition.y,
                    Arrow.transform.localPosition.z);

                selectSound.GetComponent<AudioSource>().Play();
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) ||
                 Input.GetAxis("HorizontalP1") > 0.2f ||
                 Input.GetAxis("HorizontalP2") > 0.2f)
        {
            if (SelectedMenuItem < 1)
            {
                SelectedMenuItem = 1;
                Arrow.transform.localPosition = new Vector3(
                    99f,
                    Arrow.transform.localPosition.y,
                    Arrow.transform.localPosition.z);

                selectSound.GetComponent<AudioSource>().Play();
            }
        }
        else if (Input.GetKeyDown(KeyCode.Space) ||
            Input.GetKeyDown(KeyCode.Return) ||
            Input.GetKeyDown(KeyCode.KeypadEnter) ||
            Input.GetButtonDown("AButton"))
        {
            FadeOut();
            enterSound.GetComponent<AudioSource>().Play();
            // ResetGame runs for both choices, before either branch.
            MainGame.ResetGame();
            if (SelectedMenuItem == 0)
            {
                PlayAgain();
            }
            else
            {
                ShowMainMenu();
            }
        }
    }

    private void PlayAgain()
    {
        // The UI camera's listener goes off as the game scene loads; ShowMainMenu leaves it to
        // FadeIn, which enables it only when SceneManager reports one scene.
        DisableUIMainCameraAudioListener();
        MainGame.LoadGameScene();
    }

    private void ShowMainMenu()
    {
        MainGame.UnloadAllGameScenes();
        StartScreen.GetComponent<ScreenBase>().FadeIn();
    }

    public void UpdateResults()
    {
        // Ties, including 0 to 0, show the draw sprite.
        if (MainGame.Player1Score > MainGame.Player2Score)
        {
            GetComponent<Image>().sprite = Player1WinSprite;
        }
        else if (MainGame.Player2Score > MainGame.Player1Score)
        {
            GetComponent<Image>().sprite = Player2WinSprite;
        }
        else
        {
            GetComponent<Image>().sprite = PlayerDrawSprite;
        }

        // Concatenating with string.Empty turns the int score into text, e.g. 3 becomes "3".
        Player1ScoreText.GetComponent<Text>().text = string.Empty + MainGame.Player1Score;
        Player2ScoreText.GetComponent<Text>().text = string.Empty + MainGame.Player2Score;

        // Fuscannon shows the cannons image; every other mode shows the ducks image.
        if (MainGame.GameMode == GameMode.Fuscannon)
        {
            CannonsImage.SetActive(true);
            DucksImage.SetActive(false);
        }
        else
        {
            CannonsImage.SetActive(false);
            DucksImage.SetActive(true);
        }
    }
}
