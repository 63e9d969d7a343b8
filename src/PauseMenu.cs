using UnityEngine;
using UnityEngine.SceneManagement;

//Script used for creating the pause menu for in the game. Used in menu scene.
public class PauseMenu : MonoBehaviour
{
    //Loads the main menu scene.
    public void Quit()
    {
        SceneManager.LoadScene("MAINMENU");
    }
}
