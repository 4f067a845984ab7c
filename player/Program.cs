// The host's part: the console program. Loads the first scene, runs a frame, then takes typed
// commands from standard input, one a line, until it ends or the game quits; saves PlayerPrefs.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		EngineHost.Out = Console.Out;
		Scenes.Begin();
		EngineHost.Frame();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string command = line.Trim();
			if (command.Length == 0 || command.StartsWith("#"))
				continue;
			Console.Out.WriteLine("> " + command);
			try
			{
				Commands.Run(command, Console.Out);
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("error: " + e.Message);
			}
		}
		PlayerPrefs.Save();
	}
}
