using UnityEngine;

//Ther used script for killing normal enemies and bosses. Currently not in use.

public class BulletKillZombie : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
