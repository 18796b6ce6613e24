// The start: the engine host's part. It sets the platform, the screen and the PlayerPrefs file, builds the first
// scene (--scene, SceneMainv2 by default), then takes the player's input as lines on standard input (click NAME,
// button TEXT, type NAME TEXT, select NAME INDEX, hold KEY SECONDS, press KEY, touch X Y, stick X Y, wait SECONDS,
// quit) and prints after each what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static int logShown;

	public static void Main(string[] args) {
		RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		string prefs = "play.prefs";
		string scene = "SceneMainv2";
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--platform") platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
			if (args[i] == "--prefs") prefs = args[i + 1];
			if (args[i] == "--scene") scene = args[i + 1];
		}
		StandIn.PrefsPath = prefs;
		StandIn.Reset();
		StandIn.Platform = platform;
		StandIn.SetScreen(1920, 1080);
		Scenes.Register();
		StandIn.LoadScene(scene);
		StandIn.Step();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			string shown = Application.loadedLevelName;
			string error = Run(line.Trim());
			// A new scene is drawn once before it is shown.
			if (Application.loadedLevelName != shown) StandIn.Step();
			if (error != null) Console.WriteLine(error);
			else Show();
			if (StandIn.QuitCalled) {
				Console.WriteLine("the game quit");
				return;
			}
		}
	}

	// Runs one command; answers what was wrong with it, or null.
	static string Run(string line) {
		string[] words = line.Split(new char[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] args = rest.Split(' ');
		KeyCode key;
		float seconds, x, y;
		int index;
		switch (words[0]) {
		case "click":
			GameObject go = StandIn.Objects.Where(g => g.name == rest).OrderBy(g => !g.activeInHierarchy || !Shown(g.transform)).FirstOrDefault();
			if (go == null) return "unknown object: " + rest;
			if (!go.activeInHierarchy || !Shown(go.transform)) return "not shown: " + rest;
			StandIn.Click(go);
			StandIn.Step();
			return null;
		case "type":
			dfTextbox textbox = Control<dfTextbox>(args[0]);
			if (args.Length < 2 || textbox == null) return "usage: type NAME TEXT (NAME: a text box on screen)";
			textbox.Text = rest.Substring(args[0].Length).Trim();
			return null;
		case "select":
			dfDropdown dropdown = Control<dfDropdown>(args[0]);
			if (args.Length != 2 || dropdown == null || !int.TryParse(args[1], out index)) return "usage: select NAME INDEX (NAME: a drop-down list on screen)";
			dropdown.SelectedIndex = index;
			return null;
		case "touch":
			if (args.Length != 2 || !Number(args[0], out x) || !Number(args[1], out y)) return "usage: touch X Y";
			StandIn.SetTouches(new Touch { position = new Vector2(x, y) });
			StandIn.Step();
			StandIn.SetTouches();
			return null;
		case "stick":
			UMJDemo_Joystick stick = Control<UMJDemo_Joystick>("LeftJoystick");
			if (args.Length != 2 || !Number(args[0], out x) || !Number(args[1], out y)) return "usage: stick X Y";
			if (stick == null) return "no joystick on screen";
			stick.JSK_DirectionNormalized = new Vector2(x, y).normalized;
			stick.JSK_TouchForce = x == 0 && y == 0 ? 0 : 100;
			StandIn.Step();
			return null;
		case "button":
			// A tap on the button of that text drawn last (on top) in the last frame.
			Drawn drawn = StandIn.Drawn.LastOrDefault(d => d.Kind == "Button" && d.Text.Trim() == rest);
			if (drawn == null) return "no button on screen: " + rest;
			StandIn.MouseDown(new Vector2(drawn.Rect.x + drawn.Rect.width / 2, drawn.Rect.y + drawn.Rect.height / 2));
			StandIn.Step();
			return null;
		case "press":
			if (!Enum.TryParse(rest, out key)) return "unknown key: " + rest;
			StandIn.Press(key);
			return null;
		case "hold":
			if (args.Length != 2 || !Enum.TryParse(args[0], out key) || !Seconds(args[1], out seconds)) return "usage: hold KEY SECONDS";
			StandIn.Hold(key);
			StandIn.Run(seconds);
			StandIn.Release(key);
			return null;
		case "wait":
			if (!Seconds(rest, out seconds)) return "usage: wait SECONDS";
			StandIn.Run(seconds);
			return null;
		}
		return "unknown command: " + line;
	}

	static bool Number(string text, out float value) {
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static bool Seconds(string text, out float seconds) {
		return Number(text, out seconds) && seconds >= 0;
	}

	// The component T of the object NAME on screen, or null.
	static T Control<T>(string name) where T : Component {
		GameObject go = StandIn.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && Shown(g.transform) && g.GetComponent<T>() != null);
		return go == null ? null : go.GetComponent<T>();
	}

	// What the last frame drew with IMGUI, the dfGUI labels and buttons on screen, the scene and the new log lines.
	static void Show() {
		Console.WriteLine("scene: " + Application.loadedLevelName);
		List<string> gui = new List<string>();
		foreach (Drawn d in StandIn.Drawn.Where(d => !string.IsNullOrEmpty(d.Text))) {
			string text = d.Text.Replace("\n", " / ");
			if (d.Kind == "Button") text = "[" + text + "]";
			else if (d.Kind == "Slider") text = "slider " + text;
			else if (d.Kind != "Label") text = "<" + text + " " + d.Rect.width.ToString("0", CultureInfo.InvariantCulture) + "px>";
			gui.Add(text);
		}
		if (gui.Count > 0) Console.WriteLine("gui: " + string.Join(" | ", gui));
		List<string> ui = new List<string>();
		foreach (GameObject go in StandIn.Objects.Where(g => g.activeInHierarchy && Shown(g.transform))) {
			dfLabel label = go.GetComponent<dfLabel>();
			dfButton button = go.GetComponent<dfButton>();
			if (label != null) ui.Add(go.name + ": " + label.Text.Replace("\n", " / "));
			if (button != null) ui.Add(go.name + ": [" + button.Text + "]" + (button.BackgroundSprite == "" ? "" : " {" + button.BackgroundSprite + "}"));
		}
		if (ui.Count > 0) Console.WriteLine("ui: " + string.Join(" | ", ui));
		for (; logShown < StandIn.Log.Count; logShown++) Console.WriteLine("log: " + StandIn.Log[logShown].Split('\n')[0]);
	}

	// A dfGUI control is on screen when it and the controls it sits in are visible and enabled.
	static bool Shown(Transform t) {
		for (; t != null; t = t.parent) {
			dfControl control = t.GetComponent<dfControl>();
			if (control != null && (!control.IsVisible || !control.IsEnabled)) return false;
		}
		return true;
	}
}
