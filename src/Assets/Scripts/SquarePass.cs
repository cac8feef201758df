/*
 * Moves the object around a rectangle in local coordinates at one unit per second. It goes left
 * along the top edge at y 330, down the side at x -500, right along the bottom at y -330, and up
 * the side at x 500.
 */
using UnityEngine;

public class SquarePass : MonoBehaviour
{

    bool right;
    bool  left;
    bool up;
    bool down;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each edge test is separate, so near a corner more than one translation can run in the
        // same frame.
        if (transform.localPosition.x > -500f && transform.localPosition.y >= 330f)
        {
            Debug.Log("moving left");
            transform.Translate(Vector2.left * Time.deltaTime);
        }
        if (transform.localPosition.x <= -500f && transform.localPosition.y > -330f)
        {
            transform.Translate(Vector2.down * Time.deltaTime);
        }
        if (transform.localPosition.x < 500f && transform.localPosition.y <= -330f)
        {
            transform.Translate(Vector2.right * Time.deltaTime);
        }
        if (transform.localPosition.x >= 500f && transform.localPosition.y < 330f)
        {
            transform.Translate(Vector2.up * Time.deltaTime);
        }
    }
}
