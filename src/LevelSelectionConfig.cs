using UnityEngine;

public class LevelSelectionConfig : MonoBehaviour {

	public GameObject configScreen;
	SoundManager soundManager;

	// Use this for initialization
	void Start () {
		soundManager = FindObjectOfType<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CallConfig () {
		soundManager.Click ();
		// Showing the config screen means moving it to the world origin; hiding it is done by
		// moving it elsewhere.
		configScreen.transform.position = Vector3.zero;
	}
}
