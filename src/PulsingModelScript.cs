/*
 * Each frame while PulsingEnabled is on, places this object at the ship's position, then shifts it
 * down along its own axis by Amplitude·sin(Frequency·time). With the defaults this moves it at
 * most 0.05 units either way.
 */
using UnityEngine;

public class PulsingModelScript : MonoBehaviour
{
    public float Amplitude = 0.05f;
    public float Frequency = 2f;
    public bool PulsingEnabled = true;

    void Start()
    {

    }

    void Update()
    {
        if (PulsingEnabled)
        {
            float newAmplitude = Amplitude * Mathf.Sin(Frequency * Time.time);
            var ship_pos = ShipController.instance.transform.position;
            transform.position = ship_pos;

            //Move target position based on the offset
            transform.Translate(Vector3.down * newAmplitude);
        }
    }
}
