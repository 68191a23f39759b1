// The start: does the engine's part for the game's scripts. It builds the scenes (Scenes.cs), reads
// the player's actions from standard input, one a line, runs the frames at a fixed step and prints
// what the engine reports as it happens.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Play
{
	/// <summary>
	/// Length of one frame in seconds: each frame moves engine time by 1/64 s, so "wait 0.5" runs
	/// 32 frames.
	/// </summary>
	public const float Step = 1 / 64f;

	static void Main()
	{
		// The invariant culture makes parsed and printed numbers use a dot, for example "(1.5, 0,
		// 3)", on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// Every engine report is printed after the engine time, right-aligned in eight characters
		// with three decimals, for example "   0.000  scene Main Menu".
		Engine.print = what => Console.WriteLine("{0,8:0.000}  {1}", Engine.time, what);
		// Start must come before the first load: Load builds a scene only if its name is already
		// in Engine.scenes.
		Start();
		Run("load Main Menu");
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	public static void Start()
	{
		// Reset clears the prefs, input and log, sets time to zero and unloads the scene.
		Engine.Reset();
		Scenes.Register();
		// Scripts start on Android unless a "platform" command changes it.
		Application.platform = RuntimePlatform.Android;
	}

	public static void Run(string line)
	{
		// Runs of spaces count as one, so "click   Play" is the same command as "click Play".
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// The name is every word after the command, rejoined with single spaces. For a one-word
		// line, last is the command itself.
		string name = string.Join(" ", words.Skip(1)), last = words.Last();
		try
		{
			switch (words[0])
			{
				// The one frame awakes and starts the new scene's scripts, so a later command
				// finds them running.
				case "load": Engine.Load(name); Frames(1); break;
				case "pref":
					int number;
					// "pref" takes exactly one key word and one value word. Fewer words throw, and
					// the error is printed below.
					if (int.TryParse(words[2], out number)) PlayerPrefs.SetInt(words[1], number);
					else PlayerPrefs.SetString(words[1], words[2]);
					break;
				case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), name); break;
				case "click":
					Input.mousePosition = ScreenPoint(Find(name));
					// The button goes down on one frame and up on the next, so scripts see a press
					// and a release as separate frames.
					Input.buttonDown = 0;
					Frames(1);
					Input.buttonUp = 0;
					Frames(1);
					break;
				case "touch":
					Input.touches.Add(new Touch { position = ScreenPoint(Find(name)), phase = TouchPhase.Began });
					Frames(1);
					break;
				case "release":
					Vector2 point = ScreenPoint(Find(name));
					// The touch is matched on the exact screen point, so it is found only if the
					// object has not moved since "touch".
					int index = Input.touches.FindIndex(t => t.position.x == point.x && t.position.y == point.y);
					if (index < 0) throw new ArgumentException("no touch on " + name);
					Input.touches[index] = new Touch { position = point, phase = TouchPhase.Ended };
					Frames(1);
					break;
				case "key": Input.keys.Add(name); Frames(1); break;
				// No frame runs, so the axis is first read on the next command that runs frames.
				case "axis": Input.axes[words[1]] = Number(words[2]); break;
				case "rpm":
					// Only wheels 0 to 3 carry a WheelCollider; the rest are meshes.
					foreach (Transform wheel in Truck().wheels.Take(4))
						wheel.GetComponent<WheelCollider>().rpm = Number(name);
					break;
				// Puts the truck one unit above the object.
				case "park": Truck().transform.position = Find(name).transform.position + Vector3.up; break;
				case "hit": Truck().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Find(name) }); break;
				case "send":
					bool flag = last == "true";
					// A trailing true or false becomes the argument. For "send Pause Menu Show
					// true", end is 4: the object is "Pause Menu", the method "Show", the value
					// true. For "send Hud Camera Restart", end is 4 and the value is null.
					int end = flag || last == "false" ? words.Length - 1 : words.Length;
					Find(string.Join(" ", words.Skip(1).Take(end - 2))).SendMessage(words[end - 1], end < words.Length ? (object)flag : null);
					break;
				// Seconds are rounded to whole frames: 0.01 gives 0.64, which rounds to 1 frame.
				case "wait": Frames((int)Math.Round(Number(name) / Step)); break;
				case "show": Show(name); break;
				default: throw new ArgumentException("no command " + words[0]);
			}
		}
		catch (Exception e)
		{
			// Any failure, such as a missing word, an unknown object or a bad number, is printed,
			// and the input loop goes on.
			Console.WriteLine("cannot '" + line + "': " + e.Message);
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(Step);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// An active object of that name, or else an inactive one.
	public static GameObject Find(string name)
	{
		// Active objects are preferred; otherwise the first object of that name in creation order
		// is used, even if inactive.
		GameObject found = GameObject.Find(name) ?? Engine.objects.Find(o => o.name == name);
		if (found == null) throw new ArgumentException("no object named '" + name + "'");
		return found;
	}

	// The truck the HUD drives.
	static DriveScript Truck()
	{
		return Find("Hud Camera").GetComponent<HudCameraScript>().driveScript;
	}

	// Where the object stands on the screen of the camera whose rays the scene's scripts cast.
	static Vector2 ScreenPoint(GameObject target)
	{
		GameObject hud = GameObject.Find("Hud Camera");
		// The HUD camera is used while it is active; otherwise the main camera is used.
		Camera camera = hud == null ? Camera.main : hud.GetComponent<Camera>();
		Vector3 point = camera.WorldToScreenPoint(target.transform.position);
		return new Vector2(point.x, point.y);
	}

	// Without a name: the scene, the prefs and every text; with one: that object, with the public
	// fields of its components.
	static void Show(string name)
	{
		if (name == "")
		{
			Console.WriteLine("scene " + Engine.scene);
			foreach (var pref in PlayerPrefs.values)
				Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
			foreach (TextMesh text in Engine.objects.Select(o => o.GetComponent<TextMesh>()).Where(text => text != null))
				Console.WriteLine("text " + text.gameObject.name + ": '" + text.text + "' " + text.color);
			return;
		}
		GameObject target = Find(name);
		Transform place = target.transform;
		Console.WriteLine(name + ": active " + target.activeInHierarchy + ", position " + place.position + ", rotation " + place.localRotation + ", scale " + place.localScale);
		foreach (Component component in target.GetComponents<Component>())
		{
			Behaviour behaviour = component as Behaviour;
			Console.Write("  " + component.GetType().Name + (behaviour != null && !behaviour.enabled ? " (disabled)" : "") + ":");
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(component);
				// Only plain values, strings and engine objects are printed. Arrays and other
				// references are skipped, and so is gameObject, which repeats the object.
				if (field.Name != "gameObject" && (field.FieldType.IsValueType || value is string || value is UnityEngine.Object))
					Console.Write(" " + field.Name + "=" + value);
			}
			Console.WriteLine();
		}
	}
}
