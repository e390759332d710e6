/*
 * Counts the cleared time up on screen in whole steps, with a sound per step. It then fills a star
 * if the TimeBar grants the time star, and moves the SubViewBoxManager to its next item.
 * AnimateTimeNumber reads the time once, and each AnimateTime round starts the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NumbersAnimationTime : MonoBehaviour {

    private float waitTimeAnimation = 0.01f;
    private float waitTimeCheckAndFillStar = 0.2f;

    private float time;
    private float animationTime;
    private Text showingText;

    public SubViewBoxManager subViewBoxManager;
    private TimeBar timeBar;
    private SoundManager soundManager;

    public bool test;

    void Start ()
    {
        showingText = GetComponent<Text>();
        timeBar = FindObjectOfType<TimeBar>().GetComponent<TimeBar>();
        soundManager = FindObjectOfType<SoundManager>();
    }
	
	void Update ()
    {
	}



    public void AnimateTimeNumber()
    {
        time = timeBar.ClearedTime();
        StartCoroutine(AnimateTime());
    }

    IEnumerator AnimateTime()
    {
    
        // The text is set before the increment, so a cleared time of 12.5 shows 0 to 13: 12 < 12.5
        // steps to 13, and that value ends the count.
        showingText.text = animationTime.ToString();

            if (animationTime < time)
            {
                animationTime++;
                soundManager.TimeCounting();
                yield return new WaitForSeconds(waitTimeAnimation);
                StartCoroutine(AnimateTime());
            }
            else
            {
                yield return new WaitForSeconds(waitTimeCheckAndFillStar);
                if(timeBar.TimeStar())
                    subViewBoxManager.FillStar();

                yield return new WaitForSeconds(waitTimeCheckAndFillStar);
                subViewBoxManager.CheckNextItem();
            }
        

    }

    public void ZeroWaiting()
    {
        // Only waits created after this call get shorter.
        waitTimeAnimation = 0.00001f;
        waitTimeCheckAndFillStar = 0.00001f;
    }
}
