/*
 * Plays a 3-2-1 countdown after StartGetReady. During its own second, each number grows toward
 * double size while its count sound plays; then all ease back to normal size with the start sound.
 * The screen fades out once DisplayTime has passed. Elapsed time since StartGetReady picks the
 * phase, and IsFading halts the sequence after the fade begins.
 */
using UnityEngine;

public class GetReadyScreen : ScreenBase
{
    public GameObject NumberThree;
    public GameObject NumberTwo;
    public GameObject NumberOne;

    /// <summary>
    /// Seconds from StartGetReady until the fade-out begins.
    /// </summary>
    float DisplayTime = 4f;
    /// <summary>
    /// Used as Lerp's per-frame t via deltaTime * Speed: at 60 frames per second that is about
    /// 0.067, so each frame closes roughly 7% of the remaining gap to the target scale.
    /// </summary>
    float Speed = 4f;
    float StartTime;

    bool HasStarted;
    bool IsFading;

    private GameObject countSound;
    private GameObject countSound2;
    private GameObject countSound3;
    private GameObject startSound;

    // Use this for initialization
    void Start()
    {
        countSound = GameObject.Find("CountSound1");
        countSound2 = GameObject.Find("CountSound2");
        countSound3 = GameObject.Find("CountSound3");
        startSound = GameObject.Find("ScoreSound");
    }

    // Update is called once per frame
	void Update ()
    {
        if (HasStarted && !IsFading)
        {
            // The first second after StartGetReady changes nothing.
            if (Time.time - StartTime < 1f)
            {
                // nothing
            }
            else if (Time.time - StartTime < 2f)
            {
                NumberThree.transform.localScale = Vector3.Lerp(NumberThree.transform.localScale, new Vector3(2f, 2f, 2f), Time.deltaTime * Speed);
                NumberTwo.transform.localScale = Vector3.Lerp(NumberTwo.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);
                NumberOne.transform.localScale = Vector3.Lerp(NumberOne.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);

                // Restarts the clip whenever it is not playing, so it sounds at least once in its
                // second and again if it ends before that second is over.
                if (!countSound3.GetComponent<AudioSource>().isPlaying) {
                    countSound3.GetComponent<AudioSource>().Play();
                }
            }
            else if (Time.time - StartTime < 3f)
            {
                NumberThree.transform.localScale = Vector3.Lerp(NumberThree.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);
                NumberTwo.transform.localScale = Vector3.Lerp(NumberTwo.transform.localScale, new Vector3(2f, 2f, 2f), Time.deltaTime * Speed);
                NumberOne.transform.localScale = Vector3.Lerp(NumberOne.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);

                if (!countSound2.GetComponent<AudioSource>().isPlaying) {
                    countSound2.GetComponent<AudioSource>().Play();
                }
            }
            else if (Time.time - StartTime < 4f)
            {
                NumberThree.transform.localScale = Vector3.Lerp(NumberThree.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);
                NumberTwo.transform.localScale = Vector3.Lerp(NumberTwo.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);
                NumberOne.transform.localScale = Vector3.Lerp(NumberOne.transform.localScale, new Vector3(2f, 2f, 2f), Time.deltaTime * Speed);

                if (!countSound.GetComponent<AudioSource>().isPlaying) {
                    countSound.GetComponent<AudioSource>().Play();
                }
            }
            else if (Time.time - StartTime < 5f)
            {
                NumberThree.transform.localScale = Vector3.Lerp(NumberThree.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);
                NumberTwo.transform.localScale = Vector3.Lerp(NumberTwo.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);
                NumberOne.transform.localScale = Vector3.Lerp(NumberOne.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * Speed);

                if (!startSound.GetComponent<AudioSource>().isPlaying) {
                    startSound.GetComponent<AudioSource>().Play();
                }
            }

            if (Time.time - StartTime >= DisplayTime)
            {
                IsFading = true;
                FadeOut();
            }
        }
    }

    /// <summary>
    /// Restarts the countdown from the current time; calling it again rewinds the timeline and
    /// re-enables the sequence after a fade.
    /// </summary>
    public void StartGetReady()
    {
        HasStarted = true;
        IsFading = false;
        StartTime = Time.time;
    }
}
