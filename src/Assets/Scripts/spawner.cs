/*
 * Sways the spawner horizontally around its starting x at a fixed height of 6.35. Whenever the
 * offset passes ±2.5, it reverses and picks a new speed between 3 and 6. It drops a barrel at its
 * position after each interval.
 */
using UnityEngine;

public class spawner : MonoBehaviour
{
    [SerializeField] Transform spawnertransform;
    private float timer = 0;
    [SerializeField] private float spawnrate;
    [SerializeField] private GameObject barrel;
    private float offset = 0;
    private float swaySpeed;
    int direction = 1;
    Vector2 pos;
    void Start()
    {
        swaySpeed = Random.Range(3f, 6f);
        pos = spawnertransform.position;
    }


    void Update()
    {
        spawnertransform.position = new Vector2(pos.x + offset, 6.35f);

        offset += direction * Time.deltaTime * swaySpeed;  
        if (offset > 2.5f  || offset < -2.5f)
        {
            direction *= -1;
            swaySpeed = Random.Range(3f, 6f);
        }

        timer += 1f * Time.deltaTime;
        if (timer > spawnrate)
        {
            Instantiate(barrel, spawnertransform.position, Quaternion.identity);
            timer = 0;
            // The first spawn waits for the serialized spawnrate; each later interval is random,
            // between 0.5 and 3 seconds.
            spawnrate = Random.Range(0.5f, 3);
        }
    }
}
