// Stand-in for the Unity 4 engine (UnityEngine): the engine's side that a host drives. The host (the
// start, or a test) registers the scenes, feeds the input, runs the frames, and reads here what
// reached the player or the device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		public static Action<string> print;
		public static string scene;
		public static double time;
		public static List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static readonly List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Report(string what)
		{
			log.Add(what);
			if (print != null) print(what);
		}

		public static void Reset()
		{
			PlayerPrefs.values.Clear();
			Input.axes.Clear();
			Input.touches.Clear();
			log.Clear();
			time = 0;
			Load(null);
		}

		public static void Load(string name)
		{
			objects = new List<GameObject>();
			timers.Clear();
			pendingLevel = null;
			scene = name;
			if (name == null) return;
			Action build;
			bool known = scenes.TryGetValue(name, out build);
			if (known) build();
			Report("scene " + name + (known ? "" : " (not in this code: empty)"));
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Pass(c => !c.awoken, c => { c.awoken = true; c.Wake(); });
			Pass(c => c.enabled && !c.started, c => { c.started = true; Call(c, "Start"); });
			Pass(c => c.enabled && c.started, c => Call(c, "Update"));
			foreach (var timer in timers.Where(t => t.Key <= time).ToList())
			{
				timers.Remove(timer);
				Guard(timer.Value, "a timer");
			}
			Pass(c => c.enabled && c.started, c => Call(c, "LateUpdate"));
			Input.NextFrame();
			if (pendingLevel != null) Load(pendingLevel);
		}

		static void Pass(Func<Behaviour, bool> when, Action<Behaviour> what)
		{
			foreach (Behaviour c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList())
				if (!c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy && when(c)) what(c);
		}

		internal static void After(float delay, Action action)
		{
			timers.Add(new KeyValuePair<double, Action>(time + delay, action));
		}

		// A coroutine runs to its next yield; a WaitForSeconds resumes it that much later, anything
		// else on the next frame.
		internal static void Step(IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			After(wait == null ? 0 : wait.seconds, () => Step(routine));
		}

		// Calls a script's method by name, as Unity sends its messages; what the method throws is
		// logged, as in Unity's console, and the frame goes on.
		internal static bool Call(Component target, string name, object value = null)
		{
			MethodInfo method;
			if (!methods.TryGetValue((target.GetType(), name), out method))
				methods[(target.GetType(), name)] = method = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null) return false;
			Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }), target.GetType().Name + "." + name);
			return true;
		}

		static void Guard(Action action, string where)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException) e = e.InnerException;
				Report(e.GetType().Name + ": " + e.Message + " in " + where);
			}
		}
	}
}
