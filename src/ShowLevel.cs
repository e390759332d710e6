using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Script que verifica em qual nivel o player esta e mostra,
//como o indice das cenas começam em 0 tem um -1.
public class ShowLevel : MonoBehaviour {

    LoadSettings settings;

    void Start()
    {
        settings = FindObjectOfType<LoadSettings>();
        DisplayLevelNumber();
    }

    void Update()
    {

    }

    void DisplayLevelNumber()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        // Build index 0 is not a level, so index 1 is level 0.
        settings.ActualLevel(currentScene.buildIndex - 1);
        GetComponent<Text>().text = (currentScene.buildIndex - 1).ToString();

    }
}
