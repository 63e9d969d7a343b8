/*
 * Shows the current wave in a UI text. Each frame it reads the wave from the first Spawner found
 * in the scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class WaveCounter : MonoBehaviour
{
    public Text waveCheckerText;
    Spawner spawner;

    void Start()
    {
        waveCheckerText.text = "wave 1";
        spawner = GameObject.FindObjectOfType<Spawner>();
    }

    // Update is called once per frame
    void Update()
    {
        waveCheckerText.text = "wave " + spawner.currentWave.ToString();
    }
}
