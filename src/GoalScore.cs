/*
 * Counts goals for one side. When a duck enters the trigger, it scores once, plays a sound and
 * spawns a celebration. After five seconds it resets the players and the duck, and ends the match
 * when the mode's score limit is reached. The running score is copied into MainGame's static score
 * for the other player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoalScore : MonoBehaviour {

    public GameObject scoreCard;
    public GameObject duckStart;
    public int score;
    public bool GoalScored;

    public GameObject goalCelebrationPrefab;
    public ResetComponent resetComponent;

    GameObject scoreSound;
    GameObject winnerSound;


    public bool IsPlayerOne = true;

    // Use this for initialization
    void Start () {
        scoreCard.GetComponent<Text>().text = "0";
        scoreSound = GameObject.Find("ScoreSound");
        winnerSound = GameObject.Find("WinnerSound");
    }
	
	void Update ()
    {
        scoreCard.GetComponent<Text>().text = score.ToString();
    }

    /// <summary>
    /// Unity runs this as a coroutine, and GoalScored blocks further scoring from other colliders
    /// of the duck during the five-second wait.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        if(GoalScored)
        {
            yield break;
        }

        Duck duckComponent = col.gameObject.GetComponentInParent<Duck>();

        if(duckComponent != null)
        {
            if(GoalScored)
            {
                yield break;
            }

            GoalScored = true;

            score++;

            scoreSound.GetComponent<AudioSource>().Play();

            // A goal flagged as player one's credits player two, and the other way round.
            if(IsPlayerOne)
            {
                MainGame.Player2Score = score;
            } else
            {
                MainGame.Player1Score = score;
            }

            if (goalCelebrationPrefab != null)
            {
                GameObject goalCelebration = Instantiate(goalCelebrationPrefab);
                goalCelebration.transform.position = duckStart.transform.position;
            }

            yield return new WaitForSeconds(5);

            if (resetComponent != null)
            {
                resetComponent.Reset();
            }

            duckComponent.transform.position = duckStart.transform.position;
            duckComponent.GetComponent<Rigidbody>().velocity = Vector3.zero;
            duckComponent.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            GoalScored = false;

            // The check uses equality, so it fires only on the goal that brings the score exactly
            // to the limit, which is 5 in either mode.
            if((MainGame.GameMode == GameMode.Fuscannon && score == MainGame.FUSCANNON_MAX_SCORE) || (MainGame.GameMode == GameMode.DuckLeague && score == MainGame.DUCK_LEAGUE_MAX_SCORE))
            {
                MainGame.ShowResultsScreen();
                winnerSound.GetComponent<AudioSource>().Play();
            }

        }
    }
}
