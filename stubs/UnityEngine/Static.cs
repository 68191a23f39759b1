// Stand-in for the Unity 4 engine (UnityEngine): input set by the host, time, saved preferences, the
// application, the screen, resources, the log and the attributes and yields the scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Buttons and keys are down for one frame; a touch begins for one frame, then stays until it
	// ends.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static int buttonDown = -1, buttonUp = -1;
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static bool GetMouseButtonDown(int button) { return button == buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == buttonUp; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key.ToString()); }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void NextFrame()
		{
			buttonDown = buttonUp = -1;
			keys.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// The scene switches after the frame.
		public static void LoadLevel(string name)
		{
			Engine.Report("LoadLevel " + name);
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url) { Engine.Report("OpenURL " + url); }
		public static void Quit() { Engine.Report("Quit"); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout, width = 800, height = 480;
	}

	// Loads a sprite from Resources/ beside the program, named by its path; null where no file is.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? new Sprite { name = path } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Report("log " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
