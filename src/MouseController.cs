using UnityEngine;

public class MouseController : MonoBehaviour
{

    private GameObject player;

    // Use this for initialization
    void Start()
    {
        //make cursor invisible
        Cursor.visible = false;
    }

    /// <summary>
    /// Running in FixedUpdate means the reticle follows the physics rate, not the frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        updateReticle();

        checkButtonPress();
    }

    private void updateReticle()
    {
        // This moves the object in screen pixels, so the reticle only lines up with the mouse on a
        // screen-space canvas.
        float planeDist = -3f;

        //reticle and mouse are same position
        Vector3 reticle = Input.mousePosition;
        reticle.z = planeDist;
        transform.position = reticle;
    }

    private void checkButtonPress()
    {
        if (Input.GetMouseButtonDown(0))
        {

        }
    }
}
