/*
 * Counts unpaused frames while the player is alive and ends a wave when the count reaches
 * waveLength. Ending a wave pays 50 money, updates the wave label and opens the end-of-wave panel.
 * It also destroys all enemies and enemy bullets and multiplies the spawner's spawnChance by 0.85.
 */
using UnityEngine;

public class WaveManager : MonoBehaviour
{
    private int waveTimer = 0;
    /// <summary>
    /// Measured in Update frames: 600 for the first wave, and 180 more for each wave after it.
    /// </summary>
    private int waveLength = 60*10;
    private int waveNumber = 0;
    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("UIManager").GetComponent<UIManager>().WaveCount(waveNumber);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Paused.paused && GameObject.Find("Player").GetComponent<PlayerController>().health > 0)
        {
            waveTimer++;
            if (waveTimer >= waveLength) 
            {
                //change wave number
                waveLength += 60 * 3;
                waveTimer = 0;
                waveNumber++;

                //give player money
                GameObject.Find("Player").GetComponent<PlayerController>().GiveMoney(50);

                //update wavecount
                GameObject.Find("UIManager").GetComponent<UIManager>().WaveCount(waveNumber);

                // show end of wave screen
                GameObject.Find("UIManager").GetComponent<UIManager>().ActivatePanel("EndOfWavePanel");

                //destory all enemies and bullets
                foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
                {
                    Destroy(enemy);
                }
                foreach (GameObject eBullet in GameObject.FindGameObjectsWithTag("EnemyBullet"))
                {
                    Destroy(eBullet);
                }

                EnemySpawner enemySpawner = GameObject.Find("EnemySpawner").GetComponent<EnemySpawner>();
                // The factor compounds: after three waves spawnChance is 0.85^3, about 0.614 of
                // its starting value.
                enemySpawner.spawnChance *= 0.85f;
                Debug.Log("Wave " + waveNumber + ": " + enemySpawner.spawnChance);

            }
        }
    }
}
