/*
 * Spawns waves of enemies on a timer and drops carrots. Choose adds enemies every 6 seconds until
 * numEnemies reaches count. Update then waits 10 seconds, raises the quota by 3 and starts the
 * next wave, keeping the wave label current throughout.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spawn : MonoBehaviour
{
    public Transform spawn1;
    public Transform spawn2;
    public Transform spawn3;
    public Transform spawn4;
    public Transform spawn5;
    public Transform spawn6;
    public Transform carrotspawn;
    public GameObject Bird;
    public GameObject Snake;
    public GameObject carrot;
    public GameObject Bird2;
    public GameObject worm;
    public GameObject worm2;
    public GameObject Snake2;
    public Text wave;
   
    [SerializeField] int numEnemies;
    [SerializeField] float time;
    [SerializeField] int wavenum;
    public GameObject Cam;
    public GameObject Diver;
    [SerializeField] int count = 3;
    float inbetween = 6;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("Choose", 5, 6);
        InvokeRepeating("Carrot", 10, 10);
       

    }

    // Update is called once per frame
    void Update()
    {
        wave.text = "Wave: " + wavenum;
        if(wavenum == 3)
        {
            // On wave 3 the camera eases 2% of the remaining distance per frame toward (-8.8, 0,
            // -10).
            Cam.transform.position = Vector3.Lerp(Cam.transform.position, new Vector3(-8.8f, 0, -10), 0.02f);

        }

        // numEnemies counts spawns, not living enemies, so the next wave starts 10 seconds after
        // the quota is spawned whether or not those enemies are killed.
        if (numEnemies >= count)
        {
            time += Time.deltaTime;
            if (time > 10)
            {
                count += 3;
                time = 0;
                numEnemies = 0;
                wavenum++;
                // Shrinks from 6 by 0.5 per wave and stops at 1.
                if (inbetween >= 1.5f)
                {
                    inbetween -= 0.5f;
                }
            }

        }
    }

    void Choose()
    {
        Debug.Log("Spawn");
        float random = Random.value;

        // From wave 3 on, each call adds 3, so the quota can be overshot: with count 12 and
        // numEnemies 11, numEnemies ends at 14. A Random.value of exactly 0.5 spawns nothing.
        if (numEnemies < count)
        {
            if (random < 0.5f)
            {
                
                SpawnBird();
                numEnemies += 1;
                if(wavenum > 2)
                {
                    Instantiate(Bird2, spawn3.position, Quaternion.identity);
                    numEnemies += 2;
                    Instantiate(worm2, spawn6.position, Quaternion.identity);
                }

            }

            if (random > 0.5f)
            {
                SpawnSnake();

                numEnemies ++;
                if (wavenum > 2)
                {
                    Instantiate(Snake2, spawn4.position, Quaternion.identity);
                    Instantiate(worm, spawn5.position, Quaternion.identity);
                    numEnemies += 2;
                }

            }
        }
    }

    /// <summary>
    /// Spawns a Bird or a Diver with even odds, both at spawn1.
    /// </summary>
    void SpawnBird()
    {
        float random = Random.value;
        if(random < 0.5)
        {
            Instantiate(Bird, spawn1.position, Quaternion.identity);

        }
        else
        {
            Instantiate(Diver, spawn1.position, Quaternion.identity);
        }


    }


    /// <summary>
    /// Spawns a Snake at spawn2 or a worm2 at spawn6, with even odds.
    /// </summary>
    void SpawnSnake()
    {
        float random = Random.value;
        if(random < 0.5)
        {

        
        Instantiate(Snake, spawn2.position, Quaternion.identity);

        }
        else
        {
            Instantiate(worm2, spawn6.position, Quaternion.identity);
                   }


    }

    void Carrot()
    {

        Instantiate(carrot, carrotspawn.position, Quaternion.identity);
    }

}
