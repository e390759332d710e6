using UnityEngine;

public class PauseSubViewManager : MonoBehaviour {

    private Vector3 hiddenPosition;

    public bool temp;

	void Start () {
        // The starting position is kept as the hidden place that Dismiss returns to.
        hiddenPosition = transform.position;
	}
	
	void Update () {

       // While temp stays true, the panel is pushed back to y = 0 every frame.
       if(temp)
        {
            GoToPosition();
        }
	}

    // chamado pelo pause gameobject (tela botao de pause)
    public void GoToPosition()
    {
        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
    }

    //chamado pelo botao pause na tela de pause

    public void Dismiss()
    {
        transform.position = hiddenPosition;
    }		
}
