using UnityEngine;

public class ExplosionLoader : MonoBehaviour
{

		private GameObject explosionPrefab;

		// Use this for initialization
		void Awake ()
		{
				explosionPrefab = Resources.Load ("Explosions/Explosion") as GameObject;
				GameObject explosion = Instantiate (explosionPrefab, transform.position, transform.rotation) as GameObject;
				// Parented to this object's parent so it outlives the Destroy in Start.
				explosion.transform.parent = transform.parent;
				explosion.name = "Explosion";
		}

		// Use this for initialization
		void Start ()
		{
				// The loader exists only to spawn the explosion, then removes itself.
				Destroy (gameObject);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
