/*
 * Drains a UI Image's fill over limitTime seconds while the game is not paused, cleared or over.
 * The bar blinks during the last fifth of that time. The blink coroutine also ends the game: once
 * elapsed time reaches the limit, it stops the ship sounds, shows the game over subview and tells
 * GameController. The getters report cleared time and whether the clear beat the star threshold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeBar : MonoBehaviour
{

    public float limitTime = 60;
    private float playingTime;
    private float imageFraction; 
    private float second;
    private GameController controller;
    public float starTime = 30;
    private LoadSettings settings;
    private SoundManager soundManager;
    private Image timeBar;
    private float timeEnding;
    private bool isBlinking;
    private float blinkTime = 0.2f;
    private float clearedTime;
    private bool stageCleared;
    private bool gameOver;

    // Use this for initialization
    void Start()
    {

        playingTime = limitTime;
        timeBar = GetComponent<Image>();
        controller = FindObjectOfType<GameController>();
        // Example: a 60 second limit starts the blinking with 12 seconds left.
        timeEnding = limitTime * 0.2f;
        soundManager = FindObjectOfType<SoundManager>();
        // The star threshold gets two extra seconds, so the default of 30 accepts clears of up to
        // 32 seconds.
        starTime = starTime + 2;
    }

    // Update is called once per frame
    void Update()
    {

        if (!controller.IsGamePaused() && !stageCleared && !gameOver)
        {

            second += Time.deltaTime;
            // The fill runs from 1 down to 0 as second grows toward limitTime.
            timeBar.fillAmount = 1.0f - (second / limitTime);


            if (limitTime - second <= timeEnding && !isBlinking)
            {
                isBlinking = true;
                StartCoroutine(Blink());

            }
        }

        // This is checked even while paused, so clearedTime is refreshed on each frame the stage
        // reports cleared, while second no longer advances.
        if (controller.StageStatus())
        {

            stageCleared = true;
            clearedTime = limitTime - second;
        }
    }

    IEnumerator Blink()
    {

        timeBar.color = new Color(timeBar.color.r, timeBar.color.g, timeBar.color.b, 0);

        if (!controller.IsGamePaused() && !stageCleared)
        {

            soundManager.TimeEnding();
        }

        // Each cycle is 0.2 s hidden and then 0.2 s shown. The end-of-time test runs only at the
        // end of a cycle, so game over can come up to about 0.4 seconds after the limit.
        yield return new WaitForSeconds(blinkTime);
        timeBar.color = new Color(timeBar.color.r, timeBar.color.g, timeBar.color.b, 1);
        yield return new WaitForSeconds(blinkTime);

        if (second >= limitTime && gameOver == false)
        {
            gameOver = true;
            soundManager.StopAllShips();
            print("GameOver");
            FindObjectOfType<GameOverSubViewManager>().GetComponent<GameOverSubViewManager>().GoToPosition();
            controller.GameOver();
        }
        else
        {

            StartCoroutine(Blink());
        }
    }

    public float ClearedTime()
    {

        // clearedTime holds the time that was left, so this returns the seconds used; e.g. a limit
        // of 60 with 45 left gives 15.
        return limitTime - clearedTime;
    }

    public bool TimeStar()
    {

        return second <= starTime;
    }

    public float StarTime()
    {

        return starTime;
    }

    public float Seconds()
    {

        return second;
    }
}
