/*
 * Destroys this object once the ship is further along Z than this object's Z plus returnDistance
 * plus 27, which is 60 units with returnDistance at 33.
 */
using UnityEngine;

public class ObjectDestroyer : MonoBehaviour {

    const float zShift = 0;

    void Start()
    {
    }

    void Update () {

        Vector3 myPos = transform.position;

        float maxAllowedZ = myPos.z + ShipHealthManager.returnDistance + 27;

        if (ShipController.instance.transform.position.z > maxAllowedZ) {

            Destroy(gameObject);

        }

    }
}
