/*
 * Moves the object back and forth along x between two marker transforms at speed units per second.
 */
using UnityEngine;

public class BoatMove : MonoBehaviour
{
    public Transform leftPoint;
    public Transform rightPoint;
    bool rightMove = true;
    public float speed = 2f;
   

    
    private void Update()
    {
        if (rightMove)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        }
        // The bounds are checked after moving, so the object can pass a marker by one frame's step
        // before it turns.
        if (transform.position.x >= rightPoint.position.x)
        {
            rightMove = false;
        }
        if (transform.position.x <= leftPoint.position.x)
        {
            rightMove = true;
        }
         
    }
}
