/*
 * Drives each level through SceneKit's GamePlayScene: Intro builds the round and must run first,
 * since every helper reads the shared round field; tests then hit tagged objects, park over spots
 * and wait for the GameOver load. Spot indexes by Constants.LevelCount, which StartRound sets to
 * the level.
 */
using UnityEngine;
using Xunit;

/// <summary>Each SUV level played from round start to GameOver with "levelcomplete".</summary>
public class LevelTests : EngineTest
{
	GamePlayScene round;

	// Starts the level's round and checks its intro: controls hidden and the clock held for five
	// seconds, then the controls back and the first strip text gone.
	void Intro (int level)
	{
		round = StartRound (level);
		Assert.True (Constants.isGameSlow);
		Assert.False (round.DriveControls.activeSelf || round.Steering.activeSelf);
		Engine.Play (5);
		Assert.False (Constants.isGameSlow);
		Assert.True (round.DriveControls.activeSelf && round.Steering.activeSelf);
		Assert.False (round.StripTexts [level - 1, 0].activeSelf);
	}

	void Hits (params string[] tags)
	{
		foreach (string tag in tags)
			round.Hit (tag);
		Engine.Frame ();
		Engine.Frame ();
	}

	GameObject Spot (int n)
	{
		// Spots are indexed by level minus one, then spot minus one: Spot(2) in level 7 is
		// Spots[6,1].
		return round.Spots [Constants.LevelCount - 1, n - 1];
	}

	// Parks over the spot, which must be on show, and checks that it goes and the car is frozen.
	void Park (int n, bool controlsHidden)
	{
		Assert.True (Spot (n).activeSelf);
		round.ParkOver (Spot (n));
		Engine.Frame ();
		Assert.False (Spot (n).activeSelf);
		Assert.True (round.Car.rigidbody.isKinematic);
		Assert.Equal (controlsHidden, !round.DriveControls.activeSelf);
	}

	// A stop on the way: frozen for five seconds, then free with the controls back.
	void Stop (int n)
	{
		Park (n, true);
		// At 4.8 seconds the car is still frozen and after 5.1 it is free, which brackets the
		// five-second stop.
		Engine.Play (4.8f);
		Assert.True (round.Car.rigidbody.isKinematic);
		Engine.Play (0.3f);
		Assert.False (round.Car.rigidbody.isKinematic);
		Assert.True (round.DriveControls.activeSelf);
	}

	void Finish ()
	{
		// GameOver must load within one second, that is 50 frames.
		Assert.Equal ("GameOver", PlayUntilLoad (1));
		Assert.Equal ("levelcomplete", PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING));
	}

	GameObject ArrowTarget ()
	{
		return round.Arrow.Destination [round.Arrow.i];
	}

	[Theory]
	[InlineData (2, 1)]
	[InlineData (3, 2)]
	public void SingleSpotLevelCompletesWhenParked (int level, int arrow)
	{
		Intro (level);
		// In these levels the arrow's index is level minus one and it aims at the spot from the
		// start.
		Assert.Equal (arrow, round.Arrow.i);
		Assert.Same (Spot (1), ArrowTarget ());
		Park (1, false);
		Finish ();
	}

	[Theory]
	[InlineData (4, "Bus", "Bus")]
	[InlineData (6, "Car", "Car", "Bike")]
	[InlineData (8, "Car", "Bike", "Bus", "Bus")]
	public void GatedLevelShowsItsSpotOnceTheObjectivesAreMet (int level, params string[] hits)
	{
		Intro (level);
		// Spot and arrow stay hidden until the listed hits are made; after them the arrow's index
		// is level minus one, and only level 6 leaves the controls on when parked.
		Assert.False (Spot (1).activeSelf || round.Arrow.gameObject.activeSelf);
		Hits (hits);
		Assert.True (round.Arrow.gameObject.activeSelf);
		Assert.Equal (level - 1, round.Arrow.i);
		Park (1, level != 6);
		Finish ();
	}

	[Fact]
	public void LevelFiveShowsItsSpotOnceTheTargetIsHit ()
	{
		Intro (5);
		// The arrow first aims at the Target with index 4; the hit turns it to the spot.
		Assert.Equal (4, round.Arrow.i);
		Assert.Same (round.Target, ArrowTarget ());
		Assert.False (Spot (1).activeSelf);
		Hits ("Target");
		Assert.Same (Spot (1), ArrowTarget ());
		Park (1, true);
		Finish ();
	}

	[Fact]
	public void LevelSevenParksAtTheFirstSpotThenTheSecondOnceTheObjectivesAreMet ()
	{
		Intro (7);
		Assert.Same (Spot (1), ArrowTarget ());
		Assert.False (Spot (2).activeSelf);
		Stop (1);
		Hits ("Car", "Bike");
		Assert.Same (Spot (2), ArrowTarget ());
		// Meeting the objectives hides the controls for another five seconds.
		Assert.False (round.DriveControls.activeSelf);
		Engine.Play (5);
		Assert.True (round.DriveControls.activeSelf);
		Park (2, false);
		Finish ();
	}

	[Fact]
	public void LevelNineParksAtThreeSpotsInTurn ()
	{
		Intro (9);
		Hits ("Car", "Car", "Bike", "Bus");
		Assert.Equal (8, round.Arrow.i);
		Assert.Same (Spot (1), ArrowTarget ());
		Stop (1);
		Assert.Same (Spot (2), ArrowTarget ());
		Stop (2);
		Assert.Same (Spot (3), ArrowTarget ());
		Park (3, true);
		Finish ();
	}

	[Fact]
	public void LevelTenParksAtTwoSpotsInTurn ()
	{
		Intro (10);
		Hits ("Car", "Car", "Bike", "Bus", "Bus", "Bus");
		Assert.Equal (9, round.Arrow.i);
		Assert.Same (Spot (1), ArrowTarget ());
		Stop (1);
		Assert.Same (Spot (2), ArrowTarget ());
		Park (2, true);
		Finish ();
	}

	[Fact]
	public void AHiddenSpotDoesNotCountBeforeTheObjectivesAreMet ()
	{
		Intro (4);
		Hits ("Bus");
		// Level 4 needs two Bus hits; after one, parking over the hidden spot neither freezes the
		// car nor completes the level within two seconds.
		round.ParkOver (Spot (1));
		Engine.Play (2);
		Assert.False (round.Car.rigidbody.isKinematic);
		Assert.False (Constants.level4completionchecker);
		Assert.Equal ("", Application.loadedLevelName);
	}
}
