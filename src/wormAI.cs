/*
 * A worm enemy that each frame turns toward the object tagged Player and crawls along its own x
 * axis until its trigger touches the player. While in contact, it bites every second, and it
 * destroys itself once its health drops below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class wormAI : MonoBehaviour
{
    GameObject target;
    public Slider healthbar;
    public float speed = 0.05f;
    public int health = 100;
    public int damage = 15;

    bool once;
    bool reachedgoal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        healthbar.value = health;
        healthbar.maxValue = 100;

        target = GameObject.FindGameObjectWithTag("Player");
        Quaternion targetRotation = Quaternion.LookRotation(target.transform.position - transform.position, transform.TransformDirection(Vector3.up));
        // Only the z and w parts are kept, so the worm turns about the z axis and stays in the 2D
        // plane.
        transform.rotation =  new Quaternion(0, 0, targetRotation.z, targetRotation.w);
        if(!reachedgoal)
            transform.Translate(new Vector2(speed, 0));

       

        if(health < 1)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            reachedgoal = true;
            // OnTriggerStay2D fires on every physics step during contact, so this flag starts a
            // single repeating bite; OnTriggerExit2D clears it.
            if(!once)
            {
                // The first bite lands one second after contact begins.
                InvokeRepeating("bite", 1.0f, 1.0f);
                once = true;
            }
        }
        
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // The player has moved on: stop biting and crawl after it again.
            CancelInvoke("bite");
            reachedgoal = false;
            once = false;
        }
    }

    void bite()
    {
        GameObject target = GameObject.FindGameObjectWithTag("Player");
        Player player = target.GetComponent<Player>();
        player.health -= damage;
    }
}
