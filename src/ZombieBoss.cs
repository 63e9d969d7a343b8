/*
 * A boss enemy whose life is set from the saved difficulty. It slides toward a fixed marker and
 * copies its life to the scene's progress bar every frame.
 */
using UnityEngine;

public class ZombieBoss : EnemyMain
{
    public int speed = 1;
    public Transform target;
    public ProgressBar progressBar;

    protected override void Start()
    {
        //set difficulty
        switch (PlayerPrefs.GetInt("Difficulty"))
        {
            // Difficulty 0, 1 and 2 give 100, 150 and 200 life; any other value leaves life
            // unchanged.
            case 0:
                life = 100;
                break;
            case 1:
                life = 150;
                break;
            case 2:
                life = 200;
                break;
        }
        //define the end position of were the boss must stay
        target = GameObject.Find("BossPosLeft").GetComponent<Transform>();
        base.Start();

        //show boss hp
        progressBar = GameObject.Find("Canvas").GetComponentInChildren<ProgressBar>();
        // Current and maximum both start at the same life, so the bar begins at its full value.
        progressBar.current = life;
        progressBar.maximum = life;
    }

    protected override void Update()
    {
        //slide towards the mark
        if (Vector2.Distance(transform.position, target.position) > 1.0f)
        {
            // Movement stops once it is within 1 unit of the marker, at speed units per second.
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
        progressBar.current = life;
        base.Update();
    }
}
