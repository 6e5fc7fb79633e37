// Test helpers: a fresh game (new save folder, a copy of the levels, a new GameManager and signed
// out) started through the host, and the host's commands run with their printed output captured.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static string SaveDir { get; private set; }
	public static string LevelsDir { get; private set; }

	// Starts the host on Home with a fresh save, or with the save folder kept from the last start.
	public static string Start(bool keepSave = false)
	{
		if (!keepSave || SaveDir == null)
		{
			string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			SaveDir = Path.Combine(root, "save");
			LevelsDir = Path.Combine(root, "Levels");
			Directory.CreateDirectory(LevelsDir);
			Directory.CreateDirectory(SaveDir);
			foreach (string f in Directory.GetFiles(AppContext.BaseDirectory, "level*.xml", SearchOption.AllDirectories))
				File.Copy(f, Path.Combine(LevelsDir, Path.GetFileName(f)));
		}
		Social.Active = null;
		Application.persistentDataPath = SaveDir;
		return Capture(() =>
		{
			NewGameManager();
			Host.Start(SaveDir, LevelsDir);
		});
	}

	// A new GameManager, which loads the save file as the game's first use of it does.
	public static void NewGameManager()
	{
		ConstructorInfo ctor = typeof(GameManager).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		typeof(GameManager).GetField("sInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, ctor.Invoke(null));
	}

	public static PlayerData Player { get { return GameManager.Instance.gamePrefs.Player; } }

	// Runs the commands, one a line, and returns what they printed.
	public static string Run(params string[] commands)
	{
		return Capture(() => { foreach (string c in commands) Host.Execute(c); });
	}

	public static string Show(string name = null) { return Run(name == null ? "show" : "show " + name); }

	public static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { action(); }
		finally { Console.SetOut(old); }
		return sw.ToString();
	}
}
