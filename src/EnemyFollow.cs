using UnityEngine;

//The script is used for making the enemy object follow the player around.
public class EnemyFollow : MonoBehaviour
{
    /// <summary>
    /// Units per second; set to 0 when the enemy dies.
    /// </summary>
    public float speed;
    //The increase in speed. is used with the ZombieLevel 2 prefab.
    public float speederUpper;
    //Used for updating if the character is on ground or not.
    public bool grounded;
    //Circle used for ground detection.
    public int groundCheckRadius = 1;
    //A variable in use for determining which wave level is being played, moves forward whenever a level is completed. not in use.
    [HideInInspector]
    public int waveChecker = 1;
    //The target the character will follow.
    private Transform target;
    /// <summary>
    /// Spawner is looked up in Start but not read anywhere in the code shown.
    /// </summary>
    private Spawner spawner;
    void Start()
    {
        //Search for the "player" tag object in the scene and adds it to the follwoing Transform parameter.
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        
        //Initialize the spawner object.
        spawner = FindObjectOfType<Spawner>();
        
        
    }
    // Update is called once per frame
    void Update()
    {
        //checks if target is not equal to null, or if the distance is alright for following the player. Following is done with the help of Vector2.MoveTowards(), 1st perameter target, 2nd destination, 3rd update speed.

        //The code for the actual movement and following based on distance.
        //Function checks that target vector2 is not empty, and if the current object comes too close. If it does, the character stops instead.
        if (target != null && Vector2.Distance(transform.position, target.position) > 1)
        {
            //Actual movement of the character.
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }

    }
}
