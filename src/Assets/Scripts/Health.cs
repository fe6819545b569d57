/*
 * Counts hits toward a death state: Update advances hitCount while isHit is set and, once it
 * reaches 3, marks the object dead and calls GameOver.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UIElements;

public class Health : MonoBehaviour
{
[SerializeField] Sprite threeHealth;

private bool isHit = false;
private bool isDead = false;
private int hitCount = 0;

private void Awake()
{
    GetComponent<SpriteRenderer>();
}
void Update()
{
    if(isHit==true && hitCount == 0)
    {
        hitCount = 1;    
    }
    if(isHit==true && hitCount == 1)
    {
        hitCount = 2;    
    }
    if(isHit==true && hitCount == 2)
    {
        hitCount = 3;    
    }
    if(hitCount==3)
    {
        isDead = true;
        GameOver();
    }


 }

 private void GameOver()
 {
 }


}
