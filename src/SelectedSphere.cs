using UnityEngine;

public class SelectedSphere : MonoBehaviour {

    private SpriteRenderer sprite;
    private float angle;

	// Use this for initialization
	void Start () {

        sprite = GetComponent<SpriteRenderer>(); 
	}
	
	// Update is called once per frame
	void Update () {

        // Fixed 0.3 degrees per frame, so the spin speed depends on frame rate.
        angle += 0.3f;
        transform.rotation = Quaternion.Euler(0, 0, angle);

    }
}
