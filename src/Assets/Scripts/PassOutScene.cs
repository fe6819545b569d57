/*
 * Loads the "Hapis CutScene" scene six seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PassOutScene : MonoBehaviour
{

    void Start()
    {
    Invoke("LoadNewScene", 6f);
    }

    void LoadNewScene()
    {
    SceneManager.LoadScene("Hapis CutScene");
    }
}
