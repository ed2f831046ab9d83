using UnityEngine;
using UnityEngine.UI;

public class showLockImage : MonoBehaviour {

	string levelName;
	// Use this for initialization
	void Start () {

		//level name which is on the parent object
		levelName = transform.parent.GetComponent<LevelSelectionObstacle>().levelName;


		// Runs once in Start, so the lock image does not change if the level is unlocked while
		// this scene stays loaded.
		if(LevelManager.isLevelLocked(levelName)) {
			GetComponent<Image>().enabled = true;
		}
		else {
			GetComponent<Image>().enabled = false;
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
