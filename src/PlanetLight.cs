/*
 * Fades a planet's glow sprite in or out by 0.1 alpha every 0.1 seconds, using a coroutine that
 * restarts itself until it reaches its target or the status flips. Turning on plays the planet
 * sound on the fifth step and, once alpha reaches 1, switches on the PlanetRays child. Turning off
 * shuts the rays at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetLight : MonoBehaviour
{
    private SpriteRenderer sprite;
    private float fadeValue = 0.1f, waitTime = 0.1f, alpha;
    private bool status;
    private int soundControl;
    private PlanetRays rays;
    private SoundManager soundManager;

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, alpha);
        rays = transform.GetChild(0).GetComponent<PlanetRays>();
        soundManager = FindObjectOfType<SoundManager>();
    }

    void Update()
    {

    }

    public void TurnTheLightOnOff(bool value)
    {
        status = value;

        if(status)
        {
            StartCoroutine(TurnOnTheLight());
        }
        else
        {
            // Resetting the step count here lets the next fade-in play the sound again.
            soundControl = 0;
            rays.TurnTheLightOnOff(false);
            StartCoroutine(TurnOffTheLight());
        }
    }

    IEnumerator TurnOnTheLight()
    {
        alpha += fadeValue;
        soundControl++;
        if(soundControl == 5)
        {
            soundManager.PlanetOn();
        }

        if(alpha > 1)
        {
            alpha = 1;
        }
        sprite.color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(waitTime);
        // A chain started for the opposite direction ends here, because status no longer matches
        // it.
        if (alpha < 1 && status)
        {
            StartCoroutine(TurnOnTheLight());
        }
        else if(alpha >= 1 && status)
        {
            rays.TurnTheLightOnOff(true);
        }
    }

    IEnumerator TurnOffTheLight()
    {
        alpha -= fadeValue;

        if (alpha < 0)
        {
            alpha = 0;
        }
        sprite.color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(waitTime);
        if (alpha > 0 && !status)
        {
            StartCoroutine(TurnOffTheLight());
        }
    }
}
