using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each spawner object runs this on its own, and its tag (SpawnerLeft or SpawnerRight) gives its
/// side. Normal waves run until Logic reports wave 5, then the boss fight takes over.
/// </summary>
public class Spawner : MonoBehaviour
{
    public List<GameObject> enemyList;
    private GameObject enemy;
    public Vector3 spawnValues;
    public Transform spawnPos;
    public Logic gameLogic;
    public int hazardCount;
    public float spawnWait;
    public float startWait;
    public float waveWait;
    private int chooseEnemyType;
    private Coroutine lastCoroutine;
    public int currentWave = 1;

    private void Start()
    {
        //Create link with the game manager(where the registered lists are gathered) 
        gameLogic = GameObject.FindGameObjectWithTag("GameLogic").GetComponent<Logic>();
        // The shared list must hold at least four prefabs. Indexes 0 to 2 are regular enemies
        // picked per wave, and index 3 is the boss.
        enemyList = gameLogic.enemyList;
        //Check what wave thr player is
        currentWave = gameLogic.currentWave;
        //Where are we checking
        spawnPos = GetComponent<Transform>();
        //How many hazards are we spawing per set
        hazardCount = UnityEngine.Random.Range(1, 4);
        // Started once here, and it chains into BossFight itself when the normal waves end.
        lastCoroutine = StartCoroutine(SpawnWaves());
    }

    private void Update()
    {
        //check for the game manager what wave the player is
        currentWave = gameLogic.currentWave;
    }
    IEnumerator SpawnWaves()
    {
        //Here a waiting time is set so the enemies dont come all at once
        yield return new WaitForSeconds(startWait);
        //every normal wave
        while (currentWave != 5)
        {
            // currentWave is refreshed from Logic in Update and again after each wait, so a wave
            // change takes effect on the next spawn.
            chooseEnemy(currentWave);
            if (enemy != null)
            {
                //Instantiate the chosen the object on the bounderies we set on the Vector3, make sure there is an Instantiate to spawn more or less
                GameObject obj = Instantiate(enemy, new Vector3(spawnPos.position.x, spawnPos.position.y, 0), Quaternion.identity);
                // Enemies from the right side are turned 180 degrees around Y so they face the
                // other way.
                if (gameObject.CompareTag("SpawnerRight"))
                {
                    obj.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }

                //spawn random values from 2 to 6 sec, it will wait until it instantiates the object, we can use yield return null for continous spawn
                spawnWait = UnityEngine.Random.Range(2, 6);
                // Integer Random.Range excludes the upper bound, so the wait is 2, 3, 4 or 5 whole
                // seconds.
                yield return new WaitForSeconds(spawnWait);
                if(currentWave != gameLogic.currentWave)
                {
                    currentWave = gameLogic.currentWave;
                }
            }
            else
            {
                // A null pick ends the normal waves at once and starts the boss fight.
                break;
            }
        }
        StartCoroutine(BossFight());
    }

    /// <summary>
    /// Rolls 1 to 100 and picks a prefab index by divisibility, and the order of the checks decides
    /// overlaps. For wave 2, a roll of 35 is divisible by neither 2 nor 3, so index 1 is chosen.
    /// </summary>
    private void chooseEnemy(int wave)
    {
        chooseEnemyType = UnityEngine.Random.Range(1, 101);
        switch (wave)
        {
            case 1:
                enemy = enemyList.ElementAt(0);
                break;

            case 2:
                if (chooseEnemyType % 2 == 0 || chooseEnemyType % 3 == 0)
                {
                    enemy = enemyList.ElementAt(0);
                    break;
                }
                else
                {
                    enemy = enemyList.ElementAt(1);
                    break;
                }

            // Rolls divisible by none of 2, 3, 5 or 7, such as 11 or 13, set nothing, so the
            // previous pick is spawned again.
            case 3:
                if (chooseEnemyType % 2 == 0)
                {
                    enemy = enemyList.ElementAt(0);
                    break;
                }
                else if (chooseEnemyType % 3 == 0)
                {
                    enemy = enemyList.ElementAt(1);
                    break;
                }
                else if(chooseEnemyType % 5 == 0 || chooseEnemyType % 7 == 0)
                {
                    enemy = enemyList.ElementAt(2);
                    break;
                }
                break;

            // A roll of 12 matches the check for 3 first and gives index 0. Even rolls not caught
            // earlier, like 2 or 10, also fall back to index 0.
            case 4:
                if (chooseEnemyType % 3 == 0)
                {
                    enemy = enemyList.ElementAt(0);
                    break;
                }
                else if (chooseEnemyType % 4 == 0)
                {
                    enemy = enemyList.ElementAt(1);
                    break;
                }
                else if(chooseEnemyType % 2 != 0)
                {
                    enemy = enemyList.ElementAt(2);
                    break;
                }
                else
                {
                    enemy = enemyList.ElementAt(0);
                    break;
                }
            // Waves 5 and above use index 0.
            default:
                enemy = enemyList.ElementAt(0);
                break;
        }
    }

    /// <summary>
    /// Only the SpawnerLeft instance creates the boss; other instances end here. While the boss
    /// exists, a wave 4 pick spawns every 3 to 5 seconds from a random side. Once the boss is gone,
    /// the remaining enemies are cleared after a second.
    /// </summary>
    IEnumerator BossFight()
    {
        enemy = null;
        gameLogic.KillAllEnemies();
        GameObject boss = null;
        var cointoss = 0;
        Transform spawner = null;
        // For the three prefab names matched below, this object is set as pickUp on the chosen
        // prefab before spawning. Other names spawn unchanged.
        GameObject emptyObject = GameObject.Find("EmptyObject");
        if (gameObject.CompareTag("SpawnerLeft"))
        {
            boss = Instantiate(enemyList.ElementAt(3), new Vector3(spawnPos.position.x, spawnPos.position.y, 0), Quaternion.identity);
        }
        else
        {
            yield break;
        }
        // Five seconds pass between the boss appearing and the first extra enemy.
        yield return new WaitForSeconds(5f);
        //every boss fight wave
        while (boss != null)
        {
            spawnWait = UnityEngine.Random.Range(3, 6);
            // Even rolls spawn from the left spawner, odd rolls from the right.
            cointoss = UnityEngine.Random.Range(1,101);
            chooseEnemy(4);
            if (enemy != null)
            {
                switch (enemy.name)
                {
                    case "ZombieStandard":
                        enemy.GetComponent<ZombieStandard>().pickUp = emptyObject;
                        break;
                    case "ZombieHelmet":
                        enemy.GetComponent<ZombieHelmet>().pickUp = emptyObject;
                        break;
                    case "ZombieMini":
                        enemy.GetComponent<ZombieMini>().pickUp = emptyObject;
                        break;
                }
                if (cointoss % 2 == 0)
                {
                    spawner = GameObject.FindGameObjectWithTag("SpawnerLeft").GetComponent<Transform>();
                    
                }
                else
                {
                    spawner = GameObject.FindGameObjectWithTag("SpawnerRight").GetComponent<Transform>();
                }

                //Instantiate the chosen object at the position of the randomly picked spawner
                GameObject obj = Instantiate(enemy, spawner.position, Quaternion.identity);
                if (spawner.CompareTag("SpawnerRight"))
                {
                    obj.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
            }
            //spawn random values from 3 to 6 sec, it will wait until it instantiates the object, we can use yield return null for continous spawn
                yield return new WaitForSeconds(spawnWait);
        }
        yield return new WaitForSeconds(1f);
        gameLogic.KillAllEnemies();
    }

}
