/*
 * Fades the ship's light sprite in or out by 0.1 alpha every 0.1 seconds and keeps SoundManager's
 * lit-ship count in step with each call. It also drives the child ShipRays: rays start only once
 * the light is fully on. They are told to fade on the off call and again on every off step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShipLight : MonoBehaviour
{

    private SpriteRenderer sprite;
    private float alpha;
    private float fadeValue = 0.1f;
    private float waitTime = 0.1f;
    private bool status;
    private SoundManager soundManager;
    private ShipRays rays;
    private int soundControl;
   

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, alpha);
        // Child 0 must hold a ShipRays.
        rays = transform.GetChild(0).GetComponent<ShipRays>();
        soundManager = FindObjectOfType<SoundManager>();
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
            // The count changes on every call, not only when the light actually changes state.
            soundManager.AddShipOn();
            StartCoroutine(TurnOnTheLight());

        }
        else
        {
            soundManager.SubtractShipOn(); 
            soundControl = 0;
            rays.TurnTheLightOnOff(false);
            StartCoroutine(TurnOffTheLight());
        }
    }


    IEnumerator TurnOnTheLight()
    {

        alpha += fadeValue;
        soundControl++;

        if (soundControl == 5) {

        }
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
        else if (alpha >= 1 && status)
        {

            // Rays start only after the fade-in completes while the light is still switched on.
            rays.TurnTheLightOnOff(true);
        }
    }

        IEnumerator TurnOffTheLight()
    {
        
        // Each fade-out step repeats the off call to the rays.
        rays.TurnTheLightOnOff(false);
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
