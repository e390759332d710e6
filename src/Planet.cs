/*
 * Lights a planet when particle beams hit it and keeps it lit only while the hits continue.
 * OnParticleCollision marks the planet as colliding and calls PlanetOn, which turns on the child
 * light and starts a one-second watchdog. The watchdog turns the planet off if no particle arrived
 * in that second and otherwise restarts itself. The audio source starts muted at half volume until
 * SetSFXOnOff unmutes it.
 */
using System.Collections;
using UnityEngine;

public class Planet : MonoBehaviour {

    GameController controller;
	LoadSettings settings;
	private SoundManager soundManager;

    PlanetLight bgLight;
    public bool isOn;

	int id;
	float maxLightIntensity = 10;

	bool securityCheck;

	bool isColliding;

	AudioSource source;
	public AudioClip iluminated;

	// Use this for initialization
	void Start () {
        controller = FindObjectOfType<GameController>();
		settings = FindObjectOfType<LoadSettings>();
		source = GetComponent<AudioSource> ();
		bgLight = transform.GetChild(0).GetComponent<PlanetLight>();
		source.volume = 0.5f;

		soundManager = FindObjectOfType<SoundManager> ();
		source.mute = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator SecurityCheck(){
		securityCheck = false;
		yield return new WaitForSeconds (1f); // checks if the planet is still on

		// securityCheck is cleared at the start of each wait and set by every particle hit, so one
		// hit per second keeps the planet on.
		if (!securityCheck && isOn) {		//if didn't received any rays from satellite, turn off the planet
			PlanetOff ();
		} else if (isOn) {
			StartCoroutine ("SecurityCheck");
		}
	}

	public void PlanetOn(){
		isOn = true;
		if (isColliding) {
			bgLight.TurnTheLightOnOff (true);
			StartCoroutine("SecurityCheck");
		}
	}

	public void PlanetOff(){
		isColliding = false;
		isOn = false;
		bgLight.TurnTheLightOnOff (false);
	}

	void LightsOn (){
		transform.GetChild (0).GetComponent<Light> ().intensity = maxLightIntensity;
	}

	IEnumerator TurnOnTheLight(){
		if (transform.GetChild (0).GetComponent<Light> ().intensity < maxLightIntensity && isOn) {
			transform.GetChild (0).GetComponent<Light> ().intensity += 1;
		}
		yield return new WaitForSeconds (0.1f);

		if (transform.GetChild (0).GetComponent<Light> ().intensity < maxLightIntensity && isOn) {
			StartCoroutine (TurnOnTheLight ());
		}
	}

    public void SetSFXOnOff(bool status)
    {
		source.mute = !status;
    }

	public bool IsPlanetOn(){
		return isOn;
	}

	public void SetID(int value){
		id = value;
	}

	public int PlanetID (){
		return id;
	}

	void OnParticleCollision (GameObject other){
		// PlanetOn lights the planet only when isColliding is true, so a planet the controller
		// marked on before any particle arrived gets its flag set here and is lit on that first
		// hit.
		if (isColliding && !isOn){
			PlanetOn ();
		}

		if (!isColliding && isOn) {
			isColliding = true;
			PlanetOn ();
		} else {
			isColliding = true;

		}

		securityCheck = true;
	}
}
