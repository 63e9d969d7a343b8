using UnityEngine.Audio;
using UnityEngine;

//* Vill ha ett Array i sound class med all sound. Vill att man ska kunna levlla volymer och pitch aswell som att flera ljud ska kunna spelas samtidigt.
//*Sätter funktionen serializable som betyder at alla funktioner/variabler i script ska kunna användas av editor.



[System.Serializable]
public class Sounds
{ 
    //* Algoritm för var [SerializeField] ska sättas in i adderar en variabel i inspector som kan ändra variabler:
    //*Skriv <typ av variabel (= string, int etc.)> < namn av variabel>
    public string name;

    //*variabler som ska ändras, är inte deklarerat en typ av variabel men defineras i algoritmen ovan. Sätter <name of var> = <value depending on type of variable>
    public AudioClip clip;
    //*Ser till att du bara kan ändra värden mellan 0,1 och 1, inom defined range.
    [Range(0f,1f)]
    public float volume;
    /// <summary>
    /// Pitch is limited to 0.1 and above, because a pitch of 0 gives no sound.
    /// </summary>
    [Range(.1f, 3f)]
    public float pitch;
    //*Addar en checkmark i editor om ljudet ska loopas.
    public bool loop;
    //* Hide in inspecotr som parameter, så bara kan komma åt variablen från script.
    [HideInInspector]
    //* Skapar en component som säger vad som är sound sourcen. AudioSource med name source.
    public AudioSource source;
}
