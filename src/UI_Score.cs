using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rewrites the label only when Logic's currency differs from the last shown value, so no string is
/// built on unchanged frames.
/// </summary>
public class UI_Score : MonoBehaviour
{
    public Text text;
    private int oldScore;
    public Logic gameLogic;
    // Start is called before the first frame update

    /*Basic ui display for the total currency the player has, we have a register point
     * for the score/currency in the logic game manager where the current score val is stored. */
    void Start()
    {
        //get the ui component
        text = gameObject.GetComponent<Text>();
        //connect to the game manager
        gameLogic = GameObject.FindGameObjectWithTag("GameLogic").GetComponent<Logic>();
        //get the last score value as a new variable so its held until its changed
        oldScore = gameLogic.currency;
        //show the score from the start, as a continued game may have one
        text.text = "Score: " + gameLogic.currency.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        //check if the store is differenet from the score we've gathered then, update ui text.
        if(oldScore != gameLogic.currency)
        {
            text.text = "Score: " + gameLogic.currency.ToString();
            oldScore = gameLogic.currency;
        }
    }
}
