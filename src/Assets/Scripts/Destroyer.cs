using UnityEngine;

public class Destroyer : MonoBehaviour {

    public ParticleSystem d;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        Destroy(col.gameObject);
        // Destroy takes effect at the end of the frame, so the hit object's position can still be
        // read here.
        Instantiate(d, col.gameObject.transform.position, Quaternion.identity);
        d.Simulate(1);
    }
}
