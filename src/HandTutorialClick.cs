/*
 * Hands over from this object to handTutorialSlide the first time the selection sphere leaves its
 * starting position, then deactivates itself.
 */
using UnityEngine;

//Função gerenciada pelo controle dos tutoriais (GameController)


public class HandTutorialClick : MonoBehaviour {

    public GameObject selectionSphere;

    public GameObject handTutorialSlide;

    private Vector3 initialSpherePosition;

    private bool control;

    void Start () {
        initialSpherePosition = selectionSphere.transform.position;
	}
	
	void Update () {
        if (selectionSphere.transform.position != initialSpherePosition && !control)
        {
            control = true;
            handTutorialSlide.SetActive(true);
            gameObject.SetActive(false);
        }
	}
}
