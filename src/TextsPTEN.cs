/*
 * Shows one of two inspector-set strings on its Text component: portugues when the stored language
 * is "portugues" and english otherwise. It rechecks every frame, so a language change shows at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextsPTEN : MonoBehaviour {

    public string portugues;
    public string english;

	private LoadSettings settings;
	private Text text;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
		settings = FindObjectOfType<LoadSettings> ();

		if (settings.GetComponent<LoadSettings>().ActualLanguage() == "portugues"){
			text.text = portugues;
		} else {
			text.text = english;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (settings.GetComponent<LoadSettings>().ActualLanguage() == "portugues"){
			text.text = portugues;
		} else {
			text.text = english;
		}
	}
}
