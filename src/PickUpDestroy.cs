using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

//Script used for creating the first pick up object and the scoring system that comes with it.
public class PickUpDestroy : MonoBehaviour
{
    //Variables used for calling other part of the script.
    public Logic gameLogic;
    /// <summary>
    /// Both the points given and the seconds left: 5 at first, falling by 1 each second.
    /// </summary>
    private int score = 5;
    public TextMeshPro text;
    private bool pickedUp;

    //Start is called before the first frame update
    void Start()
    {
        //Finds the gamelogic object in the scene and stores it in gameLogic.
        gameLogic = GameObject.FindGameObjectWithTag("GameLogic").GetComponent<Logic>();
        //returns the component in next child, (text), naming it getcomponentinChild<> -> field = gameobject.getcomponentinchild<>;
        text = gameObject.GetComponentInChildren<TextMeshPro>();
        text.text = score.ToString();
        StartCoroutine(TextCountDown());
        // The collider is made a trigger here, so OnTriggerEnter2D fires no matter how the prefab
        // is set up.
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }
    //whenever the object that script is hooked onto is touched by a the tag "player", it will trigger.
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            //! = not, if its tag is player, check if its not picked up yet, if it isnt picked up, Pickup++;
            if (!pickedUp)
            {
                gameLogic.pickupsCollected++;
                // Collecting early pays more: taken after 2 seconds it gives 3.
                gameLogic.currency += score;
                Destroy(gameObject);
            }
            pickedUp = true;
        }
    }
    //IEnumerator =  something that can pause execution and return controll to unity but then continue when we are next called.
    private IEnumerator TextCountDown()
    {
        // The count stops at 0, so the pickup disappears about 5 seconds after spawning.
        while (score > 0)
        {
            yield return new WaitForSeconds(1);
            score--;
            text.text = score.ToString();
        }
        Destroy(gameObject);
    }
}
