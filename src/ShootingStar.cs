using UnityEngine;

public class ShootingStar : MonoBehaviour {

    public ParticleSystem particles;
    private float timeToShoot;
    private float randomTimeToPlay;
    public bool teste;

	// Use this for initialization
	void Start () {
        GetActualTime();
        print(particles);
    }
	
	// Update is called once per frame
	void Update () {
        if (Time.time >= timeToShoot){
            GetComponent<ParticleSystem>().Play();
            GetActualTime();
        }
	}

    float RandomTime()
    {
        return Random.Range(4.0f, 8.0f);
    }

    void GetActualTime()
    {
        // The next shooting star comes 4 to 8 seconds from now.
        timeToShoot = Time.time + RandomTime();
    }
}
