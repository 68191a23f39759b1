// Stand-in for the Unity 4 engine (UnityEngine): objects, their transforms and components, and the
// scripts' base class, with the members that the game's scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			// Only GameObjects can be copied here; Unity also clones components.
			return ((GameObject)original).Copy(null);
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here, while Unity waits until the end of the frame.
			if (obj is GameObject) ((GameObject)obj).Remove();
			else
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.After(t, () => Destroy(obj));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component
		{
			// Awake waits for the next frame's first pass here; Unity calls it inside AddComponent
			// when the object is active.
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				received |= Engine.Call(script, methodName, value);
			if (!received) Engine.Report("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		// A copy with the children and components; at the root it is named as Unity names clones.
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			if (parent == null) copy.transform.position = transform.position;
			foreach (Component component in components)
			{
				Component copied = component.Copy();
				copied.gameObject = copy;
				if (copied is Behaviour) ((Behaviour)copied).awoken = ((Behaviour)copied).started = false;
				copy.components.Add(copied);
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		/// <summary>
		/// The copy is shallow: arrays are shared, and references to the original's children are
		/// not redirected to the copy, as Unity's Instantiate does.
		/// </summary>
		internal Component Copy() { return (Component)MemberwiseClone(); }
		/// <summary>
		/// Gives only the object's name, where Unity appends the type in parentheses.
		/// </summary>
		public override string ToString() { return gameObject.name; }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		/// <summary>
		/// Setting this calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public virtual bool enabled { get { return on; } set { on = value; } }
		internal virtual void Wake() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal override void Wake() { Engine.Call(this, "Awake"); }

		public void Invoke(string methodName, float time)
		{
			Engine.After(time, () => Engine.Call(this, methodName));
		}

		public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Unlike Unity's, the setter keeps the local position: the host sets it after.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
		}

		public Vector3 position
		{
			// Scale is ignored: a parent's localScale does not stretch its children's positions,
			// as it would in Unity.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
