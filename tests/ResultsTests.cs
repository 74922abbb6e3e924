/*
 * Checks the results screen that GameOverScene builds from the stored result string: which layer
 * it shows, when the review prompt replaces the win layer, when Next is hidden and where each
 * button leads. Results stores the string in PlayerPrefs before building and runs one frame before
 * the checks.
 */
using UnityEngine;
using Xunit;
using static SceneKit;

public class ResultsTests : EngineTest
{
	static GameOverScene Results (string result)
	{
		PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, result);
		GameOverScene scene = GameOverScene.Build ();
		Engine.Frame ();
		return scene;
	}

	[Theory]
	[InlineData ("gameover", "GameOverLayer")]
	[InlineData ("timeup", "TimeUpLayer")]
	[InlineData ("levelcomplete", "LevelaccomplishedLayer")]
	public void ResultsShowTheLayerOfTheStoredResult (string result, string layer)
	{
		Assert.Equal (layer, Results (result).Shown ());
	}

	[Fact]
	public void EveryThirdWinShowsTheReviewPrompt ()
	{
		for (int win = 1; win <= 4; win++) {
			// Of four wins in a row, only the third shows the review prompt, and GamePlay is
			// loaded between results each time.
			Assert.Equal (win == 3 ? "AppReviewLayer" : "LevelaccomplishedLayer", Results ("levelcomplete").Shown ());
			Application.LoadLevel ("GamePlay");
			Engine.Frame ();
		}
	}

	[Theory]
	[InlineData (9, true)]
	[InlineData (10, false)]
	public void NextIsHiddenFromTheLastLevel (int level, bool next)
	{
		Constants.LevelCount = level;
		Assert.Equal (next, Results ("levelcomplete").NextButton.activeSelf);
	}

	[Theory]
	[InlineData ("RetryButton", "ControlSelection")]
	[InlineData ("HomeButton", "MainMenuScene")]
	[InlineData ("NextButton", "LevelSelection")]
	public void ResultButtonsLoadTheirScene (string button, string level)
	{
		GameOverScene scene = Results ("levelcomplete");
		// Each button is fetched as the GameOverScene field with the case's name, so every case
		// name must match a public field.
		Tap ((GameObject)typeof (GameOverScene).GetField (button).GetValue (scene));
		Assert.Equal (level, Application.loadedLevelName);
	}

	[Fact]
	public void ReviewPromptButtonsOpenTheirLinksAndCloseIt ()
	{
		// A stored counter of 2 makes this win show the prompt, as the third win does above.
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_APP_REVIEW_COUNTER, 2);
		GameOverScene scene = Results ("levelcomplete");
		Tap (scene.ReviewButton);
		Assert.Equal ("LevelaccomplishedLayer", scene.Shown ());
		Assert.True (Constants.isappreviewed);
		foreach (GameObject button in new[] { scene.FeedBack, scene.CloseButton }) {
			scene.AppReviewLayer.SetActive (true);
			Tap (button);
			Assert.False (scene.AppReviewLayer.activeSelf);
		}
		// Exactly two links are opened, rate-us by the review button and the feedback mail by
		// FeedBack, so Close opens none.
		Assert.Equal (new[] { AGameUtils.RateUsURL, AGameUtils.FeedbackMailURL }, Engine.OpenedURLs);
	}
}
