/*
 * Runs the intro screen, which starts its fade either on its own after nine seconds or on a touch
 * that begins more than one second in. The isFading flag makes sure the fade object is activated
 * only once. Next enables the StartGame object's touch check and moves that object into view,
 * while this object is moved off screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{

    public GameObject startGame;
    public GameObject touchToPlay; 
    public GameObject introFade;
    private float timeToNext;
    private bool isFading;

    // Use this for initialization
    void Start()
    {

        timeToNext = 0;
    }

    // Update is called once per frame
    void Update()
    {

        timeToNext += Time.deltaTime;

        if (timeToNext > 9 && !isFading)
        {

            Fade();
        }


        if (Input.touchCount > 0)
        {

            Touch toqueInicial = Input.GetTouch(0);


            // The one-second floor means a touch made right as the intro opens does not skip it.
            if (toqueInicial.phase == TouchPhase.Began && timeToNext > 1 && !isFading)
            {


                Fade();

            }

        }
    }

    private void Fade()
    {

        if (!isFading)
        {
            isFading = true;
            introFade.SetActive(true);
        }

    }

    public void Next()
    {

        startGame.GetComponent<StartGame>().ChangeState();
        this.transform.position = new Vector3(999, 999, 0);
        touchToPlay.SetActive(true);
        startGame.transform.position = new Vector3(0, 0, 0);
    }
}
