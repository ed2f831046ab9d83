/*
 * Spins the object about its local Z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class RotableObstacle : MonoBehaviour
{
    public float rotationSpeed = 1;

    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * rotationSpeed);
    }
}
