/*
 * Runs a letter-typing round: a letter object moves left, and the player must press the letter
 * shown before the object passes x -2.5. A correct key adds to score, while a wrong key or a late
 * letter adds to hitCount. Either way the object returns to x 11 and Start picks a new letter and
 * height. hitCount swaps the health bar sprite and at 3 reloads "RythmMiniGame". A score of 10
 * makes the letter body static and loads "New Scene" after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Script : MonoBehaviour
{
    private char randomLetter;
    public GameObject go;
    [SerializeField] private Transform transformGO;
    [SerializeField] private float moveSpeed =20;
    [SerializeField] private Rigidbody2D letterbody;
    private float lastPosition = -2.5f;
    private float konum;

    private float delayBeforeStart = 5f;

    public TextMeshProUGUI textComponent;

    private bool isHit = false;
    private bool isDead = false;
    private int hitCount = 0;
    private int score = 0;

    public Sprite oneHealth;
    public Sprite twoHealth;
    public GameObject healthBar;
    
    private float timer = 0f;
    private bool canUpdate = false;
    private SpriteRenderer spriteRenderer;

/// <summary>
/// Start doubles as the round reset: each call rolls a new letter and the height konum, and fetches
/// the health bar renderer again.
/// </summary>
void Start()
{

    GenerateRandomLetter();
    konum = Random.Range(-3.5f, 2.5f);
    textComponent.text = randomLetter.ToString();
    spriteRenderer = healthBar.GetComponent<SpriteRenderer>();
}

    void Update()
    {
        

        if (Input.anyKeyDown)
        {
            char pressedKey = GetPressedKey();

            if (pressedKey == randomLetter)
            {
                Debug.Log("Correct!");
                // The reposition uses the konum rolled by the previous Start; the Start call that
                // follows rolls the height for the next reset.
                go.transform.position = new Vector2 (11, konum);
                score +=1;
                Start();

            }
            else if (pressedKey != randomLetter)
            {
                hitCount +=1;
                Debug.Log("Incorrect!");
                go.transform.position = new Vector2 (11, konum);
                Start();
            }
            
        }
        // A letter reaching lastPosition counts as a miss, the same as a wrong key.
        if(go.transform.position.x <= lastPosition)
        {        hitCount +=1;
                Debug.Log("çok geç");
                go.transform.position = new Vector2 (11, konum);
                Start();
            
        }
        // hitCount 1 shows the two-health sprite and 2 shows the one-health sprite.
        if(hitCount == 1 )
    {
        spriteRenderer.sprite = twoHealth;
        
    }
     if (hitCount == 2)
    {
        spriteRenderer.sprite = oneHealth;
        
    }
        if (hitCount == 3)
    {
        isDead = true;
        GameOver();
    }
        if(score == 10)
    {
    letterbody.bodyType = RigidbodyType2D.Static;
    StartCoroutine(WaitAndLoadNewScene());
    }
    }

    IEnumerator WaitAndLoadNewScene()
    {
    Debug.Log("Start waiting...");
        yield return new WaitForSeconds(5);
    Debug.Log("Done waiting. Do something now!");
    SceneManager.LoadScene("New Scene");
    }



    void GenerateRandomLetter()
    {
    int randomNumber = Random.Range(1, 27);
    randomLetter = (char)('A' + randomNumber - 1);
    Debug.Log("New Random Letter: " + randomLetter);
    }

    /// <summary>
    /// Returns the first A–Z key pressed this frame, or '\0' when none was, which never equals a
    /// generated letter.
    /// </summary>
    char GetPressedKey()
    {
        for (KeyCode key = KeyCode.A; key <= KeyCode.Z; key++)
        {
            if (Input.GetKeyDown(key))
            {
                return key.ToString()[0];
            }
        }

        return '\0';
    }

void FixedUpdate()
{
letterbody.velocity = new Vector2 (-moveSpeed * Time.deltaTime,0);
}

 
 private void GameOver()
{
        spriteRenderer.sprite = null;
        SceneManager.LoadScene("RythmMiniGame");
        Time.timeScale = 1f;
}
}
