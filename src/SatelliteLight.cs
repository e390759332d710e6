/*
 * Fades its sprite's alpha in or out by 0.1 every 0.1 seconds when TurnTheLightOnOff is called, so
 * a full fade takes about ten steps, roughly one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SatelliteLight : MonoBehaviour
{

    private SpriteRenderer sprite;
    private float alpha;
    private float fadeValue = 0.1f;
    private float waitTime = 0.1f;
    private bool status;

   
    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(1,1,1, alpha);
    }

    // Update is called once per frame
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

        alpha += fadeValue;
        if (alpha > 1)
        {

            alpha = 1;
        }

        sprite.color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(waitTime);
        // A step starts the next one only while the target is not yet reached and status still
        // asks for it. An opposite call therefore ends this chain after its current wait.
        if (alpha < 1 && status)
        {

            StartCoroutine(TurnOnTheLight());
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
