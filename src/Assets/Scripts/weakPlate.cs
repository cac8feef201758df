/*
 * Counts collisions from objects tagged Player. On every second one, it sets this body's gravity
 * scale to 0.4 and resets the count to zero.
 */
using UnityEngine;

public class weakPlate : MonoBehaviour
{
    int count;
    

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag =="Player")
        {
            count++;
            if(count==2)
            {
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.4f;
                count = 0;
            }
        }
    }
    public string enableGravity()
    {
        return "true";
    }
   
}
