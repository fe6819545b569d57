/*
 * Tracks health for an enemy damaged through TakeDamage, which PlayerCombat calls. At zero or
 * below it plays the death animation and disables its collider and this component. Separately,
 * Start schedules the "en son cutscene" scene to load after 15 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{
    public Animator animator;    
    public int maxHealth = 100;
    int currentHealth;

void Start()
    {
        currentHealth = maxHealth;
        Invoke("LoadNewScene", 15f);
    }

public void TakeDamage (int damage)
{
    currentHealth -=damage;

    animator.SetTrigger("Hurt");


    if(currentHealth <=0)
    {
        Die();
    }

}


    void Die()
    {
        Debug.Log("Enemy died");
        
        animator.SetBool("isDead", true);
        // A disabled collider is not returned by later attack overlap checks, so the dead enemy
        // takes no more hits.
        GetComponent<Collider2D>().enabled = false;
        this.enabled = false;
    }

    void LoadNewScene()
    {
    SceneManager.LoadScene("en son cutscene");
    }
}
