/// <summary>
/// State shared by every script of a round: the level and vehicle chosen, the completion flags the
/// level scripts set, the hit counters, the round time and the PlayerPrefs keys.
/// </summary>
public class Constants
{
	public const string PLAYER_PREF_GAME_OVER_STRING = "GameOverString";
	public const string PLAYER_PREF_LEVELS_UNLOCKED = "LevelsUnlocked";
	public const string PLAYER_PREF_APP_REVIEW_COUNTER = "AppReviewCounter";

	public static bool level1completionchecker;
	public static bool level2completionchecker;
	public static bool level3completionchecker;
	public static bool level4completionchecker;
	public static bool level5completionchecker;
	public static bool level6completionchecker;
	public static bool level7completionchecker;
	public static bool level8completionchecker;
	public static bool level9completionchecker;
	public static bool level10completionchecker;

	public static bool isGameSlow;
	public static bool isaccelerometeractive;
	public static bool ObjectivesAchieved;
	public static bool ObjectiveLevel5Achieved;
	public static bool IsLevelCompleted;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isGameZoom;
	public static bool ishelpon;
	public static bool isappreviewed;

	public static int NumberOfCarsHit;
	public static int NumberOfBikesHit;
	public static int NumberOfPadestriansHit;
	public static int NumberOfBusesHit;

	// The level being played, 1 to 10, and the index of the player's vehicle in the round's list.
	public static int LevelCount = 1;
	public static int VehicleCount;
	// Seconds left in the round: set to the level's length at round start, then counted down by
	// HealthBar.
	public static float TimeForWave;
}
