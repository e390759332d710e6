/*
 * Declares an Animator field and a BoxEntrance method; Start, Update and BoxEntrance all have
 * empty bodies.
 */
using UnityEngine;

public class PauseBoxManager : MonoBehaviour {

    private Animator animator;

	void Start () {
		
	}
	

	void Update () {
		
	}

    public void BoxEntrance()
    {
    }
}
