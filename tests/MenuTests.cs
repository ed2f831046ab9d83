/*
 * Tests the main menu and level selection: first-launch locking, Play and Quit, the sound and
 * music switches and their persistence, the choice between buttons and accelerometer, picking
 * levels from the list or by shooting markers, and unlocking by cheat code or button. Each test
 * starts scenes with Start and drives them with Do commands. It checks the printed screen,
 * PlayerPrefs, AudioListener and LevelManager's lock state.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 7: first launch, main menu, sound, control mode, level list, tunnel selection, unlock all.</summary>
public class MenuTests : HostTest
{
	[Fact]
	public void FirstLaunchLocksEveryLevelButTheFirstOnlyOnce()
	{
		Start("main_menu");
		Do("wait 2");
		Assert.False(LevelManager.isLevelLocked("level1"));
		Assert.True(LevelManager.isLevelLocked("level2"));
		// The first launch marks the game as initialized, so a later menu start does not lock the
		// levels again: unlocking all levels survives the restart.
		Assert.Equal(1, PlayerPrefs.GetInt("gameInitialized"));
		LevelManager.unlockAllLevels();
		Start("main_menu");
		Do("wait 2");
		Assert.False(LevelManager.isLevelLocked("level7"));
	}

	[Fact]
	public void MainMenuPlaysAndQuits()
	{
		Start("main_menu");
		Assert.Contains("scene: level_selection", Do("wait 2", "click ButtonPlay", "wait 2", "show"));
		Start("main_menu");
		Do("wait 2", "click ButtonQuit");
		// Quit only sets Engine.QuitRequested, which the test reads.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SoundAndMusicSwitchAndStaySwitched()
	{
		Start("main_menu");
		string off = Do("wait 2", "click ButtonSound", "show");
		// Turning sound off also turns music off and makes the music button not interactable.
		Assert.Contains("text TextMusic: Sound:\\tOff\\nMusic:\\tOff", off);
		Assert.Contains("image ButtonSound/disabledImage", off);
		Assert.Contains("button ButtonMusic (not interactable)", off);
		Assert.Equal(0, AudioListener.volume);
		Start("main_menu");
		string again = Do("wait 2", "show");
		// The sound setting and the disabled music button come back the same after the menu
		// restarts.
		Assert.Contains("Sound:\\tOff", again);
		Assert.Contains("button ButtonMusic (not interactable)", again);
		string on = Do("click ButtonSound", "click ButtonMusic", "show");
		// Sound back on leaves music off, and the music button shows its disabled image.
		Assert.Contains("Sound:\\tOn\\nMusic:\\tOff", on);
		Assert.Contains("image ButtonMusic/disabledImage", on);
		Assert.True(MusicSingleton.Instance.audio.mute);
	}

	[Fact]
	public void ControlModeChoosesButtonsOrAccelerometer()
	{
		Start("main_menu");
		string buttons = Do("wait 2", "click ButtonButt", "show");
		Assert.Contains("text TextInput: Input: Virtual Buttons", buttons);
		// The selected mode's button shows its image with the -h suffix.
		Assert.Contains("button ButtonButt [image r-butt-h]", buttons);
		Assert.Contains("button ButtonAkc [image r-akc]", buttons);
		Start("scene");
		string scene = Do("wait 50", "show");
		Assert.Contains("button ButtonLeft [image]", scene);
		// In buttons mode, ButtonLeft is shown and the accelerometer input is disabled.
		Assert.False(GameObject.Find("_dummy").GetComponent<AccelerometerInput>().enabled);
		float slow = Ship.zDistance;

		Start("main_menu");
		Assert.Contains("Input: Accelerometer", Do("wait 2", "click ButtonAkc", "show"));
		Start("scene");
		scene = Do("wait 50", "show");
		Assert.Contains("button ButtonLeft (not interactable)", scene);
		Assert.True(GameObject.Find("_dummy").GetComponent<AccelerometerInput>().enabled);
		// After the same 50 waits, the ship is further along in accelerometer mode than in buttons
		// mode.
		Assert.True(Ship.zDistance > slow);
	}

	[Fact]
	public void LevelListSelectsUnlockedLevelsAndPlaysThem()
	{
		Start("main_menu");
		Do("wait 2", "click ButtonPlay", "wait 2", "click level2", "wait 1");
		// Clicking a locked level in the list keeps level1 selected.
		Assert.Equal("level1", LevelManager.getSelectedLevel().originalName);
		// levelinfos[1] is level2, so the next click on level2 selects it.
		LevelManager.unlockLevel(LevelManager.levelinfos[1]);
		string chosen = Do("click level2", "wait 1", "show");
		Assert.Contains("gui label: Monitors and cameras", chosen);
		// A level without stats shows a high score of 0000.
		Assert.Contains("HiScore: 0000", chosen);
		string played = Do("click Play level2", "wait 3", "show");
		Assert.Contains("Generating <name:level2", played);
		Assert.Contains("scene: scene", played);
		Start("level_selection");
		Assert.Contains("scene: main_menu", Do("wait 2", "press escape", "show"));
	}

	[Fact]
	public void ShootingAMarkerSelectsItsLevelOnlyWhenUnlocked()
	{
		Start("main_menu");
		Do("wait 2", "click ButtonPlay", "wait 2", "press right", "wait 20", "press right", "wait 150");
		string locked = Do("show");
		Assert.Contains("image CloseRing/Level2/Lock", locked);
		// Shooting the level2 marker while it is locked shows its lock and keeps level1 selected.
		Assert.Contains("text TextLevelName: level1", locked);

		LevelManager.unlockAllLevels();
		Start("level_selection");
		string chosen = Do("wait 2", "press right", "wait 20", "press right", "wait 150", "show");
		Assert.Contains("text TextLevelName: level2", chosen);
		Assert.Contains("text TextIntro: Monitors and cameras", chosen);
		// With every level unlocked, no lock image is printed and shooting the marker selects
		// level2.
		Assert.DoesNotContain("Lock", chosen);
		Assert.Contains("Generating <name:level2", Do("click ButtonPlay", "wait 3"));
		Start("level_selection");
		Assert.Contains("scene: main_menu", Do("wait 2", "click ButtonMenu", "show"));
		NoErrors();
	}

	[Fact]
	public void CheatCodeAndUnlockButtonUnlockEveryLevel()
	{
		Start("main_menu");
		Do("wait 2", "click ButtonPlay", "wait 2", "press i", "press d", "press k", "press f");
		// The cheat needs the whole sequence i, d, k, f, a; all but the last key leave level7
		// locked.
		Assert.True(LevelManager.isLevelLocked("level7"));
		Do("press a");
		Assert.False(LevelManager.isLevelLocked("level7"));

		Start("main_menu");
		LevelManager.lockAllLevels();
		Do("wait 2", "click ButtonPlay", "wait 2", "press i", "press x", "press d", "press k", "press f", "press a");
		// A stray x in the sequence stops the cheat, but ButtonUnlock still unlocks everything and
		// rebuilds the selection level.
		Assert.True(LevelManager.isLevelLocked("level7"));
		Assert.Contains("Generating <name:evels/selectionLevel", Do("click ButtonUnlock"));
		Assert.False(LevelManager.isLevelLocked("level7"));
	}
}
