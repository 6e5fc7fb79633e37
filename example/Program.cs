// The host: the stand-in for the engine's player. It starts the game on Home and reads commands,
// one a line, from standard input (see Host.Execute).
using System;
using System.IO;

public static class Program
{
	public static void Main()
	{
		Host.Start(Path.Combine(Directory.GetCurrentDirectory(), "save"), Path.Combine(AppContext.BaseDirectory, "Levels"));
		string line;
		while (!Host.Ended && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Host.Execute(line);
		}
	}
}
