using UnityEngine;

public class ZombieHelmet : EnemyMain
{
    Rigidbody2D helmet;
    protected override void Start()
    { 
        // get the first child gameobject inside of this gameobject
        helmet = gameObject.transform.GetChild(0).GetComponent<Rigidbody2D>();
        base.Start();
    }
    /// <summary>
    /// Awake runs before Start, so life is already 3 when the base setup runs.
    /// </summary>
    private void Awake()
    {
        life = 3;
    }
    protected override void Update()
    {
        //when there is just 1 life left, set rigidbody of this object to real, this makes it fall to the ground or apply gravity
        if (life == 1)
        {
            // The helmet must be the first child and carry a Rigidbody2D. It is switched on when
            // life drops to 1 and stays on.
            helmet.simulated = true;
        }
        base.Update();
    }
}
