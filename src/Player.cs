/*
 * Runs the player in the side view: health and shield bars, a held shield, three weapons chosen
 * with keys 1 to 3, a right-click block that can be thrown and then slammed down, timed pickup
 * drops and the game-over restart. Update reads input each frame and uses interval as the fire
 * cooldown for all weapons. InvokeRepeating drives shield regeneration and drops, and Invoke
 * schedules the delayed homing shots and the block release.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public const int maxhealth = 100;
    public const int maxsheild = 100;
    public int health = maxhealth;
    public int sheild = maxsheild;
    float intervalre = 0.2f;
    public Slider healthbar;
    public Slider sheildbar;
    public GameObject point;
    public GameObject wall;
    public GameObject bullet;
    public GameObject bullet2;
    public GameObject homing;
    int weaponslot;
    /// <summary>
    /// Seconds until the next shot; firing is allowed once this drops below zero.
    /// </summary>
    float interval;
    [SerializeField] float chargetime;
    [SerializeField] bool charging;
    public bool ASbuff;
    public GameObject objsheild;
    public Text weapon;
    public GameObject gameover;
    [SerializeField]GameObject block;
    public bool bloackair;
    public AudioClip fire;
    public AudioSource source;
    public Animator anim;
    public Animator anim2;
    public GameObject carrot;
    public GameObject pear;
    public Transform top;
    
    void Start()
    {
        InvokeRepeating("regensheild", 2, 2.5f);
        InvokeRepeating("drop", 10, 10);
    }

    // Update is called once per frame
    void Update()
    {

        weapon.text = "Weapon: " + weaponslot;
        // Both bars run up to the player's maxima.
        sheildbar.value = sheild; sheildbar.maxValue = maxsheild;
        healthbar.value = health; healthbar.maxValue = maxhealth;

        
            if (charging)
            {
                chargetime += Time.deltaTime;
            }
        // Holding Space drains 2 shield per frame while shield is above 1, and shows the shield
        // object.
        if (Input.GetKey(KeyCode.Space) && sheild > 1)
        {
            objsheild.SetActive(true);
            sheild -= 2;
            anim2.SetInteger("State", 1);
        }
        else
        {
            anim2.SetInteger("State", 0);
            objsheild.SetActive(false);

        }

        interval -= Time.deltaTime;

        // With ASbuff set, weapon 0 fires every 0.05 seconds instead of every 0.2.
        if(ASbuff)
        {
            intervalre = 0.05f;
        }
        else
        {
            intervalre = 0.2f;

        }
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            weaponslot = 0;
        }

        if(Input.GetKeyDown(KeyCode.Alpha2))
        {
            weaponslot = 1;
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            weaponslot = 2;
        }

        // Without the buff, weapon 0 fires once per click; with it, holding the button keeps
        // firing at the shorter interval.
        if(Input.GetKeyDown(KeyCode.Mouse0) && weaponslot == 0 && interval < 0 && !ASbuff)
        {
            source.clip = fire;
            anim.SetInteger("State", 1);

            source.Play();
            GameObject b = Instantiate(bullet, point.transform.position, point.transform.rotation);
            Rigidbody2D rd = b.GetComponent<Rigidbody2D>();
            rd.velocity = b.transform.up * 25;
            interval = intervalre;



        }
        else if(ASbuff && Input.GetKey(KeyCode.Mouse0) && weaponslot == 0  && interval < 0)
        {
            source.clip = fire;
            anim.SetInteger("State", 1);
            source.Play();
            GameObject b = Instantiate(bullet, point.transform.position, point.transform.rotation);
            Rigidbody2D rd = b.GetComponent<Rigidbody2D>();
            rd.velocity = b.transform.up * 25;
            interval = intervalre;



        }
        else
        {
            anim.SetInteger("State", 0);


        }
        // Holding right click charges while no block is in the air. Releasing it throws the wall
        // at 12 units per second for each second of charge, so a 0.5 second hold gives 6.
        if(Input.GetKey(KeyCode.Mouse1) && !bloackair)
        {
            
            charging = true;
        }else if(!Input.GetKey(KeyCode.Mouse1) && charging)
        {
            block = Instantiate(wall, point.transform.position, point.transform.rotation);
            Rigidbody2D rd = block.GetComponent<Rigidbody2D>();
            rd.velocity = block.transform.up * 2 * (chargetime * 6);
            interval = intervalre;
            charging = false;
            chargetime = 0;
            bloackair = true; // max one block in air
        }

        // A right click while a block is airborne drives it straight down at 25 and frees the
        // block slot 0.2 seconds later through air.
        if(bloackair && Input.GetKey(KeyCode.Mouse1))
        {
            // A block already destroyed, by time or by an enemy, has nothing left to slam.
            if (block)
            {
                Rigidbody2D rd = block.GetComponent<Rigidbody2D>();
                rd.velocity = Vector2.up * -25;
                block.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
           Invoke("air", 0.2f);



        }

        if(Input.GetKey(KeyCode.Mouse0) &&  weaponslot == 1 && interval < 0)
        {
            GameObject b = Instantiate(bullet2, point.transform.position, point.transform.rotation);
            Rigidbody2D rd = b.GetComponent<Rigidbody2D>();
            rd.velocity = b.transform.up * 25;
            // Weapon 1 always uses its own fixed 0.05 second cooldown, with or without the buff.
            interval = 0.05f;
        }
        if(Input.GetKey(KeyCode.Mouse0) && weaponslot == 2 && interval< 0 )
            {
            // Weapon 2 fires a volley of three homing shots, one now and one each at 0.3 and 0.6
            // seconds, then waits 1 second.
            Instantiate(homing, point.transform.position ,Quaternion.identity);
            Invoke("homingfire", 0.3f);
            Invoke("homingfire", 0.6f);
            interval = 1;


            }
        if (health < 1)
        {
            gameover.SetActive(true);
            // Slot -1 matches no weapon branch, so nothing fires after death; Space reloads the
            // current scene.
            weaponslot = -1;
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Application.LoadLevel(Application.loadedLevel);

            }
        }
        else
        {
            gameover.SetActive(false);

        }
    }

    void regensheild()
    {
        // The gain stops at maxsheild.
        if(sheild <= maxsheild)
        {
            // Adds 10 every 2.5 seconds, capped at the maximum, so 95 becomes 100.
            sheild = Mathf.Min(sheild + 10, maxsheild);
        }

    }


    void air()
    {
        bloackair = false;
    }

    void homingfire()
    {
        Instantiate(homing, point.transform.position, Quaternion.identity);

    }

    void drop()
    {
        float random = Random.value;
        // Drops a pear or a carrot at top with even odds; a value of exactly 0.5 drops nothing.
        if (random > 0.5f )
        {
            Instantiate(pear, top.position, Quaternion.identity);

        }
        else if( random < 0.5f)
        {
            Instantiate(carrot, top.position, Quaternion.identity);

        }


    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Boss")
        {
            // Each contact with a Boss-tagged trigger costs 50 health.
            health -= 50;


        }


    }


}
