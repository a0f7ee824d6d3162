using UnityEngine;

public class BossProjectile : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {

        }

        // Only a collider tagged sheild, spelled as here, removes the projectile.
        if(other.tag == "sheild")
        {
            Debug.Log("dsadsads");
            Destroy(gameObject);
        }

    }
}
