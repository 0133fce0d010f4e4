/*
 * Scene navigation handlers: reload the active scene by its name, load build-index scene 2 or 1,
 * or quit the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
   public void ResetScene()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
    }

    public void AchievmentsScene()
    {
        SceneManager.LoadScene(2);
    }
    public void MainScene()
    {
        SceneManager.LoadScene(1);
    }
    public void CloseGame()
    {
        Application.Quit();
    }
}
