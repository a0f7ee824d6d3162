using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    private GameObject opt_menu; //options menu gameobject
    private GameObject main_menu; //main menu gameobject
	// Use this for initialization
	void Start ()
    {
        //get menu items
		foreach( Transform child in transform)
        {
            if (child.CompareTag("Options Menu"))
            {
                opt_menu = child.gameObject;
            }
            else if (child.CompareTag("Main Menu"))
            {
                main_menu = child.gameObject;
            }
        }
	}

    public void PlayButton()
    {
        // Index 1 in the build settings must be the game scene.
        SceneManager.LoadScene(1); //switch to first scene, at index 1
    }
    
    public void OptionsButton()
    {
        opt_menu.SetActive(true); //activate options menu
        main_menu.SetActive(false); //deactivate main menu
    }
    
    public void ExitButton()
    {
        // Quit does nothing in the editor, which is why the log line is there to show the button
        // fired.
        Application.Quit();
        Debug.Log("Quit");
    }

    public void ReturnButton()
    {
        //return to main menu
        opt_menu.SetActive(false);
        main_menu.SetActive(true);
    }
    
}
