/*
 * Places this marker along the bar using the TimeBar's star time. Once the elapsed seconds pass
 * that time, it swaps the sprite to starOff.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StarLimit : MonoBehaviour {

    private TimeBar timeBar;
    public Sprite starOff;

    private TimeBar time;
    private float starTime;

	void Start () {
        timeBar = FindObjectOfType<TimeBar>();
        time = timeBar.GetComponent<TimeBar>();
        starTime = timeBar.GetComponent<TimeBar>().StarTime();

        // For a star time of 30, X is 308.2, which gives a local x of about 0.18.
        float X = 616.4f - starTime * 616.4f / 60;
        transform.localPosition = new Vector3(X - 308.0161f, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update () {

        if (time.Seconds() > starTime)
        {
            GetComponent<Image>().sprite = starOff;
        }
	}
}
