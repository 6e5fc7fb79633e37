// Stand-in for the engine's application, time, input and log services; the host feeds input and
// sets the data paths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = "";
		public static string dataPath = "";
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.Quit(); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f * timeScale; } }
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { None, Escape, Space, Return }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		// The host feeds one frame's input; it is gone after that frame.
		public static void AddTouch(Touch t) { touches.Add(t); }
		public static void PressKey(KeyCode key) { keysUp.Add(key); }
		internal static void Clear() { touches.Clear(); keysUp.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
