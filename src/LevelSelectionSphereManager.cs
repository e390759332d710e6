/*
 * Sets up one level-select button whose GameObject name is its level number. It moves the rotating
 * sphere onto the next playable level and disables buttons beyond that level. Unlocked buttons get
 * the star prefab that matches their saved status.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionSphereManager : MonoBehaviour {
    
    private LoadSettings settings;
    private int nextLevel;
    private LevelSelectNext sphere;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;


	// Use this for initialization
	void Start () {

        settings = FindObjectOfType<LoadSettings>();
        sphere = FindObjectOfType<LevelSelectNext>();

        string goName = transform.gameObject.name;
        // int.Parse throws if the object's name is not a plain integer, so each level button must
        // be named by its number.
        int levelName = int.Parse(goName);

        nextLevel = settings.GetComponent<LoadSettings>().NextLevel();

        if (nextLevel == levelName)
        {

            sphere.transform.position = this.transform.position;
         
        }

        // Example: with lastClearedLevel 4, NextLevel is 5, so buttons 6 and up are locked, while
        // button 5 gets the sphere and stays clickable.
        if (levelName > nextLevel)
        {

            GetComponent<Button>().interactable = false;
        }else
        {

            // Any status other than 1 to 3, such as the -1 that marks an unplayed level, adds no
            // star.
            switch (settings.GetLevelStatus(levelName))
            {
                case 1:

                    GameObject star = Instantiate(star1, this.gameObject.transform);
                    star.transform.parent = this.gameObject.transform;
                    break;
                case 2:

                    GameObject twoStars = Instantiate(star2, this.gameObject.transform);
                    twoStars.transform.parent = this.gameObject.transform;
                    break;
                case 3:

                    GameObject threeStars = Instantiate(star3, this.gameObject.transform);
                    threeStars.transform.parent = this.gameObject.transform;
                    break;
                default:
                    break;
            }

        }
	}
}
