/*
 * Moves a 3D top-down character with WASD, turns a child object to face the mouse on the ground
 * plane and fires bullets on left click. The camera follows 15 units along the character's up
 * axis.
 */
using UnityEngine;

public class TopDownController : MonoBehaviour {
    public float ms = 2.0f;
    public GameObject rotateme;
    public Camera mainCamera;
    public GameObject bullet;
    public Transform point;
    [SerializeField] int health = 100;
    
    // Use this for initialization
    void Start () {
		
	}
    public Vector3 vel = Vector3.zero;

    // Update is called once per frame
    void Update() {
        //Keeps camera over PC

        Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, transform.position + transform.up * 15, ref vel, 0.2f);

        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            fire();
        }

        //WASD for PC
        Vector3 direction = Vector3.zero;
        direction.x = Input.GetAxis("Horizontal") * ms;
        direction.z = Input.GetAxis("Vertical") * ms;
        // Clamping keeps diagonal speed at ms: both axes at 1 with ms 2 give a length of 2.83,
        // which is cut to 2. Multiplying by deltaTime then makes it units per second.
        direction = Vector3.ClampMagnitude(direction, ms);

        direction *= Time.deltaTime;
        transform.Translate(direction);

        //Look where the mouse is pointed
        Ray cameraRay = mainCamera.ScreenPointToRay(Input.mousePosition);
        Plane groundPlane = new Plane(Vector3.up, Vector3.zero);
        float rayLenght;

        if (groundPlane.Raycast(cameraRay, out rayLenght))
        {
            Vector3 pointToLook = cameraRay.GetPoint(rayLenght);
            Debug.DrawLine(cameraRay.origin, pointToLook, Color.blue);
            if (Input.GetKey(KeyCode.Mouse1))
            {
            }
            // Looks at the hit point raised to the character's own height, so rotateme only turns
            // about the vertical axis.
            rotateme.transform.LookAt(new Vector3(pointToLook.x, transform.position.y, pointToLook.z));
 
        }
    }

    void fire()
    {
        GameObject b = Instantiate(bullet, point.transform.position, point.transform.rotation);
        Rigidbody rd = b.GetComponent<Rigidbody>();
        // Bullets leave along the firing point's forward axis at 25.
        rd.velocity = b.transform.forward * 25;

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy")
        {
            // Each Enemy-tagged trigger contact costs 20 health.
            health -= 20;

        }
    }

}
