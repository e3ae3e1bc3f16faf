// The start: it does the engine's part for the match scene and no more. It builds the scene as the
// editor's scene file would, runs frames, routes clicks and keys typed one a line on standard input,
// and prints what the screen shows. Scene objects, fields and methods are reached by name.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;

public class Engine {
	/// <summary>
	/// One frame in seconds: "wait 0.1" runs Math.Round(0.1 / 0.02) = 5 frames, and "wait 181" runs
	/// 9050.
	/// </summary>
	public const float step = 0.02f;
	public Secne_Manager manager;
	// Set when another level or a quit is asked for: those are not in this project.
	public bool ended;

	public Engine () { Load (); }

	public static void Main () {
		Engine engine = new Engine ();
		Console.WriteLine (engine.Show ());
		string line;
		while (!engine.ended && (line = Console.ReadLine ()) != null)
			Console.WriteLine (engine.Run (line));
	}

	public void Load () {
		// Static fields of the scripts are not reset here; only the scene list and the pending
		// level are cleared for a rebuild.
		GameObject.scene.Clear ();
		Application.levelToLoad = null;
		GameObject root = new GameObject ("Secne_Manager");
		manager = root.AddComponent<Secne_Manager> ();
		root.AddComponent<Game_counter> ();
		new GameObject ("Main Camera").AddComponent<InGameState_Script> ();
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		// Each public UIPanel, UILabel or GameObject field gets a new object named after it, which
		// is how Show and the tests find them; panels get a TweenAlpha whose forward flag tells
		// whether they faded in.
		foreach (FieldInfo f in typeof (Secne_Manager).GetFields ()) {
			if (f.FieldType == typeof (UIPanel)) {
				GameObject panel = new GameObject (f.Name);
				panel.AddComponent<TweenAlpha> ();
				f.SetValue (manager, panel.AddComponent<UIPanel> ());
			} else if (f.FieldType == typeof (UILabel)) {
				f.SetValue (manager, new GameObject (f.Name).AddComponent<UILabel> ());
			} else if (f.FieldType == typeof (GameObject) && f.Name != "secne") {
				f.SetValue (manager, new GameObject (f.Name));
			}
		}
		manager.timerR = new Rect (590, 20, 100, 40);
		manager.font = new GUIStyle ();
		// Awake runs on every component before any Start, so instances set in Awake, such as
		// GoogleAnalytics.instance, exist during Start.
		Call ("Awake");
		Call ("Start");
	}

	// Calls the named method, public or not, on every component of the scene that has it.
	void Call (string method) {
		// Copies are iterated so objects added during a call cannot break the loop;
		// Type.EmptyTypes matches only parameterless overloads.
		foreach (GameObject g in GameObject.scene.ToArray ())
			foreach (Component c in g.components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (m != null) m.Invoke (c, null);
			}
	}

	public void Frame (string key = null) {
		// With timeScale 0, deltaTime is 0, which freezes the clock while paused; the key lasts
		// this one frame.
		Time.deltaTime = step * Time.timeScale;
		Input.key = key;
		Call ("Update");
		// Cleared before OnGUI, so a frame that draws no box shows as clock hidden.
		GUI.boxText = null;
		Call ("OnGUI");
		Input.key = null;
		// Only the loaded level asked for by its index rebuilds in place; a name such as "main 1",
		// another index, or a quit ends the run.
		if (Application.levelToLoad is int level && level == Application.loadedLevel) Load ();
		else if (Application.levelToLoad != null || Application.quit) ended = true;
	}

	public string Run (string line) {
		// wait and key return after their own frames; the other commands change state, then run
		// one frame so Show reflects them. Unknown words are tried as a public parameterless
		// method declared on Secne_Manager, like a button press.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		switch (w[0]) {
		case "wait":
			for (int n = (int)Math.Round (float.Parse (w[1], CultureInfo.InvariantCulture) / step); n > 0 && !ended; n--) Frame ();
			return Show ();
		case "key": Frame (w[1]); return Show ();
		case "score":
			InGameState_Script.score_local = int.Parse (w[1]);
			InGameState_Script.score_visiting = int.Parse (w[2]);
			break;
		case "team":
			for (int i = 1; i < w.Length; i++) {
				FieldInfo flag = typeof (Texture_changing).GetField (w[i]);
				if (flag == null) return "unknown team flag: " + w[i];
				flag.SetValue (null, true);
			}
			break;
		case "screen":
			Screen.width = int.Parse (w[1]);
			Screen.height = int.Parse (w[2]);
			break;
		case "volume": AudioListener.volume = float.Parse (w[1], CultureInfo.InvariantCulture); break;
		default:
			MethodInfo click = typeof (Secne_Manager).GetMethod (w[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (click == null) return "unknown command: " + w[0];
			click.Invoke (manager, null);
			break;
		}
		Frame ();
		return Show ();
	}

	public string Show () {
		string s = (GUI.boxText == null ? "clock hidden" : "clock " + GUI.boxText + " at " + GUI.boxRect)
			+ " | time " + Time.timeScale + " | audio " + (AudioListener.pause ? "paused" : "on") + "\npanels in:";
		foreach (GameObject g in GameObject.scene) {
			TweenAlpha tween = g.GetComponent<TweenAlpha> ();
			if (tween && tween.forward) s += " " + g.name;
		}
		s += "\ncontrols:";
		foreach (string name in new[] { "control", "pause_control", "movecontrol" })
			s += " " + name + (GameObject.scene.Find (g => g.name == name).activeSelf ? " on" : " off");
		s += "\nlabels:";
		foreach (GameObject g in GameObject.scene) {
			UILabel label = g.GetComponent<UILabel> ();
			if (label && label.text != "") s += " " + g.name + "=" + label.text;
		}
		s += "\nads: unity " + Advertisement.shown + ", admob " + AdmobAd.Instance ().shown + " | analytics: " + GoogleAnalytics.instance.screen;
		if (Application.url != null) s += "\nurl asked for: " + Application.url;
		if (Application.levelToLoad != null) s += "\nlevel asked for: " + Application.levelToLoad;
		if (Application.quit) s += "\nquit asked for";
		// The URL is shown once, then cleared; the level request and quit flag stay, since a frame
		// that sees either ends the run.
		Application.url = null;
		return s;
	}
}
