/*
 * Runs an opening cut scene, then spawns a wave of enemy robots at random spawn points.
 * HandlerCutScene hides the live environment and traffic, activates the group2Objects after
 * group2ActiveTime, and after cutSceneLength more calls ManageEnemies, closes the cut scene and
 * restores the scene. ManageEnemies first picks positions, then instantiates one enemyPrefab per
 * picked position, and the chosen count goes out through the static SetEnemiesToKill event.
 */
using System;
using System.Collections;
using UnityEngine;

public class RobotBattleHandler : MonoBehaviour
{
    public delegate void EnemiesCount(int count);
    public static event EnemiesCount SetEnemiesToKill;

    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;

    public GameObject enemyPrefab;
    public GameObject[] spawnPositions;
    public int minimumEnemiesToSpawn;
    public int maximumEnemiesToSpawn;
    /// <summary>
    /// Spawn indices used by the previous wave; only the first lastEnemiesCount entries are checked
    /// against new picks.
    /// </summary>
    public int[] lastSpawnPosition;
    public int numberOfEnemiesToSpawn;
    /// <summary>
    /// Spawn point indices for the current wave; it needs room for up to maximumEnemiesToSpawn - 1
    /// entries.
    /// </summary>
    public int[] newPositions;
    bool positionMatched;
    int lastEnemiesCount = 1;
    public GameObject cutScene;
    public float group2ActiveTime;
    public float cutSceneLength;
    public GameObject [] group2Objects;
    public GameObject liveEnvironment;
    public GameObject traffic;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(HandlerCutScene());
    }

    void SelectSpawnPositions()
    {
        // The integer Random.Range excludes its upper bound, so a minimum of 2 and a maximum of 5
        // give 2, 3 or 4 enemies.
        numberOfEnemiesToSpawn = UnityEngine.Random.Range(minimumEnemiesToSpawn, maximumEnemiesToSpawn);
        for (int i = 0; i < numberOfEnemiesToSpawn; i++)
        {
            newPositions[i] = UnityEngine.Random.Range(0, spawnPositions.Length);
            positionMatched = true;
            // Redraws until the index matches none of the previous wave's positions; picks inside
            // the same wave are not compared, so two robots may share a point.
            while (positionMatched == true)
            {
                for (int j = 0; j < lastEnemiesCount; j++)
                {
                    if (newPositions[i] == lastSpawnPosition[j])
                    {
                        positionMatched = true;
                        newPositions[i] = UnityEngine.Random.Range(0, spawnPositions.Length);
                        break;
                    }
                    else
                    {
                        positionMatched = false;
                    }
                }
            }
        }
        for (int j = 0; j < numberOfEnemiesToSpawn; j++)
        {
            lastSpawnPosition[j] = newPositions[j];
        }

        lastEnemiesCount = numberOfEnemiesToSpawn;
        if (SetEnemiesToKill != null)
            SetEnemiesToKill(numberOfEnemiesToSpawn);
    }

    void SpawnEnemy()
    {
        for (int i = 0; i < numberOfEnemiesToSpawn; i++)
        {  
            GameObject robot = Instantiate(enemyPrefab, spawnPositions[newPositions[i]].transform.position, spawnPositions[newPositions[i]].transform.rotation);
        }
    }

    public void ManageEnemies()
    {
        SelectSpawnPositions();
        SpawnEnemy();
    }

    IEnumerator HandlerCutScene()
    {
        SoundManager.instance.SetCutScene3(true);
        liveEnvironment.SetActive(false);
        traffic.SetActive(false);
        yield return new WaitForSeconds(group2ActiveTime);

        for(int i =0;i<group2Objects.Length; i++)
            group2Objects[i].SetActive(true);
        
        yield return new WaitForSeconds(cutSceneLength);
        ManageEnemies();
        cutScene.SetActive(false);

        // Raised after the wave spawns, so SetEnemiesToKill listeners already have the count when
        // the objective shows.
        if (ShowLevelObjective != null)
            ShowLevelObjective();
        liveEnvironment.SetActive(true);
        traffic.SetActive(true);
        SoundManager.instance.SetCutScene3(false);
    }
}
