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
        // This is 1 / 4..8 seconds, so the delay is 0.125 to 0.25 seconds, not 4 to 8.
        timeToShoot = Time.time + 1 / RandomTime();
    }
}
