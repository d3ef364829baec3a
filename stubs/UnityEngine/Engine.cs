// Stand-in for the Unity engine (not Unity): objects, components, transforms and the frame loop that the
// start and the tests drive. Only what the game's scripts call, and what the start needs to build levels.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only GameObjects are destroyed, at once and with their children; other objects are
		/// ignored, unlike Unity, which also removes components and defers destruction to the end
		/// of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null || g.destroyed)
				return;
			g.destroyed = true;
			GameObject.scene.Remove(g);
			foreach (Transform c in g.transform.children.ToArray())
				Destroy(c.gameObject);
		}

		// A named clone of a prefab at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies the original's own components only, not its children, unlike Unity, which
			// clones the whole hierarchy.
			GameObject o = (GameObject)original;
			GameObject g = new GameObject(o.name + "(Clone)");
			foreach (Component c in o.components)
			{
				if (!(c is Transform))
				{
					Component k = (Component)c.MemberwiseClone();
					k.gameObject = g;
					g.components.Add(k);
				}
			}
			g.transform.position = position;
			g.transform.localRotation = rotation;
			g.transform.localScale = o.transform.localScale;
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class GameObject : Object
	{
		// The open level: every live object, parents before their children.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;
		public bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>
		/// A message that no behaviour answers is dropped silently; Unity logs an error by default.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b)
					Engine.Send(b, method, value);
		}

		// An active object by its name, or by a path of names such as "UI/Buttons/Retry".
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			foreach (GameObject g in scene)
			{
				Transform t = g.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.name == names[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0 && g.activeInHierarchy)
					return g;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.identity;
		public List<Transform> children = new List<Transform>();
		Transform up;

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
				position = p;
			}
		}

		/// <summary>
		/// Ignores the parents' rotation and scale, which Unity applies.
		/// </summary>
		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = up == null ? new Vector3(1f, 1f, 1f) : up.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler.x, euler.y, euler.z); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<(IEnumerator routine, int frame, float time)> routines = new List<(IEnumerator, int, float)>();
		List<(string method, float time, float rate)> invokes = new List<(string, float, float)>();

		// Runs to the first yield at once; the rest follows frame by frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds w = routine.Current as WaitForSeconds;
				routines.Add((routine, Engine.frame, Time.time + (w == null ? 0f : w.seconds)));
			}
		}

		public void InvokeRepeating(string method, float delay, float rate) { invokes.Add((method, Time.time + delay, rate)); }
		public void CancelInvoke(string method) { invokes.RemoveAll(v => v.method == method); }

		internal void Resume()
		{
			foreach (var r in routines.ToArray())
			{
				if (r.frame < Engine.frame && Time.time >= r.time)
				{
					routines.Remove(r);
					StartCoroutine(r.routine);
				}
			}
			foreach (var v in invokes.ToArray())
			{
				if (Time.time >= v.time && invokes.Remove(v))
				{
					invokes.Add((v.method, v.time + v.rate, v.rate));
					Engine.Send(this, v.method);
				}
			}
		}
	}

	// The engine's part, driven by the start and the tests: one call is one frame at 60 a second.
	public static class Engine
	{
		public static int frame;

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			// Awake of every new behaviour before any Start, and Start before its first Update.
			foreach (MonoBehaviour b in Live())
				if (!b.awoken && !b.gameObject.destroyed)
				{
					// Awake waits for the next frame here, where Unity calls it as the object is
					// made.
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (MonoBehaviour b in Live())
				if (!b.started && !b.gameObject.destroyed)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b.started && !b.gameObject.destroyed)
					Send(b, "Update");
			foreach (MonoBehaviour b in Live())
				if (!b.gameObject.destroyed)
					b.Resume();
			LeanTween.update();
			Application.Step();
			Input.down = Input.up = Input.escape = false;
			Input.touches = new Touch[0];
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.scene.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour b && b.enabled)
							l.Add(b);
			return l;
		}

		public static void Send(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
