/*
 * Drives the next-stage button. Until it is activated, its second child text shows the seconds
 * since the level loaded, with two decimals. Activate enables or disables the button and turns the
 * first child text white or grey.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextStage : MonoBehaviour {

	GameController gameController;
	public Button button;
	bool isActive;

	// Use this for initialization
	void Start () {
		gameController = FindObjectOfType<GameController> ();
	}

	private void FixedUpdate () {
		if (!isActive) {
			// This runs in FixedUpdate, so a clock such as ": 12.34" stops changing once isActive
			// is true.
			transform.GetChild (1).GetComponent<Text> ().text = ": " + Time.timeSinceLevelLoad.ToString("F2");
		}
	}

	public void CallNextStage () {
		// Loads the scene at build index nextLevel + 1.
		SceneManager.LoadScene (gameController.GetComponent<GameController>().nextLevel + 1);
	}

	public void Activate (bool value) {
		isActive = value;
		if (isActive) {
			button.interactable = true;
			transform.GetChild (0).GetComponent<Text> ().color = Color.white;
		} else {
			button.interactable = false;
			transform.GetChild (0).GetComponent<Text> ().color = Color.grey;
		}
	}
}
