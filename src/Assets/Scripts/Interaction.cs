/*
 * While another collider stays inside this object's trigger, pressing E loads the "evönü" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interaction : MonoBehaviour
{

    void Update()
    {
        
    }
        private void OnTriggerStay2D(Collider2D other)
    {
        
        if (Input.GetKeyDown(KeyCode.E))
        {
            SceneManager.LoadScene("evönü");
        }
    }

   
}
