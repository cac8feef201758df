using UnityEngine;
using UnityEngine.UI;

public class scre : MonoBehaviour
{
    int score;
    Text scoreText;
   
    // Use this for initialization
    void Start()
    {
        scoreText = GetComponent<Text>();
        // Reads the score once, at Start, so the text shows the last run's score and does not
        // update afterwards.
        score = gameController.instance.getScore();
        Debug.Log(score);
        scoreText.text = score.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
