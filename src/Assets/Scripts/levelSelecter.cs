/*
 * Deactivates scene objects according to how many levels are complete, and shows a notice panel
 * that hides itself after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelecter : MonoBehaviour
{
    int completed;
    public GameObject l2;
    public GameObject noticePanel;

    // Use this for initialization
    void Start()
    {
        completed = gameController.instance.getCompleted();
        for (int i =1;i <=completed; i++)
        {
            if (completed >= i)
            {
                // Completing level i hides the object named (i+1)+"L"; with 2 levels completed,
                // "2L" and "3L" are deactivated.
                string objName = (i + 1) + "L";
                GameObject.Find(objName).SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void showNoticePanel()
    {
        noticePanel.SetActive(true);
        // Invoke finds hideNoticePanel by its name string.
        Invoke("hideNoticePanel", 3f);
    }
    public void hideNoticePanel()
    {
        noticePanel.SetActive(false);
    }
}
