/*
 * Fades the rays sprite in by 0.08 alpha every 0.1 seconds, then rotates it for as long as status
 * stays on. Turning off at any point hands over to a fade-out chain. Each coroutine step picks the
 * next one from status and alpha, so the latest TurnTheLightOnOff value steers the chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShipRays : MonoBehaviour {

    private SpriteRenderer sprite;
    private float alpha;
    private float fadeValue = 0.08f;
    private float waitTime = 0.1f;
    private bool status;
    /// <summary>
    /// Rotation in degrees; it is kept between runs, so the rays resume turning from where they
    /// stopped.
    /// </summary>
    float angle = 0.1f;
    private SoundManager soundManager;


    void Start () {
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0);
        soundManager = FindObjectOfType<SoundManager>();

    }
	
	// Update is called once per frame
	void Update () {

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

        // From zero the fade-in needs 13 steps, since 12 steps give 0.96 and the 13th is clamped
        // to 1.
        alpha += fadeValue;
        if (alpha > 1)
        {

            alpha = 1;
        }

        sprite.color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(waitTime);

        // Checking status first lets an off call made during the fade-in switch this chain to
        // fading out.
        if (!status)
        {

            StartCoroutine(TurnOffTheLight());
        }else if (alpha < 1 && status) {

            StartCoroutine(TurnOnTheLight());
        }else if( alpha >= 1 && status)
        {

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

    /// <summary>
    /// At one step per 0.1 seconds, the rays turn about 3 degrees per second.
    /// </summary>
    IEnumerator RotateLight()
    {
        angle += 0.3f;
        transform.rotation = Quaternion.Euler(0, 0, angle);
        yield return new WaitForSeconds(waitTime);
        if (!status)
        {

            StartCoroutine(TurnOffTheLight());
        }
        else if (alpha <= 1)
        {

            StartCoroutine(RotateLight());
        }
    }

}
