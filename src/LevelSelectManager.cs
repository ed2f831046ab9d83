using UnityEngine;

public class LevelSelectManager: MonoBehaviour {

	//just temporary speed
	static float gameSpeed ;
	
	static GameObject ship;
	static LevelInfo level;
	
	
	GameObject canvas;
	float repositionDistance;

	// Use this for initialization
	void Start () {
		// Static, so it survives scene reloads; it is set back to 1 on every Start.
		gameSpeed = 1f;
		

		//generate new level based on selected level in LevelManager (static class)
		level = LevelManager.levelSelectionLevel;
		LevelGenerator.generateLevel (level);
		Debug.Log ("Generating " + level.getString ());
		

		//ObjectDestoyer destroyers (in blocks) are monobeh objects which detroy other object after passing it
		//disabling destroyers for the first blocks
		Invoke ("disableObjectDestroyers", 0.5f);
		

		repositionDistance = 30.0f;
		ship = GameObject.Find ("Ship");
		// The selection scene always uses 3 movement levels and shooting, whatever the level's own
		// options say.
		ship.GetComponent<ShipController>().setNumMovementLevels (3);
		ShootManager shoot_manager = ship.GetComponent<ShootManager> ();
		shoot_manager.enabled = true;


		// With the collider off the ship cannot crash; level tunnels are still chosen through
		// their own trigger colliders.
		ship.GetComponent<CapsuleCollider>().enabled = false;

		//turns off void moving (to not smash against edges when moving right)
		ship.GetComponent<ShipHealthManager> ().disableVoid ();

		//gets UI positiion
		canvas = GameObject.Find ("Canvas");



	}

	void disableObjectDestroyers() {
		// Every object tagged tunnel must carry an ObjectDestroyer, or GetComponent returns null
		// and this throws.
		GameObject[] destroyers = GameObject.FindGameObjectsWithTag ("tunnel");
		foreach (GameObject destoyer in destroyers) {
			destoyer.GetComponent<ObjectDestroyer>().enabled = false;
		}
		
	}


	// Update is called once per frame
	void Update () {
		Time.timeScale = gameSpeed;
	}

	//repositions ship
	void repositionShip() {
		print ("repositioning"); 
		// Moves the ship back by 30 units; the canvas is then placed again so it stays 12 ahead of
		// the ship.
		ship.GetComponent<Transform> ().Translate (new Vector3 (0, 0, -repositionDistance  ));


		canvas.GetComponent<repositionCanvas> ().reposition();

	}


	public void mainMenu() {
		Application.LoadLevel ("main_menu");
	}

	public void play() {
		
		Application.LoadLevel ("loading_scene");
	}
}
