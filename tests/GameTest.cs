using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine with empty PlayerPrefs, loads scenes as the host builds them and
// plays through the host's commands. What the ads, achievements and links print is kept in output.
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	static GameTest()
	{
		Scenes.Register();
	}

	protected GameTest()
	{
		Engine.Reset();
		DataCentre.Load();
		DataCentre.EnvID = 1;
		DataCentre.CurrentLevel = 0;
		Console.SetOut(output);
	}

	// Built and woken; Start runs with the next frame.
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Frame(0);
	}

	// A level as the game reaches it: the Splash scene leaves the RewardManager behind.
	protected static GameMaster LoadLevel(string scene = "GamePlay01")
	{
		Load("Splash");
		Load(scene);
		return GameMaster.instance;
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Get<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}
}
