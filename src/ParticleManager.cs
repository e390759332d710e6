/*
 * Each frame, points its particle system's collision layers at one of the parent satellite's three
 * beam masks, picked by type: 0 uses I, 1 uses L, and any other value uses T.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour {

    public ParticleSystem particle;
    LaserManager manager;
	public int type;

	// Use this for initialization
	void Start () {
        particle = GetComponent<ParticleSystem>();
        manager = transform.parent.GetComponent<LaserManager>();
	}
	
	// Update is called once per frame
	void Update () {
        var main = particle.main;
        var col = particle.collision;
		switch (type) {
		case 0:
			col.collidesWith = manager.LayerToCollideI ();
			break;
		case 1:
			col.collidesWith = manager.LayerToCollideL ();
			break;
		default:
			col.collidesWith = manager.LayerToCollideT ();
			break;
		}
    }
}
