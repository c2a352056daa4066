using UnityEngine;

/// <summary>
/// Walks toward the target at speed units per second. Disabled on the prefab; the spawner enables it.
/// </summary>
public class MoveTowardsTarget : MonoBehaviour
{
    public Transform target;
    public float speed;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
    }
}
