using UnityEngine;

public class HighScore : MonoBehaviour
{
    public TextMesh highScoreBoard;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reads the stored high score every frame; the gameController singleton must already
        // exist.
        highScoreBoard.text = gameController.instance.getHighScore().ToString();
    }
}
