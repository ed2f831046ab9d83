using UnityEngine;

public class HealthBar : MonoBehaviour
{
	
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				float health = ShipHealthManager.instance.getHealthPercent ();
				health *= 100.0f;
				// The bar is hidden at zero health or below.
				if (health <= 0) {
						guiTexture.enabled = false;
				} else {
						const int xmax = -75;
						// Width runs from -75 toward +50 at full health; 60% gives 0.
						float x = xmax + (health) * 1.25f;
						guiTexture.enabled = true;
						guiTexture.pixelInset = new Rect (0.0f, 0.0f, x, 0.0f);
				}
		}
}
