/*
 * Moves this object between its starting position and y 0. While it sits at y -1 or above, the
 * first touch that begins makes the text, time and ship animations skip their waits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SubViewManager : MonoBehaviour {

    private Vector3 hiddenPosition;
    public CompleteTextAnimation textAnimation;
    public NumbersAnimationTime timeAnimation;
    public NumbersAnimationShips shipsAnimation;
    private LoadSettings settings;

    private bool control;

	void Start () {
        // The position recorded at Start is where Dismiss returns this object.
        hiddenPosition = transform.position;

        settings = FindObjectOfType<LoadSettings>();
    }
	
	void Update () {
        //ATENCION, coloquei (y >= -1) por causa do botão reiniciar. Da muito bug na mecânica depois de reiniciar
        if (transform.position.y >= -1)
        {
            if (Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began && !control)
            {
                // control limits the skip to a single touch.
                control = true;
                textAnimation.ZeroWaiting();
                timeAnimation.ZeroWaiting();
                shipsAnimation.ZeroWaiting();
            }

        }
	}

    public void GoToPosition()
    {
        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
    }

    public void Dismiss()
    {
        transform.position = hiddenPosition;
    }		
}
