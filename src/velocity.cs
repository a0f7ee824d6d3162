using UnityEngine;

public class velocity : MonoBehaviour
{
    public float speed = -0.1f;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves a fixed amount every frame, so the speed depends on the frame rate.
        transform.Translate(new Vector2(speed, 0) );
    }


}
