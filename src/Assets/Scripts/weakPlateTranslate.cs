/*
 * Starts moving the plate at 2 units per second once a Player-tagged object touches it: down if
 * the plate is tagged ground, otherwise up. Neither flag is ever set back to false, so the motion
 * continues for the object's life.
 */
using UnityEngine;

public class weakPlateTranslate : MonoBehaviour
{
    bool fall;
    bool fallReverse;
    

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (fall)
        {
            fallDown();
        }
        if(fallReverse)
        {
            fallReverseNow();
        }
       
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag =="Player")
        {
            if(gameObject.tag == "ground")
            {
                fall = true;
            }
            else
            {
                fallReverse = true;
            }
           
        }
       
    }
    void fallDown()
    {
        transform.Translate(Vector2.down * 2f * Time.deltaTime);
    }
    void fallReverseNow()
    {
        transform.Translate(Vector2.up * 2f * Time.deltaTime);
    }
}
