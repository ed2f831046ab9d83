/*
 * Tests the rules the other tests rely on: every scene runs, restarts keep a single manager and
 * ship, and level files parse with consistent counts and options. It also checks that obstacles
 * sit on an 8-unit, 30-degree grid at radius 1.5, that LevelStats pads and round-trips scores
 * through XML, and that LevelManager orders and unlocks levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: scenes, restarts, level files, block geometry, stats and level order.</summary>
public class RulesTests : HostTest
{
	[Fact]
	public void EveryScenePlaysWithoutError()
	{
		foreach (string scene in new[] { "main_menu", "level_selection", "loading_scene", "scene" }) {
			Start(scene);
			Assert.Contains("scene: ", Do("wait 60", "show"));
		}
		// The scenes were started in turn, so the last one, scene, stays loaded.
		Assert.Equal("scene", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void RestartingKeepsOneGameplayManagerAndShipAndPlaysAgain()
	{
		Fly("level1");
		Do("wait 30", "press escape", "click Restart", "wait 3", "press escape", "click Restart", "wait 30");
		// Two restarts still leave one GameplayManager and one ShipController, and that controller
		// is the static instance.
		Assert.Single(Object.FindObjectsOfType<GameplayManager>());
		Assert.Single(Object.FindObjectsOfType<ShipController>());
		Assert.Same(Object.FindObjectOfType<ShipController>(), ShipController.instance);
		Assert.True(Ship.zDistance > 2);
		NoErrors();
	}

	[Fact]
	public void EveryLevelFileParsesWithItsBlockCountAndLength()
	{
		Start("main_menu");
		Do("wait 1");
		Assert.Equal(7, LevelManager.levelinfos.Count);
		foreach (LevelInfo level in LevelManager.levelinfos) {
			int blocks = level.metablocks.Sum(m => m.blockCount);
			Assert.Equal(blocks, level.blockCount);
			// Each block is 80 units long: 5 blocks give 400.
			Assert.Equal(blocks * 80, level.length);
			Assert.InRange(blocks, 3, 8);
			Assert.NotEmpty(level.bridges);
			Assert.False(string.IsNullOrEmpty(level.introDescription));
		}
		// Across the seven levels, movement levels 1, 2 and 3 all occur, and shooting is both on
		// and off.
		Assert.Equal(new[] { 1, 2, 3 }, LevelManager.levelinfos.Select(l => l.options.numMovementLevels).Distinct().OrderBy(n => n));
		Assert.Equal(2, LevelManager.levelinfos.Select(l => l.options.shootingEnabled).Distinct().Count());
	}

	[Fact]
	public void ObstaclesLandAtTheirBlockZInTheBlocksTurnedLanes()
	{
		Fly("level2");
		Do("wait 3");
		Block block = GameObject.Find("Metablock0").transform.GetChild(0).GetComponent<CollisionsTestBlock>();
		float turn = block.transform.eulerAngles.z;
		foreach (Transform o in block.transform) {
			if (o.gameObject.name != "02b(Clone)") continue;
			float local = o.position.z - block.transform.position.z;
			// Obstacles sit at multiples of 8 from the block start.
			Assert.Equal(0f, local % 8, 3);
			// The lane is taken relative to the block's own turn, offset by 180, and must fall on
			// a 30-degree step.
			float lane = (Lane(o.gameObject) - turn - 180 + 720) % 360;
			Assert.Equal(0f, lane % 30, 1);
			Vector3 p = o.TransformPoint(o.GetComponent<Collider>().center);
			// Collider centres lie 1.5 units from the tunnel axis.
			Assert.Equal(1.5f, Mathf.Abs(new Vector3(p.x, p.y, 0).magnitude), 3);
		}
		// The last child's z plus 4 ends 60 units past the block start.
		Assert.Equal(60f, block.transform.GetChild(block.transform.childCount - 1).position.z + 4 - block.transform.position.z, 3);
	}

	[Fact]
	public void StatsKeepTheirScoreInXmlAndPadItToFourDigits()
	{
		LevelStats stats = new LevelStats("<stats><score>42</score></stats>");
		// Scores are padded to four digits, 42 giving 0042, and round-trip through the XML string.
		Assert.Equal("HiScore: 0042\n", stats.getGUIString());
		Assert.Equal(42, new LevelStats(stats.getXmlString()).score);
		stats.score = 123456;
		// Longer scores are printed in full, not cut to four digits.
		Assert.Equal("123456", stats.getScoreString());
		// Stats without a score element throw NullReferenceException.
		Assert.Throws<System.NullReferenceException>(() => new LevelStats("<stats/>"));
	}

	[Fact]
	public void LevelOrderGivesNextPreviousAndUnlocksTheFirstLockedLevel()
	{
		Start("main_menu");
		Do("wait 2");
		LevelInfo first = LevelManager.levelinfos[0], last = LevelManager.levelinfos[6];
		Assert.Null(LevelManager.getPreviousLevel(first));
		Assert.Null(LevelManager.getNextLevel(last));
		// A LevelInfo built from the level1 path finds its next level by name.
		Assert.Equal("level2", LevelManager.getNextLevel(new LevelInfo("Levels/level1")).originalName);
		LevelManager.lockLevel(first);
		// With level1 locked, unlockNextLevel unlocks that first locked level and leaves level2
		// locked.
		LevelManager.unlockNextLevel();
		Assert.False(LevelManager.isLevelLocked(first));
		Assert.True(LevelManager.isLevelLocked("level2"));
		// An unknown level name counts as locked.
		Assert.True(LevelManager.isLevelLocked("no such level"));
	}
}
