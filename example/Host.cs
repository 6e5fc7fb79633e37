// Does the engine's part: registers the scene builders, sets the data paths, loads Home and turns
// typed commands into frames with touches and keys.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
	public const float SettleSeconds = 1f;

	public static bool Ended { get { return Engine.quitRequested; } }

	// saveDir holds the save file; levelsDir is the folder of level XML files, which the game
	// reaches as Application.dataPath + "/../Levels".
	public static void Start(string saveDir, string levelsDir)
	{
		Directory.CreateDirectory(saveDir);
		Application.persistentDataPath = saveDir;
		string data = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(levelsDir).TrimEnd(Path.DirectorySeparatorChar)), "Data");
		Directory.CreateDirectory(data);
		Application.dataPath = data;
		Engine.Reset();
		Engine.RegisterScene("Home", HomeScene.Build);
		Engine.RegisterScene("Map", MapScene.Build);
		Engine.RegisterScene("Game1", Game1Scene.Build);
		Engine.LoadScene("Home");
		Engine.Frame();
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tap": Touch(Find(rest), 0, 0); break;
			case "hold": Touch(Find(Before(rest)), Number(Last(rest)), 0); break;
			case "drag": Touch(Find(Before(rest)), 0, Number(Last(rest))); break;
			case "key":
				if (rest != "escape") { Console.WriteLine("Unknown key: " + rest); return; }
				Input.PressKey(KeyCode.Escape);
				Engine.Frame();
				Wait(SettleSeconds);
				break;
			case "wait": Wait(Number(rest)); break;
			case "send":
				GameObject go = Find(Before(rest));
				if (go != null) { go.SendMessage(Last(rest), SendMessageOptions.DontRequireReceiver); Engine.Frame(); }
				break;
			case "show": Console.Write(Show(rest.Length > 0 ? rest : null)); break;
			case "quit": Engine.Quit(); break;
			default: Console.WriteLine("Unknown command: " + words[0]); break;
		}
	}

	static string Before(string s) { int i = s.LastIndexOf(' '); return i < 0 ? s : s.Substring(0, i).Trim(); }
	static string Last(string s) { int i = s.LastIndexOf(' '); return i < 0 ? "" : s.Substring(i + 1); }
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("No active object named " + name);
		return go;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 50) && !Ended; i++) Engine.Frame();
	}

	// A touch that begins on the object's collider, stays for holdSeconds, moves by dy over a
	// third of a second and ends; then the game runs on for SettleSeconds.
	static void Touch(GameObject go, float holdSeconds, float dy)
	{
		if (go == null) return;
		Collider2D c = go.GetComponent<Collider2D>();
		Vector2 world = c != null ? c.center : (Vector2)go.transform.position;
		Vector3 cam = Camera.main != null ? Camera.main.transform.position : Vector3.zero;
		Vector2 p = new Vector2(world.x - cam.x, world.y - cam.y);
		Feed(p, TouchPhase.Began);
		for (int i = 0; i < Math.Round(holdSeconds * 50) && !Ended; i++) Feed(p, TouchPhase.Stationary);
		const int steps = 16;
		for (int i = 1; dy != 0 && i <= steps && !Ended; i++) Feed(new Vector2(p.x, p.y + dy * i / steps), TouchPhase.Moved);
		Feed(new Vector2(p.x, p.y + dy), TouchPhase.Ended);
		Wait(SettleSeconds);
	}

	static Vector2 last;
	static void Feed(Vector2 p, TouchPhase phase)
	{
		if (Ended) return;
		UnityEngine.Touch t = new UnityEngine.Touch();
		t.position = p;
		t.deltaPosition = phase == TouchPhase.Began ? Vector2.zero : p - last;
		t.phase = phase;
		last = p;
		Input.AddTouch(t);
		Engine.Frame();
	}

	// The scene's name, then the active objects under name (or all), indented, with their texts
	// and sprites.
	public static string Show(string name)
	{
		StringBuilder sb = new StringBuilder("Scene: " + Engine.sceneName + "\n");
		if (name != null)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) sb.Append("No active object named " + name + "\n");
			else Show(go.transform, 0, sb);
		}
		else
			foreach (GameObject go in Engine.Roots()) if (go.activeSelf) Show(go.transform, 0, sb);
		return sb.ToString();
	}

	static void Show(Transform t, int depth, StringBuilder sb)
	{
		sb.Append(new string(' ', depth * 2)).Append(t.name);
		TextMesh tm = t.GetComponent<TextMesh>();
		if (tm != null) sb.Append(" \"").Append(tm.text.Replace("\n", "\\n")).Append('"');
		SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
		if (sr != null && sr.sprite != null) sb.Append(" [").Append(sr.sprite.name).Append(']');
		sb.Append('\n');
		foreach (Transform child in t) if (child.gameObject.activeSelf) Show(child, depth + 1, sb);
	}
}
