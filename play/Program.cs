// The start: does Unity's part for the scripts in src/. It builds the scenes of Scenes.cs, runs frames
// at a fixed step and delivers the player's touches and keys, one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		// The first argument sets the screen as WIDTHxHEIGHT, as in 960x640; a malformed one
		// throws before any scene is built.
		if (args.Length > 0) {
			string[] size = args[0].Split ('x');
			Screen.width = int.Parse (size[0]);
			Screen.height = int.Parse (size[1]);
		}
		Start ();
		Console.WriteLine ("scene " + Application.loadedLevelName);
		string line;
		// Input ends at the end of the stream or at a line reading quit.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Do (line);
		}
	}

	public static void Start () {
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load ("SelectLevel");
	}

	// Runs one command, then prints the scene and what the command changed.
	public static void Do (string line) {
		string scene = Application.loadedLevelName;
		Dictionary<string, string> before = State ();
		string error = Run (line.Trim ().Split (' ').Where (w => w != "").ToList ());
		if (error != null) {
			Console.WriteLine (error);
			return;
		}
		// After a scene change the diff is skipped, since every path would show as new or gone.
		if (Application.loadedLevelName == scene) {
			Dictionary<string, string> after = State ();
			foreach (KeyValuePair<string, string> kv in after) {
				string old;
				if (!before.TryGetValue (kv.Key, out old) || old != kv.Value) {
					// Each value starts with a space, so this prints "path (x, y) ...".
					Console.WriteLine ("  " + kv.Key + kv.Value);
				}
			}
			foreach (string path in before.Keys.Where (p => !after.ContainsKey (p))) {
				Console.WriteLine ("  " + path + " gone");
			}
		}
		Console.WriteLine ("scene " + Application.loadedLevelName);
	}

	static string Run (List<string> words) {
		// An empty line gives the command "", which ends in the usage message.
		string command = words.Count > 0 ? words[0] : "";
		string name = string.Join (" ", words.Skip (1));
		GameObject go = Find (name);
		switch (command) {
		case "click":
			float x = Screen.width / 2f, y = Screen.height / 2f;
			// The whole rest is tried as a name first. Only when that finds nothing and NAME X Y
			// follow are the last two words read as the touch point. Otherwise the point is the
			// screen centre, (480, 320) on 960x640.
			if (go == null && words.Count > 3 && float.TryParse (words[words.Count - 2], out x) && float.TryParse (words[words.Count - 1], out y)) {
				name = string.Join (" ", words.Skip (1).Take (words.Count - 3));
				go = Find (name);
			}
			if (go == null) {
				return "no object " + name;
			}
			// A touch that misses is reported but is no error, and the frame still runs.
			if (!UICamera.Touch (go, new Vector3 (x, y, 0))) {
				Console.WriteLine ("the touch does not reach " + name);
			}
			Engine.Frame ();
			return null;
		case "key":
			if (name != "escape") {
				return "unknown key " + name;
			}
			// The key is held for exactly one frame, so it reads as one press.
			Input.held.Add (name);
			Engine.Frame ();
			Input.held.Clear ();
			return null;
		case "wait":
			float seconds;
			if (!float.TryParse (name, out seconds)) {
				return "wait takes seconds";
			}
			// Whole frames: seconds over the step, rounded half to even by Math.Round. Zero or
			// negative seconds run none.
			for (int i = 0; i < Math.Round (seconds / Engine.step); i++) {
				Engine.Frame ();
			}
			return null;
		case "load":
			if (!Engine.scenes.ContainsKey (name)) {
				return "unknown scene " + name;
			}
			// Loading runs no frame.
			Engine.Load (name);
			return null;
		case "activate":
			if (go == null) {
				return "no object " + name;
			}
			go.SetActive (true);
			Engine.Frame ();
			return null;
		case "show":
			// An empty NAME shows everything. Otherwise it shows the object whose path is or ends
			// in NAME, plus every path containing NAME/, which takes in its children.
			List<string> lines = State ().Where (kv => name == "" || Matches (kv.Key, name) || kv.Key.Contains (name + "/")).Select (kv => kv.Key + kv.Value).ToList ();
			if (lines.Count == 0) {
				return "no active object " + name;
			}
			foreach (string l in lines) {
				Console.WriteLine (l);
			}
			return null;
		}
		return "unknown command " + command + " (click NAME [X Y], key escape, wait SECONDS, load SCENE, activate NAME, show [NAME], quit)";
	}

	static string Path (GameObject go) {
		Transform parent = go.transform.parent;
		return (parent != null ? Path (parent.gameObject) + "/" : "") + go.name;
	}

	static bool Matches (string path, string name) {
		// Matching stops at a / boundary, so lCoin finds PopupWin/lCoin but not
		// PopupWin/lTotalCoin.
		return path == name || path.EndsWith ("/" + name);
	}

	// An object by name or the end of its path, active ones first.
	public static GameObject Find (string name) {
		// Active objects come first, so an active object wins over an inactive one of the same
		// name.
		foreach (bool activeOnly in new[] { true, false }) {
			foreach (GameObject go in Engine.All (activeOnly)) {
				if (Matches (Path (go), name)) {
					return go;
				}
			}
		}
		return null;
	}

	// Each active object by path: its local position (and scale), its NGUI values, and " touch" when
	// a touch reaches it.
	static Dictionary<string, string> State () {
		Dictionary<string, string> state = new Dictionary<string, string> ();
		foreach (GameObject go in Engine.All (true)) {
			Transform t = go.transform;
			string s = " (" + t.localPosition.x + ", " + t.localPosition.y + ")";
			if (t.localScale.x != 1 || t.localScale.y != 1 || t.localScale.z != 1) {
				s += " scale (" + t.localScale.x + ", " + t.localScale.y + ", " + t.localScale.z + ")";
			}
			UILabel label = go.GetComponent<UILabel> ();
			if (label != null) {
				s += " \"" + label.text + "\"";
			}
			UISprite sprite = go.GetComponent<UISprite> ();
			if (sprite != null) {
				// Only the red channel of the colour is shown.
				s += " sprite " + sprite.spriteName + (sprite.enabled ? "" : " hidden") + " colour " + sprite.color.r + " fill " + sprite.fillAmount;
			}
			UIScrollBar bar = go.GetComponent<UIScrollBar> ();
			if (bar != null) {
				s += " scroll " + bar.value;
			}
			BoxCollider box = go.GetComponent<BoxCollider> ();
			// Only whether the BoxCollider is enabled is checked here.
			if (box != null && box.enabled) {
				s += " touch";
			}
			// Two active objects with the same path share one entry, and the later one wins.
			state[Path (go)] = s;
		}
		return state;
	}
}
