/*
 * Shows a countdown while the player has fewer than 3 lives, and otherwise a fixed label chosen by
 * language. Each mode moves the Text to its own fixed local position. Every frame it asks the
 * LoadSettings found in Start for the lives, the stored timestamp and the language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Chronometer : MonoBehaviour {

    private Vector3 timePos = new Vector3(223.9f, -103.3f, 0);
    private Vector3 cheioPos = new Vector3(218f, -103f, 0);
    private Vector3 fullPos = new Vector3(233.8f, -103.1f, 0);

    public string portugues;
    public string english;

    private LoadSettings settings;
    private Text text;

    void Start()
    {
        text = GetComponent<Text>();
        settings = FindObjectOfType<LoadSettings>();
    }

    void Update()
    {
        if (settings.GetComponent<LoadSettings>().PlayerLives() < 3) {
            transform.localPosition = timePos;
            System.DateTime EstoqueTime = settings.GetComponent<LoadSettings>().Chrono();
            System.TimeSpan diff = System.DateTime.Now.Subtract(EstoqueTime);
            // Subtracts the minute and second parts of the elapsed time from 29 and 59, so 2 min
            // 10 s elapsed shows 27:49; seconds are not zero-padded.
            text.text = (29 - diff.Minutes) + ":" + (59 - diff.Seconds);
        }
        else if (settings.GetComponent<LoadSettings>().ActualLanguage() == "portugues") {
            text.text = portugues;
            transform.localPosition = cheioPos;
        }
        else
        {
            text.text = english;
            transform.localPosition = fullPos;
        }
         
        
    }
}
