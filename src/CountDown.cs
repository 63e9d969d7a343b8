using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//A countdown script used in the shop window, the countdown is used to make the window disappear after a countertime and to keep the game running.
public class CountDown : MonoBehaviour
{
    //A UI text that displays the text
    public Text countdownText;
    //When the script is first called code in start() is activated.
    void Start()
    {
        countdownText.enabled = true;

        // The coroutine is started and stopped by its name string, so renaming DoCountDown breaks
        // both calls without a compile error.
        StartCoroutine("DoCountDown");
    }
    // Update is called once per frame
    void Update()
    {
        countdownText.text = "Wave coming in  " + timeLeft.ToString();

        // The loop itself never stops, so Update has to halt it once timeLeft reaches 0.
        if (timeLeft <= 0)
        {
            //The condition it needs to fulfill before the countdown and the text above disappears.
            StopCoroutine("DoCountDown");
            countdownText.enabled = false;
        }
    }
    //The function that does the actual counting from 5 to 0
    internal IEnumerator DoCountDown()
    {
        //Time left for the countdown to end before the shop window is desapeared and another wave is loaded
        //Loops gets activated, 
        while (true)
        {
            //after 1 sec, decrease the value of timeLeft so the counetermoves one step forward.
            yield return new WaitForSeconds(1);

            timeLeft--;
        }
    }
  
    /// <summary>
    /// Counting starts from this value, one step per second: 5 gives about five seconds.
    /// </summary>
    public int timeLeft = 5;
}
