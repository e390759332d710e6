/*
 * Keeps a two-option language picker in step with the stored language. On start it marks selector1
 * for "portugues" and selector2 for anything else, and each language handler plays a click, moves
 * the mark, then writes and saves the choice through LoadSettings. ShowButtons toggles both option
 * buttons from one shared flag, and HideTexts forces that flag off so the next ShowButtons opens
 * them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLanguageButton : MonoBehaviour {

    public GameObject button1;
    public GameObject button2;
    public GameObject selector1;
    public GameObject selector2;
	private SoundManager soundManager;
	LoadSettings settings;

    bool control;

	// Use this for initialization
	void Start () {
		settings = FindObjectOfType<LoadSettings> ();

		if (settings.GetComponent<LoadSettings>().ActualLanguage() == "portugues") {
			selector1.SetActive (true);
			selector2.SetActive (false);
		} else {
			selector1.SetActive (false);
			selector2.SetActive (true);
		}

		soundManager = FindObjectOfType<SoundManager> ();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowButtons()
    {
		soundManager.Click ();
        // The flag flips on each call, so the buttons appear on odd calls and hide on even ones.
        control = !control;
        button1.SetActive(control);
        button2.SetActive(control);
    }

    public void Portugues()
    {
		soundManager.Click ();
        selector1.SetActive(true);
        selector2.SetActive(false);
		settings.GetComponent<LoadSettings> ().ChangeLanguage ("portugues");
		settings.GetComponent<LoadSettings> ().Save ();
    }

    public void English()
    {
		soundManager.Click ();
        selector1.SetActive(false);
        selector2.SetActive(true);
		settings.GetComponent<LoadSettings> ().ChangeLanguage ("english");
		settings.GetComponent<LoadSettings> ().Save ();
    }

    public void HideTexts()
    {
        control = false;
        button1.SetActive(control);
        button2.SetActive(control);
    }
}
