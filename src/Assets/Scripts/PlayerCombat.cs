/*
 * On left click, plays the attack animation and damages every Enemy found in a circle around
 * attackPoint on enemyLayers. Attacks are limited to attackRate per second.
 */
using UnityEngine;

public class PlayerCombat : MonoBehaviour
{
    public Animator animator;
    public Transform attackPoint;
    public float attackRange = 0.5f;
    public LayerMask enemyLayers;
    public int attackDamage=40;

    public float attackRate = 2f;
    float nextAttackTime = 0f;

    void Update()
    {
        
        if(Time.time >= nextAttackTime)
        {    
            if(Input.GetKeyDown(KeyCode.Mouse0))
        
            {
                 Attack();
                 // With attackRate 2, the next attack is allowed 1/2 = 0.5 seconds later. Clicks
                 // before then are ignored, not queued.
                 nextAttackTime = Time.time + 1f / attackRate;
            }
        }
    }

    void Attack()
    {
        //Attack triggerından dolayı saldırı animasyonu oynanıyor.
        animator.SetTrigger("Attack");

        Collider2D[] hitEnemies = Physics2D.OverlapCircleAll (attackPoint.position,attackRange,enemyLayers);

        foreach(Collider2D enemy in hitEnemies)
            {
                // Each collider returned on enemyLayers needs an Enemy component on the same
                // object.
                enemy.GetComponent<Enemy>().TakeDamage(attackDamage);
            }
    
    }
    void OnDrawGizmosSelected()
    {
        if(attackPoint == null)
            return;

        Gizmos.DrawWireSphere(attackPoint.position,attackRange);
    }
}
