/*
 * Runs one gameplay level. On scene start it resets the shared hit counters and flags in
 * Constants, places the chosen vehicle at a random starting point, switches on the current mission
 * and that level's vehicle script, and sets the level's countdown. Every frame it refreshes the
 * on-screen hit counters, marks the objective when the hit totals reach the level's thresholds,
 * and checks the level's completion condition. Completion writes "levelcomplete" to player prefs,
 * waits briefly, may unlock the next level and loads the GameOver scene, which reads that string.
 * Pause and resume freeze and restore time through Time.timeScale and the isGameSlow flag.
 */
using UnityEngine;
using System.Collections;

public class GameControllerScript : MonoBehaviour
{
	public GameObject GamePausedLayer;
	/// <summary>
	/// Indexed by Constants.VehicleCount; only the selected vehicle is activated.
	/// </summary>
	public GameObject[] Vehicles;
	/// <summary>
	/// Indexed by Constants.LevelCount - 1, so level numbers start at 1.
	/// </summary>
	public GameObject[] Missions;
	public GameObject FollowCamera;
	public GameObject Steering;
	public GameObject CraneControlButton;
	public TextMesh CarHitCounter;
	public TextMesh BikesHitCounter;
	public TextMesh PadestriansHitCounter;
	public TextMesh BusesHitCounter;
	public int testcount;
	public GameObject Rain;
	/// <summary>
	/// Must hold at least four entries, because InitializeGameValues picks an index from 0 to 3.
	/// </summary>
	public GameObject[] StartingPoint;


	void Start ()
	{
		// These flags are static, so without this reset they would keep their values from the
		// previous level.
		Constants.ObjectivesAchieved = false;
		Constants.ObjectiveLevel5Achieved = false;
		// Time.timeScale carries over between scene loads, so it is set back to 1 after a pause or
		// GameOver left it at 0.
		Time.timeScale = 1;
		InitializeGameValues ();
		// Requests three interstitials ahead of time; the GameOver scene shows the first one with
		// the same id and location.
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		MoPubAds.hideBanner (true);
	}

	void Update ()
	{
		// The labels are rewritten every frame from the static totals.
		CarHitCounter.text = "Cars Hit : " + Constants.NumberOfCarsHit.ToString ();
		BikesHitCounter.text = "Bikes Hit : " + Constants.NumberOfBikesHit.ToString ();
		PadestriansHitCounter.text = "Padestrians Hit : " + Constants.NumberOfPadestriansHit.ToString ();
		BusesHitCounter.text = "Buses Hit : " + Constants.NumberOfBusesHit.ToString ();
		 

		// Each level block has the same shape: an optional objective check on the hit totals, then
		// a completion check guarded by IsLevelCompleted, so the coroutine starts only once even
		// though Update runs every frame.
		if (Constants.LevelCount == 1) {
			if (Constants.NumberOfCarsHit >= 1 && Constants.NumberOfBikesHit >= 1) {
				Constants.ObjectivesAchieved = true;
			}
			// Unlike levels 2 to 10, level 1 completes on the hit totals plus its checker flag,
			// with no check of the remaining time.
			if (!Constants.IsLevelCompleted && Constants.NumberOfCarsHit >= 1 && Constants.NumberOfBikesHit >= 1 && Constants.level1completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}

		if (Constants.LevelCount == 2) {
			// Levels 2 to 10 complete only while more than half a second of TimeForWave remains
			// and that level's checker flag is set; levels 2, 3 and 5 set no objective here.
			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level2completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 3) {
			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level3completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 4) {
			// Level 4 objective: two or more buses hit.
			if (Constants.NumberOfBusesHit >= 2) {
				Constants.ObjectivesAchieved = true;
			}

			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level4completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 5) {
			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level5completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 6) {
			// Objective thresholds as (cars, bikes, buses): level 6 is (2,1,-), 7 is (1,1,-), 8 is
			// (1,1,2), 9 is (2,1,1) and 10 is (2,1,3).
			if (Constants.NumberOfCarsHit >= 2 && Constants.NumberOfBikesHit >= 1)
				Constants.ObjectivesAchieved = true;
			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level6completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 7) {
			if (Constants.NumberOfCarsHit >= 1 && Constants.NumberOfBikesHit >= 1)
				Constants.ObjectivesAchieved = true;
			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level7completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 8) {
			if (Constants.NumberOfCarsHit >= 1 && Constants.NumberOfBikesHit >= 1 && Constants.NumberOfBusesHit >= 2)
				Constants.ObjectivesAchieved = true;

			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level8completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 9) {
			if (Constants.NumberOfCarsHit >= 2 && Constants.NumberOfBikesHit >= 1 && Constants.NumberOfBusesHit >= 1)
				Constants.ObjectivesAchieved = true;

			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level9completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
		if (Constants.LevelCount == 10) {
			if (Constants.NumberOfCarsHit >= 2 && Constants.NumberOfBikesHit >= 1 && Constants.NumberOfBusesHit >= 3)
				Constants.ObjectivesAchieved = true;

			if (!Constants.IsLevelCompleted && Constants.TimeForWave > 0.5f && Constants.level10completionchecker) {
				Debug.Log ("Inside level completion checker");
				PlayerPrefs.SetString (Constants.PLAYER_PREF_GAME_OVER_STRING, "levelcomplete");
				Constants.IsLevelCompleted = true;
				StartCoroutine (Levelcompletion ());
			}
		}
	}

	/// <summary>
	/// Called from Start. It sets up the scene for Constants.LevelCount with Constants.VehicleCount
	/// as the chosen vehicle, so LevelCount must be within 1 to 10 and VehicleCount within
	/// Vehicles.
	/// </summary>
	public void InitializeGameValues ()
	{
		Constants.NumberOfCarsHit = 0;
		Constants.NumberOfBikesHit = 0;
		Constants.NumberOfPadestriansHit = 0;
		Constants.NumberOfBusesHit = 0;
		Debug.Log ("Vehicle count is" + Constants.VehicleCount);
		Vehicles [Constants.VehicleCount].SetActive (true);
		 
		// The int overload of Random.Range excludes its upper bound, so index is 0, 1, 2 or 3.
		int index=Random.Range(0,4);
		Vehicles [Constants.VehicleCount].transform.position=StartingPoint[index].transform.position;
		Vehicles [Constants.VehicleCount].transform.rotation=StartingPoint[index].transform.rotation;
		Missions [Constants.LevelCount - 1].SetActive (true);
		// The follow camera and the steering are tied to the vehicle that was just activated.
		FollowCamera.GetComponent<SmoothFollowOld> ().target = Vehicles [Constants.VehicleCount].transform;
		Steering.GetComponent<Rotation>().enabled = true;
		Constants.isGameOver = false;
		Constants.isGamePaused = false;
		Constants.IsLevelCompleted = false;
		Constants.isGameZoom = false;
		Constants.ishelpon = false;

		// TimeForWave is the level's countdown in seconds, which HealthBar lowers by
		// Time.deltaTime. Each level also enables its own script, found with
		// GetComponentInChildren on the vehicle.
		if (Constants.LevelCount == 1) {
			Constants.TimeForWave = 120;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<SUVParkingLevel1> ().enabled = true;


		}
		if (Constants.LevelCount == 2) {

			Constants.TimeForWave = 90;
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarParkingLevel2> ().enabled = true;
			 
		}
		if (Constants.LevelCount == 3) {
			 Constants.TimeForWave = 120;
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel3> ().enabled = true;
			 
		}
		if (Constants.LevelCount == 4) {
			Constants.TimeForWave = 90;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel4> ().enabled = true;


		}
		if (Constants.LevelCount == 5) {

			Constants.TimeForWave = 150;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel5> ().enabled = true;
			 

		}
		if (Constants.LevelCount == 6) {

			Constants.TimeForWave = 120;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel6> ().enabled = true;
			 
		}
		if (Constants.LevelCount == 7) {
			Constants.TimeForWave = 120;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel7> ().enabled = true;
					
		}


		if (Constants.LevelCount == 8) {
			Constants.TimeForWave = 120;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel8> ().enabled = true;
			 

		}
		if (Constants.LevelCount == 9) {
			Constants.TimeForWave = 400;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel9> ().enabled = true;
		}
		if (Constants.LevelCount == 10) {
			Constants.TimeForWave = 700;
			 
			Vehicles [Constants.VehicleCount].GetComponentInChildren<DeathCarLevel10> ().enabled = true;
			 
		}
	}


	public void GamePaused ()
	{
		// Pausing is refused once the game is over or the level is completed.
		if (!Constants.isGameOver && !Constants.IsLevelCompleted) {
			// A timeScale of 0 stops scaled time, and isGameSlow also stops HealthBar's countdown.
			Time.timeScale = 0;
			Constants.isGamePaused = true;
			Constants.isGameSlow = true;
			GamePausedLayer.SetActive (true);
			Rain.SetActive (false);
		}
	}

	public void GameResume ()
	{
		// Resume has no guard and restores every value that GamePaused changed, including turning
		// Rain back on.
		Constants.isGamePaused = false;
		Constants.isGameSlow = false;
		GamePausedLayer.SetActive (false);
		Rain.SetActive (true);
		Time.timeScale = 1;
	}

	public void GoToMainMenu ()
	{
		Debug.Log ("Main Menu ");
		Constants.isGameOver = false;
		Application.LoadLevel ("MainMenuScene");
	}

	public void ShowObjective ()
	{
		 
	}

	IEnumerator Levelcompletion ()
	{
		// WaitForSeconds uses scaled time, so this delay runs out only while timeScale is above 0.
		yield return new WaitForSeconds (0.1f);
		StartNewLevel ();
	}

	void StartNewLevel ()
	{
		// The next level is unlocked only when the finished level is the highest unlocked one.
		// With 3 unlocked, finishing level 3 stores 4, while replaying level 2 leaves 3.
		if (Constants.LevelCount == PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1)) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1) + 1);
			// Once the count passes 10 it is stored as 1.
			if (PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED) > 10) {
				PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
			}
		}


		// The GameOver scene chooses its screen from the "levelcomplete" string written before the
		// coroutine started.
		Application.LoadLevel ("GameOver");
	}

	IEnumerator GameOver ()
	{
		yield return new WaitForSeconds (1f);
		// timeScale stays 0 in the loaded scene until a Start such as this class's sets it back to
		// 1.
		Time.timeScale = 0;
		Application.LoadLevel ("GameOver");
	}
   
}
