/*
 * Keeps a 2D rigidbody moving at the fixed speed velocity.
 */
using UnityEngine;

public class BulletCtrl : MonoBehaviour
{
    public Vector2 speed;
    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = speed;
    }

    void Update()
    {
        // Reapplied every frame, so other forces or collisions change the velocity for one frame
        // at most.
        rb.velocity = speed;
    }
}
