using UnityEngine;
using UnityEngine.UI;

public class GameplayManager : MonoBehaviour {
	
	
	/// <summary>
	/// Awake throws if a second instance appears, so only one GameplayManager may exist per loaded
	/// scene.
	/// </summary>
	public static GameplayManager instance { get; private set; }
	
	public float gameSpeed;
	
	GameObject ship;
	LevelInfo level;

	GameObject pauseUI;
	GameObject winUI;
	GameObject failUI;
	GameObject HUD;

	private LevelStats previousStats;
	public LevelStats currentStats;

	bool wasWin;

	void Awake () {
		if (instance != null) {
			// OnDestroy clears the field, so only a second live instance throws.
			throw new SingletonAlreadyInstantiatedException ();
		}
		GameplayManager.instance = this;
	}

	void OnDestroy () { if (instance == this) instance = null; }

	// Use this for initialization
	void Start () {
		gameSpeed = 1f;

		//generate new level based on selected level in LevelManager (static class)
		level = LevelManager.getSelectedLevel ();
		Debug.Log ("Generating " + level.getString ());
		// The counter is reset before generation, so block numbering starts over for each play.
		Block.resetCounter ();
		LevelGenerator.generateLevel (level);

		//this needs to be done after level is generated
		ship = GameObject.Find ("Ship");
		// applySettings uses ship, so it must run only after the Find above succeeds.
		applySettings ();

		//gets UI components
		previousStats = StatsManager.loadStats (level);
		currentStats = new LevelStats ();

		pauseUI = GameObject.Find ("CanvasPause");
		winUI = GameObject.Find ("CanvasWin");
		failUI = GameObject.Find ("CanvasFail");
		HUD = GameObject.Find ("CanvasHUD");

		//disables
		pauseUI.GetComponent<Canvas>().enabled = false;
		winUI.GetComponent<Canvas>().enabled = false;
		failUI.GetComponent<Canvas>().enabled = false;

		wasWin = false;

		// Stops the screen from dimming while playing; levelSelection gives control back to the
		// system setting.
		screenLock (true);

		//enable accelerometer only when aircraft mode is chosen
		GameObject.Find ("_dummy").GetComponent<AccelerometerInput> ().enabled = ControlsManager.instance.getControlMode () == ControlsManager.ControlMode.akc;
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame, so gameSpeed is the one source of the time scale: 0 pauses or freezes,
		// 0.2 is slow motion.
		Time.timeScale = gameSpeed;

		//if level length is met, and player showtn there normaly - not as loser...
		if(!wasWin) {

			//level win - reach end of level length
			if(ship.transform.position.z > level.length ) {
				// wasWin is set first thing in levelWin, so this fires once even though the ship
				// keeps its position past length.
				levelWin(); //gameSpeed is set to 0
			}

		}
	}
	
	//applies level generator settings (options)
	public void applySettings() {
		
		ShipController ship_controller = ShipController.instance;
		ship_controller.setNumMovementLevels (level.options.numMovementLevels);
		ShootManager shoot_manager = ship.GetComponent<ShootManager> ();
		shoot_manager.enabled = level.options.shootingEnabled;
		
		//explicitly stops auto firing, because its in update (enable/disable doesnt stop shooting)
		if(!level.options.shootingEnabled) {
			// Disabling the component does not cancel firing that is already running, so firing is
			// stopped explicitly.
			shoot_manager.StopFiring();
		}

		//speups game a little in case of slower fingers and slowing down
		if(ControlsManager.instance.getControlMode() == ControlsManager.ControlMode.butt) {
			ship_controller.useSlowerForwardSpeed = true;
		}
		else {
			ship_controller.useSlowerForwardSpeed = false;
			// Speeds are set back to their defaults only here; the fingers branch leaves them as
			// they are.
			ship_controller.verticalSpeed = ship_controller.defaultVSpeed;
			ship_controller.horizontalSpeed = ship_controller.defaultHSpeed;

		}
	}
	
	/// <summary>
	/// Shows the fail screen with bonus points added. It sets wasWin too, so Update cannot also
	/// win the level while time runs slowly.
	/// </summary>
	public void levelFail() {

		wasWin = true;

		//level is over end - GAME IS PREVERRED!
		//slow down time...
		gameSpeed = 0.2f;
		
		//locks ship and controls - preffered
		disableControlls ();
		
		//at this point, currentstats.score should be: sCoins + segment logic
		//---------add bonus score
		//get data
		int lifes = ship.GetComponent<ShipHealthManager> ().lifes;
		int shields = ship.GetComponent<ShipHealthManager> ().shields;
		// Read before the bonuses are added, so the text shows the base score and the sum appears
		// on the last line.
		int segmentsDestroy = currentStats.score;
		
		//build text
		string text = "Score: " + segmentsDestroy + "\n\n";
		
		// The labels 100 and 2 are only text; the real multipliers are inside addScoreLifes and
		// addScoreShields.
		text += ("+ lifes ... " + lifes + "x" + "100" + "\n\n");
		text += ("+ shields ... " + shields + "x" + "2" + "\n\n" );
		
		currentStats.addScoreLifes (lifes);
		currentStats.addScoreShields (shields);
		
		//sum
		text += " = " + currentStats.score;
		//-------------end bonus score
		
		
		//set highscore if needed
		if(previousStats.score <= currentStats.score) {
			// Uses <=, so an equal score is saved again and still reported as a new highscore.
			StatsManager.saveStats(currentStats, level );
			text = "New highscore!\n\n" + text;
		}


		GameObject score_text_label = GameObject.Find("TextSeScoremFail");
		score_text_label.GetComponent<Text>().text = text;

		// Invoke waits in scaled time, so at speed 0.2 the canvas appears after about 2 real
		// seconds.
		Invoke("levelFailGUI",0.4f);
	}

	//called in delayed invoke - to let a little go!
	public void levelFailGUI() {
		failUI.GetComponent<Canvas>().enabled = true;
	}


	public void levelWin() {

		// Set before anything else, so Update cannot call this method a second time.
		wasWin = true;

		//level is over - GAME IS PREVERRED!
		//stop time...
		gameSpeed = 0f;

		//locks ship and controls - preffered
		disableControlls ();

		//at this point, currentstats.score should be: sCoins + segment logic
		//---------add bonus score
		//get data
		int segmentsDestroy = currentStats.score;
		string text = "Score: " + segmentsDestroy + "\n\n";

		int lifes = ship.GetComponent<ShipHealthManager> ().lifes;
		int shields = ship.GetComponent<ShipHealthManager> ().shields;


		text += ("+ lifes ... " + lifes + "x" + "100" + "\n\n");
		text += ("+ shields ... " + shields + "x" + "2" + "\n\n" );

		currentStats.addScoreLifes (lifes);
		currentStats.addScoreShields (shields);

		//sum
		text += " = " + currentStats.score;
		//-------------end bonus score


		//set highscore if needed
		if(previousStats.score <= currentStats.score) {
			StatsManager.saveStats(currentStats, level );
			text = "New highscore!\n\n" + text;
		}
		
		//unlock next level logic
		LevelInfo nextLevel = LevelManager.getNextLevel (level);
		if (nextLevel != null) {
			if(LevelManager.isLevelLocked(nextLevel)) {
				// Unlocks by the manager's own idea of the next level, not by passing nextLevel.
				LevelManager.unlockNextLevel();
			}
		}


		GameObject score_text_label = GameObject.Find ("TextSeScorem");

		Debug.Log(text);
		score_text_label.GetComponent<Text>().text = text;
		winUI.GetComponent<Canvas>().enabled = true;
	}
	
	public void levelPause() {
		gameSpeed = 0f;
		disableControlls ();
		HUD.GetComponent<Canvas>().enabled = false;

		pauseUI.GetComponent<Canvas>().enabled = true;
	}
	public void levelContinue() {
		gameSpeed = 1f;
		enableControlls ();
		HUD.GetComponent<Canvas>().enabled = true;

		pauseUI.GetComponent<Canvas>().enabled = false;
	}
	
	public void levelSelection() {
		// Sets gameSpeed back to 1 first, so the next scene does not start frozen by the time
		// scale.
		GameplayManager.instance.levelContinue ();

		//return to level selection
		Application.LoadLevel ("level_selection");
		// Runs after LoadLevel is requested; the scene changes at the end of the frame, so this
		// still runs.
		screenLock (false);
	}
	
	public void levelRestart() {
		// Restart goes through the loading scene, which rebuilds the level from the selected
		// LevelInfo.
		instance.levelContinue ();

		//reload level
		Application.LoadLevel ("loading_scene");
	}


	public void playNextLevel() {
		//get next level
		LevelInfo nextLevel = LevelManager.getNextLevel (level);
		if (nextLevel != null) {
			print ("next level:" + nextLevel.originalName);
			//set and restart
			LevelManager.setSelectedLevel(nextLevel);
			// Changes the selection before restarting, so the loading scene builds the next level.
			levelRestart();
		}
		else {
			Debug.LogWarning ("Well, no more levels... returning to level selection...");
			levelSelection();
		}
	}
	
	
	//disables keyboard
	public void disableControlls() {
		// Only stops keyboard input; the accelerometer and other input components stay enabled.
		GameObject.Find ("_dummy").GetComponent<KeyHandler> ().enabled = false;
		
	}
	//enables keyboard
	public void enableControlls() {
		GameObject.Find ("_dummy").GetComponent<KeyHandler> ().enabled = true;
	}



	public void updateScoreText(int score) {
		GameObject.Find ("ScoreText").GetComponent<GUIScoreText>().updateScoreText(score);
	}


	//locks a screen from sleeping...
	void screenLock(bool doLock) {
		if (doLock) {
			// Only the true branch keeps the screen awake; false gives control back to the OS
			// sleep setting.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		} else {
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
	}
}
