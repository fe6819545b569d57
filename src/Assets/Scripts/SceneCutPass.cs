using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneCutPass : MonoBehaviour
{
    void Start()
    {
    // Eight seconds after start, loads "Hapis CutScene" by name.
    Invoke("LoadNewScene", 8f);
    }

    void LoadNewScene()
    {
    SceneManager.LoadScene("Hapis CutScene");
    }
}
