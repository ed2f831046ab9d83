using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's four scene files hold: only the objects the scripts look up or
/// need, with the public fields a scene sets and the buttons wired to the scripts' public methods.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("main_menu", MainMenu);
		Engine.RegisterScene("level_selection", LevelSelection);
		Engine.RegisterScene("loading_scene", () => Make("_dummy").AddComponent<LoadLevel>());
		Engine.RegisterScene("scene", Gameplay);
	}

	static GameObject Make(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	static GameObject Button(string name, GameObject parent, params UnityAction[] onClick)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		foreach (UnityAction call in onClick) b.onClick.AddListener(call);
		return go;
	}

	static T Text<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Text>();
		return go.AddComponent<T>();
	}

	static void Music()
	{
		GameObject music = Make("Music");
		music.AddComponent<MusicSingleton>();
		music.AddComponent<AudioSource>();
	}

	static ShipController Ship()
	{
		GameObject ship = Make("Ship", null, "Ship");
		ship.transform.position = new Vector3(0, -1.5f, 0);
		ShipController controller = ship.AddComponent<ShipController>();
		ship.AddComponent<ShipHealthManager>();
		ShootManager shoot = ship.AddComponent<ShootManager>();
		shoot.BulletPrefab = Resources.Load<GameObject>("Bullets/bullet");
		shoot.IsShipShots = true;
		CapsuleCollider body = ship.AddComponent<CapsuleCollider>();
		body.isTrigger = true;
		body.radius = 0.2f;
		body.height = 0.6f;
		body.direction = 2;
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<AudioSource>();
		Make("Model", ship);
		GameObject camera = Make("Camera", ship, "MainCamera");
		camera.transform.localPosition = new Vector3(0, 0.6f, -2);
		camera.AddComponent<Camera>();
		Make("ExplosionLoader", ship).AddComponent<ExplosionLoader>();
		return controller;
	}

	static void MainMenu()
	{
		Make("GameInit").AddComponent<UnitySingletonPersistent>();
		GameObject dummy = Make("_dummy");
		dummy.AddComponent<LevelManager>();
		dummy.AddComponent<GameSystem>();
		SoundManager sound = dummy.AddComponent<SoundManager>();
		ControlsManager controls = dummy.AddComponent<ControlsManager>();
		GUIMainMenu menu = dummy.AddComponent<GUIMainMenu>();
		soundMusicButtonsSpriteSwitcher sprites = dummy.AddComponent<soundMusicButtonsSpriteSwitcher>();
		disableMusicButton musicButton = dummy.AddComponent<disableMusicButton>();
		highlightActiveControlModeButon highlight = dummy.AddComponent<highlightActiveControlModeButon>();
		Music();
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<Canvas>();
		Button("ButtonPlay", canvas, menu.Play);
		Button("ButtonQuit", canvas, menu.Quit);
		GameObject soundButton = Button("ButtonSound", canvas, sound.switchSound, sprites.switchSoundSprite, musicButton.switchMusicButton);
		Make("disabledImage", soundButton).AddComponent<Image>();
		GameObject musicButtonObject = Button("ButtonMusic", canvas, sound.switchMusic, sprites.switchMusicSprite);
		Make("disabledImage", musicButtonObject).AddComponent<Image>();
		Button("ButtonAkc", canvas, controls.setAkcControlMode, highlight.setSprites);
		Button("ButtonButt", canvas, controls.setButtControlMode, highlight.setSprites);
		Text<GUITextMusicSettings>("TextMusic", canvas);
		Text<GUITextInputSettings>("TextInput", canvas);
	}

	static void LevelSelection()
	{
		GameObject dummy = Make("_dummy");
		dummy.AddComponent<LevelManager>();
		dummy.AddComponent<KeyHandler>();
		LevelSelectManager select = dummy.AddComponent<LevelSelectManager>();
		dummy.AddComponent<CheatHandler>();
		unlockLevelsButton unlock = dummy.AddComponent<unlockLevelsButton>();
		dummy.AddComponent<GUILevelSelection>().mySkin = new GUISkin();
		Ship();
		Music();
		GameObject canvas = Make("Canvas");
		canvas.transform.position = new Vector3(0, 0, 12);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<repositionCanvas>();
		Text<selectedLevelNameText>("TextLevelName", canvas);
		GameObject score = Make("TextLevelScore", canvas);
		score.AddComponent<Text>();
		score.AddComponent<GUIScoreText>();
		score.AddComponent<selectedLevelScoreText>();
		Text<introText>("TextIntro", canvas);
		Make("ImageIntro", canvas).AddComponent<Image>().gameObject.AddComponent<disableIntro>();
		Button("ButtonPlay", canvas, select.play);
		Button("ButtonMenu", canvas, select.mainMenu);
		Button("ButtonUnlock", canvas, unlock.click, unlock.restartLevel);
		GameObject ring = Make("CloseRing", canvas);
		ring.AddComponent<closeRingLevels>();
		for (int i = 0; i < 6; i++) Marker(ring, i + 1, 60 * i, 0);
		GameObject distant = Make("DistantLevels", canvas);
		distant.AddComponent<distantRighLevels>();
		for (int i = 6; i < Resources.LoadAll("Levels").Length; i++) Marker(distant, i + 1, 30 + 60 * (i - 6), 8);
	}

	/// <summary>A level marker at the outer level, in the lane at this angle.</summary>
	static void Marker(GameObject parent, int number, float angle, float z)
	{
		GameObject marker = Make("Level" + number, parent);
		double rad = angle * System.Math.PI / 180;
		marker.transform.localPosition = new Vector3(1.5f * (float)System.Math.Sin(rad), -1.5f * (float)System.Math.Cos(rad), z);
		marker.transform.localRotation = Quaternion.Euler(0, 0, angle);
		marker.AddComponent<Renderer>();
		marker.AddComponent<BoxCollider>().isTrigger = true;
		marker.AddComponent<LevelSelectionObstacle>().objectWithRenderer = marker.transform;
		marker.AddComponent<HitMaterialChanger>().objectWithRenderer = marker.transform;
		GameObject numberText = Make("Number", marker);
		numberText.AddComponent<RectTransform>();
		numberText.AddComponent<Text>().text = number.ToString();
		numberText.AddComponent<selectedNumberText>();
		numberText.AddComponent<autoRotateText>();
		GameObject lockImage = Make("Lock", marker);
		lockImage.AddComponent<Image>();
		lockImage.AddComponent<showLockImage>();
	}

	static void Gameplay()
	{
		GameObject dummy = Make("_dummy");
		dummy.AddComponent<LevelManager>();
		GameplayManager gameplay = dummy.AddComponent<GameplayManager>();
		dummy.AddComponent<KeyHandler>();
		dummy.AddComponent<AccelerometerInput>();
		dummy.AddComponent<ControlsManager>();
		dummy.AddComponent<SoundManager>();
		ShipController ship = Ship();
		Music();
		Make("ShipGlow").AddComponent<PulsingModelScript>();

		GameObject hud = Make("CanvasHUD");
		hud.AddComponent<Canvas>();
		hud.AddComponent<HUDManager>();
		Text<GUIScoreText>("ScoreText", hud);
		Text<GUILivesText>("LivesText", hud);
		Make("ShieldBar", hud).AddComponent<Image>().gameObject.AddComponent<GUIShieldBar>();
		Button("ButtonPause", hud, gameplay.levelPause);
		highlightTurnKeys highlight = null;
		HoldButton("ButtonLeft", hud, "TurnButton", () => { ship.left(); highlight.hightlightLeft(); }, ship.snapHorizontally);
		HoldButton("ButtonRight", hud, "TurnButton", () => { ship.right(); highlight.hightlightRight(); }, ship.snapHorizontally);
		HoldButton("ButtonUp", hud, "FlyButton", ship.up, ship.snapVertically);
		HoldButton("ButtonDown", hud, "FlyButton", ship.down, ship.snapVertically);
		GameObject controls = Make("Controls", hud);
		controls.AddComponent<controllsButton>();
		highlight = controls.AddComponent<highlightTurnKeys>();
		GameObject lives = Make("Lives", hud);
		lives.AddComponent<GUIText>();
		lives.AddComponent<GUILives>();
		GameObject shields = Make("Shields", hud);
		shields.AddComponent<GUIText>();
		shields.AddComponent<GUIShields>();
		Make("HealthBar", hud).AddComponent<GUITexture>().gameObject.AddComponent<HealthBar>();
		Make("ShipIcon", hud).AddComponent<GUITexture>().gameObject.AddComponent<strechGUIShip>();

		GameObject pause = Make("CanvasPause");
		pause.AddComponent<Canvas>();
		pause.AddComponent<GUIPause>().mySkin = new GUISkin();
		GameObject win = Make("CanvasWin");
		win.AddComponent<Canvas>();
		win.AddComponent<GUIWin>().mySkin = new GUISkin();
		Make("TextSeScorem", win).AddComponent<Text>();
		Button("ButtonNext", win, gameplay.playNextLevel);
		GameObject fail = Make("CanvasFail");
		fail.AddComponent<Canvas>();
		fail.AddComponent<GUIFail>().mySkin = new GUISkin();
		Make("TextSeScoremFail", fail).AddComponent<Text>();
	}

	static void HoldButton(string name, GameObject parent, string tag, UnityAction hold, UnityAction up)
	{
		GameObject go = Button(name, parent);
		go.tag = tag;
		HoldButton h = go.AddComponent<HoldButton>();
		h.OnButtonHold = new Button.ButtonClickedEvent();
		h.OnButtonHold.AddListener(hold);
		h.OnButtonUp = new Button.ButtonClickedEvent();
		h.OnButtonUp.AddListener(up);
	}
}
