/*
 * Loads scene index 1 after a 0.2 second delay. The load starts once a touch begins after
 * ChangeState has enabled it, or whenever ok is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{

    private bool state;
    public bool ok;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Operator precedence groups the two touch tests together, so ok alone also triggers the
        // load; Invoke is scheduled again on each frame the condition holds.
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began && state == true) || ok == true)            
        {

            Invoke("GoToMenu", 0.2f);

        }
    }

    private void GoToMenu()
    {

        SceneManager.LoadScene(1);
    }

    public void ChangeState()
    {

        state = true;
    }


}
