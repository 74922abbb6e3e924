using System;
using UnityEngine;

/// <summary>
/// Plays a level-1 round on the stand-in engine, doing the engine's part: builds the GamePlay scene,
/// plays its frames while the car hits a car and a bike and is then parked on the spot that shows,
/// until GameOver loads; then builds the GameOver scene and shows the results.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Engine.Logging = false;
		Constants.LevelCount = 1;
		GamePlayScene round = GamePlayScene.Build ();
		Engine.Play (6);
		Console.WriteLine ("Round of level " + Constants.LevelCount + " started at " + round.Car.transform.position);
		round.Hit ("Car");
		round.Hit ("Bike");
		Engine.Play (1);
		Console.WriteLine (round.CarHits.text + ", " + round.BikeHits.text + ", " + round.PadestrianHits.text + ", " + round.BusHits.text);
		Console.WriteLine ("Parking spot shown: " + round.Spots [0, 0].activeSelf + ", time left: " + Constants.TimeForWave.ToString ("F1") + " s");
		round.ParkOver (round.Spots [0, 0]);
		while (Application.loadedLevelName != "GameOver")
			Engine.Frame (0.1f);
		Console.WriteLine ("Loaded " + Application.loadedLevelName + " with \"" + PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING) + "\", time left: " + Constants.TimeForWave.ToString ("F1") + " s");
		Console.WriteLine ("Levels unlocked: " + PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		GameOverScene results = GameOverScene.Build ();
		Engine.Frame ();
		Console.WriteLine ("Results layer shown: " + results.Shown ());
	}
}
