using UnityEngine;
using static SceneKit;

/// <summary>
/// The GameOver scene as its scene file would hold it: the results layers, each hidden until the
/// results script shows it, and the buttons it tells apart by tag.
/// </summary>
public class GameOverScene
{
	public GameObject TimeUpLayer, GameOverLayer, LevelaccomplishedLayer, AppReviewLayer;
	public GameObject ReviewButton, FeedBack, CloseButton, RetryButton, HomeButton, NextButton;

	public static GameOverScene Build ()
	{
		GameOverScene s = new GameOverScene ();
		Camera hud = HudCamera ();
		s.TimeUpLayer = Make ("TimeUpLayer", null, "Untagged", false);
		s.GameOverLayer = Make ("GameOverLayer", null, "Untagged", false);
		s.LevelaccomplishedLayer = Make ("LevelaccomplishedLayer", null, "Untagged", false);
		s.AppReviewLayer = Make ("AppReviewLayer", null, "Untagged", false);
		s.ReviewButton = Button ("ReviewButton", -10, 0, "ReviewButton", s.AppReviewLayer.transform);
		s.FeedBack = Button ("FeedBack", 0, 0, "FeedBack", s.AppReviewLayer.transform);
		s.CloseButton = Button ("CloseButton", 10, 0, "CloseButton", s.AppReviewLayer.transform);
		s.NextButton = Button ("NextButton", 0, -20, "NextButton", s.LevelaccomplishedLayer.transform);
		s.RetryButton = Button ("RetryButton", -10, -40, "RetryButton");
		s.HomeButton = Button ("HomeButton", 10, -40, "HomeButton");
		Wire (Make ("GameOver").AddComponent<GameOverScript> (), "HudCamera", hud, "TimeUpLayer", s.TimeUpLayer,
			"GameOverLayer", s.GameOverLayer, "LevelaccomplishedLayer", s.LevelaccomplishedLayer,
			"AppReviewLayer", s.AppReviewLayer, "NextButton", s.NextButton);
		return s;
	}

	/// <summary>The name of the results layer on show.</summary>
	public string Shown ()
	{
		foreach (GameObject layer in new[] { TimeUpLayer, GameOverLayer, LevelaccomplishedLayer, AppReviewLayer }) {
			if (layer.activeSelf)
				return layer.name;
		}
		return "none";
	}
}
