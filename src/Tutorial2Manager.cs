/*
 * Each frame, shows the second box and sets the star's Flick flag while the satellite is on, and
 * shows the first box without Flick otherwise.
 */
using UnityEngine;

public class Tutorial2Manager : MonoBehaviour {

    public GameObject[] boxes;
    public GameObject satellite;

    int state = 0;

    public GameObject star;

	void Start () {
		
	}
	
	void Update () {
		switch(state)
        {
            case 0:
                {
                    boxes[0].SetActive(true);
                    boxes[1].SetActive(false);
                    star.GetComponent<Animator>().SetBool("Flick", false);
                }
                break;
            default:
                {
                    boxes[0].SetActive(false);
                    boxes[1].SetActive(true);
                    star.GetComponent<Animator>().SetBool("Flick", true);
                    
                }
                break;
        }
        // state is updated after the switch, so the boxes follow the satellite one frame later;
        // boxes needs at least two entries.
        if (satellite.GetComponent<Satellite>().IsSatelliteOn())
        {
            state = 1;
        }
        else
        {
            state = 0;
        }
	}
}
