using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Log("Space Button Pressed");
            // Pressing Space at any moment, in any state, returns to the scene named Menu.
            SceneManager.LoadScene("Menu");
        }
    }
}
