using UnityEngine;

public class LaserLength : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetLaserLength (float length){
	}
}
