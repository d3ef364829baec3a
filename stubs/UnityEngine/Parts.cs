// Stand-in for the Unity engine's components and services (not Unity): renderers, sound, physics,
// camera, input, screen, levels, saved preferences and the social platform. Only what the scripts call;
// the sound and the phone's speaker are a printed line.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Only AudioSource, Rigidbody2D and Application act here. The other types just hold values
	/// that the scripts and the test host set and read. A LoadLevelAsync load only finishes when
	/// the internal Application.Step is called.
	/// </summary>
	public class Material { public Color color; }
	public class Renderer : Component { public Material material = new Material(); }
	public class SpriteRenderer : Renderer { public Sprite sprite; public int sortingOrder; }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class TextMesh : Component { public string text = ""; }
	public class GUITexture : Behaviour { public Texture texture; }
	public class Collider : Behaviour { }
	public class Collider2D : Collider { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public void Play()
		{
			if (!mute)
				Console.WriteLine("sound: " + name + (clip == null ? "" : " " + clip.name));
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class ParticleSystem : Component
	{
		public int plays;
		public void Play() { plays++; }
	}

	// Falls under gravity (9.81 x gravityScale) while not kinematic; setting isKinematic drops its speed.
	public class Rigidbody2D : MonoBehaviour
	{
		public float gravityScale = 1f;
		float fall;
		bool kinematic;
		public bool isKinematic { get { return kinematic; } set { kinematic = value; fall = 0f; } }

		void Update()
		{
			if (!kinematic)
			{
				fall -= 9.81f * gravityScale * Time.deltaTime;
				transform.position += new Vector3(0f, fall * Time.deltaTime, 0f);
			}
		}
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Transform transform; }

	// An orthographic camera over a 1080 x 1920 portrait screen, ten world units tall.
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.scene)
				{
					Camera c = g.GetComponent<Camera>();
					// Unity returns the first enabled camera tagged MainCamera. This stub returns
					// the first Camera on an active object in scene order and does not check tags.
					if (c != null && g.activeInHierarchy)
						return c;
				}
				return null;
			}
		}

		const float unit = 1920f / 10f;
		public Vector3 ScreenToWorldPoint(Vector3 s) { return transform.position + new Vector3((s.x - Screen.width / 2f) / unit, (s.y - Screen.height / 2f) / unit, 0f); }
		public Vector3 WorldToScreenPoint(Vector3 w) { Vector3 d = w - transform.position; return new Vector3(Screen.width / 2f + d.x * unit, Screen.height / 2f + d.y * unit, 0f); }
		public Ray ScreenPointToRay(Vector3 s) { return new Ray { origin = ScreenToWorldPoint(s) }; }
	}

	public static class Physics
	{
		// Hits the nearest active object whose enabled collider's box, sized by its scale, holds the point.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject g in GameObject.scene)
			{
				Collider c = g.collider;
				Vector3 p = g.transform.position, s = g.transform.lossyScale;
				if (c != null && c.enabled && g.activeInHierarchy && Math.Abs(ray.origin.x - p.x) < Math.Abs(s.x) / 2f
					&& Math.Abs(ray.origin.y - p.y) < Math.Abs(s.y) / 2f && (hit.transform == null || p.z < hit.transform.position.z))
					hit.transform = g.transform;
			}
			return hit.transform != null;
		}
	}

	public enum TouchPhase { Began }
	public enum KeyCode { Escape }
	public struct Touch { public TouchPhase phase; public int tapCount; }

	// The host sets the finger, taps and keys for one frame; tilt stays as set.
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool down, held, up, escape;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		/// <summary>
		/// The button argument is ignored, unlike Unity, where 0, 1 and 2 are separate mouse
		/// buttons. GetKeyDown likewise ignores its key.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode key) { return escape; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 1080, height = 1920, sleepTimeout;
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone, allowSceneActivation;
	}

	public static class Application
	{
		public static bool isEditor, quit;
		// The levels the host builds, by name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static AsyncOperation loading;
		static string next;

		public static AsyncOperation LoadLevelAsync(string name)
		{
			next = name;
			return loading = new AsyncOperation();
		}

		public static void LoadLevel(string name)
		{
			// Every object is destroyed, unlike Unity, which keeps objects marked
			// DontDestroyOnLoad.
			foreach (GameObject g in GameObject.scene.ToArray())
				Object.Destroy(g);
			Console.WriteLine("level: " + name);
			levels[name]();
		}

		public static void Quit() { quit = true; }

		// Progress rises to 0.9; the level opens once activation is allowed.
		internal static void Step()
		{
			if (loading != null)
			{
				loading.progress = Math.Min(0.9f, loading.progress + 0.05f);
				if (loading.allowSceneActivation && loading.progress >= 0.9f)
				{
					loading.progress = 1f;
					loading.isDone = true;
					loading = null;
					LoadLevel(next);
				}
			}
		}
	}

	// In memory; the start keeps them in a file of "key=value" lines.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> data = new Dictionary<string, string>();
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static int GetInt(string key) { return data.ContainsKey(key) ? int.Parse(data[key]) : 0; }
		public static void SetInt(string key, int value) { data[key] = value.ToString(); }
		public static string GetString(string key) { return data.ContainsKey(key) ? data[key] : ""; }
		public static void SetString(string key, string value) { data[key] = value; }
		public static void DeleteAll() { data.Clear(); }

		public static void Load(string file)
		{
			data.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					data[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		public static void Save(string file)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in data)
				lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public interface ILocalUser { void Authenticate(Action<bool> callback); }
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}

	// The phone's Java side: each call made on it is printed.
	public class AndroidJavaObject
	{
		string name;
		public AndroidJavaObject(string name) { this.name = name; }
		public override string ToString() { return name; }
		public void Call(string method, params object[] args) { Console.WriteLine("android: " + name + "." + method + "(" + string.Join(", ", args) + ")"); }
		/// <summary>
		/// No Java runs, unlike Unity. Results are only strings or new objects named after the
		/// receiver or the call.
		/// </summary>
		public T Call<T>(string method, params object[] args) { Call(method, args); return Value<T>(name); }
		public T CallStatic<T>(string method, params object[] args) { Call(method, args); return Value<T>(name + "." + method + "()"); }
		public T GetStatic<T>(string field) { return Value<T>(name + "." + field); }
		static T Value<T>(string s) { return (T)(typeof(T) == typeof(string) ? (object)s : new AndroidJavaObject(s)); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string name) : base(name) { }
	}
}
