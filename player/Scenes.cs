// The host's part: registers every scene and prefab with the engine stand-in.
using UnityEngine;

public static class Scenes
{
	/// <summary>The scene the player loads first: the ads manager object.</summary>
	public const string First = "Start";

	public static void RegisterAll()
	{
		StartScenes.Register();
		MenuScene.Register();
		LevelScene.Register();
	}

	/// <summary>Registers everything and loads the first scene.</summary>
	public static void Begin()
	{
		RegisterAll();
		EngineHost.LoadScene(First);
	}
}
