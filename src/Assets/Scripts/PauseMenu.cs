/*
 * Toggles a pause panel with Escape, setting Time.timeScale to 0 to pause and back to 1 on resume.
 * The panel's activeSelf decides which way the toggle goes, and isPaused mirrors it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    public bool isPaused;

    void Start()
    {
        pauseMenu.SetActive(false);
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            {      
            // Pause menüsü açıksa kapat, kapalıysa aç
            if (pauseMenu.activeSelf)
            {
                ResumeGame();
            }
            else
            {
                PauseGame();
            }
}
    }

    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        // A time scale of 0 stops scaled time, so physics and deltaTime-driven movement halt.
        // Update still runs, so Escape is still caught.
        Time.timeScale = 0f;
        isPaused = true;
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }



    public void GoToMainMenu()
    {
        Time.timeScale = 1f;   //Pause olsa bille ana menüye dönerken sorun olmasın diye
        SceneManager.LoadScene(0);
    }

    public void QuitGame() 
    {
        Application.Quit();
    }
}
