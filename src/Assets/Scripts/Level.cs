using UnityEngine;

public class Level : MonoBehaviour {

float speed;

	// Use this for initialization
	void Start () {
		speed = -0.01f;
	}
	
	// Update is called once per frame
	void Update () {
		// Leftward speed grows by 0.01 each frame and stays at -1 after about 100 frames.
		if (speed > -1)
        {
            speed += -0.01f;
        }
        else
        {
            speed = -1;
        }
		 transform.Translate(speed * Time.deltaTime,0,0);
	}
}
