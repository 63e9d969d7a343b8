using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

//A script that takes control of all other object that are present in the game.
//Functionalities such as pause, buy items in the shop and the current level running.
public class Logic : MonoBehaviour
{
    //Variables and  objects in the scene that are useful for the logic.
    public List<GameObject> enemyList;
    
    /// <summary>
    /// This is found by the object name "VICTORY" in Start, so that object must exist in the scene.
    /// </summary>
    public Text victoryText;
    //The players in the scene.
    public GameObject[] players;
    //Total lives left.
    public int totalLife;
    //Pause functioanlity.
    public bool paused;
    public GameObject pauseMenu;
    public GameObject buyMenu;
    public GameObject optionyMenu;

    public GameObject deadMenu;
    //Challenege value used in the wave.
    public int pickupsGoal = 20;
    //Amount of pickups the player have collected.
    public int pickupsCollected;
    //The score you currently have in the game.
    public int currency;
    //The wave number the player is currently at.
    public int waveStart = 1;
    //Current wave the player is currently at.
    public int currentWave = 1;

    //Cost management of the shop items.
    public int addBulletCost = 120;
    public int addLifeCost = 70;
    public int increaseSpeedCost = 100;
    public int increaseJumpCost = 200;
    public int increaseBulletSpeedCost = 50;

    //Difficulty value is used with other scene menu.
    public int difficulty;
    // Bool value used for Victory text, it makes it appear whenever the tutorial and final boss level have been won.
    public bool win;

    //Text used for rendering displaying the items and their cost in the game. All before buying the items.
    public TextMeshProUGUI addBulletCostText;
    public TextMeshProUGUI addLifeCostText;
    public TextMeshProUGUI increaseSpeedCostText;
    public TextMeshProUGUI increaseJumpCostText;
    public TextMeshProUGUI increaseBulletSpeedCostText;

    public GameObject addBulletButton;
    public GameObject addLifeButton;
    public GameObject increaseSpeedtButton;
    public GameObject increaseJumptButton;
    public GameObject increaseBulletSpeedButton;

    public GameObject firstFriendlyFireText;
    public bool firstFreindlyFire;

    //Function from start() is always called first.
    void Start()
    {
        //Defines objects back as they where in described in the first section in this document, however the objects are in a object that is not possible to add in to the editor in the given function that run at the start, therefore the below code is necessary.
        //Create an array of all gameobject with the tag Player.
        //Add the gameOBjects in to the player array, for ease of use.
        players = GameObject.FindGameObjectsWithTag("Player");
        //Set the score display victoryText.
        victoryText = GameObject.Find("VICTORY").GetComponent<Text>();
        victoryText.enabled = false;

        //Set the corrent text for each item in the store.
        //This locks the values in the store in the beginning, this is needed.
        addBulletCostText.text = "Add one more bullet per player\r\n :- " + $"{ addBulletCost}";
        addLifeCostText.text = "Add one \r\nlife :- " + $"{ addLifeCost}";
        increaseSpeedCostText.text = "Faster player speed :- " + $"{ increaseSpeedCost}";
        increaseJumpCostText.text = "Increase jump height :- " + $"{ increaseJumpCost}";
        increaseBulletSpeedCostText.text = "Increase speed of bullets :- " + $"{ increaseBulletSpeedCost}";


        //Load up the correct value depending on what your PlayerPrefs saved was.

        //If the new setting is ture, aka a new game has been started, then run the code inside the if condition:

        //Used variables that are saved before via another script: difficulty from menus script.

        //Difficulty is determined during game sessoin, and is saved in gamestate to let the player restart a game to the level he finished on.
        //Current wave gets initialized before being loaded in the loadScene in the Spawner script.
        currentWave = waveStart;
        if (PlayerPrefs.GetString("IsNewGame") == "true")
        {
            //Set the variables again, as it is firs new game.
            firstFreindlyFire = true;
            //Detects in what difficulty the game should add player life amount.
            // A difficulty outside 0-2 leaves totalLife at its Inspector value.
            switch (PlayerPrefs.GetInt("Difficulty"))
            {
                //Variables that initialize the difficulty the player is currently at. The more lives the easier the game is, death counter becomes 0 at start
                case 0:
                    totalLife = 4;
                    break;

                case 1:
                    totalLife = 2;
                    break;
                //Hardest difficulty, the player has no extra lives.
                case 2:
                    firstFreindlyFire = false;
                    // With 0 lives the first hit ends the game, and the free friendly-fire hit is
                    // turned off.
                    totalLife = 0;
                    break;
            }
            PlayerPrefs.SetInt("HealthUpgrade", totalLife);

        }

        //If the new setting is not true, aka the player have loaded up an older game, then that game gets loaded instead.
        else if (PlayerPrefs.GetString("IsNewGame") == "false")
        {
            //It is an old game, therfore first friendlly fire hasnt appeared yet, which it wont either.
            firstFreindlyFire = false;
            //Current wave is in the var CurrentWave, in order to load an old game, first the wave has to be loaded to be next up to play. This variables is created in the start of the script.
            currentWave = PlayerPrefs.GetInt("LastLevel");

            //Checks how many players are present in the game, checks the self-created(?) gameobject array called players.
            foreach (GameObject player in players)
            {
                //player array loads in settings based on which level the player Left off ono.
                totalLife = PlayerPrefs.GetInt("HealthUpgrade");
                player.GetComponent<PlayerManager>().magazineCapacity = PlayerPrefs.GetInt("AmmoUpgrade");
                player.GetComponent<PlayerManager>().ammoAmmount = PlayerPrefs.GetInt("AmmoUpgrade");
                player.GetComponent<PlayerManager>().speed = PlayerPrefs.GetFloat("SpeedUpgrade");
                player.GetComponent<PlayerManager>().jumpForce = PlayerPrefs.GetFloat("JumpUpgrade");
                currency = PlayerPrefs.GetInt("Score");
            }
        }
        //Updates the background sound of the game, making sure it loads correctly.
        gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
        //Make the game begin, by inital setting timescale to 1.
        Time.timeScale = 1;

    }
   
    //Update is called once per frame
    void Update()
    {
        //If the player has run out of lives, set the game to paused and load the deadmenu for the player.
        if (totalLife < 0)
        {
            Time.timeScale = 0;
            deadMenu.SetActive(true);
        }

        //Used for escape function. if any player presses escape, the game gets paused.
        if (Input.GetKeyDown("escape"))
        {
            pause();
        }

        //Up the player can restart the current wave the player is at. Shorthand for starting the wave over, if player faces major difficulties.
        if (Input.GetKeyDown("r"))
        {
            Time.timeScale = 1;
            //Fetch the current scene name.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        //If the wave has been completed, allow the player to acces the shop by less down the timeScale. Meaning that the games stops.
        //"Softpauses" the game and ittroduces the shop instead.
        if (WaveDone())
        {
            //update current wave playe player is at to the next one.
            currentWave++;
            Debug.Log(currentWave);
            //set the pickupscollected to 0 again, so the player can complete the level again.
            pickupsCollected = 0;
            //Destroy all occurance of enemies in the current scene.
            KillAllEnemies();
            //The game is stopped, meaning that the player will not lose any time in the shop before they approve and continue further.
            Time.timeScale = 0;
            //Brings up the buyMenu.
            buyMenu.SetActive(true);
            //Set the playerpref from first file this script uses as the current score with the help of currency.
            PlayerPrefs.SetInt("Score", currency);

        }
    }
    //Pause function for the game. Action starts whenever a player presses escape button, makes the game freeze in time for the player.
    public void pause()
    {

        // Unpausing also closes the shop and options, and sets timeScale to 1 even if the shop had
        // paused the game.
        if (!paused)
        {
            paused = true;
            Time.timeScale = 0;
            pauseMenu.SetActive(true);

            
        }
        else
        {
            paused = false;
            Time.timeScale = 1;
            pauseMenu.SetActive(false);
            buyMenu.SetActive(false);
            optionyMenu.SetActive(false);

        }
    }
    //Restart function called whenever the player wants to restart the game during any time
    public void Restart()
    {
        //Startes the scene from the beggining
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    //WaveDone() is used for determining values of when the wave is completed in the game.
    public bool WaveDone()
    {
        if (pickupsCollected >= pickupsGoal)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //Used for victory screen, runs the victory wave in the final boss level.
    public void Win()
    {
        win = true;
        victoryText.enabled = true;
    }
    //quits the game and takes the player to the mainmenu screen.
    public void Quit()
    {
        // The wave saved here is what ContinueGame loads on the next run.
        PlayerPrefs.SetInt("LastLevel", currentWave);
        SceneManager.LoadScene("MAINMENU");
    }
    //Funtion is used for killing all enemies that are prevesent in the current wave.
    public void KillAllEnemies()
    {             

        // Only enemies tagged "Enemy" are removed; dying ones are already tagged "Dead" and are
        // left alone.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject enemy in enemies)
        { 
           Destroy(enemy);
        }
   
    }
    //Below script is used for when the player clicks the corresponding button in the shop menu.

    public void AddAmmo()
    {
        // Buying leaves currency at 0 or more: 120 currency buys ammo and leaves 0.
        if (currency - addBulletCost >= 0)
        {
            currency -= addBulletCost;
            foreach (GameObject player in players)
            {
                player.GetComponent<PlayerManager>().magazineCapacity++;
                player.GetComponent<PlayerManager>().ammoAmmount++;
            }
            // This uses players[0], so the scene must have at least one player.
            PlayerPrefs.SetInt("AmmoUpgrade", players[0].GetComponent<PlayerManager>().magazineCapacity);
            // Each shop button is hidden after one purchase, so an upgrade can be bought only
            // once.
            addBulletButton.SetActive(false);
        }
    }

    public void AddHealth()
    {

        if (currency - addLifeCost >= 0)
        {
            currency -= addLifeCost;
            // Lives are shared across all players, not counted per player.
            totalLife += 1;
            PlayerPrefs.SetInt("HealthUpgrade", totalLife);
            addLifeButton.SetActive(false);
        }
    }

    public void IncreaseSpeed()
    {
        if (currency - increaseSpeedCost >= 0)
        {
            currency -= increaseSpeedCost;
            foreach (GameObject player in players)
            {
                // Each purchase adds 2 to speed, e.g. the starting 8 becomes 10.
                player.GetComponent<PlayerManager>().speed += 2;
            }
            PlayerPrefs.SetFloat("SpeedUpgrade", players[0].GetComponent<PlayerManager>().speed);
            increaseSpeedtButton.SetActive(false);
        }
    }

    public void IncreaseJumpForce()
    {
        if (currency - increaseJumpCost >= 0)
        {
            currency -= increaseJumpCost;
            foreach (GameObject player in players)
            {
                // Each purchase adds 7 to jumpForce, e.g. the starting 33 becomes 40.
                player.GetComponent<PlayerManager>().jumpForce += 7;
            }
            PlayerPrefs.SetFloat("JumpUpgrade", players[0].GetComponent<PlayerManager>().jumpForce);
            increaseJumptButton.SetActive(false);
        }
    }
    //Continue is used for closing the shop menu to prepare for the next wave.
    public void Continue()
    {
        buyMenu.SetActive(false);
        Time.timeScale = 1;
    }
}
