using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: loads a scene, then reads commands, one a line, until quit or the end of input, and
/// prints what the screen shows.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		Run(args.Length > 0 ? args[0] : "main_menu", Console.In, Console.Out);
	}

	public static void Run(string scene, TextReader input, TextWriter output)
	{
		Start(scene, output);
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null) {
			line = line.Trim();
			if (line == "quit") break;
			if (line.Length > 0) Command(line, output);
		}
	}

	/// <summary>A fresh engine with the scenes registered, at this scene, after its first frame.</summary>
	public static void Start(string scene, TextWriter output)
	{
		Engine.Reset();
		Engine.Output = output.WriteLine;
		Scenes.Register();
		Engine.LoadScene(scene);
		Frames(1);
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step();
	}

	public static void Command(string line, TextWriter output)
	{
		string[] words = line.Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
			case "wait": Frames(int.Parse(arg)); break;
			case "hold": Input.SetKey(arg, true); break;
			case "release": Input.SetKey(arg, false); break;
			case "press": Input.SetKey(arg, true); Frames(1); Input.SetKey(arg, false); Frames(1); break;
			case "click":
				GameObject target = GameObject.Find(arg);
				if (target != null && target.GetComponent<Button>() != null) {
					if (!Engine.ClickButton(target)) output.WriteLine("(" + arg + " does not answer)");
				} else {
					GUI.Click(arg);
				}
				Frames(2);
				break;
			case "touch": Engine.Pointer(GameObject.Find(arg), true); break;
			case "untouch": Engine.Pointer(GameObject.Find(arg), false); break;
			case "tilt":
				string[] xy = arg.Split(' ');
				Input.acceleration = new Vector3(Num(xy[0]), Num(xy[1]), 0);
				break;
			case "seed": UnityEngine.Random.seed = int.Parse(arg); break;
			case "show": Show(output); break;
			default: output.WriteLine("unknown command: " + line); break;
		}
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static string Plain(string s) { return s.Replace("\n", "\\n").Replace("\t", "\\t"); }

	/// <summary>The scene, each enabled Canvas with what it shows, the OnGUI of the last frame, the ship.</summary>
	public static void Show(TextWriter o)
	{
		o.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Engine.Objects()) {
			Canvas canvas = go.GetComponent<Canvas>();
			if (canvas == null || !canvas.enabled || !go.activeInHierarchy) continue;
			o.WriteLine("canvas " + go.name);
			ShowTree(go.transform, o);
		}
		foreach (string drawn in GUI.LastFrame) o.WriteLine("gui " + drawn);
		GameObject ship = GameObject.Find("Ship");
		ShipController controller = ship == null ? null : ship.GetComponent<ShipController>();
		if (controller != null)
			o.WriteLine(string.Format(CultureInfo.InvariantCulture, "ship z={0:F2} angle={1} level={2}",
				controller.zDistance, Math.Round(ship.transform.eulerAngles.z) % 360, controller.getMovementLevel()));
	}

	static void ShowTree(Transform t, TextWriter o, string path = "")
	{
		foreach (Transform child in t) {
			GameObject go = child.gameObject;
			if (!go.activeInHierarchy) continue;
			string name = path + go.name;
			Text text = go.GetComponent<Text>();
			if (text != null && text.enabled) o.WriteLine("  text " + name + ": " + Plain(text.text));
			GUIText guiText = go.GetComponent<GUIText>();
			if (guiText != null && guiText.enabled) o.WriteLine("  text " + name + ": " + Plain(guiText.text ?? ""));
			Image image = go.GetComponent<Image>();
			string sprite = image == null || !image.enabled ? "" : " " + (image.sprite == null ? "[image]" : "[image " + image.sprite.name + "]")
				+ (image.fillAmount < 1 ? string.Format(CultureInfo.InvariantCulture, " fill {0:F2}", image.fillAmount) : "");
			Button button = go.GetComponent<Button>();
			if (button != null)
				o.WriteLine("  button " + name + (button.enabled && button.interactable ? "" : " (not interactable)") + sprite);
			else if (sprite.Length > 0)
				o.WriteLine("  image " + name + ":" + sprite);
			ShowTree(child, o, name + "/");
		}
	}
}
