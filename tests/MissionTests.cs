/*
 * Drives each vehicle mission through the engine harness and checks the scene state it leaves:
 * which parking spots and controls are active, where the guide arrow points, whether the vehicle
 * is frozen and when the level's completion flag turns on. The static helpers build the shared
 * pieces, such as a 1000 mass vehicle box, a tagged 6 by 8 parking pad, hud sticks and touches.
 * They also bundle the common timing checks, so most mission tests read as setup, Intro, one or
 * more ParkOver calls and a final flag check. Time moves only through Engine.Frame and
 * Engine.Play, so each assertion reads the state after the frames just run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static SceneKit;

public class MissionTests : EngineTest
{
	static GameObject Vehicle (string name)
	{
		// The box is 2 by 2 by 5 at the origin, and the rigidbody added next lets the tests read
		// isKinematic to see whether a parking script froze it.
		GameObject vehicle = Box (name, Vector3.zero, new Vector3 (2, 2, 5));
		vehicle.AddComponent<Rigidbody> ().mass = 1000;
		return vehicle;
	}

	static GameObject Spot (string tag, float z)
	{
		// Name and tag both take the given string, and z spaces the spots along one line, as 20,
		// 50 and 80 in the limo test.
		return Box (tag, new Vector3 (0, 0, z), new Vector3 (6, 0.2f, 8), tag);
	}

	// The mission's intro: controls hidden and the clock held for five seconds, then the controls back.
	static void Intro (GameObject controls)
	{
		// Callers run this right after wiring the mission, since it expects the intro state on the
		// very first frame.
		Engine.Frame ();
		Assert.True (Constants.isGameSlow);
		Assert.False (controls.activeSelf);
		Engine.Play (5);
		Assert.False (Constants.isGameSlow);
		Assert.True (controls.activeSelf);
	}

	static void ParkOver (GameObject vehicle, GameObject spot)
	{
		// The vehicle goes one unit above the spot's centre, and one frame is run so the parking
		// script's reaction is in place before the caller checks it.
		vehicle.transform.position = spot.transform.position + Vector3.up;
		Engine.Frame ();
	}

	// Frozen with the controls hidden for five seconds, then free with the controls back.
	static void Frozen (GameObject vehicle, GameObject controls)
	{
		Assert.True (vehicle.rigidbody.isKinematic);
		Assert.False (controls.activeSelf);
		// 5.1 rather than 5 seconds leaves a margin past the five second hold, so the release has
		// already happened when it is checked.
		Engine.Play (5.1f);
		Assert.False (vehicle.rigidbody.isKinematic);
		Assert.True (controls.activeSelf);
	}

	/// <summary>
	/// The flag must still be off 0.3 seconds after the call and on by 0.6 seconds, which places
	/// its setting about half a second after the final park.
	/// </summary>
	static void SetHalfASecondLater (string flag)
	{
		Engine.Play (0.3f);
		Assert.False (Flag (flag));
		Engine.Play (0.3f);
		Assert.True (Flag (flag));
	}

	static void Touch (GameObject hudObject, TouchPhase phase, int finger = 0)
	{
		// The touch is placed at the hud object's screen point with z dropped, and one frame is
		// run so the scripts read it.
		Vector3 p = ScreenPoint (hudObject);
		Engine.Touches (new Touch { fingerId = finger, position = new Vector2 (p.x, p.y), phase = phase });
		Engine.Frame ();
	}

	static JoyStick Stick ()
	{
		// Every stick is wired to the hud camera's game object under the field name cameraObject.
		return Wire (Make ("Stick").AddComponent<JoyStick> (), "cameraObject", HudCamera ().gameObject);
	}

	static void Push (JoyStick stick, float x, float y, float seconds)
	{
		// The stick's local position stands for its deflection, with x and y between -1 and 1 in
		// these tests, and it is held there for the given seconds.
		stick.transform.localPosition = new Vector3 (x, y, 0);
		Engine.Play (seconds);
	}

	[Fact]
	public void AmbulancePicksUpThePatientsThenCompletesAtTheHospital ()
	{
		GameObject ambulance = Vehicle ("Ambulance"), controls = Make ("DriveControls"), accident = Make ("AccidentPlace");
		// The pad is a child of the accident place, so hiding the accident place after pickup
		// takes the pad out of the scene too.
		GameObject pad = Box ("Pad", new Vector3 (0, 0, 20), new Vector3 (6, 0.2f, 8), "AmbulanceAccidentParking", accident.transform);
		GameObject hospital = Spot ("AmbulanceHospitalParking", 60), patients = Make ("Patients");
		AmbulanceArrowLookAt arrow = Wire (Make ("Arrow").AddComponent<AmbulanceArrowLookAt> (), "Destination", new[] { pad, hospital });
		Wire (ambulance.AddComponent<AmbulanceParking> (), "AccidentPlace", accident, "Patients", patients, "DestinationParkingPoint", hospital,
			"Vehicles", Make ("Vehicles"), "StripText1", Make ("StripText1"), "StripText2", Make ("StripText2"), "DriveControls", controls,
			"Steering", Make ("Steering"), "Ambulance", ambulance, "AmbulanceArrow", arrow);
		Intro (controls);
		// The hospital spot stays hidden until the patients are picked up at the pad.
		Assert.False (hospital.activeSelf);
		ParkOver (ambulance, pad);
		Assert.False (accident.activeSelf || patients.activeSelf);
		Assert.True (hospital.activeSelf);
		// Index 1 means the arrow has moved on from the pad, entry 0, to the hospital.
		Assert.Equal (1, arrow.i);
		Frozen (ambulance, controls);
		ParkOver (ambulance, hospital);
		SetHalfASecondLater ("level2completionchecker");
	}

	[Fact]
	public void LimoParksAtThreeSpotsInOrder ()
	{
		GameObject limo = Vehicle ("Limo"), controls = Make ("DriveControls");
		GameObject[] spots = { Spot ("LimoParking1", 20), Spot ("LimoParking2", 50), Spot ("LimoParking3", 80) };
		AmbulanceArrowLookAt arrow = Wire (Make ("Arrow").AddComponent<AmbulanceArrowLookAt> (), "Destination", spots);
		Wire (limo.AddComponent<LimoParking> (), "ParkingPoint1", spots [0], "ParkingPoint2", spots [1], "ParkingPoint3", spots [2],
			"LimoCar", limo, "StripText1", Make ("StripText1"), "StripText2", Make ("StripText2"), "StripText3", Make ("StripText3"),
			"DriveControls", controls, "Steering", Make ("Steering"), "AmbulanceArrow", arrow);
		Intro (controls);
		for (int n = 0; n < 3; n++) {
			// For round n only spots[n] is active, so n = 1 gives false, true, false, and the
			// arrow index equals n.
			Assert.Equal (new[] { n == 0, n == 1, n == 2 }, spots.Select (s => s.activeSelf));
			Assert.Equal (n, arrow.i);
			ParkOver (limo, spots [n]);
			// The freeze and release are only checked between spots; after the third park the test
			// goes straight to the completion flag.
			if (n < 2)
				Frozen (limo, controls);
		}
		SetHalfASecondLater ("level8completionchecker");
	}

	[Fact]
	public void CraneCompletesAtItsSpot ()
	{
		GameObject crane = Vehicle ("Crane"), controls = Make ("DriveControls"), spot = Spot ("CraneParking1", 20);
		// The same spot is given twice, so index 1, which the arrow reaches after the park, still
		// names an entry.
		AmbulanceArrowLookAt arrow = Wire (Make ("Arrow").AddComponent<AmbulanceArrowLookAt> (), "Destination", new[] { spot, spot });
		Wire (crane.AddComponent<CraneParking> (), "PickPoint1", Make ("PickPoint1"), "PickPoint2", Make ("PickPoint2"), "Crane", crane,
			"StripText1", Make ("StripText1"), "StripText2", Make ("StripText2"), "DriveControls", controls, "Steering", Make ("Steering"), "AmbulanceArrow", arrow);
		Intro (controls);
		ParkOver (crane, spot);
		Assert.Equal (1, arrow.i);
		// Unlike the limo, the crane is only checked as frozen with its controls hidden right
		// after parking, with no release waited for.
		Assert.True (crane.rigidbody.isKinematic);
		Assert.False (controls.activeSelf);
		SetHalfASecondLater ("level5completionchecker");
	}

	[Fact]
	public void CraneSticksTurnTiltAndMoveTheArmWithinTheirLimits ()
	{
		JoyStick baseStick = Stick (), armStick = Stick ();
		GameObject turret = Make ("Base"), boom = Make ("Boom", turret.transform), arm = Make ("Arm", boom.transform);
		turret.transform.localEulerAngles = new Vector3 (0, 20, 0);
		// The base stick drives both the turret's turn on x and the boom's tilt on y, while the
		// second stick moves the arm in and out; the turret is limited to 10 to 30 degrees and the
		// arm to 0 to 2 units.
		Wire (Make ("Manager").AddComponent<CraneControlsManager> (), "baseJS", baseStick, "inOUtJS", armStick,
			"baseRotation", Wire (turret.AddComponent<CraneBaseRotation> (), "objectToBeRotated", turret, "min", 10f, "max", 30f),
			"craneArmRotation", Wire (boom.AddComponent<CraneArmRotation> (), "objectToBeRotated", boom),
			"craneInOut", Wire (arm.AddComponent<CraneArmInOut> (), "objectToBeTraslated", arm, "min", 0f, "max", 2f));
		// Pushes of 0.2 leave the turret at 20 and the arm at 0, so small deflections are ignored;
		// the boom's tilt reads 358 at this point.
		Push (baseStick, 0.2f, -0.2f, 0);
		Push (armStick, 0, 0.2f, 5);
		Assert.Equal (20, turret.transform.localEulerAngles.y, 1);
		Assert.Equal (358, boom.transform.localEulerAngles.x, 1);
		Assert.Equal (0, arm.transform.localPosition.z);
		Push (baseStick, 1, 0, 10);
		// Ten seconds at full deflection pin the turn at the 30 limit, and the check allows up to
		// 0.31 past it; the 10 limit below is checked the same way.
		Assert.InRange (turret.transform.localEulerAngles.y, 30, 30.31f);
		Push (baseStick, -1, 0, 10);
		Assert.InRange (turret.transform.localEulerAngles.y, 9.69f, 10);
		Push (baseStick, 0, 1, 20);
		// The boom has no limits wired here, yet its tilt stops between 339.69 and 340 one way and
		// between 359 and 359.31 the other.
		Assert.InRange (boom.transform.localEulerAngles.x, 339.69f, 340);
		Push (baseStick, 0, -1, 20);
		Assert.InRange (boom.transform.localEulerAngles.x, 359, 359.31f);
		Push (armStick, 0, 1, 2);
		// Two seconds at full deflection carry the arm to its 2 unit limit, with up to 0.21
		// allowed past each end.
		Assert.InRange (arm.transform.localPosition.z, 2, 2.21f);
		Push (armStick, 0, -1, 2);
		Assert.InRange (arm.transform.localPosition.z, -0.21f, 0);
	}

	[Fact]
	public void CraneMagnetHangsOnlyTheContainerJoint ()
	{
		GameObject magnet = Box ("Magnet", new Vector3 (5, 10, 0), Vector3.one);
		Wire (magnet.AddComponent<AttacheContainerCrane> (), "magnet", magnet);
		GameObject wall = Box ("wall", new Vector3 (5, 9, 0), Vector3.one), joint = Box ("contriner-joint", new Vector3 (5, 9, 2), Vector3.one);
		wall.AddComponent<Rigidbody> ();
		joint.AddComponent<Rigidbody> ();
		// The collisions are built by hand and sent as messages, so no physics step runs; the two
		// boxes differ in name and position only.
		magnet.SendMessage ("OnCollisionEnter", new Collision (magnet.collider, wall.collider));
		Assert.Null (wall.transform.parent);
		Assert.NotNull (wall.rigidbody);
		magnet.SendMessage ("OnCollisionEnter", new Collision (magnet.collider, joint.collider));
		// Only the box named contriner-joint is taken: it is parented to the magnet, loses its
		// rigidbody and snaps to the magnet's origin, while the wall stays loose.
		Assert.Same (magnet.transform, joint.transform.parent);
		Assert.Null (joint.rigidbody);
		Assert.Equal (Vector3.zero, joint.transform.localPosition);
	}

	/// <summary>
	/// Builds a crane with four wheel colliders, the first two wired as front wheels and the last
	/// two as power wheels, plus a gear button at x 20 and tail lights. It returns the drive
	/// script, the colliders in creation order, and the hud objects Race, Brake, gear and tail
	/// lights at indices 0 to 3, which the drive tests index by number.
	/// </summary>
	static (DriveScriptCrane, WheelCollider[], GameObject[]) Crane ()
	{
		Camera hud = HudCamera ();
		GameObject crane = Vehicle ("Crane");
		crane.AddComponent<AudioSource> ();
		Transform[] wheels = new Transform[4];
		WheelCollider[] colliders = new WheelCollider[4];
		for (int n = 0; n < 4; n++) {
			colliders [n] = Make ("Wheel" + n, crane.transform).AddComponent<WheelCollider> ();
			wheels [n] = colliders [n].transform;
		}
		GameObject gear = Button ("Gear", 20, 0, "GearButton"), lights = Make ("TailLights");
		gear.AddComponent<SpriteRenderer> ();
		DriveScriptCrane drive = Wire (crane.AddComponent<DriveScriptCrane> (), "frontWheels", wheels.Take (2).ToArray (), "powerWheels", wheels.Skip (2).ToArray (),
			"wheels", wheels, "visibleWheels", wheels, "visibleFrontWheels", new Transform[0], "tailLights", lights,
			"GearChange", Wire (gear.AddComponent<GearChangeScript> (), "HudCamera", hud), "hudcamera", hud);
		Engine.Frame ();
		return (drive, colliders, new[] { Button ("Race", 0, 0, "Race"), Button ("Brake", 10, 0, "Brake"), gear, lights });
	}

	[Fact]
	public void CraneDrivesOnAHeldRaceTouchBrakesOnBrakeAndPitchFollowsTheWheels ()
	{
		var (drive, wheels, hud) = Crane ();
		Assert.True (drive.audio.isPlaying);
		// A stationary touch on Race counts as held and gives the power wheels 30 torque, with the
		// tail lights still off.
		Touch (hud [0], TouchPhase.Stationary);
		Assert.Equal (30, wheels [2].motorTorque);
		Assert.False (hud [3].activeSelf);
		// Tapping the gear button puts the drive in reverse, so the next held Race touch gives
		// -30.
		Tap (hud [2]);
		Touch (hud [0], TouchPhase.Moved);
		Assert.Equal (-30, wheels [3].motorTorque);
		// Brake acts only from a moved touch: on Began the brake torque is still 0, while on Moved
		// the rear wheels get 10, the front 5, the motor drops to 0 and the tail lights come on.
		Touch (hud [1], TouchPhase.Began);
		Assert.Equal (0, wheels [2].brakeTorque);
		Touch (hud [1], TouchPhase.Moved);
		Assert.True (hud [3].activeSelf);
		Assert.Equal (10, wheels [2].brakeTorque);
		Assert.Equal (5, wheels [0].brakeTorque);
		Assert.Equal (0, wheels [3].motorTorque);
		// A second gear tap brings forward drive back at 30.
		Tap (hud [2]);
		Touch (hud [0], TouchPhase.Moved);
		Assert.Equal (30, wheels [2].motorTorque);
		// With wheel 1 at 100 rpm the engine pitch reads 1.5 after one frame.
		wheels [1].rpm = 100;
		Engine.Frame ();
		Assert.Equal (1.5f, drive.audio.pitch);
		// A third tap leaves Race giving no torque at all, so the gear has a third state beyond
		// forward and reverse.
		Tap (hud [2]);
		Touch (hud [0], TouchPhase.Moved);
		Assert.Equal (0, wheels [2].motorTorque);
	}

	[Fact]
	public void CraneTakesTheKeyboardOnPlatformZeroAndFreezesOnRequest ()
	{
		Application.platform = RuntimePlatform.OSXEditor;
		var (drive, wheels, hud) = Crane ();
		drive.useKeyBoard = true;
		// Full forward and full left give 30 motor torque on a power wheel and -25 steering on a
		// front wheel, so full lock is 25 degrees.
		Engine.Axis ("Vertical", 1);
		Engine.Axis ("Horizontal", -1);
		Engine.Frame ();
		Assert.Equal (30, wheels [2].motorTorque);
		Assert.Equal (-25, wheels [0].steerAngle);
		Engine.Key ("space", true);
		Engine.Frame ();
		Assert.True (hud [3].activeSelf);
		// The levelComplete message freezes the crane until resumeTruck is called, and the sound
		// can be stopped and resumed the same way.
		drive.gameObject.SendMessage ("levelComplete", drive.gameObject);
		Assert.True (drive.rigidbody.isKinematic);
		drive.resumeTruck ();
		Assert.False (drive.rigidbody.isKinematic);
		drive.stopsound ();
		Assert.False (drive.audio.isPlaying);
		drive.ResumeSound ();
		Assert.True (drive.audio.isPlaying);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TowTruckCompletesAtItsSpotOnlyWithTheContainer (bool attached)
	{
		GameObject truck = Vehicle ("TowTruck"), controls = Make ("DriveControls"), spot = Spot ("TowTruckParking", 40);
		// The magnet is a child of the truck, 3 up and 4 back, while the container joint stands 10
		// back on its own.
		GameObject magnet = Box ("Magnet", new Vector3 (0, 3, -4), Vector3.one, "Untagged", truck.transform);
		GameObject joint = Box ("contriner-joint", new Vector3 (0, 0, -10), Vector3.one);
		joint.AddComponent<Rigidbody> ();
		TowTruckParking tow = Wire (truck.AddComponent<TowTruckParking> (), "TowTruck", truck, "StripText1", Make ("StripText1"),
			"DriveControls", controls, "Steering", Make ("Steering"));
		Wire (magnet.AddComponent<AttacheContaner> (), "magnet", magnet, "TowChecker", tow);
		Intro (controls);
		// The test runs once with the container hooked before parking and once without; only the
		// hooked run freezes the truck, hides the controls and sets the level three flag one
		// second after parking.
		if (attached) {
			// Hooking sets the tow script's iscarattached through the TowChecker link and moves
			// the joint under the magnet at a fixed local offset.
			magnet.SendMessage ("OnCollisionEnter", new Collision (magnet.collider, joint.collider));
			Assert.True (tow.iscarattached);
			Assert.Same (magnet.transform, joint.transform.parent);
			Assert.Null (joint.rigidbody);
			Assert.Equal (new Vector3 (273, -7, -176), joint.transform.localPosition);
		}
		ParkOver (truck, spot);
		Engine.Play (1);
		Assert.Equal (attached, truck.rigidbody.isKinematic);
		Assert.Equal (attached, !controls.activeSelf);
		Assert.Equal (attached, Constants.level3completionchecker);
	}

	[Fact]
	public void FireTruckDrivesSteersBrakesAndVibratesOnAHurdle ()
	{
		GameObject truck = Vehicle ("FireTruck"), lights = Make ("TailLights");
		truck.AddComponent<AudioSource> ();
		// Eighteen wheel transforms are made but only 0 to 3 and 10 to 13 get colliders, so w
		// holds null at the other indices.
		Transform[] wheels = Enumerable.Range (0, 18).Select (n => Make ("Wheel" + n, truck.transform).transform).ToArray ();
		foreach (int n in new[] { 0, 1, 2, 3, 10, 11, 12, 13 })
			wheels [n].gameObject.AddComponent<WheelCollider> ();
		Wire (truck.AddComponent<DriveScriptFireTruck> (), "wheels", wheels, "tailLights", lights);
		WheelCollider[] w = wheels.Select (t => t.GetComponent<WheelCollider> ()).ToArray ();
		Engine.Axis ("Vertical", 1);
		Engine.Axis ("Horizontal", 1);
		Engine.Frame ();
		// Full throttle gives 40 torque on wheels 0 and 1 and none on wheel 2, and full right
		// steers wheel 1 by 10 while transform 9 turns to 12.
		Assert.Equal (new float[] { 40, 40, 0 }, w.Take (3).Select (c => c.motorTorque));
		Assert.Equal (10, w [1].steerAngle);
		Assert.Equal (12, wheels [9].localEulerAngles.y, 3);
		// Space brakes with 25 on the first two colliders and 50 on the next two and on 13, cuts
		// the motor and turns the tail lights on.
		Engine.Key ("space", true);
		Engine.Frame ();
		Assert.True (lights.activeSelf);
		Assert.Equal (new float[] { 25, 25, 50, 50 }, w.Take (4).Select (c => c.brakeTorque));
		Assert.Equal (new float[] { 0, 0 }, w.Take (2).Select (c => c.motorTorque));
		Assert.Equal (50, w [13].brakeTorque);
		// Of a Car collision and a Hardle collision, only one vibrates the device, as the count of
		// one shows.
		foreach (string tag in new[] { "Car", "Hardle" })
			truck.SendMessage ("OnCollisionEnter", new Collision (truck.collider, Box (tag, Vector3.zero, Vector3.one, tag).collider));
		Assert.Equal (1, Engine.Vibrations);
	}

	[Fact]
	public void ParkedFireTruckSwapsTheDriveControlsForTheWaterControls ()
	{
		GameObject truck = Vehicle ("FireTruck"), controls = Make ("DriveControls"), steering = Make ("Steering"), parked = Make ("TruckParked");
		// The water shower and water controls start inactive; parking switches them on and
		// switches off the parked marker, the drive controls and the steering wheel's Rotation.
		GameObject water = Make ("TruckWaterShower", null, "Untagged", false), waterControls = Make ("FIretruckControls", null, "Untagged", false);
		Rotation wheel = steering.AddComponent<Rotation> ();
		Wire (truck.AddComponent<FireTruckParkingChecker> (), "TruckWaterShower", water, "TruckParked", parked, "DriveControls", controls,
			"FIretruckControls", waterControls, "Steering", steering, "FireTruck", truck, "StripText1", Make ("StripText1"));
		Intro (controls);
		ParkOver (truck, Spot ("FireTruckParking", 40));
		Assert.True (water.activeSelf && waterControls.activeSelf);
		Assert.False (parked.activeSelf || controls.activeSelf || wheel.enabled);
	}

	[Fact]
	public void NozzleTiltsBetweenTenAndThirtyFiveAndTheBaseTurnsFreely ()
	{
		JoyStick stick = Stick ();
		GameObject nozzle = Make ("Nozzle"), turret = Make ("Base");
		nozzle.transform.localEulerAngles = new Vector3 (20, 0, 0);
		turret.transform.localEulerAngles = new Vector3 (0, 359.95f, 0);
		Wire (Make ("Aim").AddComponent<WaterShowerControls> (), "baseJS", stick, "WaterShowerNozle", nozzle, "WaterShowerBase", turret);
		// A 0.2 push changes neither angle, so small deflections are ignored.
		Push (stick, 0.2f, -0.2f, 5);
		Assert.Equal (20, nozzle.transform.localEulerAngles.x, 1);
		Assert.Equal (359.95f, turret.transform.localEulerAngles.y, 1);
		// Pushing up lowers the tilt to its bound of 10 and pushing down raises it to 35, each
		// check allowing about 0.11 past the bound.
		Push (stick, 0, 1, 20);
		Assert.InRange (nozzle.transform.localEulerAngles.x, 9.89f, 10);
		Push (stick, 0, -1, 40);
		Assert.InRange (nozzle.transform.localEulerAngles.x, 35, 35.11f);
		// The base has no limit: one second at full right takes it from 359.95 past 360 to between
		// 0.9 and 1, about one degree per second.
		Push (stick, 1, 0, 1);
		Assert.InRange (turret.transform.localEulerAngles.y, 0.9f, 1);
	}

	[Fact]
	public void SprayOnTheFireShrinksItUntilOneIsOut ()
	{
		Camera hud = HudCamera ();
		// The spray button and the other button sit 10 apart on the hud, and the water starts off.
		GameObject button = Button ("Spray", 0, 0), other = Button ("Other", 10, 0), water = Make ("Water", null, "Untagged", false);
		GameObject fire = Box ("Explosion", new Vector3 (0, 0, 20), new Vector3 (4, 4, 1));
		ParticleAnimator[] fires = { Make ("Fire1").AddComponent<ParticleAnimator> (), Make ("Fire2").AddComponent<ParticleAnimator> () };
		// Only the first fire's sizeGrow is checked; the second starts at -0.5.
		fires [1].sizeGrow = -0.5f;
		Wire (button.AddComponent<WaterShowerButtonScript> (), "HUDCamera", hud, "WaterShowerParticle", water, "RaycastPosition", Make ("Nozzle"), "fireAnimator", fires);
		Touch (button, TouchPhase.Began);
		Assert.True (water.activeSelf);
		// With the fire box at z 20 the first fire's sizeGrow stays 0; moved to z 10 it drops to
		// -0.02 after one second.
		Engine.Play (1);
		Assert.Equal (0, fires [0].sizeGrow);
		fire.transform.position = new Vector3 (0, 0, 10);
		Engine.Play (1);
		Assert.Equal (-0.02f, fires [0].sizeGrow, 3);
		// Touching another button turns the water off, yet sizeGrow reads -0.022 a second later,
		// so stopping the spray does not reset it.
		Touch (other, TouchPhase.Began);
		Assert.False (water.activeSelf);
		Engine.Play (1);
		Assert.Equal (-0.022f, fires [0].sizeGrow, 3);
		// Spraying again, the level four flag is still off after 20 seconds and on by 26.
		Touch (button, TouchPhase.Began);
		Engine.Play (20);
		Assert.False (Constants.level4completionchecker);
		Engine.Play (6);
		Assert.True (Constants.level4completionchecker);
	}
}
