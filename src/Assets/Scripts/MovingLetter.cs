/*
 * Start and Update are empty, so this component performs no work.
 */
using UnityEngine;

public class MovingLetter : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }


}
