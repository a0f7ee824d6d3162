/*
 * Drives a staged level by a day counter. Timers advance the day, Update moves the player toward
 * that day's waypoint and keeps the camera on it, and check spawns enemies at the given points
 * until a per-day total is reached. changeday raises day up to 3 on a clock. From day 3 on, only
 * check moves it forward, once its spawn quota is met and the tagged enemies are gone. The count
 * of spawned enemies carries across days, so each day's limit is a running total.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    public GameObject Cam;
    public GameObject player;
    public int day;
    public Transform a;
    public Transform b;
    public Transform c;
    public Transform d;
    public Transform e;
    public Transform f;
    public Transform p1;
    public Transform p2;
    public Transform p3;
    public Transform p32;
    public Transform p4;
    public Transform p45;
    public Transform p5;
    public Transform p6;
    public Transform p7;
    public Transform p8;
    /// <summary>
    /// Running total of spawns across days 3 to 5: day 3 stops at 8, day 4 at 16 and day 5 at 20.
    /// </summary>
    public int count;
    public float time;
    public GameObject Snake;
    public GameObject worm2;
    public GameObject Diver;
    public GameObject Bird;
    public GameObject worm;
    public GameObject Bird2;
    public GameObject Snake2;
    Vector3 vel = Vector3.zero;
    [SerializeField] int m;
    public GameObject boss;
    /// <summary>
    /// Each of wait, wait2 and wait3 counts the check calls made on its day, which delays that
    /// day's first spawn.
    /// </summary>
    [SerializeField] float wait;
    [SerializeField] float wait2;
    [SerializeField] float wait3;
    public bool work;

    // Start is called before the first frame update
    void Start()
    {
        // From 5 seconds in, day can rise every 5 seconds; check runs every 3 seconds.
        InvokeRepeating("changeday", 5, 5);
        InvokeRepeating("check", 3, 3);
    }

    // Update is called once per frame
    void Update()
    {
        if (day == 5)
        {
            // On day 5 the camera sits closer (z -10 instead of -15) while it follows the player
            // with 0.2 seconds of smoothing.
            Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, new Vector3(player.transform.position.x, player.transform.position.y, -10), ref vel, 0.2f);



        }
        else
        {
            Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, new Vector3(player.transform.position.x, player.transform.position.y, -15), ref vel, 0.2f);


        }
 
        

         if (day == 1)
        {
            // Each day from 1 to 5 walks the player 0.2 units per frame toward its own waypoint;
            // on any other day the player stays where it is.
            player.transform.position = Vector3.MoveTowards(player.transform.position, a.transform.position, 0.2f);

        }

        if (day == 2)
        {
            player.transform.position = Vector3.MoveTowards(player.transform.position, b.transform.position, 0.2f);

        }

        if (day == 3)
        {
            player.transform.position = Vector3.MoveTowards(player.transform.position, c.transform.position, 0.2f);

        }

        if (day == 4)
        {
            player.transform.position = Vector3.MoveTowards(player.transform.position, d.transform.position, 0.2f);

        }

        if (day == 5)
        {
            player.transform.position = Vector3.MoveTowards(player.transform.position, e.transform.position, 0.2f);

        }

        GameObject[] monster = GameObject.FindGameObjectsWithTag("snake");
        m = monster.Length;





    }

   /// <summary>
   /// Only raises day while it is 2 or less, so the clock stops at 3.
   /// </summary>
   void changeday()
    {
        if (day <= 2)
        {
            day++;

        }
    }

    void check()
    {
        // The day blocks are separate ifs, so when a day ends here, the next day's block runs in
        // the same call and counts its first wait.
        if (day == 3)
        {
            wait++;

            if (count > 7)
            {
                GameObject[] enemy = GameObject.FindGameObjectsWithTag("snake");
                if (enemy.Length < 1)
                {
                    day++;

                }
            }

            // With wait > 1, the first spawn comes on the second call of day 3. Each call adds one
            // enemy, so 8 spawning calls fill the quota. A Random.value of exactly 0.5 spawns
            // nothing and adds nothing to count.
            if (count < 8 && wait > 1)
            {
                float random = Random.value;

                if (random > 0.5)
                {
                    snake(p1);
                    count++;
                }
                else if (random < 0.5)
                {
                    mole(p2);
                    count++;

                }



            }
        }

        if (day == 4)
        {
            wait2++;

            if (count > 15)
            {
                GameObject[] enemy = GameObject.FindGameObjectsWithTag("snake");
                GameObject[] enemy2 = GameObject.FindGameObjectsWithTag("bird");
                m = enemy.Length;
                // Day 4 ends only when no snake- or bird-tagged enemies remain; worms are not
                // checked here.
                if (enemy.Length < 1 && enemy2.Length < 1)
                {
                    day++;

                }
            }

            // Spawns two enemies per call from the third call of day 4, so count goes 8, 10, 12,
            // 14, 16 over four calls.
            if (count < 16 && wait2 > 2)
            {
                float random = Random.value;

                if (random > 0.5)
                {
                    snake(p4);
                    diver(p45);
                    count++;
                    count++;
                }
                else if (random < 0.5)
                {
                    bird2(p32);
                    snake2(p3);
                    count++;
                    count++;

                }



            }
        }

        if (day == 5)
        {
            wait3++;

            if (count > 19)
            {
                GameObject[] enemy = GameObject.FindGameObjectsWithTag("snake");
                GameObject[] enemy2 = GameObject.FindGameObjectsWithTag("bird");
                GameObject[] enemy3 = GameObject.FindGameObjectsWithTag("worm");
                m = enemy.Length;
                // Day 5 also waits for worm-tagged enemies to be gone before day becomes 6, which
                // has no waypoint and no spawning.
                if (enemy.Length < 1 && enemy2.Length < 1 && enemy3.Length < 1)
                {
                    day++;

                }
            }

            // From the fourth call of day 5, two calls of two spawns each take count from 16 to
            // 20. Each spawning call activates boss.
            if (count < 20 && wait3 > 3)
            {
                float random = Random.value;
                boss.SetActive(true);
                if (random > 0.5)
                {
                    wormer(p5);
                    diver(p6);
                    count++;
                    count++;
                }
                else if (random < 0.5)
                {
                    mole(p7);
                    snake2(p8);
                    count++;
                    count++;

                }



            }
        }
    }

    void set()
    {
        work = true;
    }

    void snake(Transform spawnpoint)
    {
        Instantiate(Snake, spawnpoint.position, Quaternion.identity);
    }
    void snake2(Transform spawnpoint)
    {
        Instantiate(Snake2, spawnpoint.position, Quaternion.identity);
    }
    void mole(Transform spawnpoint)
    {
        Instantiate(worm, spawnpoint.position, Quaternion.identity);
    }
    void bird(Transform spawnpoint)
    {
        Instantiate(Bird, spawnpoint.position, Quaternion.identity);
    }
    void bird2(Transform spawnpoint)
    {
        Instantiate(Bird2, spawnpoint.position, Quaternion.identity);
    }
    void diver(Transform spawnpoint)
    {
        Instantiate(Diver, spawnpoint.position, Quaternion.identity);
    }
    void wormer(Transform spawnpoint)
    {
        Instantiate(worm2, spawnpoint.position, Quaternion.identity);
    }

}
