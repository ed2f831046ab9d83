/*
 * Checks how a level ends: reaching the end, losing the last life, pausing with Escape, and saving
 * the ship's health. Each test starts a flight through the inherited Fly, advances the game with
 * Do waits or WaitFor, and then reads the host's printed screen together with static managers such
 * as LevelManager, StatsManager and Time. Shown is how the tests learn whether the win or fail
 * canvas is switched on. Expected texts contain a backslash followed by n, because that is how the
 * show command prints line breaks.
 */
using System.IO;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 15, 16, 17 and 19: win, fail, pause, saving the ship's health.</summary>
public class EndTests : HostTest
{
	/// <summary>
	/// Reads Canvas.enabled, so it tells whether the named canvas is switched on, not just whether
	/// its object exists.
	/// </summary>
	static bool Shown(string canvas) { return GameObject.Find(canvas).GetComponent<Canvas>().enabled; }

	[Fact]
	public void PassingTheEndWinsSavesTheScoreAndUnlocksTheNextLevel()
	{
		Fly("level1");
		Do("wait 3");
		// level2 is still locked before the win, so the later check shows that the win itself
		// unlocked it.
		Assert.True(LevelManager.isLevelLocked("level2"));
		WaitFor(() => Shown("CanvasWin"));
		// The score is read as soon as the win canvas appears, and the breakdown below must total
		// exactly this value.
		int score = Score;
		string win = Do("wait 1", "show");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("text TextSeScorem: New highscore!\\n\\nScore: ", win);
		// The breakdown prices each remaining life at 100 points and each shield at 2: three lives
		// and ten shields after a clean flight.
		Assert.Contains("+ lifes ... 3x100\\n\\n+ shields ... 10x2\\n\\n = " + score, win);
		Assert.Contains("gui button: Damn, I'm good!", win);
		Assert.False(LevelManager.isLevelLocked("level2"));
		Assert.Equal(score, StatsManager.loadStats("level1").score);
		Assert.Contains("Generating <name:level2", Do("click ButtonNext", "wait 3"));
		// Leaving through Next must restore normal time, which was 0 on the win screen.
		Assert.Equal(1f, Time.timeScale);

		Fly("level1");
		Do("wait 3");
		WaitFor(() => Shown("CanvasWin"));
		string back = Do("click Damn, I'm good!", "wait 2", "show");
		Assert.Contains("scene: level_selection", back);
		Assert.Contains("text TextLevelScore: " + score, back);
		// Stats print the high score padded to four digits, so prefixing a single zero only fits a
		// three-digit score.
		Assert.Contains("HiScore: 0" + score, back);
		NoErrors();
	}

	[Fact]
	public void LosingTheLastLifeSlowsTimeThenOffersRestartOrLevelSelection()
	{
		Fly("level2");
		Do("wait 3");
		ShipHealthManager health = Ship.GetComponent<ShipHealthManager>();
		WaitFor(() => health.lifes == 0);
		Do("wait 1");
		// Losing the last life slows time to 0.2 instead of stopping it, compared to three
		// decimals.
		Assert.Equal(0.2f, Time.timeScale, 3);
		Assert.False(Shown("CanvasFail"));
		// The fail screen is still hidden after 90 more waits but shown after 10 further waits,
		// which fixes the window in which it appears.
		Do("wait 90");
		Assert.False(Shown("CanvasFail"));
		Do("wait 10");
		string fail = Do("show");
		Assert.Contains("canvas CanvasFail", fail);
		Assert.Contains("text TextSeScoremFail: New highscore!\\n\\nScore: ", fail);
		Assert.Contains("gui button: Restart", fail);
		Assert.Contains("Generating <name:level2", Do("click Restart", "wait 3"));
		// Restart builds a fresh ship, so its health is fetched anew and has all three lives
		// again.
		Assert.Equal(3, Ship.GetComponent<ShipHealthManager>().lifes);
		Assert.Equal(1f, Time.timeScale);
		health = Ship.GetComponent<ShipHealthManager>();
		WaitFor(() => Shown("CanvasFail"));
		Assert.Contains("scene: level_selection", Do("click Level selection", "wait 2", "show"));
		NoErrors();
	}

	[Fact]
	public void EscapePausesAndThePauseScreenWorks()
	{
		Fly("level1");
		string paused = Do("wait 50", "press escape", "show");
		float z = Ship.zDistance;
		Assert.DoesNotContain("canvas CanvasHUD", paused);
		Assert.Contains("gui box: Pause", paused);
		Assert.Contains("gui button: Continue", paused);
		// Holding left while paused must neither move the ship forward nor roll it.
		Do("hold left", "wait 20", "release left", "wait 5");
		Assert.Equal(z, Ship.zDistance, 1);
		Assert.Equal(0f, Ship.transform.eulerAngles.z, 1);

		// The music button's label flips between "msc off" and "msc on", so clicking it switches
		// the label and mutes the music source.
		Assert.Contains("gui button: msc on", Do("click msc off", "wait 1", "show"));
		Assert.True(MusicSingleton.Instance.audio.mute);
		Assert.Contains("gui button: unmute", Do("click mute", "wait 1", "show"));
		Assert.Equal(0, AudioListener.volume);
		Do("click unmute", "wait 1");
		Assert.Equal(1, AudioListener.volume);

		string resumed = Do("click Continue", "wait 10", "show");
		Assert.Contains("canvas CanvasHUD", resumed);
		Assert.True(Ship.zDistance > z);
		Assert.Contains("Generating <name:level1", Do("press escape", "click Restart", "wait 3"));
		Do("wait 20");
		// The restarted flight moves on, so the restart did not leave the game paused.
		Assert.True(Ship.zDistance > 1);
		Assert.Contains("scene: level_selection", Do("press escape", "click Level selection", "wait 2", "show"));
		Assert.Contains("Generating <name:level1", Do("click Play level1", "wait 3"));
		Do("wait 20");
		Assert.True(Ship.zDistance > 1);
		NoErrors();
	}

	[Fact]
	public void ShipHealthIsSavedAndReadBack()
	{
		Fly("level1");
		Do("wait 10");
		PersistentManager.SaveShipHealthManager();
		// The file is under the per-test data folder that HostTest passes to the game through
		// GAME_DATA.
		XElement saved = XElement.Load(Path.Combine(DataFolder, "savedShipHealthManager.gd"));
		Assert.Equal("ShipHealthManager", saved.Name.LocalName);
		Assert.Equal("false", saved.Element("isDead").Value);
		Assert.Equal("10", saved.Element("shields").Value);
		ShipHealthManager health = Ship.GetComponent<ShipHealthManager>();
		// Health is changed after saving, so the load can only pass by writing the saved values
		// back into this same component.
		health.AddShields(-6);
		health.AddLifes(-2);
		PersistentManager.LoadShipHealthManager();
		Assert.Equal(10, health.shields);
		Assert.Equal(3, health.lifes);
		NoErrors();
	}
}
