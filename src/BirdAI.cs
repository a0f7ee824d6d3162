/*
 * Drives an enemy bird that flies sideways while bobbing up and down, drops copies of a prefab the
 * first time it passes over the player, and dies from bullet hits or after ten seconds. curve is
 * invoked once a second and flips up, and Update uses up to choose the vertical drift. FixedUpdate
 * casts a ray straight down to detect the player below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class BirdAI : MonoBehaviour
{
    public GameObject poop;
  
    private bool once;
    public float speed = 0.1f;
    public int health = 100;
    private bool up;

    public LayerMask mask;
    public Slider AIhealthbar;

    [SerializeField] private int numPoops = 3;
    // Start is called before the first frame update
    void Start()
    {
        // curve first runs after 1 second and then every second, so the bird drifts one way for a
        // second and then the other.
        InvokeRepeating("curve", 1, 1);
        mask = LayerMask.NameToLayer("TransparentFX");

    }

    private void Awake()
    {
        // Awake runs before Start, so the ten-second removal is scheduled as soon as the bird
        // exists, whatever its health.
        Destroy(gameObject, 10);

    }
    // Update is called once per frame
    void Update()
    {
        AIhealthbar.value = health; 
        AIhealthbar.maxValue = 100;

        if (health < 1){
            Destroy(gameObject);
        }
        
        

        //Move Bird forward
        transform.Translate(new Vector2(speed, 0));
        //Curve Bird Up and Down 
        if (up == true)
        {

            // Lerping 5% of the way toward a point 1 unit lower moves the bird 0.05 units down
            // each frame.
            transform.position = Vector2.Lerp(transform.position, new Vector2(transform.position.x, transform.position.y - 1), 0.05f);

        }
        else
        {
            transform.position = Vector2.Lerp(transform.position, new Vector2(transform.position.x, transform.position.y + 1), 0.05f);
        }


    }

    private void FixedUpdate()
    {
        // The shift turns the Player layer index into a one-bit mask, so the downward ray can only
        // hit objects on that layer.
        int layerMask = 1 << LayerMask.NameToLayer("Player");

        RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector2.up, Mathf.Infinity, layerMask);
        if (hit.collider != null && hit.collider.tag == "Player")
        {
            // once is never cleared, so only the first pass over the player drops anything.
            if (once == false)
            {
                Poop();

                once = true;
            }

        }
    }



    void Poop()
    {

        // All numPoops copies spawn at the same position in one frame.
        for (int x = 0; x < numPoops; x++)
        {
            Instantiate(poop, transform.position, Quaternion.identity);
        }

    }

    void curve()
    {

        up = !up;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bullet")
        {
            // From 100, twenty such hits bring health to 0 and Update then destroys the bird.
            health -= 5;
        }

        if(other.tag == "lock")
        {
            Debug.Log("HIT LOCK");
        }

    }
}
