using UnityEngine;
using UnityEngine.SceneManagement;



//A script that controls a select bunch of action used in the main screen and options screen of the game,
//eg. Play, quit, load lastest game.
public class MainMenu : MonoBehaviour
{
    
    //Start the game, with the picked difficulty.
    public void PlayGame(int difficulty)
    {
        //Fresh start with all settings to false. Difficulty is then inserted into the player prefs file and can be accessed later.
        PlayerPrefs.SetString("IsNewGame", "true");
        //Adjustable settings to new game only, anpther variable (see below) exsists, but those will be saved in save files.
        PlayerPrefs.SetInt("AmmoUpgrade", 3);
        // These defaults are what Logic loads on a continued game until the shop overwrites them.
        PlayerPrefs.SetFloat("SpeedUpgrade", 8);
        PlayerPrefs.SetFloat("JumpUpgrade", 33);
        PlayerPrefs.SetInt("Score", 0);
        //Switch Case that determines what difficulty mode the player is present at. In the file difficulty is just stored as a number, that is later on converted back into the corresponding difficulty.
        switch (difficulty)
        {
            case 0:
                PlayerPrefs.SetInt("Difficulty", 0);
                break;
            case 1:
                PlayerPrefs.SetInt("Difficulty", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("Difficulty", 2);
                break;
        }
        //Change to next scene where the game begins, by loading up the next scene.
        SceneManager.LoadScene("Story_mode");
    }
    //Method to quit the game, nao questions asked.
    public void QuitGame()
    {
        Application.Quit();
    }
    //Method for loading up the last checkpoint in the game. Used in the main screen, which is why it is here. ContinueGame checks if the key known as IsNewGame is available, if it is load the next scene and denies any future attempts to reset the game.
    //By design of the game, the file is persistent throughout the sessions, meaning all levels auto updates.
    public void ContinueGame()
    {
        // The key exists after any PlayGame call, so Continue does nothing before a first new
        // game.
        if (PlayerPrefs.HasKey("IsNewGame"))
        {
            //Denies future attempts.
            PlayerPrefs.SetString("IsNewGame", "false");
            //Starts the game when attempt is successfull.
            SceneManager.LoadScene("Story_mode");
        }



    }    
}
