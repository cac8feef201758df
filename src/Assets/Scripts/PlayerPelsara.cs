/*
 * Moves a physics body by single key presses: each right or left press adds a horizontal impulse,
 * vertical speed is clamped every frame, and any collision sets a fixed upward jump. All the
 * limits come from inspector fields.
 */
using UnityEngine;

public class PlayerPelsara : MonoBehaviour
{
    public float moveForce;
    public float jump;
    Rigidbody2D player;
    public float maxFBJump;
    public float minFBJump;
    public float playerMaxVelocity_y;
    public float playerMinVelocity_y;


    // Use this for initialization
    void Start()
    {
        player = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (player.velocity.y > playerMaxVelocity_y)
        {
            player.velocity = new Vector2(player.velocity.x, playerMaxVelocity_y);
        }
        if (player.velocity.y < playerMinVelocity_y)
        {
            player.velocity = new Vector2(player.velocity.x, playerMinVelocity_y);
        }
        // GetKeyDown fires once per press, so holding a key gives one impulse. Horizontal speed is
        // then capped at maxFBJump to the right, or at minFBJump to the left.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            player.AddForce(new Vector2(moveForce, 0), ForceMode2D.Impulse);
            if (player.velocity.x > maxFBJump)
            {
                player.velocity = new Vector2(maxFBJump, player.velocity.y);
            }


        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            player.AddForce(new Vector2(-moveForce, 0), ForceMode2D.Impulse);
            if (player.velocity.x < minFBJump)
            {
                player.velocity = new Vector2(minFBJump, player.velocity.y);
            }


        }
    }
    /// <summary>
    /// Every contact, whatever it hits, zeroes horizontal speed and sets vertical speed to jump.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        player.velocity = new Vector2(0, jump);
    }
}
