/*
 * After a five-second delay, moves this object along a fixed path of six straight legs, each
 * governed by one of the abc flags. Every frame it also checks whether the feather object has left
 * the main camera's view, and loads "New Scene" if it has.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MoveCamera : MonoBehaviour
{
public float speed = 10f;
/// <summary>
/// At most one of abc to abc6 is true at a time. Each leg runs until its position limit is passed,
/// then clears its own flag and sets the next one, and after abc6 clears the object stops.
/// </summary>
public bool abc = true;
public bool abc2 = false;
public bool abc3 = false;
public bool abc4 = false;
public bool abc5 = false;
public bool abc6 = false;

 private float delayBeforeStart = 5f; // Bekleme süresini belirleyin (örneğin, 5 saniye)
 private float timer = 0f;
 private bool canUpdate = false;
 public GameObject feather;

 void Start()
    {
       
    }

    void Update()
    {
       
       
        // The timer only advances before the start, and canUpdate is never cleared, so the delay
        // happens once.
        if (!canUpdate)
        {
            timer += Time.deltaTime;

          
            if (timer >= delayBeforeStart)
            {
                canUpdate = true;
                timer = 0f; // Zamanlayıcıyı sıfırlayın
            }
        }

        
        if (canUpdate)
        {
        // Leg order: up to y 29, right to x 55, down to y 13.3, right to x 70, down to y 0, left
        // to x 52. All six checks run in the same frame, so a newly set flag can already move the
        // object on the next leg in that frame.
        if(transform.position.y <=29 && abc == true)
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime); 
        }else if(abc == true)
        {
            abc = false;
            abc2 = true;
        }
         if(abc2 == true && transform.position.x < 55)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime); 
        }else if(abc2 == true)
        {
            abc2 = false;
            abc3 = true;
        }
        if(transform.position.y < 30 && abc3 == true && transform.position.y > 13.3)
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime); 
        }else if(abc3 == true)
        {
            abc3 = false;
            abc4 = true;
        }
        if(abc4 == true && transform.position.x < 70)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime); 
        }else if(abc4 == true)
        {
            abc4 = false;
            abc5 = true;
        }
        if(transform.position.y > 0 && abc5 == true )
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime); 
        }else if(abc5 == true)
        {
            abc5 = false;
            abc6 = true;
        }
        if(transform.position.x > 52 && abc6 == true)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime); 
        }else if(abc6 == true)
        {
            abc6 = false;
        }
        }

        // Runs during the start delay too, so the feather has to be in view from the first frame.
        CheckOutOfBounds();

    }

    void CheckOutOfBounds()
    {
    Camera mainCamera = Camera.main; // Ana kamera referansını alın
    if (mainCamera != null)
    {
        Vector3 screenPoint = mainCamera.WorldToViewportPoint(feather.transform.position);
        // Viewport coordinates run from 0 to 1 across the visible area, so any component outside
        // that range means the feather is off screen.
        bool outOfBounds = screenPoint.x < 0 || screenPoint.x > 1 || screenPoint.y < 0 || screenPoint.y > 1;

        if (outOfBounds)
        {
            Debug.Log("Object out of bounds!");
            SceneManager.LoadScene("New Scene");
        }
    }
    }
}
