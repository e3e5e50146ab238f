using System;

/// <summary>
/// Starts the game and reads typed commands, one a line, until quit or the end of the input.
/// PlayerPrefs are kept in the file named by the first argument (player.prefs by default).
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Host.Start (args.Length > 0 ? args[0] : "player.prefs");
		Console.WriteLine (Host.Help);
		string line;
		while ((line = Console.ReadLine ()) != null && Host.Run (line)) { }
	}
}
