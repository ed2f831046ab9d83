/*
 * Animates an enabled light once: range grows from 0 to its start value over attack seconds, then
 * intensity falls to 0 over release seconds and the light switches off.
 */
using UnityEngine;

public class LightFade : MonoBehaviour
{

		public float attack;
		public float release;
		private float rangeMax;
		private float intensityMax;
		private float time;

		void Start ()
		{
				rangeMax = light.range;
				intensityMax = light.intensity;
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (light.enabled) {
						time += Time.deltaTime;
						if (time < attack) {
								light.range = Mathf.Lerp (0.0f, rangeMax, time / attack);
								light.intensity = intensityMax;
						} else if (time < attack + release) {
								// e.g. release 0.5 at 0.25 s past attack gives t 0.5, half
								// intensity.
								float t = (time - attack) / release;
								light.intensity = Mathf.Lerp (intensityMax, 0, t);
								light.range = rangeMax;
						} else {
								light.enabled = false;
						}
				}

		}

}
