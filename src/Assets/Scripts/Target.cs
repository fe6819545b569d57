/*
 * Moves this object toward boss at 10 units per second; MoveTowards stops at the target rather
 * than overshooting.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    public Transform boss;
    
    void Start()
    {
        
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position,boss.position,10 * Time.deltaTime);
    }
}
