/*
 * Draws the level timer as a bar. It counts Constants.TimeForWave down each frame and scales the
 * bar's x to the fraction left, then loads GameOver with "timeup" once that scale is below zero.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
	public static float mytime;
	public float timeBarValue;
	public float totalTime;

	GameObject lifeAndTimeBar;
	bool consumeLifeFlag;
	float timebarOffsetx;

	 

	void Start ()
	{
		 

		mytime = Constants.TimeForWave;
		totalTime = mytime;
		timeBarValue = gameObject.transform.localScale.x;
	}

	void Update ()
	{
        // isGameSlow, which is set while paused, halts the countdown.
        if (Constants.isGameSlow == false)
        {
            gameCalculation();
        }
	}

	public void gameCalculation ()
	{
		if (gameObject.transform.localScale.x >= 0) {
			mytime -= Time.deltaTime;
			Constants.TimeForWave = mytime;
			// With totalTime 120, mytime 60 and a 0.02 s frame, the scale becomes 59.98 / 120,
			// about 0.4998.
			timeBarValue = (mytime - Time.deltaTime) / totalTime;
			gameObject.transform.localScale = new Vector3 (timeBarValue, 1, 1);
		} else {
			 
			PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "timeup");
			PlayerPrefs.Save ();
			Application.LoadLevel ("GameOver");
		}
	}
}
