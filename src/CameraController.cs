/*
 * Steps the level through stages held in Day, moving the camera and the player toward one of six
 * position objects per stage. Start sets Day to -1 and disables the Player script; while
 * instruction_mode is set, any key press advances Day by one, and instruction_mode is set again
 * once the camera reaches Pos1 or Pos2. In Day 2 player control is switched on and FightOne,
 * polled every four seconds, spawns nine random snakes or moles. After the ninth spawn, Update
 * advances to Day 3 as soon as no snake-tagged object remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraController : MonoBehaviour
{

    public Transform spawn1;
    public GameObject Snake;
    public GameObject carrot;
    public GameObject Bird2;
    public GameObject worm;
    public GameObject worm2;
    public GameObject Cam;

    public GameObject Pos1;
    public GameObject Pos2;
    public GameObject Pos3;
    public GameObject Pos4;
    public GameObject Pos5;
    public GameObject Pos6;




    /// <summary>
    /// Only values 0 to 5 select a target in CheckDay; at -1 nothing moves.
    /// </summary>
    public int Day = 0;
    private int wave_counter;
    /// <summary>
    /// Counts spawns in the first fight; spawning stops when it reaches 9.
    /// </summary>
    [SerializeField] private int enemy_counter;

    private GameObject[] snakes, moles, bird_dive, bird_poop;
    private int Max_snakes, Max_moles, Max_bird_dive, Max_bird_poop, numsnakes = 0, nummoles = 0;

    float time;

    private bool Day2;
    private bool Day3;

    public GameObject Player;
    public bool instruction_mode;


    // Start is called before the first frame update
    void Start()
    {

        // The Player script stays off until Day 2, but CheckDay still moves the player transform
        // directly during the instruction stages.
        this.Player.GetComponent<Player>().enabled = false;
        // Starting at -1 makes the first key press set Day to 0, sending the camera to Pos1.
        Day = -1;
        instruction_mode = true;
        // FightOne runs every four seconds from the start but does nothing until Day is 2.
        InvokeRepeating("FightOne", 4, 4);


    }



    // Update is called once per frame
    void Update()
    {
        if (Day == 2)
        {
            if (Day2 == true)
            {
                // Only snake-tagged objects are counted, so moles still alive do not hold the
                // stage.
                snakes = GameObject.FindGameObjectsWithTag("snake");

                if (snakes.Length <= 0)
                {
                    Day++;
                }
            }
        }

        // instruction_mode is cleared on the same press, so one key press advances exactly one
        // stage.
        if (Input.anyKeyDown && instruction_mode)
        {
            Day++;
            instruction_mode = false;
        }

        CheckDay();
        
      
        
    }


    void CheckDay()
    {
        
       

        if (Day == 0)
        {

            // MoveTowards lands exactly on its target once within one step, so after arrival this
            // holds every frame and keeps instruction_mode set.
            if (Cam.transform.position == Pos1.transform.position)
            {
                Debug.Log("At Instruction 1");
                instruction_mode = true;
            }

            // The player follows along the ground line y = -4, under the camera's target x.
            Vector3 charpos = new Vector3(Pos1.transform.position.x, -4, 0);
            // At 0.2 units per frame, a Pos1 10 units away takes 50 frames to reach.
            Cam.transform.position = Vector3.MoveTowards(Cam.transform.position, Pos1.transform.position, 0.2f);
            this.Player.transform.position = Vector3.MoveTowards(this.Player.transform.position, charpos, 0.3f);

        }


        else if (Day == 1)
        {

            if (Cam.transform.position == Pos2.transform.position)
            {
                Debug.Log("At Instruction 2");
                instruction_mode = true;
            }

            Vector3 charpos = new Vector3(Pos2.transform.position.x, -4, 0);
            Cam.transform.position = Vector3.MoveTowards(Cam.transform.position, Pos2.transform.position, 0.3f);
            this.Player.transform.position = Vector3.MoveTowards(this.Player.transform.position, charpos, 0.3f);

        }

        else if (Day == 2)
        {



            if (Cam.transform.position == Pos3.transform.position)
            {
                Debug.Log("At Fight 1");
            }

            // Set every frame in Day 2, and nothing shown turns it off afterwards.
            this.Player.GetComponent<Player>().enabled = true;

            Vector3 charpos = new Vector3(Pos3.transform.position.x, -4, 0);
            Cam.transform.position = Vector3.MoveTowards(Cam.transform.position, Pos3.transform.position, 0.4f);

            this.Player.transform.position = Vector3.MoveTowards(this.Player.transform.position, charpos, 0.4f);

        }

        else if (Day == 3)
        {
            Debug.Log("At Fight 2");
            Vector3 charpos = new Vector3(Pos4.transform.position.x, -4, 0);
            Cam.transform.position = Vector3.MoveTowards(Cam.transform.position, Pos4.transform.position, 0.5f);
            this.Player.transform.position = Vector3.MoveTowards(this.Player.transform.position, charpos, 0.5f);

        }

        else if (Day == 4)
        {
            Debug.Log("At Fight 3");
            Vector3 charpos = new Vector3(Pos5.transform.position.x, -4, 0);
            Cam.transform.position = Vector3.MoveTowards(Cam.transform.position, Pos5.transform.position, 0.5f);
            this.Player.transform.position = Vector3.MoveTowards(this.Player.transform.position, charpos, 0.5f);

        }

        else if (Day == 5)
        {
            Debug.Log("At End");
            Vector3 charpos = new Vector3(Pos6.transform.position.x, -4, 0);
            Cam.transform.position = Vector3.MoveTowards(Cam.transform.position, Pos6.transform.position, 0.5f);
            this.Player.transform.position = Vector3.MoveTowards(this.Player.transform.position, charpos, 0.5f);

        }

    }

    void FightOne()
    {
        if (Day == 2)
        {

            // Day2 becomes true on the first tick after the ninth spawn, so the snake check in
            // Update starts about four seconds after it.
            if (enemy_counter >= 9)
            {
                Day2 = true;
            }


            // A value of exactly 0.5 passes neither test below, so that tick spawns nothing and
            // does not count.
            float random = Random.value;




            if (enemy_counter < 9)
            {
                // Above 0.5 spawns a snake and below spawns a mole; each spawn counts once, so
                // nine spawns take at least 36 seconds at one per tick.
                if (random > 0.5f)
                {
                    snake();
                    enemy_counter++;
                }

                if (random < 0.5f)
                {
                    mole();
                    enemy_counter++;
                }
            }

        }
    }


    void snake()
    {
        Instantiate(Snake, spawn1.transform.position, Quaternion.identity);
    }

    void mole()
    {
        // Moles are created from the worm prefab at the same spawn point as snakes.
        Instantiate(worm, spawn1.transform.position, Quaternion.identity);
    }

}
