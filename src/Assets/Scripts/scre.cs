using UnityEngine;
using UnityEngine.UI;

public class scre : MonoBehaviour
{
    int score;
    Text t;
   
    // Use this for initialization
    void Start()
    {
        t = GetComponent<Text>();
        score = gameController.instance.getScore();
        Debug.Log(score);
        t.text = score.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
