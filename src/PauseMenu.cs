using UnityEngine;
using UnityEngine.SceneManagement;

//Script used for creating the pause menu for in the game. Used in menu scene.
public class PauseMenu : MonoBehaviour
{
    //Loads the main menu scene.
    void Quit()
    {
        // Quit is private, so a UI button event cannot call it.
        SceneManager.LoadScene("MAINMENU");
    }
}
