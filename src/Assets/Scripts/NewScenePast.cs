/*
 * Loads the "RythmMiniGame" scene 38 seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class NewScenePast : MonoBehaviour
{
    void Start()
    {
    Invoke("LoadNewScene", 38f);
    }

    void LoadNewScene()
    {
    SceneManager.LoadScene("RythmMiniGame");
    }
}
