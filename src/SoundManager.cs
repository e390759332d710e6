/*
 * Plays the game's sound effects through assigned FMOD Studio emitters, gating each play on the
 * effects setting read from LoadSettings at call time. The AudioSource's mute flag follows that
 * setting. It also layers up to three ship engine loops. AddShipOn and SubtractShipOn keep
 * nOfShipsOn and start or stop the loop that matches the new count. ResumeShips restarts every
 * loop up to that count, and ShipFlying replaces the loops with one flying sound.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    private AudioSource source;
    private LoadSettings settings;
    private GameController controller;

    public FMODUnity.StudioEventEmitter satelliteOn;
    public FMODUnity.StudioEventEmitter satelliteOff;
    public FMODUnity.StudioEventEmitter selectSatellite;
    public FMODUnity.StudioEventEmitter planetOn;
    public FMODUnity.StudioEventEmitter click;
    public FMODUnity.StudioEventEmitter shipCounting;
    public FMODUnity.StudioEventEmitter timeCounting;
    public FMODUnity.StudioEventEmitter star;
    public FMODUnity.StudioEventEmitter timeEnding;
    public FMODUnity.StudioEventEmitter lostLife;
    public FMODUnity.StudioEventEmitter victory;
    public FMODUnity.StudioEventEmitter shipOn1;
    public FMODUnity.StudioEventEmitter shipOn2;
    public FMODUnity.StudioEventEmitter shipOn3;
    public FMODUnity.StudioEventEmitter shipOff;
    public FMODUnity.StudioEventEmitter shipFlying;

    private int nOfShipsOn;
    private bool manageControl;
   
    // Use this for initialization
    void Start()
    {

        source = GetComponent<AudioSource>();
        settings = FindObjectOfType<LoadSettings>();
        controller = FindObjectOfType<GameController>();
        source.mute = !settings.GetComponent<LoadSettings>().SFXOnOff();

        // The scene begins with no engine loop playing.
        StopAllShips();
    }

    // Update is called once per frame
    void Update()
    {

        // The mute flag is set again every frame, so a change to the effects setting takes effect
        // within one frame.
        source.mute = !settings.GetComponent<LoadSettings>().SFXOnOff();

    }

    public void SatelliteOn()
    {

      
        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

           satelliteOn.Play();
        }
    }

    public void SatelliteOff()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            satelliteOff.Play();
        }
    }

    public void SelectSatellite()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            selectSatellite.Play();
        }
    }

    public void PlanetOn()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            planetOn.Play();
        }
    }

    public void Click()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            click.Play();
        }
    }

    public void ShipCounting()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            shipCounting.Play();
        }
    }

    public void TimeCounting()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            timeCounting.Play();
        }
    }

    public void Star()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            star.Play();
        }
    }

    public void TimeEnding()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            timeEnding.Play();
        }
    }

    public void LostLife()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            lostLife.Play();
        }
    }

    public void Victory()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            victory.Play();
        }
    }

    public void ShipOn()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            // AddShipOn has already raised the count, so the first lit ship plays shipOn1 and the
            // second shipOn2; counts above three play nothing.
            switch (nOfShipsOn)
            {

                case 1:
                    shipOn1.Play();
                    break;
                case 2:
                    shipOn2.Play();
                    break;
                case 3:
                    shipOn3.Play();
                    break;
            }
        }
    }

    public void ShipOff()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {

            // The count has already been lowered, so the loop to stop is one above it: dropping
            // from 2 to 1 stops shipOn2. Negative counts or counts above two stop nothing.
            switch (nOfShipsOn)
            {

                case 0:
                    shipOn1.Stop();
                    break;
                case 1:
                    shipOn2.Stop();
                    break;
                case 2:
                    shipOn3.Stop();
                    break;
            }
        }
    }

    public void ShipFlying()
    {

        if (settings.GetComponent<LoadSettings>().SFXOnOff())
        {
            // The engine loops are swapped for the flying sound only when effects are on.
            StopAllShips();
            shipFlying.Play();
        }
    }

    /// <summary>
    /// Stops all three loops without touching nOfShipsOn, so ResumeShips can restart them later.
    /// </summary>
    public void StopAllShips()
    {

        shipOn1.Stop();
        shipOn2.Stop();
        shipOn3.Stop();
    }

    public void AddShipOn()
    {

        nOfShipsOn += 1;
        ShipOn();
    }

    public void SubtractShipOn()
    {

        // The count is not clamped, so more off calls than on calls leave it negative, and ShipOff
        // then stops nothing.
        nOfShipsOn -= 1;
        ShipOff();
    }

    /// <summary>
    /// Unlike ShipOn, this does not check the effects setting, and it plays every loop up to the
    /// count; e.g. a count of 2 plays shipOn1 and shipOn2.
    /// </summary>
    public void ResumeShips()
    {
        switch (nOfShipsOn)
        {

            case 1:

                shipOn1.Play();
                break;
            case 2:

                shipOn1.Play();
                shipOn2.Play();
                break;
            case 3:

                shipOn1.Play();
                shipOn2.Play();
                shipOn3.Play();
                break;
            default:
                break;
        }
    }



}
