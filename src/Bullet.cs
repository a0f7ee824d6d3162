using UnityEngine;

public class Bullet : MonoBehaviour
{

    [SerializeField] private int damage = 10;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Destroys fired bullet after time
    private void Awake()
    {
       // A bullet that hits nothing is removed after 5 seconds.
       Destroy(gameObject, 5);

    }

    // Update is called once per frame
    void Update()
    {

    }

    // Detects when object hits an enemy to damage it and destroy bullet
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Each tag must sit on an object carrying the matching component; otherwise GetComponent
        // returns null and the health change throws.
        if(other.tag == "snake")
        {
            SnakeAI target = other.GetComponent<SnakeAI>();
            target.health -= damage;
            // The bullet is destroyed on its first matching hit, so one hit deals damage once.
            Destroy(gameObject);
        }
        if (other.tag == "bird")
        {
            BirdAI target = other.GetComponent<BirdAI>();
            target.health -= damage;
            Destroy(gameObject);
        }

        if (other.tag == "worm")
        {
            wormAI target = other.GetComponent<wormAI>();
            target.health -= damage;
            Destroy(gameObject);
        }

        if (other.tag == "diver")
        {
            BirdAI2 target = other.GetComponent<BirdAI2>();
            target.health -= damage;
            Destroy(gameObject);
        }

        // With the default damage of 10, the boss's 1000 health takes 100 hits.
        if (other.tag == "Boss")
        {
            BossAI target = other.GetComponent<BossAI>();
            target.health -= damage;
            Destroy(gameObject);
        }
    }
}
