using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host's scenes as a player would, each test on its own data folder.</summary>
public abstract class HostTest
{
	protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "tunnel-tests", Guid.NewGuid().ToString("N"));
	protected readonly StringWriter Screen = new StringWriter();

	protected HostTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", DataFolder);
	}

	protected void Start(string scene)
	{
		Host.Start(scene, Screen);
	}

	/// <summary>Runs host commands; returns what they printed.</summary>
	protected string Do(params string[] commands)
	{
		StringWriter w = new StringWriter();
		Engine.Output = w.WriteLine;
		foreach (string c in commands) Host.Command(c, w);
		Engine.Output = Screen.WriteLine;
		Screen.Write(w.ToString());
		return w.ToString();
	}

	/// <summary>Starts scene on this level, in buttons mode when buttons is true.</summary>
	protected void Fly(string level, bool buttons = true, int seed = 1)
	{
		Start("main_menu");
		Do("wait 2", buttons ? "click ButtonButt" : "click ButtonAkc");
		LevelManager.setSelectedLevel(level);
		Do("seed " + seed);
		Start("scene");
	}

	protected static ShipController Ship { get { return ShipController.instance; } }

	protected static int Score { get { return GameplayManager.instance.currentStats.score; } }

	protected void NoErrors()
	{
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}

	/// <summary>Every object under the level, active or not.</summary>
	protected static List<GameObject> LevelObjects(string name)
	{
		List<GameObject> all = new List<GameObject>();
		Collect(GameObject.Find("Level").transform, name, all);
		return all;
	}

	static void Collect(Transform t, string name, List<GameObject> all)
	{
		foreach (Transform child in t) {
			if (child.gameObject.name == name) all.Add(child.gameObject);
			Collect(child, name, all);
		}
	}

	/// <summary>The lane angle of an object's collider about the tunnel axis, 0 where the ship starts.</summary>
	protected static float Lane(GameObject o)
	{
		Collider c = o.GetComponent<Collider>();
		Vector3 p = o.transform.TransformPoint(c == null ? Vector3.zero : c.center);
		float a = (float)(Math.Atan2(p.x, -p.y) * 180 / Math.PI);
		return (float)Math.Round((a + 360) % 360);
	}

	/// <summary>Presses left or right, the short way, until the ship is in the lane at this angle.</summary>
	protected void SteerTo(float angle)
	{
		int steps = (int)Math.Round(((angle - Ship.transform.eulerAngles.z) % 360 + 360) % 360 / 30) % 12;
		for (int i = 0; i < (steps <= 6 ? steps : 12 - steps); i++) Do(steps <= 6 ? "press right" : "press left", "wait 8");
	}

	/// <summary>Runs frames until the condition holds, at most max frames.</summary>
	protected void WaitFor(Func<bool> condition, int max = 3000)
	{
		for (int i = 0; i < max && !condition(); i++) Engine.Step();
		Assert.True(condition(), "not reached in " + max + " frames");
	}
}
