/*
 * Damages the player when this falling projectile hits it, and vanishes on a shield hit.
 */
using UnityEngine;

public class PoopScript : MonoBehaviour
{

    public GameObject splat;
    public GameObject poop;
    
    public AudioSource source;
    public AudioClip Clip;
    [SerializeField] int damage = 10;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    { 
        // Shows the splat child, hides the poop child and subtracts damage, 10 by default, from
        // the player's health.
        if (other.tag == "Player")
            {


            Debug.Log("I hit");
            source.clip = Clip;
            source.Play();
            splat.SetActive(true);
            poop.SetActive(false);
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Player p = player.GetComponent<Player>();
            p.health -= damage;
            Rigidbody2D rd = GetComponent<Rigidbody2D>();
            // Freezes in place so the splat and sound stay for the 1 second before it is
            // destroyed.
            rd.constraints = RigidbodyConstraints2D.FreezeAll;
            Destroy(gameObject, 1);
        }

        // A shield hit removes it at once and does no damage.
        if(other.tag == "sheild")
        {
            Destroy(gameObject);
        }
    }

   
}
