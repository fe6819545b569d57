/*
 * Every three seconds, picks one of the objects tagged "block1" to "block9", colors it red, and
 * turns it white about a second later. While isRed is set, a left click raycasts from the mouse
 * and logs whether the selected block was hit.
 */
using UnityEngine;

public class block_sc : MonoBehaviour
{
    private float waitingTime = 3f; // Belirlenen süre
    private float timer = 1f;
    private GameObject block;
    private int currentBlockNumber;
    private bool isRed = false;
    void Start(){}

    void Update()
    {
        if (isRed== true && Input.GetMouseButtonDown(0) == true)
        {
            CheckClickedBlock();
        }
        CheckTurn();
    }

    private void SelectRandomBlock()
    {
        // Integer Random.Range excludes 10, so currentBlockNumber is 1 to 9 and the tag looked up
        // is "block1" through "block9".
        currentBlockNumber = Random.Range(1, 10);
        block = GameObject.FindGameObjectWithTag("block" + currentBlockNumber);
        block.GetComponent<Renderer>().material.color = Color.red;
    }
    private void TurnWhite()
    {
        block.GetComponent<Renderer>().material.color = Color.white;
    }

    private void CheckTurn()
    {
        if(waitingTime < 0)
        {
            SelectRandomBlock();
            isRed = true;
            // Resetting both timers together gives three seconds until the next pick and one
            // second of red.
            waitingTime = 3f;
            timer = 1f;
         }
        else
        {
        waitingTime -= Time.deltaTime;
        }
        if(timer < 0 && isRed==true)
        {   
            TurnWhite();
        }    
        else
        {
            timer -= Time.deltaTime;
        }
    
    }

    private void CheckClickedBlock()
    {
    RaycastHit hit;
    // Physics.Raycast only hits 3D colliders, so the blocks need 3D colliders for clicks to
    // register.
    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
    {
        if (hit.collider != null && hit.collider.CompareTag("block" + currentBlockNumber))
        {
            Debug.Log("Doğru bloğa tıklandı!");
        }
        else
        {
            Debug.Log("nuh uh");
        
        }
    }
    }

}
