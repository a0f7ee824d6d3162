/*
 * Steers a projectile toward the first object tagged bird that exists when the projectile is
 * created, and damages a bird it touches. With no target it climbs along its own up axis.
 */
using UnityEngine;

public class Homing : MonoBehaviour
{
    GameObject target;
    GameObject target2;
    [SerializeField] int radius;
    public float speed = 0.05f;//speed of prefab
    public int damage = 25;

    void Start() //when bullet is first created
    {
        
    }

    void Awake()
    {
        // The target is chosen only here, so a bird that appears later is never picked up.
        target = GameObject.FindGameObjectWithTag("bird");
        if(target != null)
        {
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A destroyed target also compares equal to null, so the projectile then flies straight
        // on.
        if (target == null)//keeps moving upwards if no target;
        {
            transform.Translate(new Vector2(0, speed));

        }
        else
        {
            Vector3 diff = target.transform.position - transform.position;
            diff.Normalize();

            float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rot_z - 90);

            // Moves 0.5 units each frame, not scaled by frame time.
            transform.position = Vector2.MoveTowards(transform.position, target.transform.position, 0.5f);
        }
    }

    void FixedUpdate()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bird")
        {
            BirdAI bird = other.GetComponent<BirdAI>();

            bird.health -= damage;
            Destroy(gameObject, 0.2f);

        }
        


        if (other.tag == "bird")
        {
            Destroy(gameObject, 0.2f);

        }


    }

}
