// Stand-in for the Unity 4 engine (UnityEngine): the components the game's scripts read and write,
// and a plain physics: rays against the box colliders of active objects. Sounds and animations are
// reported through Engine.Report, as they reach the player.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	// A box of the given size about the object's position, along the world's axes.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}

	// The rpm is what the host's physics reports.
	public class WheelCollider : Component
	{
		public float radius, rpm, steerAngle, motorTorque, brakeTorque;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo);
		}

		// The nearest box the ray enters; a box the ray starts inside is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (GameObject o in Engine.objects)
			{
				Collider box = o.collider;
				if (box == null || !o.activeInHierarchy) continue;
				Vector3 min = o.transform.position - box.size * 0.5f, max = min + box.size;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter > 0 && enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = box;
					hitInfo.point = origin + direction * enter;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// An orthographic camera looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject o = Engine.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x / unit + Screen.width / 2f, offset.y / unit + Screen.height / 2f, offset.z);
		}
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	// A disabled source plays nothing; enabling one that plays on awake starts it, as in Unity.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1, pitch = 1;
		public AudioRolloffMode rolloffMode;

		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				bool turns = value != base.enabled && playOnAwake && clip != null;
				if (turns && !value) Stop();
				base.enabled = value;
				if (turns && value) Play();
			}
		}

		internal override void Wake() { if (playOnAwake && clip != null) Play(); }
		public void Play() { Sound("plays " + clip); }
		public void Stop() { Sound("stops " + clip); }
		public void PlayOneShot(AudioClip clip) { Sound("plays " + clip + " once"); }

		void Sound(string what)
		{
			if (enabled) Engine.Report(gameObject.name + " " + what);
		}
	}

	// Clips are not played through: the host sends their events.
	public class Animation : Behaviour
	{
		public void Play(string animation) { Engine.Report(gameObject.name + " animation " + animation); }
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
