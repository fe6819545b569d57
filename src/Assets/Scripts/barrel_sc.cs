/*
 * Counts barrels that enter this object's trigger, destroys each one, and shows the remaining
 * health through the health bar sprite. The third hit destroys this object and reloads "Variller".
 * Start also schedules "hapis 1" to load after 20 seconds, and the object is destroyed if it falls
 * below y -7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class barrel_sc : MonoBehaviour
{
    private int barrelHitCount = 0;
    public Sprite oneHealth;
    public Sprite twoHealth;
    public GameObject healthBar;
    private SpriteRenderer spriteRenderer;
    void Start()
    {
     spriteRenderer = healthBar.GetComponent<SpriteRenderer>();
     Invoke("LoadNewScene", 20f);
    }

    void Update()
    {
        if (this.transform.position.y < -7f)    
    {
        Destroy(this.gameObject);
    }
        if (barrelHitCount == 1 )
    {
        spriteRenderer.sprite = twoHealth;
    }
     if (barrelHitCount == 2)
    {
        spriteRenderer.sprite = oneHealth;
    }
        if (barrelHitCount == 3)
    {
        GameOver();
    }

    }
        private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "barrel" )
        {
            Debug.Log("Varil oyuncuyla çarpişti!");
            // Destroying the barrel on contact makes each barrel count only once.
            barrelHitCount++;
            Destroy(other.gameObject);

        }    
    }


    private void GameOver()
    {
        spriteRenderer.sprite = null;
        Destroy(this.gameObject);
        SceneManager.LoadScene("Variller");
        Time.timeScale = 0f;
    }

     void LoadNewScene()
{
    SceneManager.LoadScene("hapis 1");
}


}
