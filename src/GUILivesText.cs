/*
 * Shows the ship's life count in a UI Text, copied every frame from the ShipHealthManager found in
 * Start.
 */
using UnityEngine;

public class GUILivesText : MonoBehaviour
{
		private ShipHealthManager shm;
		private UnityEngine.UI.Text t;

		// Use this for initialization
		void Start ()
		{
				GameObject ship = GameObject.Find ("Ship");
				shm = ship.GetComponent<ShipHealthManager> ();
				t = gameObject.GetComponent<UnityEngine.UI.Text> ();
		}

		void Update ()
		{
				t.text = "" + shm.lifes;
		}
}
