// Stand-in for the Unity engine: only the members the scripts call, and AddComponent for the start.
// The engine's own work (the frame loop, loading scenes, drawing) is not rebuilt: what it supplies
// is plain state that the start sets, and what the scripts ask of it is recorded for the start.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }
	}

	public class GameObject : Object {
		// The objects of the loaded scene, in the order they were made.
		public static List<GameObject> scene = new List<GameObject> ();
		public string name;
		public bool activeSelf = true;
		public List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; scene.Add (this); }
		public void SetActive (bool value) { activeSelf = value; }
		public static GameObject Find (string name) { return scene.Find (g => g.activeSelf && g.name == name); }
		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class AudioListener {
		public static bool pause;
		public static float volume = 1f;
	}

	public static class Input {
		// The key that is down this frame, or null.
		public static string key;
		public static bool GetKeyDown (string name) { return key == name; }
	}

	public static class Application {
		public static int loadedLevel;
		// What was asked for: a level (its name or index), a URL, a quit.
		public static object levelToLoad;
		public static string url;
		public static bool quit;
		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void LoadLevel (int index) { levelToLoad = index; }
		public static void OpenURL (string address) { url = address; }
		public static void Quit () { quit = true; }
	}

	public static class Debug {
		public static void Log (object message) { System.Console.Error.WriteLine (message); }
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Mathf {
		public static float Floor (float f) { return (float)System.Math.Floor (f); }
		public static int FloorToInt (float f) { return (int)System.Math.Floor (f); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion ();
	}

	// Translation and scale only: the scripts rotate nothing.
	public struct Matrix4x4 {
		public Vector3 position, scale;
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { position = pos, scale = s }; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public class GUIStyle {}

	public static class GUI {
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (1, 1, 1));
		// The box drawn this frame, its rectangle on the screen as the matrix scales it.
		public static string boxText;
		public static Rect boxRect;
		public static void Box (Rect r, string text, GUIStyle style) {
			boxText = text;
			boxRect = new Rect (matrix.position.x + r.x * matrix.scale.x, matrix.position.y + r.y * matrix.scale.y,
				r.width * matrix.scale.x, r.height * matrix.scale.y);
		}
	}
}
