/*
 * Loads the "SampleScene" scene six seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class EvOnuScenePass : MonoBehaviour
{

    void Start()
    {
    Invoke("LoadNewScene", 6f);
    }

    void LoadNewScene()
    {
    SceneManager.LoadScene("SampleScene");
    }
}
