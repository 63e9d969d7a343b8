using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//A script that hold main functions and variables for all different enemies.
public class EnemyMain : MonoBehaviour
{
    //The object that holds all the shared gameLogic.

    public Logic gameLogic;
    public GameObject pickUp;
    //Holds functionality for the object following the player.
    public EnemyFollow enemyFollow;
    /// <summary>
    /// This is assigned in Start but not read anywhere shown.
    /// </summary>
    public Rigidbody2D rbody;
    //Current wave, used for holding functionality and level semi-updated.
    public int currentWave;
    //Speed value for holding the original speed value.
    public float originalSpeed;
    //Life value, how many bullets does the enemy need to take before dying.
    public int life = 1;
    //The tag for the bullets that kills the enemeies.
    public string compareTag = "Bullet";
    //Sets the tag the bullet needs to fulfill to be able to kill the certain enemy object.
    protected virtual void Start()
    {
        //Gets a componenmt and sets the value to the values the Script EnemyFollow holds.
        enemyFollow = gameObject.GetComponent<EnemyFollow>();
        //Initial this to , The bullets the characters are meant to kill.
        compareTag = "Bullet";
        //Looks for the logic (named GameLogic) object and adds to the variable under Logic type.
        gameLogic = GameObject.FindGameObjectWithTag("GameLogic").GetComponent<Logic>();
        //Sets the current wave tha the player is currently at.
        currentWave = gameLogic.currentWave;
        //Inital value the characters speed currently is at, used in the Dead method later on.
        originalSpeed = enemyFollow.speed;
        //Initils the Rigidbody2D
        rbody = GetComponent<Rigidbody2D>();
    }
    //Update() gets called on every frame.
    protected virtual void Update()
    {
        //If the characters life hits 0 or below and it is not dead yet, start the Dead() method, and lowers the live by 1.
        if (life <= 0 && !gameObject.CompareTag("Dead"))
        {
            // A life of 2 needs two bullet hits before this runs.
            StartCoroutine(Dead());
            life--;
        }
        //If the caracters tsgs is sey to dead, then stope the character to wlak towards the player by setting the speed to 0.
        if (gameObject.tag == "Dead")
        {
           
            //Stop character to move towards player by setting its speed to 0.
            enemyFollow.speed = 0;
        }
    }
    //Dead() used for setting values for the character when they have been killed. Also it is used for instatiation of the pickup object.
    private IEnumerator Dead()
    {
    
        //Instanciates the pickup object.
        Instantiate(pickUp, new Vector3(gameObject.transform.position.x, (gameObject.transform.position.y - gameObject.transform.localScale.y / 3) ,0), Quaternion.identity);
        //Updates the enemy tage to  dead
        gameObject.tag = "Dead";
        //Updates the layer that the object is present in, as you no longer want the "dead" character to collides with any objects.
        gameObject.layer = 13;
     
        //Sets the speed to 0, as in order to stop the constant following by of the charcter to the player.
        enemyFollow.speed = 0;
        //Updates the rotation of the character, makes the character look dead by laying down on its side.
        gameObject.transform.Rotate(new Vector3(0, 0, 90));
     
        // The body stays visible lying down for 3 seconds before it is removed.
        yield return new WaitForSeconds(3);
        
        //destory the character after 3 seconds.
        Destroy(gameObject);  
    }
    //OnTriggerEnter2D is a critical fucntion, it decides what collider can hit what object.
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //If the bullet was named Bullet, then lower the character live by -1
        if(collision.CompareTag(compareTag))
        {
            // Every hit lowers life, even after it has reached 0, so extra hits on a dead enemy
            // push it further below zero.
            life--;
        }
    }
}
