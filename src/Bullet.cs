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
            GameObject target = other.gameObject;
            SnakeAI tgt = target.GetComponent<SnakeAI>();
            tgt.health -= damage;
            // The bullet is destroyed on its first matching hit, so one hit deals damage once.
            Destroy(gameObject);
        }
        if (other.tag == "bird")
        {
            GameObject target = other.gameObject;
            BirdAI tgt = target.GetComponent<BirdAI>();
            tgt.health -= damage;
            Destroy(gameObject);
        }

        if (other.tag == "worm")
        {
            GameObject target = other.gameObject;
            wormAI tgt = target.GetComponent<wormAI>();
            tgt.health -= damage;
            Destroy(gameObject);
        }

        if (other.tag == "diver")
        {
            GameObject target = other.gameObject;
            BirdAI2 tgt = target.GetComponent<BirdAI2>();
            tgt.health -= damage;
            Destroy(gameObject);
        }

        // With the default damage of 10, the boss's 1000 health takes 100 hits.
        if (other.tag == "Boss")
        {
            GameObject target = other.gameObject;
            BossAI tgt = target.GetComponent<BossAI>();
            tgt.health -= damage;
            Destroy(gameObject);
        }
    }
}
