/*
 * Spawns the gabas prefab at a random x between -15.78 and 2.86 on this object's height, first
 * after half a second, then every spawnRate seconds.
 */
using UnityEngine;

public class moneyss : MonoBehaviour
{
    public GameObject gabas;
    public float spawnRate = 1f;
    private float nextSpawn = 0.5f;
    float randX;
    Vector2 whereToSpawn;

    void Update()
    {
        if (Time.time > nextSpawn)
        {
            nextSpawn = Time.time + spawnRate;
            randX = Random.Range(-15.78f, 2.86f);
            whereToSpawn = new Vector2(randX, transform.position.y);
            Instantiate(gabas, whereToSpawn, Quaternion.identity);
        }
    }
}
