/*
 * Drives a diving enemy bird that flies sideways for one second, then turns toward the object
 * tagged Turtle each frame and flies faster along its turned axis. Touching the player subtracts
 * damage from the Player component and removes the bird; bullets and lock objects reduce its
 * health, and it is removed after ten seconds regardless.
 */
using UnityEngine;
using UnityEngine.UI;


public class BirdAI2 : MonoBehaviour
{

    public float speed = 0.1f;
    public int health = 100;
    private bool divenow;
    public int damage = 20;
    public Slider AIhealthbar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Awake()
    {
        // Scheduled from Awake, so the dive begins one second after the bird is created.
        Invoke("dive", 1);
        Destroy(gameObject, 10);


    }

    // Update is called once per frame
    void Update()
    {
        AIhealthbar.value = health;
        AIhealthbar.maxValue = 100;

        if (health < 1) { Destroy(gameObject); }


        transform.Translate(new Vector2(speed, 0));

        if (divenow == true)
        {
            // The target is looked up again every frame while diving, so the bird keeps re-aiming
            // at wherever the Turtle currently is.
            GameObject target = GameObject.FindGameObjectWithTag("Turtle");

            Quaternion rotation;
            rotation = Quaternion.LookRotation(target.transform.position - transform.position,
            transform.TransformDirection(Vector3.up));
            // Only the z and w parts of the look rotation are kept, with x and y zeroed.
            transform.rotation = new Quaternion(0, 0, rotation.z, rotation.w);
            // Speed becomes negative and three times its starting size, so Translate moves the
            // bird backwards along its rotated x axis.
            speed = -0.3f;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "bullet")
        {
            health -= 10;

        }
        if (other.tag == "Player")
        {

            // The player is found by tag instead of through other, so damage goes to the
            // Player-tagged object the search returns.
            GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
            Player player = playerObject.GetComponent<Player>();
            player.health -= damage;
            Destroy(gameObject);

        }

        if (other.tag == "lock")
        {
            // A lock hit costs 25 health and also removes the lock object.
            health -= 25;
            Destroy(other.gameObject);
        }
    }

    void dive()
    {
        divenow = true;
    }
}
