/*
 * Tests the flight itself: building every level, steering by 30-degree lanes and movement levels,
 * shooting, spawners and enemies, crashes, a cable bounce, bonuses, the HUD and visual and sound
 * effects. Each test starts with Fly, whose seed fixes the level layout. It then advances the game
 * with Do waits or WaitFor, and finds objects by their clone names under Level with LevelObjects.
 * Lane turns an object's position into a lane angle that SteerTo can reach with left and right
 * presses. The tests check results through ShipController, ShipHealthManager, the score and the
 * printed HUD.
 */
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
		// Collects the block class names built across all seven levels. After the loop, every
		// concrete Block subclass except LevelSelectionPseudoBlock must appear in at least one
		// level.
		HashSet<string> used = new HashSet<string>();
		for (int n = 1; n <= 7; n++) {
			Fly("level" + n);
			Do("wait 3");
			LevelInfo info = LevelManager.getSelectedLevel();
			// The level names block ids and bridges, and these are compared with built class
			// names, so each id must equal the class name of the Block it creates.
			HashSet<string> named = new HashSet<string>(info.metablocks.SelectMany(m => m.blocks.Select(b => b.id)).Concat(info.bridges));
			HashSet<string> built = new HashSet<string>(Engine.Objects().SelectMany(o => o.GetComponents<Block>()).Select(b => b.GetType().Name));
			Assert.Equal(named.OrderBy(x => x), built.OrderBy(x => x));
			// The children of every metablock are summed and halved, so two children are expected
			// per block; for example, 4 blocks give 8 children.
			Assert.Equal(info.blockCount, Enumerable.Range(0, info.metablocks.Count).Sum(i => GameObject.Find("Metablock" + i).transform.childCount) / 2);
			// Any block more than one block length ahead of the ship must have all of its children
			// inactive.
			foreach (Block b in Engine.Objects().SelectMany(o => o.GetComponents<Block>()))
				if (b.transform.position.z > Ship.zDistance + Block.blockLength)
					foreach (Transform child in b.transform) Assert.False(child.gameObject.activeSelf);
			used.UnionWith(built);
			// 1500 waits let the ship fly the level out, so NoErrors also covers the rest of the
			// flight.
			Do("wait 1500");
			NoErrors();
		}
		IEnumerable<string> blockClasses = typeof(Block).Assembly.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(Block)) && !t.IsAbstract && t != typeof(LevelSelectionPseudoBlock)).Select(t => t.Name);
		Assert.Empty(blockClasses.Except(used));
	}

	/// <summary>
	/// eulerAngles.z % 30 is how far the roll is past the last lane, and the minimum with 30 - r is
	/// the distance to the nearest lane: a roll of 329 gives r = 29 and a result of 1.
	/// </summary>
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
		// One left press turns the roll down by one lane, from 0 to 330.
		Assert.Equal(330f, Ship.transform.eulerAngles.z, 2);
		Vector3 p = Ship.transform.position;
		// At 330 degrees on radius 1.5, the ship sits at 1.5 times (-sin 30, -cos 30), which is
		// (-0.75, -1.299).
		Assert.Equal(-0.75f, p.x, 3);
		Assert.Equal(-1.299f, p.y, 3);
		Do("hold right", "wait 20");
		float held = Ship.transform.eulerAngles.z;
		// Holding right keeps turning past a single lane, so after 20 waits the roll is somewhere
		// between 20 and 120.
		Assert.InRange(held, 20f, 120f);
		Do("release right", "wait 20");
		// After release, the ship settles on a lane rather than stopping between two.
		Assert.True(OffLane() < 0.01f);
		Assert.True(Ship.transform.eulerAngles.z > 20);
		Do("press up", "wait 10");
		Assert.Equal(ShipController.MovementLevels.middle, Ship.getMovementLevel());
		Do("press up", "wait 10");
		// A second up press leaves level2 at middle, and down returns it to outer.
		Assert.Equal(ShipController.MovementLevels.middle, Ship.getMovementLevel());
		Do("press down", "wait 10");
		Assert.Equal(ShipController.MovementLevels.outer, Ship.getMovementLevel());
		float before = Ship.transform.eulerAngles.z;
		Do("touch ButtonLeft", "wait 2", "untouch ButtonLeft", "wait 15");
		// A short touch on ButtonLeft is a single lane step: a roll of 60 would end at 30.
		Assert.Equal((before + 330) % 360, Ship.transform.eulerAngles.z, 1);

		Fly("level1");
		Do("wait 2", "press up", "wait 10");
		// In level1, up does not change the movement level, which stays outer.
		Assert.Equal(ShipController.MovementLevels.outer, Ship.getMovementLevel());

		// buttons: false makes Fly click ButtonAkc, so steering comes from tilt commands.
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
		// level1 has shooting off, so no Bullet exists after 200 waits.
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<Bullet>());

		Fly("level3", seed: 2);
		Do("wait 2");
		// Picks the nearest 02b obstacle more than 12 units ahead.
		GameObject target = LevelObjects("02b(Clone)").OrderBy(o => o.transform.position.z).First(o => o.transform.position.z > 12);
		SteerTo(Lane(target));
		// Bullets appear without any fire command once the ship is steered into the lane.
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Bullet>());
		DestructibleObstacle d = target.GetComponent<DestructibleObstacle>();
		int score = Score;
		WaitFor(() => d.hitpoints < d.maxHitpoints);
		// Unity's == null is true for a destroyed object, so this waits for the bullets to destroy
		// the obstacle, which adds 8 points.
		WaitFor(() => target == null);
		Assert.Equal(score + 8, Score);
		NoErrors();
	}

	/// <summary>
	/// Flattens the transforms under root into their objects and keeps those that match accepts.
	/// </summary>
	static List<GameObject> Under(GameObject root, Func<GameObject, bool> match)
	{
		return root.GetComponentsInChildren<Transform>().Select(t => t.gameObject).Where(match).ToList();
	}

	[Fact]
	public void SpawnersReleaseEnemiesOnlyWhenTheShipNears()
	{
		Fly("level7");
		Do("wait 3");
		// With its collider off, the ship flies through obstacles without crashing, so it reaches
		// the spawner.
		Ship.GetComponent<CapsuleCollider>().enabled = false;
		GameObject spawner = LevelObjects("Spawner(Clone)").First(s => s.transform.position.z > 100);
		// Enemies are released when the ship passes this z: a spawner at 130 with an activation
		// distance of 20 releases them at 110.
		float release = spawner.transform.position.z - spawner.GetComponent<Spawner>().activationDistance;
		WaitFor(() => spawner.activeInHierarchy);
		// The spawner's last child groups its freshly spawned enemies.
		Transform fresh = spawner.transform.Cast<Transform>().Last();
		WaitFor(() => Ship.zDistance > release - 1);
		// One unit short of the release point, every enemy is still inactive; one wait after
		// passing it, all of them are active.
		Assert.All(fresh.Cast<Transform>(), e => Assert.False(e.gameObject.activeSelf));
		WaitFor(() => Ship.zDistance > release);
		Do("wait 1");
		Assert.NotEmpty(fresh.Cast<Transform>());
		Assert.All(fresh.Cast<Transform>(), e => Assert.True(e.gameObject.activeSelf));
	}

	[Fact]
	public void EnemiesCloseInDodgeAndShootAndTheirBulletsCostShields()
	{
		Fly("level7", seed: 2);
		Do("wait 3");
		// An enemy in a strut arm's lane, spawned after the ring, leaves that lane 1 before the arm.
		foreach (GameObject arm in LevelObjects("03b_arm(Clone)"))
			foreach (GameObject spawner in LevelObjects("Spawner(Clone)").Where(s => s.transform.parent == arm.transform.parent && s.transform.position.z > arm.transform.position.z))
				foreach (GameObject e in LevelObjects("shoot_01x(Clone)").Where(e => e.transform.parent.parent == spawner.transform && Lane(e) == Lane(arm)))
					Assert.Contains(e.GetComponent<EnemyMovementX>().coords.Keys, z => Math.Abs(z - (arm.transform.position.z - spawner.transform.position.z - 1)) < 0.01f);
		// Picks the active enemy outside lane 0 with the most waypoints.
		GameObject enemy = Under(GameObject.Find("Level"), g => g.activeInHierarchy && g.GetComponent<EnemyMovementX>() != null && Lane(g) != 0)
			.OrderByDescending(g => g.GetComponent<EnemyMovementX>().coords.Count).First();
		EnemyMovementX path = enemy.GetComponent<EnemyMovementX>();
		int waypoints = path.coords.Count;
		float z = enemy.transform.position.z;
		Do("wait 150");
		Assert.True(enemy.transform.position.z < z - 25);
		// After 150 waits, the enemy has moved over 25 units toward the ship and used up some
		// waypoints.
		Assert.True(path.coords.Count < waypoints);
		Bullet shot = UnityEngine.Object.FindObjectsOfType<Bullet>().First(b => !b.IsFromShip);
		ShipHealthManager health = Ship.GetComponent<ShipHealthManager>();
		health.disableVoid();
		// An enemy bullet placed 0.4 ahead of the ship hits it within two waits, playing the hit
		// sound and costing one shield.
		shot.transform.position = Ship.transform.position + Vector3.forward * 0.4f;
		Do("wait 2");
		Assert.True(health.audio.isPlaying);
		Assert.Equal(9, health.shields);
		NoErrors();
	}

	[Fact]
	public void CrashesCostALifeOrShieldsAndTheShipReturnsBlinking()
	{
		Fly("level2");
		ShipHealthManager health = null;
		Do("wait 3");
		health = Ship.GetComponent<ShipHealthManager>();
		GameObject monitor = LevelObjects("02b(Clone)").Where(o => o.transform.position.z > 38).OrderBy(o => o.transform.position.z).First();
		WaitFor(() => Ship.zDistance > 28);
		// The ship waits until it is past z 28 before it moves into the lane of the first 02b
		// beyond z 38.
		SteerTo(Lane(monitor));
		WaitFor(() => health.shields < 10 || health.lifes < 3);
		// The first hit costs two shields and no life.
		Assert.Equal(8, health.shields);
		Assert.Equal(3, health.lifes);
		string hud = Do("wait 1", "show");
		// 8 of 10 shields is shown as a fill of 0.80 and as 80%.
		Assert.Contains("image ShieldBar: [image] fill 0.80", hud);
		Assert.Contains("text Shields: 80%", hud);

		WaitFor(() => health.lifes < 3);
		float crash = Ship.zDistance;
		// After the lost life, the controller is off and the ship stays at the crash point for 99
		// waits.
		Assert.False(Ship.enabled);
		Do("wait 99");
		Assert.Equal(crash, Ship.zDistance, 3);
		Do("wait 2");
		// Two waits later, the ship is set back 33 units, but never below 0: a crash at 50 gives
		// 17, and a crash at 20 gives 0.
		Assert.Equal(Math.Max(0, crash - 33), Ship.zDistance, 3);
		Assert.True(health.isVoid);
		GameObject model = Ship.transform.FindChild("Model").gameObject;
		bool blinked = false;
		// Samples the model over 20 waits; at least one hidden sample means the ship blinks.
		for (int i = 0; i < 20; i++) { Do("wait 1"); blinked |= !model.activeSelf; }
		Assert.True(blinked);
		WaitFor(() => !health.isVoid);
		// When the blinking ends, the ship is back within 3 units of the crash point with one life
		// fewer and its model visible.
		Assert.True(Ship.zDistance >= crash - 3);
		Assert.Equal(2, health.lifes);
		Assert.True(model.activeSelf);
	}

	[Fact]
	public void SteeringIntoALongCableBouncesTheShipBack()
	{
		Fly("level6", seed: 4);
		Do("wait 3");
		// Lane of the cable (03a) between z 15 and 25.
		float cable = Lane(LevelObjects("03a(Clone)").First(o => o.transform.position.z > 15 && o.transform.position.z < 25));
		// Maps the angle onto -180..180 and keeps its sign: 90 gives +1, and 300 gives (480 % 360)
		// - 180 = -60, so -1. A cable at lane 0 fails the next assert.
		int toward = Math.Sign(((cable + 180) % 360) - 180);
		Assert.NotEqual(0, toward);
		// One lane beside the cable, on the side facing lane 0: 90 gives 60, and 300 gives 330.
		float beside = (cable - 30 * toward + 360) % 360;
		SteerTo(beside);
		WaitFor(() => Ship.zDistance > 16);
		// Right presses raise the angle, so this steers into the cable; the ship must bounce back
		// beside it and keep all three lives.
		Do(toward > 0 ? "press right" : "press left", "wait 30");
		Assert.Equal(beside, (float)Math.Round(Ship.transform.eulerAngles.z) % 360);
		Assert.Equal(3, Ship.GetComponent<ShipHealthManager>().lifes);
	}

	[Fact]
	public void BonusesApplyAndScoreTenPoints()
	{
		Fly("level1");
		Do("wait 3");
		ShipHealthManager health = Ship.GetComponent<ShipHealthManager>();
		// Steers into the lane of the first life bonus.
		SteerTo(Lane(LevelObjects("life_01(Clone)").First()));
		WaitFor(() => Ship.zDistance > 70);
		int score = Score;
		WaitFor(() => Ship.zDistance > 139);
		Assert.Equal(ShipHealthManager.maxLifes, health.lifes);
		// Between z 70 and 139, the score rises by 2 plus seven bonuses at ten points each, and
		// lives are full.
		Assert.Equal(score + 2 + 7 * 10, Score);

		Fly("level1");
		Do("wait 3");
		SteerTo(Lane(LevelObjects("shoot_01(Clone)").First()));
		WaitFor(() => Ship.zDistance > 139);
		// The shoot bonus sets bullet damage to 8 and leaves shields untouched.
		Assert.Equal(8f, Ship.GetComponent<ShootManager>().bulletDamage);
		Assert.Equal(10, Ship.GetComponent<ShipHealthManager>().shields);
		NoErrors();
	}

	[Fact]
	public void HudFollowsScoreLivesAndShields()
	{
		Fly("level1");
		WaitFor(() => Ship.zDistance > 65);
		Assert.Equal(2 * 1 + 1, Score);
		string hud = Do("show");
		// The HUD texts show the same score of 3, three lives and full shields.
		Assert.Contains("text ScoreText: 3", hud);
		Assert.Contains("text LivesText: 3", hud);
		Assert.Contains("text Lives: x 3", hud);
		Assert.Contains("text Shields: 100%", hud);
	}

	[Fact]
	public void EffectsFollowTheShip()
	{
		Fly("level5", seed: 3);
		Do("wait 3");
		// The collider is off so the ship survives long enough to reach the lasers.
		Ship.GetComponent<CapsuleCollider>().enabled = false;
		GameObject laser = LevelObjects("m01c(Clone)").First();
		float turned = laser.transform.eulerAngles.z;
		// The laser sound that is checked belongs to the farthest 01c or m01c object.
		AudioSource laserSound = LevelObjects("01c(Clone)").Concat(LevelObjects("m01c(Clone)")).OrderBy(o => o.transform.position.z).Last().GetComponent<AudioSource>();
		Do("wait 100");
		Assert.False(laserSound.isPlaying);
		WaitFor(() => laserSound.isPlaying);
		// The laser sound is silent after 100 waits and starts only once it is less than 20 units
		// ahead of the ship.
		Assert.True(laserSound.transform.position.z - Ship.zDistance < 20);
		Assert.NotEqual(turned, laser.transform.eulerAngles.z);
		Assert.Equal(Ship.zDistance, GameObject.Find("ShipGlow").transform.position.z, 3);
		// Tunnel pieces more than 60.5 units behind the ship are gone, but some more than 50 units
		// behind remain.
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("tunnel"), t => t.transform.position.z < Ship.zDistance - 60.5f);
		Assert.Contains(GameObject.FindGameObjectsWithTag("tunnel"), t => t.transform.position.z < Ship.zDistance - 50f);

		Light flash = Ship.GetComponentsInChildren<Light>().First();
		ShipHealthManager health = Ship.GetComponent<ShipHealthManager>();
		health.disableVoid();
		Ship.GetComponent<CapsuleCollider>().enabled = true;
		// With the collider back on, the ship crashes into the laser and dies.
		WaitFor(() => health.isDead);
		Assert.True(flash.enabled);
		float range = flash.range;
		Do("wait 10");
		// The death flash turns on, dims below an intensity of 2 while its range does not shrink,
		// and is off 40 waits after the death.
		Assert.True(flash.intensity < 2 && flash.range >= range);
		Do("wait 30");
		Assert.False(flash.enabled);

		Fly("level2");
		Do("wait 3");
		Light monitor = LevelObjects("Light").First().GetComponent<Light>();
		CameraZoom[] cameras = LevelObjects("01a(Clone)").Select(c => c.GetComponent<CameraZoom>()).ToArray();
		WaitFor(() => monitor.gameObject.activeInHierarchy);
		Do("wait 1");
		// A monitor light is on exactly when the ship is within 20 units of it.
		Assert.Equal(Vector3.Distance(Ship.transform.position, monitor.transform.position) < 20, monitor.enabled);
		WaitFor(() => monitor.enabled);
		Ship.GetComponent<CapsuleCollider>().enabled = false;
		WaitFor(() => Ship.zDistance > 110);
		Assert.Contains(cameras, c => c.enabled && c.audio.isPlaying);
		// Only enabled cameras play their sound.
		Assert.DoesNotContain(cameras, c => !c.enabled && c.audio.isPlaying);

		Start("level_selection");
		Do("wait 2", "press right", "wait 20", "press right", "wait 20");
		// Two right presses on level selection turn the Number object by 30 degrees each.
		Assert.Equal(60f, GameObject.Find("Number").transform.eulerAngles.z, 1);
	}
}
