/*
 * Play loads build scene 3 while the saved tutoDone value is 0 or absent, otherwise scene 1; Exit
 * quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public void Play()
    {
        if (PlayerPrefs.GetInt("tutoDone",0) == 0)
        {
            SceneManager.LoadScene(3);
        }
        else
        {
            SceneManager.LoadScene(1);
        }

    }
    public void Exit()
    {
        Application.Quit();
    }

}
