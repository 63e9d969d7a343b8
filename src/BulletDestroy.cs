using UnityEngine;

//Script used for destroying bullets after a certain time.

public class BulletDestroy : MonoBehaviour
{
    //Publics
    public float delay;

    /// <summary>
    /// A delay of zero destroys the bullet at the end of its first frame.
    /// </summary>
    void Start()
    {
        //Remove the bullet after x seconds passed.
        Destroy(gameObject, delay);
       
    }
    //Delete the bullet when the bullet collies with any object(besides other bullets).
    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Bullets pass through one another; anything else without the Bullet tag ends this one.
        if(!collision.CompareTag("Bullet"))
        {
            DestroyBullet();
        }
    }
   
    //Method for destroying the bullet.
    private void DestroyBullet()
    {

        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
