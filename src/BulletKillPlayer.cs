using UnityEngine;

public class BulletKillPlayer : MonoBehaviour
{
    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Bullet is only made for killing the player, therefore destroyed the bullet after any collision.
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger contact at all destroys this bullet, whatever its tag.
        DestroyBullet();
    }
    //Function to destroy the bullet after collision has occured.
    private void DestroyBullet()
    {
        Destroy(gameObject);
    }
}
