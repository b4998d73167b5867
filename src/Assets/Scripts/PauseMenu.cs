/*
 * The P key toggles pause by showing PauseMenuUI and setting Time.timeScale to 0, and resuming
 * undoes both; GamePaused is static, so other scripts can read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public static bool GamePaused = false;
    public GameObject PauseMenuUI;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P) )
        {
            if (GamePaused)
            {
                Resume();
            }
            else 
            {
                Pause();
            }
        }

        
    }

    public void Resume()
    {
        PauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GamePaused = false;
    }

    public void Pause()
    {
        PauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GamePaused = true;
    }
    public void LoadMenu()
    {
        // Restores timeScale to 1 before the scene change, because timeScale is global and a value
        // of 0 would otherwise stay in effect in the Menu scene.
        Resume();
        SceneManager.LoadScene("Menu");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
