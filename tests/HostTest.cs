using System;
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
		Do(buttons ? "click ButtonButt" : "click ButtonAkc");
		LevelManager.setSelectedLevel(level);
		Start("scene");
		Do("seed " + seed);
	}

	protected static ShipController Ship { get { return ShipController.instance; } }

	protected static int Score { get { return GameplayManager.instance.currentStats.score; } }

	protected void NoErrors()
	{
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}
}
