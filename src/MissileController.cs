using UnityEngine;

public class MissileController : MonoBehaviour
{

    /// <summary>
    /// Every missile starts at the Player-tagged object's position on its first frame, whatever
    /// position it was spawned at.
    /// </summary>
    private Vector3 player_point; //originating point
    public Vector3 target_point; //direction from player

    // Use this for initialization
    void Start()
    {
        //get player position
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player_point = player.transform.position;

        //attach missile to player
        transform.position = player_point;
    }

    // Update is called once per frame
    void Update()
    {
        //move missile, based in predetermined targeting
        transform.Translate(target_point);
    }
}
