/*
 * Button handlers that unlock every level or reload the current scene.
 */
using UnityEngine;

public class unlockLevelsButton : MonoBehaviour {
	
	public void click() {

		LevelManager.unlockAllLevels();
	}
	public void restartLevel() {
		Application.LoadLevel(Application.loadedLevel);
	}

}
