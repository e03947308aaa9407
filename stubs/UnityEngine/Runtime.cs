// Stand-in for the rest of the Unity engine that the scripts use: values (Vector3, Color, Ray), Time,
// Input, Screen, Debug, Application, PlayerPrefs, Resources and the components AudioSource,
// BoxCollider, Camera and Animator. Written for this project, only the members that src/ and play/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color gray { get { return new Color (.5f, .5f, .5f); } }
	}

	public struct Ray {
		public Vector3 origin;
	}

	public enum KeyCode {
		Escape
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Input {
		// The keys the host holds down in this frame, by name.
		public static HashSet<string> held = new HashSet<string> ();

		public static bool GetKey (string name) {
			return held.Contains (name);
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains (key.ToString ().ToLowerInvariant ());
		}
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// Takes effect after the current frame.
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}
	}

	// Kept as key=value lines in a text file in the working folder.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							int i = line.IndexOf ('=');
							if (i > 0) {
								values[line.Substring (0, i)] = line.Substring (i + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return int.TryParse (GetString (key), out value) ? value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			string value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}

		public static void SetString (string key, string value) {
			Values[key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Values.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (file, Values.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Resources {
		// The prefabs the host registers, by name.
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		public static Object Load (string path) {
			GameObject prefab;
			return prefabs.TryGetValue (path, out prefab) ? prefab : null;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Console.WriteLine ("play " + name);
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class BoxCollider : Behaviour {
	}

	public class Animator : Behaviour {
	}

	// An orthographic camera at the world's origin.
	public class Camera : Behaviour {
		public float orthographicSize = 1;

		public Ray ScreenPointToRay (Vector3 position) {
			float unit = 2 * orthographicSize / Screen.height;
			return new Ray { origin = new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0) };
		}
	}
}
