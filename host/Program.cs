// The host: Unity's part of the game. Registers a builder for each scene, starts in the first one, steps the frame
// loop at a fixed step, feeds the scripted input and prints what a player would see change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Play assigns this first thing, and every line of output goes through it via Say.
	/// </summary>
	static TextWriter output;
	/// <summary>
	/// Holds the last text printed for each label or text mesh. PrintTexts prints a text only when
	/// it differs from its entry here.
	/// </summary>
	static readonly Dictionary<Component, string> texts = new Dictionary<Component, string>();
	/// <summary>
	/// Maps each panel of the loaded scene to the active state last reported, so CheckPanels prints
	/// only changes.
	/// </summary>
	static readonly Dictionary<GameObject, bool> panels = new Dictionary<GameObject, bool>();

	public static int Main(string[] args) => Run(args, Console.Out);

	/// <summary>
	/// Runs under the invariant culture so numbers parse and print with a dot. The caller's culture
	/// is restored and the writer flushed even when Play throws.
	/// </summary>
	public static int Run(string[] args, TextWriter writer) {
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		try { return Play(args, writer); }
		finally { CultureInfo.CurrentCulture = culture; writer.Flush(); }
	}

	static int Play(string[] args, TextWriter writer) {
		output = writer;
		// The engine and both dictionaries are static, so they are cleared on every call so that
		// Run can be called again in the same process.
		Engine.Reset();
		texts.Clear();
		panels.Clear();
		string scene = "Logo", prefs = null, missing = null;
		// Defaults are 60 seconds of game time in steps of 1/30 second.
		float seconds = 60f, step = 1f / 30f;
		bool gamepad = false, quit = false;
		List<string> watches = new List<string>();
		List<KeyValuePair<float, System.Action>> actions = new List<KeyValuePair<float, System.Action>>();
		List<string> released = new List<string>();
		Queue<char> typed = new Queue<char>();

		try {
			// Options with a value consume the next argument through ++i. A missing value throws
			// IndexOutOfRangeException, which is reported as bad arguments with exit code 2. An
			// argument holding both ':' and '@' is an action. Any other argument not starting with
			// "--" names the scene, and the last one wins.
			for (int i = 0; i < args.Length; i++) {
				string a = args[i];
				if (a == "--seconds") seconds = Number(args[++i]);
				else if (a == "--step") step = Number(args[++i]);
				else if (a == "--prefs") prefs = args[++i];
				else if (a == "--gamepad") gamepad = true;
				else if (a == "--watch") watches.Add(args[++i]);
				else if (a.Contains(':') && a.Contains('@')) AddAction(a, actions, released, typed);
				else if (!a.StartsWith("--")) scene = a;
				else throw new ArgumentException("unknown option " + a);
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Say("error: bad arguments: " + e.Message);
			return 2;
		}
		// OrderBy is stable, so actions due at the same time keep their command-line order. Hold
		// releases queued by AddAction are sorted in with the rest.
		actions = actions.OrderBy(p => p.Key).ToList();

		Engine.GamepadConnected = gamepad;
		if (prefs != null) Engine.PrefsFile = prefs;
		Engine.RegisterScene("Logo", LogoScene.Build);
		Engine.RegisterScene("Controls", ControlsScene.Build);
		Engine.RegisterScene("TitleScreen", TitleScene.Build);
		Engine.RegisterScene("StoryCrawler", CrawlerScene.Build);
		// k copies n so that each closure keeps its own scene number; the for variable itself is
		// shared by every iteration.
		for (int n = 1; n <= 7; n++) { int k = n; Engine.RegisterScene("Scene" + k, () => CutsceneScene.Build(k)); }
		Engine.RegisterScene("EndScreen", EndScene.Build);
		foreach (string level in new[] { "City", "Mountains", "Ocean", "Survival" }) {
			string l = level;
			Engine.RegisterScene(l, () => LevelScene.Build(l));
		}

		Engine.SceneLoaded = Loaded;
		// A request for an unregistered scene is remembered, so that if the run then fails, the
		// error names that scene instead of the exception.
		Engine.LevelLoadRequested = name => {
			Say("LoadLevel " + name);
			if (!Engine.HasScene(name)) missing = name;
		};
		Engine.Quit = () => { Say("Quit"); quit = true; };
		Engine.UrlOpened = url => Say("OpenURL " + url);
		Engine.PrefWritten = (key, value) => Say("pref " + key + "=" + value);
		Engine.Logged = message => Say("log " + message);
		Engine.ScriptError = e => Say("exception " + e.GetType().Name + ": " + e.Message);
		Engine.QualityChanged = level => Say("quality " + level);
		Engine.ResolutionChanged = (w, h, full) => Say("resolution " + w + " x " + h + (full ? " full-screen" : " windowed"));

		if (!Engine.HasScene(scene)) { Say("error: no scene named " + scene); return 1; }
		try {
			Engine.LoadScene(scene);
			int second = 0, next = 0;
			// The half-step margin absorbs float drift. With 60 s and 1/30 s steps the loop ends
			// once time passes 59.983, which gives 1800 steps even if the summed time lands just
			// under 60.
			while (!quit && Time.time < seconds - step / 2) {
				// Inputs pressed last frame are released first, so a press action holds its input
				// for exactly one step.
				foreach (string input in released) Engine.Release(input);
				released.Clear();
				// Runs every action due by the middle of the coming step. next only moves forward,
				// so each action runs once.
				for (; next < actions.Count && actions[next].Key <= Time.time + step / 2; next++) actions[next].Value();
				// A quit triggered by an action stops the loop before another step runs.
				if (quit) break;
				// One typed character is fed per step, so a string of n characters takes n steps.
				if (typed.Count > 0) Engine.Type(typed.Dequeue());
				Engine.Step(step);
				CheckPanels();
				// The 0.0001 nudge keeps float error from delaying a whole-second tick: a time of
				// 0.99999994 after 30 steps still counts as second 1.
				if ((int)Math.Floor(Time.time + 0.0001f) > second) {
					second = (int)Math.Floor(Time.time + 0.0001f);
					PrintTexts();
					foreach (string name in watches) Watch(name);
				}
			}
		}
		catch (Exception e) {
			// Numbers for mouse and slide actions are parsed only when the action runs, so a
			// malformed one ends up here with exit code 1 rather than 2.
			Say(missing != null ? "error: no scene named " + missing : "error: " + e.GetType().Name + ": " + e.Message);
			return 1;
		}
		return 0;
	}

	static void AddAction(string arg, List<KeyValuePair<float, System.Action>> actions, List<string> released, Queue<char> typed) {
		// An action reads kind:what@when. The last '@' splits off the time, and an optional '=' in
		// what separates an object name from a value, as in slide:FxVolumeSlider=0.5@3.
		int colon = arg.IndexOf(':'), at = arg.LastIndexOf('@');
		string kind = arg.Substring(0, colon), what = arg.Substring(colon + 1, at - colon - 1), when = arg.Substring(at + 1);
		int eq = what.IndexOf('=');
		string name = eq < 0 ? what : what.Substring(0, eq), value = eq < 0 ? "" : what.Substring(eq + 1);
		float time = kind == "hold" ? Number(when.Substring(0, when.IndexOf('-', 1))) : Number(when);
		System.Action act;
		switch (kind) {
			case "press": act = () => { Engine.Press(what); released.Add(what); }; break;
			case "hold":
				act = () => Engine.Press(what);
				// The release becomes its own timed action and is sorted with the others after
				// parsing.
				actions.Add(new KeyValuePair<float, System.Action>(Number(when.Substring(when.IndexOf('-', 1) + 1)), () => Engine.Release(what)));
				break;
			// A literal backslash-b in the argument becomes a backspace character.
			case "type": act = () => { foreach (char c in what.Replace("\\b", "\b")) typed.Enqueue(c); }; break;
			// The value is "x,y", split on the comma when the action runs.
			case "mouse": act = () => Engine.SetMouse(Number(what.Split(',')[0]), Number(what.Split(',')[1])); break;
			case "click": act = () => Find(name, o => o.SendMessage("OnClick")); break;
			case "slide": act = () => Find(name, o => o.GetComponent<UISlider>().sliderValue = Number(value)); break;
			case "select": act = () => Find(name, o => o.GetComponent<UIPopupList>().selection = value); break;
			default: throw new ArgumentException("unknown action " + arg);
		}
		actions.Add(new KeyValuePair<float, System.Action>(time, act));
	}

	static void Find(string name, Action<GameObject> act) {
		// Only an active object can match. When several share the name, the first in SceneObjects
		// order is used.
		GameObject target = Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (target == null) Say("error: no active object named " + name);
		else act(target);
	}

	/// <summary>
	/// Runs on each scene load. It lists the objects a player can operate, then records a baseline
	/// of every text and panel state, so later output reports only changes since the load.
	/// </summary>
	static void Loaded(string scene) {
		Say("scene " + scene + " loaded");
		string[] clickable = Engine.SceneObjects.Where(o => o.GetComponent<UIButton>() != null || o.GetComponent<UISlider>() != null
			|| o.GetComponent<UIPopupList>() != null || o.GetComponent<UICheckbox>() != null || o.GetComponent<GUI_ButtonInterface>() != null)
			.Select(o => o.name).ToArray();
		if (clickable.Length > 0) Say("clickable " + string.Join(" ", clickable));
		texts.Clear();
		foreach (KeyValuePair<Component, string> label in Labels()) texts[label.Key] = label.Value;
		panels.Clear();
		foreach (GameObject o in Engine.SceneObjects.Where(o => o.GetComponent<UIPanel>() != null)) panels[o] = o.activeInHierarchy;
	}

	static IEnumerable<KeyValuePair<Component, string>> Labels() {
		// Objects whose label or mesh text is null yield an empty string, so the stored texts
		// never hold null.
		foreach (GameObject o in Engine.SceneObjects.ToList()) {
			UILabel label = o.GetComponent<UILabel>();
			if (label != null) yield return new KeyValuePair<Component, string>(label, label.text ?? "");
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null) yield return new KeyValuePair<Component, string>(mesh, mesh.text ?? "");
		}
	}

	static void PrintTexts() {
		foreach (KeyValuePair<Component, string> label in Labels()) {
			// Inactive texts are skipped without updating their stored copy. A change made while
			// hidden therefore prints at the first tick after the object becomes active.
			if (!label.Key.gameObject.activeInHierarchy) continue;
			string old;
			if (texts.TryGetValue(label.Key, out old) && old == label.Value) continue;
			texts[label.Key] = label.Value;
			// Trailing whitespace is dropped and line breaks become " / ", so each text prints on
			// one line.
			Say("text " + label.Key.name + ": " + label.Value.TrimEnd().Replace("\r\n", "\n").Replace("\n", " / "));
		}
	}

	// The panels are the scene's own, recorded when it loaded.
	static void CheckPanels() {
		// The keys are copied because the loop writes to the dictionary.
		foreach (GameObject o in panels.Keys.ToList()) {
			bool shown = o.activeInHierarchy;
			if (panels[o] == shown) continue;
			Say("panel " + o.name + (shown ? " shown" : " hidden"));
			panels[o] = shown;
		}
	}

	static void Watch(string name) {
		// An active object with the name is preferred. Because OrderBy is stable, scene order
		// decides among equals.
		GameObject o = Engine.SceneObjects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (o == null) { Say("watch " + name + ": none"); return; }
		Vector3 p = o.transform.position;
		string line = string.Format("watch {0}: {1} ({2:0.00}, {3:0.00}, {4:0.00})", name, o.activeInHierarchy ? "active" : "inactive", p.x, p.y, p.z);
		AudioSource source = o.GetComponent<AudioSource>();
		if (source != null) line += string.Format(" volume {0:0.00} pitch {1:0.00}", source.volume, source.pitch);
		Say(line);
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// Every line is stamped with the game time to two decimals.
	/// </summary>
	static void Say(string message) => output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1}", Time.time, message));
}
