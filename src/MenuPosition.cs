using UnityEngine;

/// <summary>
/// Scrolls the level menu so the next level is in view.
/// </summary>
public class MenuPosition : MonoBehaviour {

    private LoadSettings settings;

	// Use this for initialization
	void Start () {

        settings = FindObjectOfType<LoadSettings>();

       if (settings.GetComponent<LoadSettings>().NextLevel() > 1)
        {

            // Shifts 100 units left per level; next level 5 moves it left by 500.
            transform.localPosition = new Vector3(transform.localPosition.x - (settings.GetComponent<LoadSettings>().NextLevel()) * 100, transform.localPosition.y, 0);
        }


    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
