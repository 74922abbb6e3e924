/*
 * Shows the end-of-round screen. On start it shows an interstitial and picks the game over, level
 * accomplished, review or time up layer from the result string saved in player prefs. Then, on
 * each click, it turns hits on the HUD camera's colliders into actions by tag.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;
	public Camera HudCamera;
	public GameObject TimeUpLayer;
	public GameObject GameOverLayer;
	public GameObject LevelaccomplishedLayer;
	public GameObject AppReviewLayer;
	public GameObject NextButton;

	 


	void Start ()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		MoPubAds.hideBanner (false);
		if (PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING) == "gameover") {
			GameOverLayer.SetActive (true);
		}
		// Every third completed level shows the review prompt in place of the accomplished layer.
		// With the counter at 2, this run makes it 3, shows the prompt and stores 0.
		if (PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING) == "levelcomplete") {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_APP_REVIEW_COUNTER, PlayerPrefs.GetInt (Constants.PLAYER_PREF_APP_REVIEW_COUNTER) + 1);
			if (PlayerPrefs.GetInt (Constants.PLAYER_PREF_APP_REVIEW_COUNTER) == 3) {
				PlayerPrefs.SetInt (Constants.PLAYER_PREF_APP_REVIEW_COUNTER, 0);
				AppReviewLayer.SetActive (true);
				LevelaccomplishedLayer.SetActive (false);
			} else {
				LevelaccomplishedLayer.SetActive (true);
			}
			// The Next button is hidden from level 10 onward.
			if (Constants.LevelCount >= 10) {
				NextButton.SetActive (false);
			}
		}
		if (PlayerPrefs.GetString (Constants.PLAYER_PREF_GAME_OVER_STRING) == "timeup") {
			TimeUpLayer.SetActive (true);
		}
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			ray = HudCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				Debug.Log (hit.collider.tag);
				// Review, feedback and close all dismiss the prompt and return to the accomplished
				// layer.
				if(hit.collider.tag=="ReviewButton")
				{
					AGameUtils.rateUsLink();
					AppReviewLayer.SetActive(false);
					LevelaccomplishedLayer.SetActive(true);
					Constants.isappreviewed=true;
				}
				if(hit.collider.tag=="FeedBack")
				{
					AGameUtils.SendFeedbackMail();
					AppReviewLayer.SetActive(false);
					LevelaccomplishedLayer.SetActive(true);
				}
				if(hit.collider.tag=="CloseButton")
				{
					
					AppReviewLayer.SetActive(false);
					LevelaccomplishedLayer.SetActive(true);
				}
				if (hit.collider.tag == "RetryButton") {
					Application.LoadLevel ("ControlSelection");
				}
				if (hit.collider.tag == "HomeButton") {
					Application.LoadLevel ("MainMenuScene");
					 
				}
				if (hit.collider.tag == "NextButton") {
					Application.LoadLevel ("LevelSelection");
				}
				 




				 
			}
		}
	}
}
