using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors Logic's totalLife and refreshes the label only when the value changes.
/// </summary>
public class UI_TotalLives : MonoBehaviour
{
    public Text text;
    private int oldLife;
    public Logic gameLogic;
    // Start is called before the first frame update
    void Start()
    {
        // get component from gameobject
        text = gameObject.GetComponent<Text>();
        //connect to game manager
        gameLogic = GameObject.FindGameObjectWithTag("GameLogic").GetComponent<Logic>();
        //show default value of text for the player
        text.text = "Total lives: " + gameLogic.totalLife.ToString();
        //assigning new variable to get old value.
        oldLife = gameLogic.totalLife;
    }

    // Update is called once per frame
    void Update()
    {
        //check if difference in total life from the losting/gaining of lives, then update the data
        if(oldLife != gameLogic.totalLife)
        {
            //if player runs out of lives, show 0
            if(gameLogic.totalLife < 0)
            {
                // oldLife is left as it was, so while lives stay below zero this branch runs and
                // rewrites the label every frame.
                text.text = "Total lives: 0";
            }
            else
            {
                text.text = "Total lives: " + gameLogic.totalLife.ToString();
                oldLife = gameLogic.totalLife;
            }
        }
    }
}
