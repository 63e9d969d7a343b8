using UnityEngine;

public class Trophy_pickup : MonoBehaviour
{
    public Logic gameLogic;
    bool pickedUp;

    //Link to game manager by gameObject tag and make sure the colision for the trophy pickup is a trigger.
    private void Start()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameLogic").GetComponent<Logic>();
        // A trigger collider makes OnTriggerEnter2D fire instead of a physical collision. The
        // object must carry a BoxCollider2D.
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        /*if it collides with somethiong with player tag and it hasnt been picked up, then a win condition is caled from the game manager
        /so the pickup does not have to do massive calls to other classes, then the game object gets destroyed*/
        if (other.CompareTag("Player"))
        {
            // Destroy takes effect only at the end of the frame, so this flag stops a second
            // Player contact in the same frame from winning twice.
            if (!pickedUp)
            {
                gameLogic.Win();
                gameLogic.KillAllEnemies();
                Destroy(gameObject);
            }
            pickedUp = true;
        }
    }
}
