/*
 * Spawns the two enemy prefabs at random points in the arena while the game runs. Each frame
 * Update tries the first prefab and then the second; a success resets framesSinceSpawn and a miss
 * raises it, so the odds climb the longer nothing spawns.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject enemyPrefab;
    public GameObject enemy2Prefab;

    public float spawnChance;

    /// <summary>
    /// Frames since the last spawn; it makes each roll more likely.
    /// </summary>
    private int framesSinceSpawn;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!Paused.paused && GameObject.Find("Player").GetComponent<PlayerController>().health > 0)
        {
            // Short-circuit: the second prefab is only tried when the first roll fails.
            if (TrySpawnEnemy(enemyPrefab, .6f) || TrySpawnEnemy(enemy2Prefab, .4f))
            {
                framesSinceSpawn = 0;
            }
            else
            {
                framesSinceSpawn++;
            }
        }
    }

    private bool RollChance(float weight)
    {
        // Succeeds when n lands below 1, so the chance is about 1 / (spawnChance * weight) once
        // that product passes 1.
        float n = Random.Range(0f, spawnChance * weight);
        if (n < 1)
        {
            return true;
        }
        return false;
    }

    private bool TrySpawnEnemy(GameObject ePrefab, float weight)
    {
        // Example with spawnChance 10: weight .6 at frame 0 gives a range of 60 (1 in 60); by
        // frame 59 the range is 1 and nearly every roll succeeds.
        if (RollChance(weight * (spawnChance / (framesSinceSpawn + 1))))
        {
            Vector2 spawnLoc = FindSpawnLocation();
            // The spawner moves to the new enemy, so the AudioSource played below sounds from
            // there.
            transform.position = Instantiate(ePrefab, new Vector3(spawnLoc.x, spawnLoc.y, 1), Quaternion.identity).transform.position;

            AudioSource enemyAudio = gameObject.GetComponent<AudioSource>();
            if (ePrefab == enemyPrefab)
            {
                enemyAudio.pitch = .6f;
            }
            else if (ePrefab == enemy2Prefab)
            {
                enemyAudio.pitch = 1f;
            }
            enemyAudio.Play();

            return true;
        }
        else
        {
            return false;
        }
    }

    private Vector2 FindSpawnLocation()
    {
        Vector2 spawnLoc;
        Vector2 playerPos;
        do
        {
            spawnLoc = new Vector2(pickLocationX(), pickLocationY());
            GameObject player = GameObject.Find("Player");
            playerPos = new Vector2(spawnLoc.x - player.transform.position.x, spawnLoc.y - player.transform.position.y);
        }
        while (playerPos.x > -5 && playerPos.x < 5 && playerPos.y > -5 && playerPos.y < 5);
        return spawnLoc;
    }

    private float pickLocationX()
    {
        // The range is centred on the world origin and spans the Arena's scale, not its position.
        return Random.Range(-(GameObject.Find("Arena").transform.localScale.x / 2), GameObject.Find("Arena").transform.localScale.x / 2);
    }

    private float pickLocationY()
    {
        return Random.Range(-(GameObject.Find("Arena").transform.localScale.y / 2), GameObject.Find("Arena").transform.localScale.y / 2);
    }
}
