/*
 * Shows this life icon only while the saved life count reaches its lifeNumber. The count is read
 * once, at Start.
 */
using UnityEngine;

public class Lifes : MonoBehaviour {

    public int lifeNumber;
    private int playerLifes;
    private LoadSettings settings;

	// Use this for initialization
	void Start () {

        playerLifes = FindObjectOfType<LoadSettings>().GetComponent<LoadSettings>().PlayerLives();
        VerifyIfPlayerHasLife();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void VerifyIfPlayerHasLife()
    {
        // Example: with two lives, icons numbered 1 and 2 stay active and icon 3 is hidden.
        if(playerLifes >= lifeNumber)
        {

            gameObject.SetActive(true);
        }
        else
        {

            gameObject.SetActive(false);
        }
    }
}
