/*
 * Plays a rewarded video ad from the placementId placement and reacts in the callback. A finished
 * view moves the parent object up to y 9999 and grants a life through LoadSettings, and any other
 * result shows the unavailable notice at a fixed position.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds : MonoBehaviour {

	LoadSettings settings;
	public GameObject adUnavailable;

	public string placementId = "rewardedVideo";

	// Use this for initialization
	void Start () {
		settings = FindObjectOfType<LoadSettings> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ShowAd (){
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show (placementId, options);
	}

	public void HandleShowResult (ShowResult result){
		if (result == ShowResult.Finished) {
			print ("Ad Watched");
			gameObject.transform.parent.transform.position = new Vector3 (gameObject.transform.parent.transform.position.x, 9999, gameObject.transform.parent.transform.position.z);
			settings.GetComponent<LoadSettings> ().PlayerEarnedLifeByAd ();
		} else {
			print ("Failed to show Ad");
			adUnavailable.transform.position = new Vector3 (0, 2.98f, 0);
		}
	}
}
