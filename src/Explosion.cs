using UnityEngine;

public class Explosion : MonoBehaviour
{

		private ParticleSystem[] pss;

		// Use this for initialization
		void Awake ()
		{
				// Collected in Awake so detonate can run before Start.
				pss = GetComponentsInChildren<ParticleSystem> ();
		}

		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void detonate ()
		{
				audio.Play ();
				// Only the first Light in the children is switched on.
				GetComponentInChildren<Light> ().enabled = true;
				foreach (ParticleSystem ps in pss) {
						ps.Play ();
				}
		}

}
