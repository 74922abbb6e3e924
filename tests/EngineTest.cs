using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine's scene, PlayerPrefs and Constants, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts each test on an empty scene, with PlayerPrefs, input, time and Constants as at launch.</summary>
public abstract class EngineTest
{
	protected EngineTest ()
	{
		Engine.Reset ();
		Engine.Logging = false;
		foreach (FieldInfo field in typeof (Constants).GetFields (BindingFlags.Public | BindingFlags.Static)) {
			if (!field.IsLiteral)
				field.SetValue (null, field.Name == "LevelCount" ? 1 : System.Activator.CreateInstance (field.FieldType));
		}
	}

	protected static void SetFlag (string name, bool value)
	{
		typeof (Constants).GetField (name).SetValue (null, value);
	}

	protected static bool Flag (string name)
	{
		return (bool)typeof (Constants).GetField (name).GetValue (null);
	}

	/// <summary>Builds the GamePlay scene for the level and plays two frames: the round starts, then the level's script.</summary>
	protected static GamePlayScene StartRound (int level)
	{
		Constants.LevelCount = level;
		GamePlayScene round = GamePlayScene.Build ();
		Engine.Frame ();
		Engine.Frame ();
		return round;
	}

	/// <summary>Plays until a level loads, for at most the given seconds.</summary>
	protected static string PlayUntilLoad (float seconds)
	{
		for (int i = 0; i < seconds * 50 && Application.loadedLevelName == ""; i++)
			Engine.Frame ();
		return Application.loadedLevelName;
	}
}
