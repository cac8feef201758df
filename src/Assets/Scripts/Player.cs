/*
 * Moves the player in a level scene and routes collisions and triggers into bounces, game over,
 * pickups, gravity flips or level completion. Keyboard and touch input share one speed value.
 * Level number and scores go through the gameController singleton, which stores them in
 * PlayerPrefs, so that object must exist before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Player : MonoBehaviour
{
    public TextMesh levelBoard;
    public TextMesh scoreBoard;
    float speed;
    Vector2 velocity;
    public AudioClip impact;
    AudioSource audio;
    public ParticleSystem d;
    string cScene;
    int cLevel;
    int levelScore;


    // Use this for initialization
    void Start()
    {
        speed = 0.4f;
        audio = GetComponent<AudioSource>();
        cScene = SceneManager.GetActiveScene().name;
        // The level number is read from the seventh character of the scene name onward, e.g.
        // "Level03" gives 3; a name that doesn't parse as an integer throws.
        cLevel = int.Parse(cScene.Substring(6));
        Debug.Log(cLevel);
        levelScore = 0;
        // The score resets to zero at each level start, and the current level is set from the
        // scene itself.
        gameController.instance.setScore(0);
        gameController.instance.setCurrentLevel(cLevel);
        levelBoard.text = gameController.instance.getCurrentLevel().ToString();
    }

    // Update is called once per frame
    void Update()
    {
        moveNow();
        scoreBoard.text = gameController.instance.getScore().ToString();
        // Holding right raises speed by 0.3 per frame up to 6. Holding left lowers it toward a
        // floor of 4. With neither key held, speed snaps back to 4.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (speed < 6)
            {
                speed += .3f;
            }
            else
            {
                speed = 6;
            }
            transform.Translate(speed * Time.deltaTime, 0, 0);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            if (speed > 4)
            {
                speed -= .3f;
            }
            else
            {
                speed = 4;
            }
            transform.Translate(-speed * Time.deltaTime, 0, 0);
        }
        else if (!Input.GetKey(KeyCode.RightArrow))
        {
            speed = 4;
        }

    }
    public void OnCollisionEnter2D(Collision2D col)
    {

        // The impact sound plays on every collision, before any tag is checked.
        audio.PlayOneShot(impact, .3f);
        if (col.gameObject.CompareTag("ground"))
        {
            // Velocity is replaced rather than added to, so each ground touch gives the same
            // upward speed of 6 however fast the player was falling.
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
        }
        else if (col.gameObject.tag == "Destroyer" || col.gameObject.tag == "fall")
        {
            Instantiate(d, col.gameObject.transform.position, Quaternion.identity);
            d.Simulate(1);
            Destroy(gameObject);
            SceneManager.LoadScene("gameOverMenu");
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        else if (col.gameObject.tag == "Finish")
        {
            // The completed count only grows: it is overwritten with this level only when the
            // stored value is not already higher.
            if (gameController.instance.getCompleted() > cLevel)
            {

            }
            else
            {
                gameController.instance.setCompleted(cLevel);
            }
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            // The running score is copied to levelScore before the next scene's Start resets the
            // current score to zero.
            gameController.instance.setLevelScore(gameController.instance.getScore());
            gameController.instance.setCurrentLevel(cLevel + 1);
            // Finishing level 3 sets the current level to 4 and loads "Level04".
            SceneManager.LoadScene("Level0" + (gameController.instance.getCurrentLevel()));
        }
        else if (col.collider.tag == "gravityGround")
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
        }
    }
    public void moveNow()
    {
        // Only the first touch counts: the player steps toward its world x, with speed rising by
        // 0.2 per frame up to 4.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            Vector2 pos = Camera.main.ScreenToWorldPoint(new Vector2(touch.position.x, touch.position.y));
            if (pos.x > transform.position.x)
            {
                if (speed < 4)
                {
                    speed += .2f;
                }
                else
                {
                    speed = 4;
                }
                transform.Translate(speed * Time.deltaTime, 0, 0);
            }
            else if (pos.x < transform.position.x)
            {
                if (speed < 4)
                {
                    speed += .2f;
                }
                else
                {
                    speed = 4
                        ;
                }
                transform.Translate(-speed * Time.deltaTime, 0, 0);
            }
        }
    }
    public void goLeft()
    {

        if (Input.touchCount < 0)
        {

            Touch touch = Input.touches[0];
            Vector2 pos = Camera.main.ScreenToWorldPoint(new Vector2(touch.position.x, touch.position.y));
            if (pos.x < 0f)
            {
                if (speed < 4)
                {
                    speed += .2f;
                }
                else
                {
                    speed = 4;
                }
                transform.Translate(-speed * Time.deltaTime, 0, 0);
            }

        }
    }
    /// <summary>
    /// A locker adds one to this level's count, pushes the count to gameController as the current
    /// score, spawns the effect there and removes the locker.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "reverseGravityOn")
        {
            gameObject.GetComponent<Rigidbody2D>().gravityScale = -1;
        }
        else if (col.gameObject.tag == "reverseGravityOff")
        {
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        if (col.gameObject.tag == "locker")
        {
            levelScore++;
            gameController.instance.setScore(levelScore);
            Instantiate(d, col.gameObject.transform.position, Quaternion.identity);
            d.Simulate(1);
            Destroy(col.gameObject);
        }
    }


}
