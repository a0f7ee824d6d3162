using UnityEngine;
using UnityEngine.AI;

public class TopDownAI : MonoBehaviour
{
    public NavMeshAgent agent;
    int health = 100;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Searches for the player every frame and walks the agent toward it.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        agent.SetDestination(player.transform.position);
        // Health has to drop below 0, so ten hits of 10 are not enough and an eleventh is needed.
        if(health < 0)
        {
            Destroy(gameObject);
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "bullet")
        {
            health -= 10;

        }
    }
}
