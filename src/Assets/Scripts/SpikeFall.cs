using UnityEngine;

public class SpikeFall : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	 void OnCollisionEnter2D(Collision2D col)
     {
       // Touching the spike destroys the player outright.
       if(col.gameObject.tag == "Player")
       {
           Destroy(col.gameObject);
       }
	 }
	  void OnTriggerEnter2D(Collider2D col)
      {
		  if(col.gameObject.tag == "Player")
          {
			  // A player entering the trigger gives the spike gravity 0.6, which starts its fall.
			  gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.6f;
		  }
	  }
}
