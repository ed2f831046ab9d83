/*
 * Each frame, polls the arrow keys to steer the ship through ShipController and maps Escape to a
 * pause or menu change based on the scene. GameplayManager disables this component on pause, win
 * and fail, which also stops Escape.
 */
using UnityEngine;

public class KeyHandler : MonoBehaviour {	

	void Update() {

		if (Input.GetKey("left")) {
			ShipController.instance.left(true);
		} else if (Input.GetKey("right")) {
			ShipController.instance.right(true);
		}else if (Input.GetKeyUp("left") || Input.GetKeyUp("right")) {
			ShipController.instance .snapHorizontally();
		}
		
		
		if (Input.GetKey("up")) {
			ShipController.instance.up();
		} else if (Input.GetKey("down")) {
			ShipController.instance.down();
		}else  if (Input.GetKeyUp("up") || Input.GetKeyUp("down")) {
			ShipController.instance.snapVertically();
		}
				
		//trying to mimic corona "back" key - not working 100%
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(Application.loadedLevelName == "scene") {
				GameplayManager.instance.levelPause();
			}
			else if(Application.loadedLevelName == "level_selection") {
				Application.LoadLevel("main_menu");
			}
			else {
				Debug.Log ("Pushed escape... no action set");
			}


		}
		
	}

	
}
