// Stand-in for the game engine's static services: Time, Screen, Application, PlayerPrefs (in
// memory), Debug, Random, Input (set by the host), GUI, and the enums and attributes the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static bool lockCursor;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel (int index) { Host.levelToLoad = index; }
		public static void LoadLevel (string name) { Host.levelToLoad = Host.levels.First(l => l.Value.Key == name).Key; }
		public static void Quit () { Host.quit = true; Host.log("-- quit"); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary and are gone when the run ends; Unity's PlayerPrefs
		/// persist between runs and also hold floats and strings.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
		public static IDictionary<string, int> All () { return ints; }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.log(message == null ? "Null" : message.ToString()); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same sequence until seed is set; Unity seeds its
		/// generator differently each run.
		/// </summary>
		static System.Random rng = new System.Random(0);
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range (int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Dictionary<string, float> held = new Dictionary<string, float>();
		static HashSet<string> before = new HashSet<string>();
		static List<Touch> fingers = new List<Touch>();

		static bool Down (string name) { float v; return held.TryGetValue(name, out v) && v != 0; }
		public static float GetAxis (string axisName) { float v; return held.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetButton (string buttonName) { return Down(buttonName); }
		public static bool GetMouseButton (int button) { return Down("Mouse" + button); }
		public static bool GetMouseButtonDown (int button) { return Down("Mouse" + button) && !before.Contains("Mouse" + button); }
		public static bool GetKeyDown (KeyCode key) { return Down(key.ToString()) && !before.Contains(key.ToString()); }
		public static Touch[] touches { get { return fingers.ToArray(); } }

		internal static void Touch (int id, Vector2 position) {
			int i = fingers.FindIndex(t => t.fingerId == id);
			if (i < 0) fingers.Add(new Touch { fingerId = id, position = position, phase = TouchPhase.Began });
			else fingers[i] = new Touch { fingerId = id, position = position, deltaPosition = position - fingers[i].position, phase = TouchPhase.Moved };
		}
		internal static void Lift (int id) {
			int i = fingers.FindIndex(t => t.fingerId == id);
			if (i >= 0) fingers[i] = new Touch { fingerId = id, position = fingers[i].position, phase = TouchPhase.Ended };
		}
		// A began or moved finger is stationary on the next frame; an ended one is gone.
		internal static void EndFrame () {
			before = new HashSet<string>(held.Where(h => h.Value != 0).Select(h => h.Key));
			fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < fingers.Count; i++)
				fingers[i] = new Touch { fingerId = fingers[i].fingerId, position = fingers[i].position, phase = TouchPhase.Stationary };
		}
		internal static void Clear () { held.Clear(); before.Clear(); fingers.Clear(); }
	}

	public static class GUI
	{
		internal static string click;
		public static Color color = Color.white;
		/// <summary>
		/// True whenever click equals text, wherever the rect lies; Unity's GUI.Button returns true
		/// only on a click inside the rect.
		/// </summary>
		public static bool Button (Rect position, string text) { return click == text; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, C, Space, Escape, Mouse0, Mouse1 }
	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android, WP8Player }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
