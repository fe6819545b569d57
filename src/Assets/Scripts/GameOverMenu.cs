/*
 * Button actions for a game-over panel: hide it and restore normal time scale, or quit the
 * application.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour
{
    public GameObject gameOverMenu;
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void ResumeGame()
    {
        gameOverMenu.SetActive(false);
        Time.timeScale = 1f;
    }
    public void QuitGame() 
    {
        Application.Quit();
    }
}
