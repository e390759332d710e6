using UnityEngine;

/// <summary>
/// Rotating marker placed on the next level's button.
/// </summary>
public class LevelSelectNext : MonoBehaviour {

    private SpriteRenderer sprite;
    private float angle;

    // Use this for initialization
    void Start () {

        sprite = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {

        // 0.3 degrees per frame, tied to frame rate.
        angle += 0.3f;
        transform.rotation = Quaternion.Euler(0, 0, angle);

    }
}
