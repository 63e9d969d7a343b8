/*
 * A small enemy that picks its direction toward the player once, at spawn. It then runs along x
 * and loses life on touching the player.
 */
using UnityEngine;

public class ZombieMini : EnemyMain
{
    public int speed = 10;
    GameObject player;

    protected override void Start()
    {
        base.Start();
        //find player and follow on the x axis only;
        player = GameObject.FindGameObjectWithTag("Player");
        if (player.transform.position.x < gameObject.transform.position.x)
        {
            // A negative speed sends it left, and it never turns around after Start.
            speed *= -1;
        }

    }
    protected override void Update()
    {
        base.Update();
        rbody.velocity = new Vector2(speed, rbody.velocity.y);
        if (life <= 0)
        {
            speed = 0;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            life--;
        }
    }
}
