using UnityEngine;

//Deprecated script used for deleting bullet if it collided with an enemy object.
public class DestryBulletCollider : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// This handler is empty, so collisions with this object do nothing.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
}
