using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
//Script for the player character. Made this into a seperate script instead of using fixed ones, as it was not implicitly used by default.
public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Only Move reads this smoothing time; Update sets velocity directly.
    /// </summary>
    [Range(0, .3f)] [SerializeField] private float movementSmoothing = .05f;

    //Componenets used for the character
    private Animator anim;
    private Rigidbody2D rb;
    //Check if character is on ground.
    public Transform groundCheckPoint;
    //point on the character for the ground the character is currenlty at.
    public LayerMask groundLayer;


    //Speed for the character ever second.
    public float speed = 3;
    //Force for the jump function.
    public float jumpForce = 25;

    //Values for speed and other calculations are in the Vector3 and Transforms of the game.
    public Vector3 playerVelocity = Vector3.zero;

    //bullets being used to drag.
    public GameObject bulletLeft;
    public GameObject bulletRight;
    //Angle for the bullet to be fired at, works for both left and right side of character.
    public Transform firePosRight;
    public Transform firePosLeft;
    //Gamelogic object.
    public Logic gameLogic;

    //Check if the character is currently grounded
    public float groundCheckRadius;
    /// <summary>
    /// The jump and fire checks depend on this ground check.
    /// </summary>
    private bool grounded;



    //invincibility values
    //Check if character is invincible or not
    public bool invincible;


    //Buttons used for controlls.
    public string fireButton = ",";
    /// <summary>
    /// These are key names for Input.GetKey, so they must be valid Unity key names.
    /// </summary>
    public string hoppa = "up";
    public string höger = "right";
    public string vänster = "left";

    //Amount of bullets guns can hold before reload.
    public int magazineCapacity = 3;
    //Amount of bullets, this is used for when the gun is empty, kept between fully loaded and not loaded.
    public int ammoAmmount = 3;
    //How long the guns takes to reload the magazines.
    public int reloadTime = 3;

    //Condition used for when the gun is reloading, sets to true if it is.
    private bool reloading;

    //Text variable for reload text displayed above character.
    public TextMeshPro reloadText;
    //Text variable for invincible text displayed above character
    public TextMeshPro invincibleText;
    //Displays the current ammount of bullesta available above the character

    public UI_ShowAmmo showAmmoText;

    // Start is called before the first frame update
    void Start()
    {
        //Add reference to animation controller in the scene, stores the object in the anim Var.
        anim = GetComponent<Animator>();
        //Holds the rigidbody 2d used for physics calculating. Adds thr reference to the variable first then.
        rb = GetComponent<Rigidbody2D>();

        //Returns a reference to where the child gameobject with th corresponding name is located in the scene.
        firePosRight = transform.Find("FirePosRight");
        firePosLeft = transform.Find("FirePosLeft");

        //Returns a reference to the text component in the children of the character.
        reloadText = gameObject.GetComponentInChildren<TextMeshPro>();

        //Sets the amount of bullet, this is done in the start of the script, otherwise it wont be saved in the.
        ammoAmmount = magazineCapacity;
       
    }
    // Update is called once per frame
    void Update()
    {
        //Keeps track of when character dies, to update the playerMAnager file.
        isDead();


        //Updates the characterage, if the character is above ground.
        grounded = Physics2D.OverlapCircle(groundCheckPoint.position, groundCheckRadius, groundLayer);
        // With both direction keys held, the right key wins because it is checked second.
        if (Input.GetKey(vänster))
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
        }

        if (Input.GetKey(höger))
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }

        if (Input.GetKeyDown(hoppa) && grounded)
        {
            // A jump replaces the whole velocity, so horizontal speed is 0 for that frame.
            rb.velocity = Vector2.up * jumpForce;
        }
        // Firing is only possible on the ground, and needs the magazine not to be refilling.
        if (Input.GetKeyDown(fireButton) && grounded && !reloading)
        {
            Fire();

            // The reload starts right after the last shot, not on the next key press.
            if (ammoAmmount <= 0)
            {
                StartCoroutine(Reload());
            }
        }
        // After a win the player stays invincible; nothing shown ever turns it back off.
        if(gameLogic.win)
        {
            invincible = true;
        }
        if (invincible)
        {
            invincibleText.enabled = true;
        }
        else
        {
            invincibleText.enabled = false;
        }

    }
    //Has the back end code for instantiating a bullet in the prefab folder.
    private void Fire()
    {
        //instantiate makes sure that a gameObject gets added on runtime, by adding a prefab
        Instantiate(bulletRight, firePosRight.position, Quaternion.identity); //quarternion is just rotation
        // Each shot spends one ammo but fires one bullet in each direction.
        Instantiate(bulletLeft, firePosLeft.position, Quaternion.identity);
        ammoAmmount--;

        //Update ammo amoutn, that is displayed to the player.
        showAmmoText.UpdateAmmo();
    }
    //Whenever the player has ran out of magazines / ammo this script is called. Calls the couritine reload.

    //The code used for reloading the ammunition, refills the magazine after the reload time.
    IEnumerator Reload()
    {

        reloading = true;
        //Enables the pro text/ Turns on the text.
        reloadText.enabled = true;

        //yield return new WaitForSeconds(reloadTime), expects float buts its a int.
        yield return new WaitForSeconds(reloadTime);
        ammoAmmount = magazineCapacity;
        //Disables the pro text /makes the text disappear.
        reloadText.enabled = false;
        reloading = false;
        showAmmoText.UpdateAmmo();
    }
    //Function keeeps track when the player is dead, makes the player has laydown on the ground whenever this happens.
    private void isDead()
    {
        // This catches exactly -1 and moves it to -2, so the death pose is applied only once.
        if (gameLogic.totalLife == -1)
        {
            gameObject.transform.Rotate(new Vector3(0, 0, 90));
            Time.timeScale = 0;
            gameLogic.totalLife -= 1;
        }
    }


    //Physics based movement with smoothing.
    public void Move(float move, bool crouch, bool jump)
    {
        //Only move the player while it is on the ground.
        if (grounded)
        {
            //Calculate the wanted velocity and then move accordingaly.
            Vector3 targetVelocity = new Vector2(move * 10f, rb.velocity.y);
            // Horizontal speed is move times 10; vertical speed is kept.
            rb.velocity = Vector3.SmoothDamp(rb.velocity, targetVelocity, ref playerVelocity, movementSmoothing);

        }
        //jump
        if (grounded & jump)
        {
            //Makes sure the player cant just spam jump, quite a solid way of doing it.
            grounded = false;
            rb.AddForce(new Vector2(0f, jumpForce));
        }
    }

    //Instatiates the collider for the player.
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //Ifo the character collides with a enemy / bullet / boss of any type, check if condition is met.
        if (collision.CompareTag("Enemy") || collision.CompareTag("Bullet") || collision.CompareTag("Boss"))
        {
            //Checks if the bullet is allowed to kill, or the union between all character collision.
            if (collision.CompareTag("Bullet"))
            {
                //Activates if this is the first time the character was hit by friendly fire.
                if (gameLogic.firstFreindlyFire && !invincible)
                {
                    //Sets the first firedly fire to false as it has now happened.
                    gameLogic.firstFreindlyFire = false;
                    //Adds one more life so the first friendly fire does not cost a life.
                    gameLogic.totalLife += 1;
                    //Startes firstFriendlyFire() method.
                    StartCoroutine(FirstFriendlyFire());
                }
            }
            //Checks if the character is invincible at first.
            if (!invincible)
            {
                //Update the character data.
                StartCoroutine(LoseLife());
            }
        }
    }
    //Function used for setting values of character when the player dies.
    private IEnumerator LoseLife()
    {
        //Updates gameobject rotation angles to 0. instead of standing up, we lay the character down for a sec or two if revive happens.
   
        gameObject.transform.Rotate(new Vector3(0, 0, 90));
        // Turning off simulation freezes the body and stops further hits for the first second.
        rb.simulated = false;
        //Update the player Score, which loses 1 life from players amount.
        gameLogic.totalLife -= 1;
        //Makes the player invincible for a couple of seconds.
        invincible = true;
        //pause of 1 sec.
        yield return new WaitForSeconds(1f);
        //Updates angle back to normal so the player can stand up and continue activity.
        gameObject.transform.Rotate(new Vector3(0, 0, -90));
        rb.simulated = true;
        //Pause of 2 sec.
        yield return new WaitForSeconds(2f);
        //Updates back all the values.
        rb.simulated = true;

        // Invincibility covers the whole 3 seconds, 1 lying down and 2 standing.
        invincible = false;
    }

    //Shows the first friendly fire message for a few seconds.
    private IEnumerator FirstFriendlyFire()
    {
        //Activates a gameObject in the hierarchy.
        gameLogic.firstFriendlyFireText.SetActive(true);
        //Pause of five seconds before continuing with the rest.
        yield return new WaitForSeconds(5f);
        //Deactivates a gameobject in the hierarcky.
        gameLogic.firstFriendlyFireText.SetActive(false);
    }
}
