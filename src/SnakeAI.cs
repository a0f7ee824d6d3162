using UnityEngine;
using UnityEngine.UI;

public class SnakeAI : MonoBehaviour
{
    public float speed;
    [SerializeField] bool reachedgoal;
    [SerializeField] bool once;
    public bool hitwall;
    public Slider AIhealthbar;
    GameObject wall;
    public AudioSource source;
    public AudioClip clip;
    public AudioClip MoleDeath;
    /// <summary>
    /// A negative value moves the enemy to the left along its local x axis each frame.
    /// </summary>
    public float maxspeed = -0.05f;
    [SerializeField] int damage = 20;
    public int health = 100;
    // Start is called before the first frame update
    void Start()
    {
        speed = maxspeed;
    }

    void Awake()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        AIhealthbar.value = health; AIhealthbar.maxValue = 100;
        // Stops moving once it touches the player or a wall.
        if (!hitwall && !reachedgoal) {

            transform.Translate(new Vector2(speed, 0));


        }
        if (hitwall)
        {


            

        }
        else
        {
            speed = maxspeed;
        }

        // Stays in the scene 0.2 seconds more. The death sound plays once, where the snake died,
        // so removing the snake doesn't cut it off.
        if(health < 1)
        {
            hitwall = false;
            Destroy(gameObject, 0.2f);
            if (source.clip != MoleDeath)
            {
                source.clip = MoleDeath;
                AudioSource.PlayClipAtPoint(MoleDeath, transform.position);
            }

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        

        if (other.tag == "Player")
        {
            Debug.Log("test");
            reachedgoal = true;

            // once makes sure bite repeats only one timer, so the player loses 20 per second
            // however many times the trigger fires.
            if (!once)
            {
                InvokeRepeating("bite", 1, 1);

                once = true;

            }
        }


        if(other.tag == "wall")
        {
            // The wall is removed 5 seconds after contact; if another wall is touched first, the
            // one stored last is the one removed.
            Invoke("walldeath", 5);

            wall = other.gameObject;
            hitwall = true;


        }

        if(other.tag == "SoundCollide")
        {
            source.clip = clip;
            source.Play();


        }
    }

   
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("wall"))
        {
            
            hitwall = false;
            Debug.Log("Hello?");
            

        }

        if (other.tag == "Player")
        {
            // The player has moved on: stop biting and walk after it again.
            CancelInvoke("bite");
            reachedgoal = false;
            once = false;
        }
    }

    void bite()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Player p = player.GetComponent<Player>();
        p.health -= damage;

    }


    void walldeath()
    {
        Destroy(wall.gameObject);
    }

}
