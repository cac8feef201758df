/*
 * Button handlers for menu scenes: each one loads a scene by name, quits the application, or
 * starts play at the saved current level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void startPlay()
    {
        // Resumes at the stored level, e.g. a current level of 4 loads "Level04"; the
        // gameController instance must already exist.
        SceneManager.LoadScene("Level0"+gameController.instance.getCurrentLevel());
    }
    public void showOptions()
    {
        SceneManager.LoadScene("optionsMenu");
    }
    public void closeGame()
    {
        Application.Quit();
    }
    public void returnToMainMenu()
    {
        SceneManager.LoadScene("mainMenu");
    }
    /// <summary>
    /// Each fixed-level handler loads its scene directly without writing the current level;
    /// Player.Start in that scene sets the level from the scene name.
    /// </summary>
    public void playLevel1()
    {
        SceneManager.LoadScene("Level01");
    }
    public void playLevel2()
    {
        SceneManager.LoadScene("Level02");
    }
    public void playLevel3()
    {
        SceneManager.LoadScene("Level03");
    }
    public void playLevel4()
    {
        SceneManager.LoadScene("Level04");
    }
    public void playLevel5()
    {
        SceneManager.LoadScene("Level05");
    }
    public void playLevel6()
    {
        SceneManager.LoadScene("Level06");
    }
    public void playLevel7()
    {
        SceneManager.LoadScene("Level07");
    }
}
