// The start: it does the engine's part. It builds the levels, runs 60 frames a second, turns typed
// commands into touches and prints a status line after each. The saved state is kept in prefs.txt.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Game
{
	static void Main(string[] args)
	{
		PlayerPrefs.Load("prefs.txt");
		Launch(args.Length > 0 ? args[0] : null);
		Console.WriteLine(Status());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			if (line.Trim() != "")
				Console.WriteLine(Command(line));
		PlayerPrefs.Save("prefs.txt");
	}

	// A new launch, as a new process: the scripts' static state starts over, then the loading level runs
	// until the game level opens. The account, when given, is the one the sign-in finds on the phone.
	public static void Launch(string account)
	{
		foreach (Type t in typeof(Game).Assembly.GetTypes())
			if (t.IsSubclassOf(typeof(MonoBehaviour)))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsLiteral)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Time.timeScale = 1f;
		Application.quit = false;
		Input.acceleration = Vector3.zero;
		GooglePlayGames.PlayGamesPlatform.account = account;
		Application.levels["Loading"] = Levels.Loading;
		Application.levels["Game"] = Levels.Game;
		Application.LoadLevel("Loading");
		while (GameObject.Find("Main") == null)
			Engine.Frame();
		Engine.Frame();
	}

	public static string Command(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if ((w[0] == "tap" || w[0] == "tap2") && w.Length == 2)
		{
			if (Press(w[1], w[0] == "tap" ? 1 : 2, out Vector3 at))
				Lift();
		}
		else if (w[0] == "swipe" && w.Length == 3)
		{
			// Finger down on the object, moved dx world units over ten frames, lifted.
			if (Press(w[1], 1, out Vector3 at))
			{
				Vector3 world = Camera.main.ScreenToWorldPoint(at);
				float dx = float.Parse(w[2]);
				for (int k = 1; k <= 10; k++)
				{
					Input.mousePosition = Camera.main.WorldToScreenPoint(world + new Vector3(dx * k / 10f, 0f, 0f));
					Engine.Frame();
				}
				Lift();
			}
		}
		else if (w[0] == "tilt" && w.Length == 2)
		{
			Input.acceleration = new Vector3(float.Parse(w[1]), 0f, 0f);
			Engine.Frame();
		}
		else if (w[0] == "hit" && w.Length == 2)
		{
			Hit(w[1]);
			Engine.Frame();
		}
		else if (w[0] == "wait" && w.Length == 2)
		{
			for (int n = (int)Math.Round(float.Parse(w[1]) * 60f); n > 0 && !Application.quit; n--)
				Engine.Frame();
		}
		else if (w[0] == "back")
		{
			Input.escape = true;
			Engine.Frame();
		}
		else
			Console.WriteLine("commands: tap NAME, tap2 NAME, swipe NAME DX, tilt X, hit NAME, wait S, back");
		return Status();
	}

	// A finger down on the named object's place on the screen, for one frame.
	static bool Press(string name, int tapCount, out Vector3 at)
	{
		GameObject g = null;
		foreach (GameObject o in GameObject.scene)
			if (o.name == name && o.activeInHierarchy)
				g = o;
		at = g == null ? Vector3.zero : Camera.main.WorldToScreenPoint(g.transform.position);
		if (g == null || at.x < 0f || at.y < 0f || at.x > Screen.width || at.y > Screen.height)
		{
			Console.WriteLine(name + (g == null ? " is unknown" : " is off screen"));
			return false;
		}
		Input.mousePosition = at;
		Input.down = Input.held = true;
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, tapCount = tapCount } };
		Engine.Frame();
		return true;
	}

	static void Lift()
	{
		Input.held = false;
		Input.up = true;
		Engine.Frame();
	}

	// The physics reports the hero touching the nearest live object whose name starts with the prefix.
	static void Hit(string prefix)
	{
		GameObject hero = GameObject.Find("Hero"), near = null;
		foreach (GameObject o in GameObject.scene)
			if (o.name.StartsWith(prefix) && o.GetComponent<Collider2D>() != null && o.activeInHierarchy
				&& (near == null || Far(o, hero) < Far(near, hero)))
				near = o;
		if (near == null)
			Console.WriteLine("nothing named " + prefix + " is there");
		else
			hero.SendMessage("OnTriggerEnter2D", near.GetComponent<Collider2D>());
	}

	static float Far(GameObject a, GameObject b)
	{
		Vector3 d = a.transform.position - b.transform.position;
		return d.x * d.x + d.y * d.y;
	}

	public static string Status()
	{
		List<string> s = new List<string>();
		foreach (GameObject g in GameObject.scene)
			if (g.activeInHierarchy && g.GetComponent<TextMesh>() != null)
				s.Add(g.name + ": " + g.GetComponent<TextMesh>().text);
		foreach (string key in new string[] { "Coins", "BgInt", "ChInt", "Mode", "Speed", "BM", "FX" })
			s.Add(key + "=" + PlayerPrefs.GetInt(key));
		GameObject hero = GameObject.Find("Hero");
		if (hero != null)
			s.Add("hero=" + hero.transform.position.x.ToString("0.00") + "," + hero.transform.position.y.ToString("0.00"));
		s.Add("world=" + SwipeScript.world);
		s.Add("character=" + SwipeScript.character);
		return string.Join("  ", s);
	}
}
