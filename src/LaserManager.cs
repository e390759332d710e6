using UnityEngine;

public class LaserManager : MonoBehaviour {

    private Satellite parentSatellite;

    public bool teste;

    float shipDistanceI, shipDistanceL, shipDistanceT;
    float previousShipDistanceI, previousShipDistanceL, previousShipDistanceT;

	/// <summary>
	/// The beam's length as last given by NewLength; 7.28 until then.
	/// </summary>
	float laserLength = 7.28f;

	// Use this for initialization
	void Start () {
        parentSatellite = transform.parent.GetComponent<Satellite>();
	}
	
	// Update is called once per frame
	void Update () {
        if (teste)
        {
            teste = false;
        }

    }

	public void NewLength (float newLength){
		laserLength = newLength;
	}

    public LayerMask LayerToCollideI()
    {
        return parentSatellite.LayerToCollideI();
    }

    public LayerMask LayerToCollideL()
    {
        return parentSatellite.LayerToCollideL();
    }

    public LayerMask LayerToCollideT()
    {
        return parentSatellite.LayerToCollideT();
    }

	public float LaserLength(){
		return laserLength;
	}

}
