using UnityEngine;

//Script not used. used to determine if the option menu should open up. Switched out in first switch with ondemand
//open via a button (method).
public class OptionButton : MonoBehaviour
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
