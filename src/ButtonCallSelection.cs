using UnityEngine;

/// <summary>
/// Only looks up LoadSettings.
/// </summary>
public class ButtonCallSelection : MonoBehaviour {

    private LoadSettings settings;

	// Use this for initialization
	void Start () {

        this.settings = FindObjectOfType<LoadSettings>();
        
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
