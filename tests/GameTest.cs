// Test helper: starts the game as player/ does, on a fresh PlayerPrefs file, and drives it with the
// player's own commands.
using System;
using System.IO;
using UnityEngine;

public abstract class GameTest : IDisposable
{
	readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	/// <summary>Everything the game logged.</summary>
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_PREFS_PATH", prefsPath);
		EngineHost.Reset();
		EngineHost.Out = Log;
	}

	/// <summary>Saves the given ints, then loads the first scene as the player does.</summary>
	protected void Start(params (string key, int value)[] prefs)
	{
		Save(prefs);
		Scenes.Begin();
		EngineHost.Frame();
	}

	/// <summary>Starts and goes on to the main menu, closing the first start's daily reward panel.</summary>
	protected void StartInMenu(params (string key, int value)[] prefs)
	{
		Start(prefs);
		Run("wait 8", "call Main Back_Btn", "wait 0.1");
	}

	/// <summary>Runs player commands; returns what they print.</summary>
	protected static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		foreach (string line in lines)
			Commands.Run(line, output);
		return output.ToString();
	}

	protected static void Save((string key, int value)[] prefs)
	{
		foreach ((string key, int value) p in prefs)
			PlayerPrefs.SetInt(p.key, p.value);
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	protected static GameObject Find(string name)
	{
		return EngineHost.FindAny(name);
	}

	protected static bool Active(string name)
	{
		return Find(name).activeInHierarchy;
	}

	public void Dispose()
	{
		EngineHost.Reset();
		EngineHost.Out = Console.Out;
		File.Delete(prefsPath);
	}
}
