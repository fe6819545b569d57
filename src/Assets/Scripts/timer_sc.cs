/*
 * Counts a serialized 30-second timer down each frame. Once it drops below zero, it logs a message
 * every frame.
 */
using UnityEngine;

public class timer_sc : MonoBehaviour
{


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer -= 1f * Time.deltaTime;
        if (timer < 0)
        {
            Debug.Log("biddi");
        }
    }

    [SerializeField] private float timer = 30f;
}
