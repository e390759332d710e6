using UnityEngine;

public class ReplayButtonBehavior : MonoBehaviour {

	LoadSettings settings;

	// Use this for initialization
	void Start () {
		settings = FindObjectOfType<LoadSettings> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame so Replay is disabled while the player has no lives left and re-enabled
		// once a life is earned.
		if (settings.GetComponent<LoadSettings>().PlayerLives() <= 0) {
			GetComponent<UnityEngine.UI.Button> ().interactable = false;
		} else {
			GetComponent<UnityEngine.UI.Button> ().interactable = true;
		}
	}
}
