using UnityEngine;
using UnityEngine.SceneManagement;

public class gameOver : MonoBehaviour
{
    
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
        if (col.gameObject.tag == "Player")
        {
            // Touching this sends the player straight to the main menu, skipping the game-over
            // scene and ads.
            Destroy(col.gameObject);
            SceneManager.LoadScene("mainMenu");
        }
    }
}
