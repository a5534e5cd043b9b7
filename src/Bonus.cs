/*
 * Drops a copy of the gabas prefab at a random x on this object's height, first after 302 seconds,
 * then every spawnRate seconds.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
    public GameObject gabas;
    public float spawnRate = 302f;
    float nextSpawn = 302f;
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
