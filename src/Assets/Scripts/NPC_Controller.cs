/*
 * Shows this NPC's dialogue object and reports whether it is active in the hierarchy;
 * CharacterMovement uses that to stop the player.
 */
using UnityEngine;

public class NPC_Controller : MonoBehaviour
{
    [SerializeField] private GameObject dialogue;
   
    public void ActivateDialogue()
    {
        dialogue.SetActive(true);
    }

    public bool DialogueActive()
    {
        return dialogue.activeInHierarchy;
    }
   
    
}
