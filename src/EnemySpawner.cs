/*
 * Spawns the enemy prefab at a random x between -12.71 and 21.53 on this object's height, first
 * after 1.2 seconds, then every spawnRate seconds.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject enemy;
    public float spawnRate = 1.2f;
    private float nextSpawn = 1.2f;
    float randX;
    Vector2 whereToSpawn;

    void Update()
    {
        if (Time.time > nextSpawn)
        {
            nextSpawn = Time.time + spawnRate;
            randX = Random.Range(-12.71f, 21.53f);
            whereToSpawn = new Vector2(randX, transform.position.y);
            Instantiate(enemy, whereToSpawn, Quaternion.identity);
        }
    }
}
