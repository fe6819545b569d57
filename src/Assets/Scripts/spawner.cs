using UnityEngine;

public class spawner : MonoBehaviour
{
    [SerializeField] Transform spawnertransform;
    private float timer = 0;
    [SerializeField] private float spawnrate;
    [SerializeField] private GameObject barrel;
    private float timer2 = 0;
    private float random;
    int whomp = 1;
    Vector2 pos;
    void Start()
    {
        random = Random.Range(3f, 6f);
        pos = spawnertransform.position;
    }


    void Update()
    {
        spawnertransform.position = new Vector2(pos.x + timer2, 6.35f);

        timer2 += whomp * Time.deltaTime * random;  
        if (timer2 > 2.5f  || timer2 < -2.5f)
        {
            whomp *= -1;
            random = Random.Range(3f, 6f);
        }

        timer += 1f * Time.deltaTime;
        if (timer > spawnrate)
        {
            Instantiate(barrel, spawnertransform.position, Quaternion.identity);
            timer = 0;
            spawnrate = Random.Range(0.5f, 3);
        }
    }
}
