/*
 * Keeps one game object that persists across scenes and is reached through the static instance.
 * Coins, level progress and scores live in PlayerPrefs rather than fields, so they survive scene
 * loads and restarts. Awake claims the instance and seeds default keys on first launch, and the
 * getters and setters read or write those keys directly. It also toggles pause through the time
 * scale and loads the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameController : MonoBehaviour
{
    public static gameController instance;
    public const string HIGH_SCORE = "high score: ";
    public bool isPaused = false;
    

    // Use this for initialization
    private void Awake()
    {
        MakeSingleton();
         isGameStartedFirstTime();

    }
    void Start()
    {
        
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    void MakeSingleton()
    {
        // A second copy, arriving when a scene holding one is loaded again, destroys itself and
        // leaves the first instance in place.
        if(instance !=null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    void isGameStartedFirstTime()
    {
        // Defaults are written only while the marker key is absent, so later launches keep saved
        // progress. The current level starts at 1.
        if(!PlayerPrefs.HasKey("isGameStartedFirstTime"))
        {
            PlayerPrefs.SetInt("coins", 0);
            PlayerPrefs.SetInt("current level", 1);
            PlayerPrefs.SetInt("completed", 0);
            PlayerPrefs.SetInt("isGameStartedFirstTime",0);
            PlayerPrefs.SetInt("currentScore", 0);
            PlayerPrefs.SetInt("highScore", 0);
            PlayerPrefs.SetInt("levelScore", 0);
        }
    }
    public void setCoins(int coins)
    {
        PlayerPrefs.SetInt("coins",coins);
    }
    public int getCoins()
    {
        return PlayerPrefs.GetInt("coins");
    }
    public void setCurrentLevel(int clevel)
    {
        PlayerPrefs.SetInt("current level",clevel);
    }
    public int getCurrentLevel()
    {
        return PlayerPrefs.GetInt("current level");
    }
    public void setCompleted(int completed)
    {
        PlayerPrefs.SetInt("completed", completed);
    }
    public int getCompleted()
    {
        return PlayerPrefs.GetInt("completed");
    }
    public void setScore(int score)
    {
        PlayerPrefs.SetInt("currentScore", score);
        // setScore and addScore both raise highScore whenever the new current score exceeds it,
        // e.g. a current score of 5 with a high of 4 makes the high 5.
        if(score>PlayerPrefs.GetInt("highScore"))
        {
            PlayerPrefs.SetInt("highScore", score);
        }
    }
    public int getScore()
    {
        return PlayerPrefs.GetInt("currentScore");
    }
    public int getHighScore()
    {
        return PlayerPrefs.GetInt("highScore");
    }
    public void setLevelScore(int score)
    {
        PlayerPrefs.SetInt("levelScore",score);
    }
    public int getLevelScore()
    {
       return PlayerPrefs.GetInt("levelScore");
    }
    public void addScore()
    {
        int score = PlayerPrefs.GetInt("currentScore");
        score++;
        PlayerPrefs.SetInt("currentScore", score);
        if (score > PlayerPrefs.GetInt("highScore"))
        {
            PlayerPrefs.SetInt("highScore", score);
        }
    }
    public void playOrPauseGame()
    {
        // A time scale of 0 freezes all the Time.deltaTime-based movement in the other scripts,
        // and 1 restores it.
        if(isPaused)
        {
            isPaused = false;
            Time.timeScale = 1;
        }
        else
        {
            isPaused = true;
            Time.timeScale = 0;
        }
    }
    public void backToMainMenu()
    {
        SceneManager.LoadScene("mainMenu");
    }
}
