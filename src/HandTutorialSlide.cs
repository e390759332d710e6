/*
 * Fades this hand sprite out after the GameController's StageStatus turns true. control keeps the
 * fade from restarting on later frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandTutorialSlide : MonoBehaviour {

    public GameController controller;

    private bool control;

    private SpriteRenderer sprite;

    public Transform satellite;
    private float alpha = 1;
    private float fadeValue = 0.1f;
    private float waitTime = 0.1f;

	void Start () {
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, alpha);
	}
	
	void Update () {
        if(controller.StageStatus() && !control)
        {
            control = true;
            StartCoroutine(FadeHandTutorial());
        }
	}

    IEnumerator FadeHandTutorial()
    {
        // Each step lowers alpha by 0.1 every 0.1 s, so going from 1 to 0 takes about ten steps,
        // roughly a second; the clamp keeps float drift from going below 0.
        alpha -= fadeValue;
        if (alpha < 0)
            alpha = 0;

        sprite.color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(waitTime);
        if(alpha > 0)
        {
            StartCoroutine(FadeHandTutorial());
        }
    } 


}
