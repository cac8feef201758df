/*
 * Bobs the object up and down in world space between y = 3 and y = 6 at speed units per second,
 * turning when it reaches either bound.
 */
using UnityEngine;

public class VerticalColorAnim : MonoBehaviour
{
    bool upMove = true;
    public float speed = 2f;

    // Update is called once per frame
    void Update()
    {
        if (upMove)
        {
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
        else
        {
            transform.Translate(-Vector2.up * speed * Time.deltaTime);
        }
        if (transform.position.y >= 6f)
        {
            upMove = false;
        }
        if (transform.position.y <= 3f)
        {
            upMove = true;
        }

    }
}
