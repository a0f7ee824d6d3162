using UnityEngine;

public class Wall : MonoBehaviour
{
    [SerializeField] int health;

    // Start is called before the first frame update
    void Start()
    {
        
    }


    void Awake()
    {
        // Every block is removed after 5 seconds at most, even if it is still at full health.
        Destroy(gameObject, 5);
    }

    // Update is called once per frame
    void Update()
    {
        if(health < 1)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "snake")
        {
            // Loses 2 per physics step for each snake-tagged object touching it.
            health -= 2;

        }




    }
}
