/*
 * Every frame, writes the intensity of lightSource's Light into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLightValue : MonoBehaviour {

    public GameObject lightSource;

	void Start () {
		
	}
	
	void Update () {

        GetComponent<Text>().text = lightSource.GetComponent<Light>().intensity.ToString();
	}
}
