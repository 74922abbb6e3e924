// Stand-in for the MoPub ad service's Unity plug-in: it shows no ad and loads nothing, only logs
// each call with the ad unit and location the scripts pass.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnStartId = "interstitial-start";
	public static string _interstitialOnSelectionId = "interstitial-selection";
	public static string _locGameOver = "GameOver";
	public static string _locMainMenuScene = "MainMenuScene";
	public static string _locSelectionScene = "SelectionScene";

	public static void loadAd (string adUnitId, string location)
	{
		Debug.Log ("MoPubAds.loadAd " + adUnitId + " at " + location);
	}

	public static void showAd (string adUnitId, string location)
	{
		Debug.Log ("MoPubAds.showAd " + adUnitId + " at " + location);
	}

	public static void hideBanner (bool hide)
	{
		Debug.Log ("MoPubAds.hideBanner " + hide);
	}
}
