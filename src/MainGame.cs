/*
 * Runs the menu flow and the match state shared by the other scripts. At start it initialises
 * every screen and shows only the start screen; afterwards, Escape or the start button toggles the
 * pause screen once no menu is showing. Static members hold the mode, both scores and the scene
 * loading. The static methods use UIMainCamera and ResultsScreen, which are only set when Start
 * runs, so they need an active instance first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainGame : MonoBehaviour
{
    public GameObject PauseScreen;
    public GameObject StartScreen;
    public GameObject CreditsScreen;
    [Space(10)]
    public GameObject GameModeScreen;
    public GameObject FuscannonGameIntroScreen;
    public GameObject DuckLeagueGameIntroScreen;
    public GameObject FuscannonInstructionsScreen;
    public GameObject DuckLeagueInstructionsScreen;
    public GameObject FuscannonGetReadyScreen;
    public GameObject DuckLeagueGetReadyScreen;

    public static GameObject ResultsScreen;
    private static GameObject UIMainCamera;

    //Game Mode - 0 = Fuscannon, 1 = Duck League
    public static int GameMode = 0;
    /// <summary>
    /// Written by GoalScore and cleared by ResetGame.
    /// </summary>
    public static int Player1Score;
    public static int Player2Score;

    public static int FUSCANNON_MAX_SCORE = 5;
    public static int DUCK_LEAGUE_MAX_SCORE = 5;

    public static bool IsPaused;
    // Start is called before the first frame update
    void Start()
    {
        UIMainCamera = GameObject.Find("UI Main Camera");

        InitScreens();
    }

    // Update is called once per frame
    void Update()
    {
        if(CanShowPauseScreen())
        {
            if(Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("StartButton"))
            {
                // activeSelf decides the direction: an open pause screen is faded out, and a
                // closed one is activated first so it can fade in.
                if(PauseScreen.activeSelf)
                {
                    IsPaused = false;
                    PauseScreen.GetComponent<ScreenBase>().FadeOut();
                } else
                {
                    IsPaused = true;
                    PauseScreen.SetActive(true);
                    PauseScreen.GetComponent<ScreenBase>().FadeIn();
                }
            }
        }
    }
    
    void InitScreens()
    {
        // GameObject.Find only returns active objects, so this lookup has to come before the
        // SetActive(false) calls below.
        ResultsScreen = GameObject.Find("ResultsScreen");

        PauseScreen.GetComponent<ScreenBase>().Init();
        StartScreen.GetComponent<ScreenBase>().Init();
        CreditsScreen.GetComponent<ScreenBase>().Init();
        GameModeScreen.GetComponent<ScreenBase>().Init();

        FuscannonGameIntroScreen.GetComponent<ScreenBase>().Init();
        DuckLeagueGameIntroScreen.GetComponent<ScreenBase>().Init();
        FuscannonInstructionsScreen.GetComponent<ScreenBase>().Init();
        DuckLeagueInstructionsScreen.GetComponent<ScreenBase>().Init();

        FuscannonGetReadyScreen.GetComponent<ScreenBase>().Init();
        DuckLeagueGetReadyScreen.GetComponent<ScreenBase>().Init();

        ResultsScreen.GetComponent<ScreenBase>().Init();

        PauseScreen.SetActive(false);
        StartScreen.SetActive(true);
        CreditsScreen.SetActive(false);
        GameModeScreen.SetActive(false);
        FuscannonGameIntroScreen.SetActive(false);
        DuckLeagueGameIntroScreen.SetActive(false);
        FuscannonInstructionsScreen.SetActive(false);
        DuckLeagueInstructionsScreen.SetActive(false);
        FuscannonGetReadyScreen.SetActive(false);
        DuckLeagueGetReadyScreen.SetActive(false);
        ResultsScreen.SetActive(false);
    }

    bool CanShowPauseScreen()
    {
        // Pausing is allowed only while none of the menu, intro, instruction, get-ready or results
        // screens is active.
        return !StartScreen.activeSelf && 
            !CreditsScreen.activeSelf && 
            !GameModeScreen.activeSelf && 
            !FuscannonGetReadyScreen.activeSelf &&
            !DuckLeagueGetReadyScreen.activeSelf && 
            !FuscannonGameIntroScreen.activeSelf && 
            !DuckLeagueGameIntroScreen.activeSelf && 
            !FuscannonInstructionsScreen.activeSelf &&
            !DuckLeagueInstructionsScreen.activeSelf && 
            !ResultsScreen.activeSelf;
    }

    public static void ResetGame()
    {
        Player1Score = 0;
        Player2Score = 0;
    }

    public static void ShowResultsScreen()
    {
        // Unloading the match first also turns the UI camera's audio listener back on before the
        // results fade in.
        UnloadAllGameScenes();
        ResultsScreen.GetComponent<ResultsScreen>().UpdateResults();
        ResultsScreen.GetComponent<ResultsScreen>().FadeIn();
    }

    public static void LoadGameScene()
    {
        // Loading is additive, so the menu scene and its screens stay loaded; GameMode 0 picks the
        // first scene, and any other value picks the second.
        UnloadAllGameScenes();
        if (GameMode == 0)
        {
            SceneManager.LoadScene("Waves-Lorveza", LoadSceneMode.Additive);
        } else
        {
            SceneManager.LoadScene("Waves-Brasafen", LoadSceneMode.Additive);
        }

        // The UI camera's listener stays off while a match scene is loaded and comes on again once
        // UnloadAllGameScenes runs.
        DisableUIMainCameraAudioListener();
    }

    public static void UnloadAllGameScenes()
    {
        // Each scene is unloaded only if it is loaded, and the unload is asynchronous, so it may
        // finish after this method returns.
        if(SceneManager.GetSceneByName("Waves-Lorveza").isLoaded)
        {
            SceneManager.UnloadSceneAsync("Waves-Lorveza");
        }
        if (SceneManager.GetSceneByName("Waves-Brasafen").isLoaded)
        {
            SceneManager.UnloadSceneAsync("Waves-Brasafen");
        }

        EnableUIMainCameraAudioListener();
    }

    public static void EnableUIMainCameraAudioListener()
    {
        UIMainCamera.GetComponent<AudioListener>().enabled = true;
    }

    public static void DisableUIMainCameraAudioListener()
    {
        UIMainCamera.GetComponent<AudioListener>().enabled = false;
    }
}
