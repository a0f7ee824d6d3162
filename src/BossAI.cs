/*
 * Runs a boss fight as a repeating cycle while the boss creeps left. It fires a bullet every five
 * seconds; after three shots firing stops and a bird spawns every two seconds; after five birds
 * spawning stops and, three seconds later, charge heals 50, halts the boss and schedules renew,
 * which restarts firing. The once flag keeps each phase switch from being scheduled more than once
 * per cycle. At health below 1 the boss reverses and scene 2 is loaded after four seconds. Bullet
 * hits push it briefly to the right.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossAI : MonoBehaviour
{
    public GameObject bullet;
    public Transform point;
    public GameObject birds;

    public bool weakspot;

    private int bulletsfired;
    private int numenemies;
    private bool once;
    /// <summary>
    /// Negative speed moves the boss left; retreat uses -speed * 1.5, which is 0.03 per frame to
    /// the right.
    /// </summary>
    private float speed = -0.02f;
    public int health = 1000;

    public bool retreat;
    public Slider healthbar;


    public AudioClip Wolf_Charge;

    private AudioSource Wolf_Sound;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("fire", 5, 5);

        Wolf_Sound = GetComponent<AudioSource>();
    }

    private void Awake()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        //Movement
        if (retreat == false)
        {
            transform.Translate(new Vector2(speed, 0));
        }
        else
        {
            transform.Translate(new Vector2(-speed * 1.5f, 0));
        }

        // The check repeats every frame while health stays below 1, so a new Win call is scheduled
        // on each of those frames.
        if (health < 1) { retreat = true; Invoke("Win", 4); }


        healthbar.value = health;
        healthbar.maxValue = 1000;

        //Fire
        if (bulletsfired >= 3)
        {
            // Cancelling fire ends the shooting phase; bulletsfired goes back to 0 so the next
            // shooting phase counts three shots again.
            CancelInvoke("fire");
            bulletsfired = 0;

            if (once == false)
            {
                // once being true also lets the spawn-end block below run exactly one time for
                // this cycle.
                InvokeRepeating("spawn", 2, 2);
                once = true;
            }
        }

        // numenemies exceeds 4 after the fifth bird, about ten seconds into spawning at one bird
        // every two seconds.
        if (numenemies > 4)
        {
            CancelInvoke("spawn");

            if (once == true)
            {

                // Charge comes 3 seconds later, and renew restarts firing 5 seconds after that, so
                // the first new shot lands about 13 seconds after spawning stops.
                Invoke("charge", 3);
               
                numenemies = 0;
                once = false;
            }
        }
    }

    //Stop the boss after hit
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bullet")
        {
            // The push to the right lasts 0.3 seconds before stop sets velocity back to zero.
            GetComponent<Rigidbody2D>().velocity = Vector2.right * 1.5f;
            Invoke("stop", 0.3f);
        }
    }

    void Win()
    {
        SceneManager.LoadScene(2);
    }
    
    
    
    void stop()
    {
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    void fire()
    {
        GameObject b = Instantiate(bullet, point.transform.position, Quaternion.identity);
        b.GetComponent<Rigidbody2D>().velocity = b.transform.right * -25;
        bulletsfired++;
    }

    void spawn()
    {
        Instantiate(birds, point.transform.position, Quaternion.identity);
        numenemies++;
        Wolf_Sound.PlayOneShot(Wolf_Charge, 0.7F);
    }

    void charge()
    {
        // The heal is skipped only when health is already above 1000.
        if(health <= 1000){
        health += 50;}
        stop();
        Invoke("renew", 5);
    }

    void renew()
    {
        InvokeRepeating("fire", 5, 5);
    }

}
