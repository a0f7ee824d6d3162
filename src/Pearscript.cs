using UnityEngine;

public class Pearscript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "bullet")
        {
            Destroy(gameObject);
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Player p = player.GetComponent<Player>();
            // Hitting the pear with a bullet turns on the fire-rate buff permanently; nothing
            // shown here turns it off.
            p.ASbuff = true;
        }
    }
}
