using UnityEngine;

public class HUDManager : MonoBehaviour
{
	
		// Use this for initialization
		void Start ()
		{
				// Needs a GameObject named CanvasHUD; its Canvas is shown once this starts.
				GameObject.Find ("CanvasHUD").GetComponent<Canvas> ().enabled = true;
		}

		// Update is called once per frame
		void Update ()
		{
	
		}
}
