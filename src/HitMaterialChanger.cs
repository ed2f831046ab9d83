/*
 * Swaps the renderer to a solid-color material when a bullet fired from the ship enters the
 * trigger, and restores the material cached in Start after timeForBlink seconds.
 */
using UnityEngine;

public class HitMaterialChanger : MonoBehaviour
{

		public Transform objectWithRenderer;

		private Material solidColorMaterial;
		private Material defaultMaterial;

		public float timeForBlink = 0.3f;

		// Use this for initialization
		void Start ()
		{
				solidColorMaterial = new Material (Shader.Find ("Custom/SolidColorShader"));
				defaultMaterial = objectWithRenderer.renderer.material;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "Bullet") {
						Bullet bullet = other.gameObject.GetComponent<Bullet> ();
						if (bullet.IsFromShip) {
								// Each hit schedules its own restore, so a second hit inside the
								// window is ended by the first hit's restore.
								Invoke ("setDefaultMaterial", timeForBlink);
								objectWithRenderer.renderer.material = solidColorMaterial;
						}
				}
		}

		private void setDefaultMaterial ()
		{
				objectWithRenderer.renderer.material = defaultMaterial;
		}

}
