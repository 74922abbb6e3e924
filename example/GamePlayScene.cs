using UnityEngine;
using static SceneKit;

/// <summary>
/// The GamePlay scene as its scene file would hold it: the player's SUV with its hit counter and the
/// ten level scripts (disabled until the round enables one), a mission for each level with its
/// parking spots and strip texts, the arrow, the HUD, the time bar and the round's controller.
/// </summary>
public class GamePlayScene
{
	public GameControllerScript Controller;
	public GameObject Car;
	public MonoBehaviour[] LevelScripts;
	public GameObject[] Missions = new GameObject[10];
	// Spots[level - 1, n] is the spot tagged SUVParking(n + 1) of that level's mission.
	public GameObject[,] Spots = new GameObject[10, 3];
	// StripTexts[level - 1, n] is StripText(n + 1) of that level's mission.
	public GameObject[,] StripTexts = new GameObject[10, 4];
	public GameObject[] StartingPoints = new GameObject[4];
	public GameObject Target;
	public AmbulanceArrowLookAt Arrow;
	public GameObject DriveControls;
	public GameObject Steering;
	public GameObject PausedLayer;
	public GameObject TimeBar;
	public TextMesh CarHits, BikeHits, PadestrianHits, BusHits;
	public Camera Hud;

	public static GamePlayScene Build ()
	{
		GamePlayScene s = new GamePlayScene ();
		s.Controller = Make ("GameController").AddComponent<GameControllerScript> ();
		s.Hud = HudCamera ();
		s.TimeBar = Make ("TimeBar");
		s.TimeBar.AddComponent<HealthBar> ();
		s.PausedLayer = Make ("GamePausedLayer", null, "Untagged", false);
		s.DriveControls = Button ("DriveControls", 100, -100);
		s.Steering = Button ("Steering", -100, -100);
		Wire (s.Steering.AddComponent<Rotation> (), "HudCamera", s.Hud).enabled = false;
		TextMesh[] counters = new TextMesh[4];
		for (int n = 0; n < 4; n++)
			counters [n] = Make ("HitCounter" + n).AddComponent<TextMesh> ();
		s.CarHits = counters [0];
		s.BikeHits = counters [1];
		s.PadestrianHits = counters [2];
		s.BusHits = counters [3];

		// The player's SUV waits inactive until the round starts it at one of four starting points.
		s.Car = Box ("SUV", Vector3.zero, new Vector3 (2, 1.5f, 4), "Player");
		s.Car.AddComponent<Rigidbody> ().mass = 1500;
		s.Car.AddComponent<VehicleHitCounter> ();
		s.Car.SetActive (false);
		for (int n = 0; n < 4; n++) {
			s.StartingPoints [n] = Make ("StartingPoint" + n);
			s.StartingPoints [n].transform.position = new Vector3 (n * 10, 1, -40);
			s.StartingPoints [n].transform.rotation = Quaternion.Euler (0, n * 90, 0);
		}
		GameObject followCamera = Make ("FollowCamera");
		followCamera.AddComponent<SmoothFollowOld> ();

		// Each level's mission holds its spots, in a row ahead of the starting points, and its texts.
		GameObject[] arrowTargets = new GameObject[10];
		for (int level = 0; level < 10; level++) {
			s.Missions [level] = Make ("Mission" + (level + 1), null, "Untagged", false);
			// Only the first spot is on show; the level's script shows the next as each is reached.
			for (int n = 0; n < 3; n++) {
				s.Spots [level, n] = Box ("Spot" + (level + 1) + "." + (n + 1), new Vector3 (level * 40, 0, 30 + n * 30), new Vector3 (6, 0.2f, 8), "SUVParking" + (n + 1), s.Missions [level].transform);
				s.Spots [level, n].SetActive (n == 0);
			}
			for (int n = 0; n < 4; n++)
				s.StripTexts [level, n] = Make ("StripText" + (n + 1), s.Missions [level].transform);
			arrowTargets [level] = s.Spots [level, 0];
		}
		s.Target = Make ("Target", s.Missions [4].transform, "Target");
		arrowTargets [4] = s.Target;
		s.Arrow = Wire (Make ("Arrow").AddComponent<AmbulanceArrowLookAt> (), "Destination", arrowTargets);

		GameObject holder = Make ("LevelScripts", s.Car.transform);
		s.LevelScripts = new MonoBehaviour[] {
			holder.AddComponent<SUVParkingLevel1> (), holder.AddComponent<DeathCarParkingLevel2> (),
			holder.AddComponent<DeathCarLevel3> (), holder.AddComponent<DeathCarLevel4> (),
			holder.AddComponent<DeathCarLevel5> (), holder.AddComponent<DeathCarLevel6> (),
			holder.AddComponent<DeathCarLevel7> (), holder.AddComponent<DeathCarLevel8> (),
			holder.AddComponent<DeathCarLevel9> (), holder.AddComponent<DeathCarLevel10> ()
		};
		for (int level = 0; level < 10; level++) {
			s.LevelScripts [level].enabled = false;
			Wire (s.LevelScripts [level], "ParkingPoint1", s.Spots [level, 0], "ParkingPoint2", s.Spots [level, 1],
				"ParkingPoint3", s.Spots [level, 2], "SUVCar", s.Car, "StripText1", s.StripTexts [level, 0],
				"StripText2", s.StripTexts [level, 1], "StripText3", s.StripTexts [level, 2], "StripText4", s.StripTexts [level, 3],
				"DriveControls", s.DriveControls, "Steering", s.Steering, "Arrow", s.Arrow.gameObject, "AmbulanceArrow", s.Arrow);
		}

		Wire (s.Controller, "GamePausedLayer", s.PausedLayer, "Vehicles", new[] { s.Car }, "Missions", s.Missions,
			"FollowCamera", followCamera, "Steering", s.Steering, "CraneControlButton", Make ("CraneControlButton"),
			"CarHitCounter", s.CarHits, "BikesHitCounter", s.BikeHits, "PadestriansHitCounter", s.PadestrianHits,
			"BusesHitCounter", s.BusHits, "Rain", Make ("Rain"), "StartingPoint", s.StartingPoints);
		return s;
	}

	/// <summary>Hands the car a collision with a new object of that tag, as the physics would.</summary>
	public void Hit (string tag)
	{
		GameObject other = Box (tag, new Vector3 (0, -100, 0), Vector3.one, tag);
		Car.SendMessage ("OnCollisionEnter", new Collision (Car.collider, other.collider));
	}

	/// <summary>Moves the car to stand just above the spot.</summary>
	public void ParkOver (GameObject spot)
	{
		Car.transform.position = spot.transform.position + Vector3.up;
	}
}
