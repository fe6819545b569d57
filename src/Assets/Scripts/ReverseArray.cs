/*
 * Shows one random capital letter in a TextMeshPro label and watches key presses. A matching A–Z
 * key spawns a Feather instance at the origin and raises hitCount, and any other press lowers it.
 * Touching a trigger tagged "boss" reruns Start, which picks and shows a new letter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class ReverseArray : MonoBehaviour
{
    private char randomLetter;
    private float lastPosition = -7.5f;
    private float konum;
    public TextMeshProUGUI textComponent;
    [SerializeField] GameObject Feather;
    [SerializeField] Rigidbody2D FeatherRB;

    private bool isHit = false;
    private bool isDead = false;
    private int hitCount = 0;
    Vector2 pos;
    SpriteRenderer spriteRenderer;

    [SerializeField] Transform boss;
    
void Start()
{

    GenerateRandomLetter();
    textComponent.text = randomLetter.ToString();
}

    void Update()
    {
        

        if (Input.anyKeyDown)
        {
            // Keys outside A–Z, including mouse buttons, give '\0', which never matches, so they
            // count as incorrect.
            char pressedKey = GetPressedKey();

            if (pressedKey == randomLetter)
            {
                Debug.Log("Correct!");
                Instantiate(Feather,new Vector2 (0,0), Quaternion.identity);
                hitCount +=1;
                return;
            }
            if (pressedKey != randomLetter)
            {
                Debug.Log("Incorrect!");
                hitCount -=1;
            }
        }
        
    }

    void GenerateRandomLetter()
    {
    int randomNumber = Random.Range(1, 27);
    // Integer Random.Range excludes the upper bound, so randomNumber is 1 to 26, giving 'A' for 1
    // through 'Z' for 26.
    randomLetter = (char)('A' + randomNumber - 1);
    Debug.Log("New Random Letter: " + randomLetter);
    }

    char GetPressedKey()
    {
        for (KeyCode key = KeyCode.A; key <= KeyCode.Z; key++)
        {
            if (Input.GetKeyDown(key))
            {
                // Letter KeyCode names are single capitals such as "A", so the first character is
                // the letter itself.
                return key.ToString()[0];
            }
        }

        return '\0';
    }

    private void GameOver()
{
    spriteRenderer.sprite = null;
    Time.timeScale = 0f;
}

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("boss"))
        {
        Debug.Log("Anan");
        this.Start();
        }
    }
}
