using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowAmmo : MonoBehaviour
{
    public PlayerManager player;
    public Text ammoText;

    // unlike the score, the ammo is not being called every update, only per shot fired/updated.
// to make it run per shot, we register a point on the playermanager this get called per shoq
    void Start()
    {
        ammoText = GetComponent<Text>();
    }

    /// <summary>
    /// Called from outside rather than every frame. A player object named exactly "Player1" gets
    /// the P1 label, and any other name is shown as P2.
    /// </summary>
    public void UpdateAmmo()
    {
        //one branch per player in co op
        if (player.name == "Player1")
        {
            ammoText.text = "P1 Ammo: " + player.ammoAmmount.ToString();
        }
        else
        {
            ammoText.text = "P2 Ammo: " + player.ammoAmmount.ToString();
        }
    }

}
