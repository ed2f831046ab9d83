using System;
using System.Collections.Generic;
using System.Linq;
using Obstacles;
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 to 14 and 18: generation, steering, shooting, enemies, crashes, bonuses, score, effects.</summary>
public class FlightTests : HostTest
{
	[Fact]
	public void EveryLevelBuildsTheBlocksAndBridgesItNamesAndFliesWithoutError()
	{
		HashSet<string> used = new HashSet<string>();
		for (int n = 1; n <= 7; n++) {
			Fly("level" + n);
			Do("wait 3");
			LevelInfo info = LevelManager.getSelectedLevel();
			HashSet<string> named = new HashSet<string>(info.metablocks.SelectMany(m => m.blocks.Select(b => b.id)).Concat(info.bridges));
			HashSet<string> built = new HashSet<string>(Engine.Objects().SelectMany(o => o.GetComponents<Block>()).Select(b => b.GetType().Name));
			Assert.Equal(named.OrderBy(x => x), built.OrderBy(x => x));
			Assert.Equal(info.blockCount, Enumerable.Range(0, info.metablocks.Count).Sum(i => GameObject.Find("Metablock" + i).transform.childCount) / 2);
			foreach (Block b in Engine.Objects().SelectMany(o => o.GetComponents<Block>()))
				if (b.transform.position.z > Ship.zDistance + Block.blockLength)
					foreach (Transform child in b.transform) Assert.False(child.gameObject.activeSelf);
			used.UnionWith(built);
			Do("wait 1500");
			NoErrors();
		}
		IEnumerable<string> blockClasses = typeof(Block).Assembly.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(Block)) && !t.IsAbstract && t != typeof(LevelSelectionPseudoBlock)).Select(t => t.Name);
		Assert.Empty(blockClasses.Except(used));
	}

	static float OffLane()
	{
		float r = Ship.transform.eulerAngles.z % 30;
		return Math.Min(r, 30 - r);
	}

	[Fact]
	public void ShipStepsOneLaneAPressWithinItsLevels()
	{
		Fly("level2");
		Do("wait 2", "press left", "wait 10");
		Assert.Equal(330f, Ship.transform.eulerAngles.z, 2);
		Vector3 p = Ship.transform.position;
		Assert.Equal(-0.75f, p.x, 3);
		Assert.Equal(-1.299f, p.y, 3);
		Do("hold right", "wait 20");
		float held = Ship.transform.eulerAngles.z;
		Assert.InRange(held, 20f, 120f);
		Do("release right", "wait 20");
		Assert.True(OffLane() < 0.01f);
		Assert.True(Ship.transform.eulerAngles.z > 20);
		Do("press up", "wait 10");
		Assert.Equal(ShipController.MovementLevels.middle, Ship.getMovementLevel());
		Do("press up", "wait 10");
		Assert.Equal(ShipController.MovementLevels.middle, Ship.getMovementLevel());
		Do("press down", "wait 10");
		Assert.Equal(ShipController.MovementLevels.outer, Ship.getMovementLevel());
		float before = Ship.transform.eulerAngles.z;
		Do("touch ButtonLeft", "wait 2", "untouch ButtonLeft", "wait 15");
		Assert.Equal((before + 330) % 360, Ship.transform.eulerAngles.z, 1);

		Fly("level1");
		Do("wait 2", "press up", "wait 10");
		Assert.Equal(ShipController.MovementLevels.outer, Ship.getMovementLevel());

		Fly("level3", buttons: false);
		Do("wait 2", "tilt 0.6 -1", "wait 10");
		Assert.True(Ship.transform.eulerAngles.z > 20);
		Assert.Equal(ShipController.MovementLevels.outer, Ship.getMovementLevel());
		Do("touch ButtonLeft", "wait 5");
		Do("tilt 0 -0.67", "wait 30");
		Assert.Equal(ShipController.MovementLevels.middle, Ship.getMovementLevel());
		Assert.True(OffLane() < 0.01f);
		NoErrors();
	}

	[Fact]
	public void BulletsFlyOnlyWhereShootingIsOnAndDestroyWhatTheyHit()
	{
		Fly("level1");
		Do("wait 200");
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<Bullet>());

		Fly("level3", seed: 2);
		Do("wait 2");
		GameObject target = LevelObjects("02b(Clone)").OrderBy(o => o.transform.position.z).First(o => o.transform.position.z > 12);
		SteerTo(Lane(target));
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Bullet>());
		DestructibleObstacle d = target.GetComponent<DestructibleObstacle>();
		int score = Score;
		WaitFor(() => d.hitpoints < d.maxHitpoints);
		WaitFor(() => target == null);
		Assert.Equal(score + 8, Score);
		NoErrors();
	}
}
