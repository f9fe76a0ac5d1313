/*
 * Spawns enemies forever from a coroutine started in Awake. After startWait, each wave creates 10
 * random enemy prefabs at this position, spaced by random delays between spawnWaitMin and
 * spawnWaitMax, and waves are separated by waveWait.
 */
using UnityEngine;
using System.Collections;

public class NewEnemy : MonoBehaviour
{


    public GameObject[] enemy;
    public float rate;

    public float startWait, spawnWaitMin, spawnWaitMax, waveWait;



    // Use this for initialization
    void Awake()
    {

        StartCoroutine(SpawnWaves());
    }

    // Update is called once per frame
    void Update()
    {




    }

    IEnumerator SpawnWaves()
    {


        yield return new WaitForSeconds(startWait);

        while (true)
        {
            for (int i = 0; i < 10; i++)
            {
                // The int Random.Range excludes enemy.Length, so every prefab in the array can be
                // chosen.
                Instantiate(enemy[Random.Range(0, enemy.Length)], transform.position, Quaternion.identity);


                yield return new WaitForSeconds(Random.Range(spawnWaitMin, spawnWaitMax));
            }

            yield return new WaitForSeconds(waveWait);
        }
    }

    public float speedMin = 0.5f, speedMax = 1.0f;
}
