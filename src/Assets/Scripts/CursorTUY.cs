/*
 * Moves this object with the Horizontal and Vertical axes and swaps the sprite on the separate
 * feather object to match the WASD keys held. Any object tagged "sapik" that it collides with is
 * destroyed. Once Update finds no object with that tag in the scene, it loads the "Variller"
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CursorTUY : MonoBehaviour
{
    public float moveSpeed = 5f;
    private SpriteRenderer spriteRenderer;
    public GameObject feather;
    public Sprite sagTuy;
    public Sprite solTuy;
    public Sprite ustTuy;
    public Sprite altTuy;

    void Start()
    {
        spriteRenderer = feather.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        float moveX = Input.GetAxis("Horizontal");
        float moveY = Input.GetAxis("Vertical");

        // Normalizing keeps diagonal speed equal to straight speed: input (1,1) becomes about
        // (0.707,0.707), so each frame still moves moveSpeed * deltaTime in total.
        Vector3 movement = new Vector3(moveX, moveY, 0f).normalized;
        transform.Translate(movement * moveSpeed * Time.deltaTime);
            
        // The checks are independent, so with several keys held the last match wins, in the order
        // D, then S, then A, then W.
        if (Input.GetKey(KeyCode.W))
        {
            spriteRenderer.sprite = ustTuy;
        }  
        if (Input.GetKey(KeyCode.A))
       {
            spriteRenderer.sprite = solTuy;
        } 
        if (Input.GetKey(KeyCode.S))
        {
            spriteRenderer.sprite = altTuy;
        } 
        if (Input.GetKey(KeyCode.D))
        {
            spriteRenderer.sprite = sagTuy;
        }
    //Verilen yönleri kontrol edip daha sonrasında spriteleri o yöne bakcak hale getirmek.
    if (!GameObject.FindGameObjectWithTag("sapik")) 
       {
        SceneManager.LoadScene("Variller");
       }
    }


    void OnCollisionEnter2D(Collision2D other)

    {
     if (other.gameObject.tag == "sapik")   
      {
        Destroy(other.gameObject);
      }
    }


}
