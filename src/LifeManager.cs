using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the life count as "x" plus the number, refreshed every frame.
/// </summary>
public class LifeManager : MonoBehaviour {

    private LoadSettings settings;
    private Text text;

	// Use this for initialization
	void Start () {

        settings = FindObjectOfType<LoadSettings>();
        text = GetComponent<Text>();

        text.text = "x" + settings.GetComponent<LoadSettings>().PlayerLives().ToString();
    }
	
	// Update is called once per frame
	void Update () {

        text.text = "x" + settings.GetComponent<LoadSettings>().PlayerLives().ToString();
    }
}
