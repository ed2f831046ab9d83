/*
 * Each frame, turns this object's light on only while the ship is closer than distToDisable (20
 * units by default).
 */
using UnityEngine;

public class LightAutoDisable : MonoBehaviour
{
    public float distToDisable = 20;

    void Update()
    {
        float dist = Vector3.Distance(ShipController.instance.transform.position, transform.position);

        light.enabled = dist < distToDisable;
    }
}
