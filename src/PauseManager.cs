using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On PauseBtn: closes the pause table and leaves the kitchen for other scenes.
/// </summary>
public class PauseManager : MonoBehaviour
{
    public GameObject pauseTable;

    public void UnPause()
    {
        pauseTable.SetActive(false);
        Time.timeScale = 1f;
    }

    public void ChangeScene(string name)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(name);
    }

    public void ChangeSceneEndGame(string name)
    {
        ChangeScene(name);
    }
}
