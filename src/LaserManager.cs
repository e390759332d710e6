using UnityEngine;

public class LaserManager : MonoBehaviour {

    private Satellite parentSatellite;

    public bool teste;

    float shipDistanceI, shipDistanceL, shipDistanceT;
    float previousShipDistanceI, previousShipDistanceL, previousShipDistanceT;

	/// <summary>
	/// Fixed length returned to callers; NewLength does not change it.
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
