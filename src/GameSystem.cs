/*
 * Awake erases all saved PlayerPrefs whenever the wantClean flag is set.
 */
using UnityEngine;

public class GameSystem : MonoBehaviour {
	
	public bool wantClean;
	
	void Awake () {
		if (wantClean) {
			PlayerPrefs.DeleteAll ();
			Debug.Log ("Cleaning Player Prefs");
		}
	}
}
