using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode makes Update run in the editor as well, where gameLogic may be unassigned.
/// </summary>
[ExecuteInEditMode]
public class ProgressBar : MonoBehaviour
{
    //Public veriable for budded between 20 and 30 and past pickupMax
    public int maximum = 30;
    //current value
    public int current;
    //mask
    public Image mask;
    //Determining in what situation the progressBar should fill a text, will remain the same in the boss mode.
    public Logic gameLogic;
    //Used to make the progress bar target the boss and stick onto the boss object.
    public ZombieBoss boss;
    //Target between the boss.
    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        //Sets the maximum goal of which level or mode the character is at.
        maximum = gameLogic.pickupsGoal;
    }
    /// <summary>
    /// In wave 5 the bar stops taking pickups and follows the target instead, at 5 units per
    /// second.
    /// </summary>
    void Update()
    {
        //Regular mode of the game, if the level is in any other stage then 5.
        if (gameLogic.currentWave != 5)
        {
            //update progress bar as the current state is still being played.
            current = gameLogic.pickupsCollected;
        }
        //final boss level, where the bar is moved to the target instead of being filled up with "character collected pickups".
        else
        {
            //moves towards target
            transform.position = Vector2.MoveTowards(transform.position, target.transform.position, 5 * Time.deltaTime);
        }
        //Thw max value for the progress bar to degress hsteadily too instead of all at once.
        GetCurrentFill();
    }

    //fetch the correct value from gameLogic and used it to get the current fill of the progress, "curent / maximum". If where 50/100, it would result in 0,5.
    void GetCurrentFill()
    {
        //Calculates the curent / maximum and stores it in var fillAmount, witt fillAmaount being 1 = 100% with fill.
        float fillAmount = (float)current / maximum;
        //sets thebar to full with the fillAmount run on it. Makes the bar full from 0 to 100%. 0,5 = 50% filled (if t was 0,4 = 40% and 5, and 0,6 = %60 and 6)
        mask.fillAmount = fillAmount;
    } 
}
