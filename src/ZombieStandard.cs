using UnityEngine;

public class ZombieStandard : EnemyMain
{
    // holds the speed so that we can restart the speed back when we use slow abilities
    protected override void Start()
    {
        originalSpeed = enemyFollow.speed;
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        // currentWave advances by one per frame, so a jump of several waves restores the original
        // speed on each frame until it catches up.
        if (currentWave != gameLogic.currentWave)
        {
            ResetStats();
            currentWave++;
        }
    }
    void ResetStats()
    {
        enemyFollow.speed = originalSpeed;
    }
}
