/*
 * Moves a Rigidbody2D along one axis at a time from keyboard input, and freezes it while an NPC
 * dialogue is open. OnTriggerStay2D stores the NPC whose trigger the body is inside and opens that
 * NPC's dialogue when E is held. Update calls inDialogue each frame, which reads the stored NPC,
 * and OnTriggerExit2D clears it.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
    [SerializeField] private float speed;
    private Rigidbody2D body;

    private NPC_Controller npc;

    private void Awake()
    {
        body = GetComponent<Rigidbody2D>();
    }
    private void Update()
    { 
        if (!inDialogue())
        {
            float verticalInput = Input.GetAxis("Vertical")*speed;
            float horizontalInput = Input.GetAxis("Horizontal")*speed;
            
            // W and S take priority over A and D, so holding W and D moves only vertically. With
            // none of the four keys held, velocity is set to zero.
            if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S))
            {
                body.velocity = new Vector2(0,verticalInput);
            }
            else if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
              body.velocity = new Vector2(horizontalInput,0);  
            }
            else
            {
              body.velocity = new Vector2(0,0);  
            }
        }
    }

    private bool inDialogue()
    {
        return npc != null && npc.DialogueActive();
    }


    private void OnTriggerStay2D(Collider2D collision)
    {
     if(collision.gameObject.tag == "NPC")
     {
        npc = collision.gameObject.GetComponent<NPC_Controller>();
        if(Input.GetKey(KeyCode.E))
        {
            npc.ActivateDialogue();
        }
     }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        npc = null;
    }
}
