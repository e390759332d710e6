/*
 * Keeps this object at its parent's origin while shown. GoToPosition also sets the animator's Fade
 * flag, and Hide moves it to local y 6000.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

    Animator animator;

	void Start () {
        animator = GetComponent<Animator>();
        transform.localPosition = new Vector3(0f,0f,0f);
	}
	
	void Update () {
		
	}

    public void GoToPosition()
    {
        print("Going to position");

        animator.SetBool("Fade", true);
        transform.localPosition = new Vector3(0f, 0f, 0f); 
    }

    public void Hide()
    {
        print("HIDDING");
        transform.localPosition = new Vector3(0f,6000f,0f);
    }
}
