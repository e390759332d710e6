using UnityEngine;

/// <summary>
/// Forwards a click on this child to the Satellite on its parent object.
/// </summary>
public class SelectSatButton : MonoBehaviour {

    private Satellite parentSatellite;

	// Use this for initialization
	void Start () {

        // Requires the parent to carry a Satellite component.
        parentSatellite = transform.parent.GetComponent<Satellite>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SatelliteSelected()
    {

        parentSatellite.SatelliteSelected();
    }
}
