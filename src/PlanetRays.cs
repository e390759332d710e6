/*
 * Fades the rays sprite by 0.08 alpha every 0.1 seconds and, once it is fully visible, rotates it
 * around z while the light stays on. The planet light drives it through TurnTheLightOnOff. The
 * shared status flag decides whether each self-restarting coroutine goes on, so a fade or rotation
 * chain stops at its next check after the flag flips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetRays : MonoBehaviour
{
    private SpriteRenderer sprite;
    private float fadeValue = 0.08f, waitTime = 0.1f, alpha, angle = 0.1f;
    private bool status;
    private SoundManager soundManager;

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        // Starts invisible, matching alpha's default of 0.
        sprite.color = new Color(1, 1, 1, 0);
        soundManager = FindObjectOfType<SoundManager>();
    }

    void Update()
    {

    }

    public void TurnTheLightOnOff(bool value)
    {
        status = value;

        if (status)
        {
            StartCoroutine(TurnOnTheLight());
        }
        else
        {
            StartCoroutine(TurnOffTheLight());
        }
    }

    IEnumerator TurnOnTheLight()
    {
        // From 0, twelve steps reach about 0.96 and the thirteenth is clamped to 1, about 1.3
        // seconds in.
        alpha += fadeValue;

        if (alpha > 1)
        {
            alpha = 1;
        }
        sprite.color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(waitTime);
        if (alpha < 1 && status)
        {
            StartCoroutine(TurnOnTheLight());
        }
        else if (status)
        {
            // At full alpha the fade-in turns into the rotation, only while the light is on.
            StartCoroutine(RotateLight());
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

    IEnumerator RotateLight()
    {
        // 0.3 degrees per 0.1 seconds gives about 3 degrees per second, and angle carries over
        // between on-off cycles.
        angle += 0.3f;
        transform.rotation = Quaternion.Euler(0, 0, angle);

        yield return new WaitForSeconds(waitTime);
        // The rotation goes on only while the light is on.
        if (status)
        {
            StartCoroutine(RotateLight());
        }
    }
}
