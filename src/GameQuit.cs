/*
 * Opens an exit prompt on Escape and handles its two buttons.
 */
using UnityEngine;

public class GameQuit : MonoBehaviour {

    public GameObject ExitPanel;
    private int i;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Button value 0 closes the prompt and 1 quits; other values do nothing.
    /// </summary>
    public void OnYesNoBtnClick(int i)
    {
       if(i == 0)
        {
            ExitPanel.SetActive(false);
        }
        else if(i == 1)
        {
            Application.Quit();
        }
    }
}
