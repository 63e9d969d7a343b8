using UnityEngine.Audio;
using UnityEngine;
using System;

public class AudioManager : MonoBehaviour
{
    //* Instance for calling audio from other scripts
    public static AudioManager instance;
    public Sounds[] sounds;

    /// <summary>
    /// Only the first AudioManager survives; a later copy destroys its own object and returns
    /// before building any sources, so sounds are never set up twice.
    /// </summary>
    void Awake()
    {
        //*Om instance == null, instance = this. Else, destory(this)
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        //* När du byter scen, gör inte destroy på object
        DontDestroyOnLoad(gameObject);
        // Each entry gets its own AudioSource on this object, so several sounds can play at the
        // same time.
        foreach (Sounds s in sounds)
        {
            //* Sätter sources till sig själv
            s.source = gameObject.AddComponent<AudioSource>();
            //*source.clip == s.clip etc. Bara kopiering.
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }
    //* Play fungerar så här: foreach(Sounds s in sounds){ if (s.name = name){s.sources.play()}}
    public void Play(string name)
    {
        // Array.Find returns the first match, so a duplicate name means the later entry can never
        // be played by name.
        Sounds s = Array.Find(sounds, sound => sound.name == name);
        //* Om s inte finns skriv Warning med 
        if (s == null)
        {
            // An unknown name only logs a warning and plays nothing.
            Debug.LogWarning("Sound: " + name + " finns inte!");
            return;
        }
        //* Om s finns, starta ljudet
        s.source.Play();
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
