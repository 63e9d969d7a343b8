using UnityEngine;
using UnityEngine.UI;

public class AudioChanger : MonoBehaviour
{
    public AudioSource audioSrc;

    public Slider slider;

    void Start()
    {
        // Get the sound source component and the value of the slider.
        audioSrc = GetComponent<AudioSource>();
        // Setup to let you change the music 
        if(PlayerPrefs.HasKey("MusicVolume"))
        {
            // If there is a saved voulme, let us set the volume based on the last one heard at.
            slider.value = PlayerPrefs.GetFloat("MusicVolume");
        }
        else
        {
            // If there is not check the music, it will start you off with a default vlume
            slider.value = 0.025f;
        }
        audioSrc.volume = slider.value;

    }

    void Update()
    {
        
    }

    // Change the music volume
    public void ChangeVolume()
    {
        audioSrc.volume = slider.value;
        // Saving every change makes the next scene's Start, and Logic's music volume, open at the
        // last value set.
        PlayerPrefs.SetFloat("MusicVolume", slider.value);
    }
}
