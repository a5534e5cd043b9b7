/*
 * Moves this object down fallSpeed units per second and destroys it once its y is below -14.34.
 */
using UnityEngine;

public class Down2 : MonoBehaviour
{
    [SerializeField] private float fallSpeed = 1f;

    void Update()
    {
        if (transform.position.y < -14.34)
        {
            Destroy(gameObject);
        }
        transform.position -= new Vector3(0, fallSpeed * Time.deltaTime, 0);
    }
}
