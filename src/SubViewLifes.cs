/*
 * Controls one heart of the lives display, identified by lifeNumber. One second after Start it
 * reads the player's lives and keeps the heart active only if lives + 1 is at least lifeNumber.
 * FadeHeart then fades the heart numbered lives + 1. Update fades a faded heart back in once the
 * lives count equals its lifeNumber.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SubViewLifes : MonoBehaviour {

    public int lifeNumber;
    private int playerLives;

    private Animator animator;

    private LoadSettings settings;
    private SoundManager soundManager;

    private bool isFaded;

    private float fadeInAlpha = 0;

    
	void Start () {
        animator = GetComponent<Animator>();
        soundManager = FindObjectOfType<SoundManager>();

        Invoke("VerifyIfPlayerHasLife", 1f);
    }
	
	void Update () {

        if(isFaded && FindObjectOfType<LoadSettings>().GetComponent<LoadSettings>().PlayerLives() == lifeNumber)
        {
            animator.SetBool("fadeIn", true);
            isFaded = false;
        }
    }

    private void VerifyIfPlayerHasLife()
    {
        playerLives = FindObjectOfType<LoadSettings>().GetComponent<LoadSettings>().PlayerLives();
        // With 1 life, hearts 1 and 2 stay active and heart 3 is hidden.
        if(playerLives + 1>= lifeNumber)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void FadeHeart()
    {
        // Uses the count cached by VerifyIfPlayerHasLife, so with 1 life it fades heart 2.
        if (lifeNumber == playerLives + 1)
        {
            animator.SetBool("fade", true);
            isFaded = true;
        }
    }

    //chamado na aniamção
    public void SetActiveFalse()
    {
        
    }

    public void PlayLifeFade()
    {
        soundManager.LostLife();
    }

    IEnumerator FadeIn()
    {
        // Alpha moves from 0 straight to 1; the loop stops once alpha reaches 1.
        if (fadeInAlpha < 1f)
            fadeInAlpha++;

        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, fadeInAlpha);
        yield return new WaitForSeconds(0.2f);
        if(fadeInAlpha < 1)
        {
            StartCoroutine(FadeIn());
        }
    }

}
