/*
 * Runs a gameplay round from StartRound and checks the level setup, the hit counters, level one's
 * car and bike condition, how a set completion flag becomes a stored result and an unlock, and how
 * pause and the time bar behave. PlayUntilLoad is compared with the expected scene name, an empty
 * name meaning no scene was loaded in that time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static SceneKit;

public class RoundTests : EngineTest
{
	[Fact]
	public void RoundStartShowsLevelTwoVehicleMissionClockAndScript ()
	{
		// A non-zero hit count is left in place to show that starting the round resets it to 0.
		Constants.NumberOfCarsHit = 3;
		GamePlayScene round = StartRound (2);
		Assert.True (round.Car.activeSelf);
		Assert.Contains (round.StartingPoints, p => Vector3.Distance (p.transform.position, round.Car.transform.position) < 0.01f);
		// Level 2 activates only mission 1 of the first three and enables LevelScripts[1], so
		// these lists are indexed from level 1 at 0; its clock is 90 seconds.
		Assert.Equal (new[] { false, true, false }, round.Missions.Take (3).Select (m => m.activeSelf));
		Assert.Equal (90, Constants.TimeForWave, 0);
		Assert.True (round.LevelScripts [1].enabled);
		Assert.False (round.LevelScripts [0].enabled);
		Assert.Same (round.Car.transform, GameObject.Find ("FollowCamera").GetComponent<SmoothFollowOld> ().target);
		Assert.True (round.Steering.GetComponent<Rotation> ().enabled);
		Assert.Equal (0, Constants.NumberOfCarsHit);
	}

	[Theory]
	[InlineData ("steeringcontrol", false)]
	[InlineData ("accelerationcontrol", true)]
	public void ControlChoiceIsStoredAndLoadsGamePlay (string tag, bool accelerometer)
	{
		// The accelerometer flag starts opposite to the expected value, so the final check shows
		// the tap wrote it.
		Constants.isaccelerometeractive = !accelerometer;
		GameObject loadingScreen = Make ("LoadingScreen", null, "Untagged", false);
		Wire (Make ("ControlSelection").AddComponent<controlselectionscript> (), "LoadingScreen", loadingScreen, "HUDCamera", HudCamera ());
		GameObject other = Button ("Logo", 20, 0, "Logo");
		GameObject choice = Button ("Choice", 0, 0, tag);
		// A tap on an unrelated button loads nothing; only the control choice loads GamePlay and
		// shows the loading screen.
		Tap (other);
		Assert.Equal ("", Application.loadedLevelName);
		Tap (choice);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (accelerometer, Constants.isaccelerometeractive);
		Assert.True (loadingScreen.activeSelf);
	}

	[Fact]
	public void HitCountersCountEachKindAndShowOnTheHud ()
	{
		GamePlayScene round = StartRound (2);
		// Tree is hit too, but none of the four counters shows it.
		foreach (string tag in new[] { "Car", "Car", "Bike", "Padestrian", "Bus", "Tree" })
			round.Hit (tag);
		Engine.Frame ();
		Assert.Equal ("Cars Hit : 2", round.CarHits.text);
		Assert.Equal ("Bikes Hit : 1", round.BikeHits.text);
		Assert.Equal ("Padestrians Hit : 1", round.PadestrianHits.text);
		Assert.Equal ("Buses Hit : 1", round.BusHits.text);
	}

	[Fact]
	public void LevelOneShowsItsSpotAfterACarAndABikeAndCompletesWhenParked ()
	{
		GamePlayScene round = StartRound (1);
		GameObject spot = round.Spots [0, 0];
		Assert.False (round.DriveControls.activeSelf);
		Engine.Play (5);
		Assert.True (round.DriveControls.activeSelf);
		Assert.False (spot.activeSelf);
		round.Hit ("Car");
		round.Hit ("Bike");
		// Two frames after the car and bike hits the spot and the arrow show, with the arrow on
		// index 0.
		Engine.Frame ();
		Engine.Frame ();
		Assert.True (spot.activeSelf && round.Arrow.gameObject.activeSelf);
		Assert.Equal (0, round.Arrow.i);
		round.ParkOver (spot);
		Engine.Frame ();
		Assert.True (round.Car.rigidbody.isKinematic);
		Assert.False (round.DriveControls.activeSelf);
		Assert.Equal ("GameOver", PlayUntilLoad (1));
		Assert.Equal ("levelcomplete", PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING));
	}

	[Theory]
	[InlineData ("Car")]
	[InlineData ("Bike")]
	public void LevelOneNeedsBothACarAndABike (string onlyHit)
	{
		GamePlayScene round = StartRound (1);
		// Two hits of the same kind do not show the spot, and even a set completion flag loads no
		// scene within a second.
		round.Hit (onlyHit);
		round.Hit (onlyHit);
		Engine.Play (6);
		Assert.False (round.Spots [0, 0].activeSelf);
		SetFlag ("level1completionchecker", true);
		Assert.Equal ("", PlayUntilLoad (1));
	}

	[Theory]
	[InlineData (1, 0, 2)]
	[InlineData (3, 3, 4)]
	[InlineData (3, 5, 5)]
	[InlineData (10, 10, 1)]
	public void CompletionUnlocksOnceFromTheHighestLevelOnly (int level, int unlocked, int unlockedAfter)
	{
		// Worked cases: level 1 with nothing stored unlocks 2, level 3 with 3 stored unlocks 4,
		// level 3 with 5 stored keeps 5, and level 10 with 10 stored ends at 1; the car and bike
		// hits meet level one's condition.
		if (unlocked > 0)
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, unlocked);
		GamePlayScene round = StartRound (level);
		round.Hit ("Car");
		round.Hit ("Bike");
		SetFlag ("level" + level + "completionchecker", true);
		Assert.Equal ("GameOver", PlayUntilLoad (1));
		Assert.Equal ("levelcomplete", PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING));
		Assert.Equal (unlockedAfter, PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED));
	}

	[Theory]
	[InlineData (5, "levelcomplete")]
	[InlineData (0.45f, "timeup")]
	public void AFinishInTheLastHalfSecondIsNoWin (float timeLeft, string result)
	{
		StartRound (2);
		Engine.Play (5);
		// The clock is set after the five second intro; with 0.45 seconds left the set flag ends
		// as timeup, and with 5 left as levelcomplete.
		HealthBar.mytime = timeLeft;
		Engine.Frame ();
		SetFlag ("level2completionchecker", true);
		Assert.Equal ("GameOver", PlayUntilLoad (2));
		Assert.Equal (result, PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING));
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartsIt ()
	{
		GamePlayScene round = StartRound (2);
		Engine.Play (6);
		float left = Constants.TimeForWave;
		// While paused the time scale is 0 and TimeForWave stays put over two seconds; after
		// resume it falls by about 2.
		round.Controller.GamePaused ();
		Engine.Play (2);
		Assert.True (round.PausedLayer.activeSelf && Constants.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (left, Constants.TimeForWave);
		round.Controller.GameResume ();
		Engine.Play (2);
		Assert.False (round.PausedLayer.activeSelf);
		Assert.Equal (left - 2, Constants.TimeForWave, 1);
		round.Controller.GoToMainMenu ();
		Assert.Equal ("MainMenuScene", PlayUntilLoad (1));
	}

	[Theory]
	[InlineData ("isGameOver")]
	[InlineData ("IsLevelCompleted")]
	public void PauseIsRefusedOnceTheRoundIsOverOrComplete (string flag)
	{
		GamePlayScene round = StartRound (2);
		SetFlag (flag, true);
		// With the round over or complete, GamePaused leaves the time scale at 1 and shows no
		// pause layer.
		round.Controller.GamePaused ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (round.PausedLayer.activeSelf);
	}

	[Fact]
	public void TimeBarShrinksWhileTheClockRunsAndEndsTheRoundWithTimeUp ()
	{
		GamePlayScene round = StartRound (2);
		Engine.Play (5);
		// The intro's five seconds leave the bar full; 45 seconds later 45 of the 90 are used,
		// giving 0.5, and the remainder runs out within 50 seconds as timeup.
		Assert.Equal (1, round.TimeBar.transform.localScale.x, 1);
		Engine.Play (45);
		Assert.Equal (0.5f, round.TimeBar.transform.localScale.x, 1);
		Assert.Equal ("GameOver", PlayUntilLoad (50));
		Assert.Equal ("timeup", PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING));
	}
}
