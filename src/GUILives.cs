using UnityEngine;

public class GUILives : MonoBehaviour
{
		private ShipHealthManager shm;

		// Use this for initialization
		void Start ()
		{
				// Needs a GameObject named Ship carrying ShipHealthManager.
				GameObject ship = GameObject.Find ("Ship");
				shm = ship.GetComponent<ShipHealthManager> ();
		}

		// Update is called once per frame
		void Update ()
		{
				guiText.text = "x " + shm.lifes;
				guiText.fontSize = Screen.width / 40;
		}
}
