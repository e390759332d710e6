/*
 * Hides its button once the shared settings report three or more lives, and moves the assigned ad
 * subview into view when CallAdSubview is called.
 */
using UnityEngine;

public class EarnLifeByAdButton : MonoBehaviour {

    private LoadSettings settings;
    public GameObject adSubview;

	// Use this for initialization
	void Start () {

        settings = FindObjectOfType<LoadSettings>();

    }
	
	// Update is called once per frame
	void Update () {
		
        if(settings.GetComponent<LoadSettings>().PlayerLives() >= 3)
        {

            gameObject.SetActive(false);
        }
	}

    public void CallAdSubview()
    {

            // Only the y position changes, to 4.4, so x and z stay where the subview was placed.
            adSubview.transform.position = new Vector3(adSubview.transform.position.x, 4.4f, adSubview.transform.position.z);
    }
}
