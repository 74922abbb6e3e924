/*
 * Exercises the on-screen controls, arrows, follow camera and image effects one script at a time:
 * each test builds only the objects it needs with SceneKit, wires the script's fields, feeds
 * pointer or touch input through Engine and checks state after whole frames. Press, Drag, Release
 * and Finger each set one piece of input and then play exactly one frame, so every assert after
 * them sees what that frame's scripts left.
 */
using UnityEngine;
using Xunit;
using static SceneKit;

public class HudTests : EngineTest
{
	static Sprite SpriteOf (GameObject button)
	{
		return button.GetComponent<SpriteRenderer> ().sprite;
	}

	static void Press (Vector3 screenPoint)
	{
		Engine.MouseDown (screenPoint);
		Engine.Frame ();
	}

	static void Drag (Vector3 screenPoint)
	{
		Engine.MouseMove (screenPoint);
		Engine.Frame ();
	}

	static void Release ()
	{
		Engine.MouseUp ();
		Engine.Frame ();
	}

	static void Finger (int id, float x, float y, TouchPhase phase)
	{
		Engine.Touches (new Touch { fingerId = id, position = new Vector2 (x, y), phase = phase });
		Engine.Frame ();
	}

	[Fact]
	public void PressedButtonsShowThePressedSpriteUntilAnyReleaseAndClick ()
	{
		Camera hud = HudCamera ();
		Sprite up = new Sprite (), down = new Sprite ();
		GameObject sound = Make ("SoundManager"), pause = Button ("Pause", 0, 0), pedal = Button ("Accelerator", 10, 0);
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ();
		pause.AddComponent<SpriteRenderer> ();
		pedal.AddComponent<SpriteRenderer> ();
		Wire (pause.AddComponent<HUDBtnScript> (), "HudCamera", hud, "ButtonUnPressed", up, "ButttonPressed", down, "SoundManager", sound);
		Wire (pedal.AddComponent<AcceleratorPressScript> (), "HudCamera", hud, "ButtonUnPressed", up, "ButttonPressed", down);
		Press (ScreenPoint (pause));
		Assert.Same (down, SpriteOf (pause));
		// No script has set the pedal's sprite yet, so it is still null.
		Assert.Null (SpriteOf (pedal));
		Assert.True (sound.audio.isPlaying);
		// Any release, not just one over a button, puts the buttons back to their up sprite,
		// including the pedal that was never pressed.
		Release ();
		Assert.Same (up, SpriteOf (pause));
		Assert.Same (up, SpriteOf (pedal));
		Press (ScreenPoint (pedal));
		Assert.Same (down, SpriteOf (pedal));
		Assert.Same (up, SpriteOf (pause));
	}

	[Fact]
	public void GearButtonSwitchesDirectionUntilTheRoundIsComplete ()
	{
		Sprite forward = new Sprite (), reverse = new Sprite ();
		GameObject button = Button ("Gear", 0, 0, "GearButton");
		button.AddComponent<SpriteRenderer> ();
		GearChangeScript gear = Wire (button.AddComponent<GearChangeScript> (), "HudCamera", HudCamera (), "GearImage1", forward, "GearImage2", reverse);
		Engine.Frame ();
		Assert.Equal (1, gear.Direction);
		Tap (button);
		Assert.Equal (-1, gear.Direction);
		Assert.Same (reverse, SpriteOf (button));
		Tap (button);
		Assert.Equal (1, gear.Direction);
		Assert.Same (forward, SpriteOf (button));
		Constants.IsLevelCompleted = true;
		Tap (button);
		// Once Constants.IsLevelCompleted is set, a tap leaves Direction at 1.
		Assert.Equal (1, gear.Direction);
	}

	static JoyStick Knob ()
	{
		GameObject pad = Make ("Pad");
		// The pad sits 10 units ahead of the HUD origin, and the 2-by-2 box knob is its child at
		// the same spot.
		pad.transform.position = HudOrigin + new Vector3 (0, 0, 10);
		GameObject knob = Box ("Knob", pad.transform.position, new Vector3 (2, 2, 1), "Untagged", pad.transform);
		JoyStick stick = Wire (knob.AddComponent<JoyStick> (), "cameraObject", HudCamera ().gameObject);
		Engine.Frame ();
		return stick;
	}

	[Fact]
	public void JoystickFollowsTheMouseWithinItsRadiusOnOneAxisAndReturnsOnRelease ()
	{
		JoyStick stick = Knob ();
		Press (Vector3.zero);
		Drag (new Vector3 (1, 2, 0));
		// Pressing at (0,0) grabs the knob; dragging to (1,2) gives (0, 2/3, 0): x is dropped and
		// y is scaled by a third.
		Assert.Equal (new Vector3 (0, 2, 0) / 3, stick.GetPosition ());
		Drag (new Vector3 (0, -9, 0));
		// A drag far below stops the knob at -1, its limit on the axis.
		Assert.Equal (new Vector3 (0, -1, 0), stick.GetPosition ());
		Release ();
		Assert.Equal (Vector3.zero, stick.GetPosition ());
	}

	[Fact]
	public void OnPhonesOnlyTheFingerThatBeganOnTheKnobMovesIt ()
	{
		JoyStick stick = Knob ();
		Application.platform = RuntimePlatform.Android;
		// From here input comes as touches; finger 1 begins at (5,0), off the knob, so none of its
		// moves count.
		Finger (1, 5, 0, TouchPhase.Began);
		Finger (1, 0, 2, TouchPhase.Moved);
		Assert.Equal (Vector3.zero, stick.GetPosition ());
		Finger (2, 0, 0, TouchPhase.Began);
		Finger (1, 0, 2, TouchPhase.Moved);
		Assert.Equal (Vector3.zero, stick.GetPosition ());
		Finger (2, 0, 2, TouchPhase.Moved);
		// Finger 2 began on the knob, so its own move to (0,2) moves the knob the same 2/3 as the
		// mouse drag did.
		Assert.Equal (new Vector3 (0, 2, 0) / 3, stick.GetPosition ());
		Finger (2, 0, 2, TouchPhase.Ended);
		Assert.Equal (Vector3.zero, stick.GetPosition ());
	}

	[Fact]
	public void SteeringWheelTurnsWithThePointerWithinItsLimitAndStraightensOnRelease ()
	{
		GameObject steering = Box ("Steering", HudOrigin + new Vector3 (0, 0, 10), new Vector3 (6, 6, 1));
		Rotation wheel = Wire (steering.AddComponent<Rotation> (), "HudCamera", HudCamera ());
		Press (new Vector3 (2, 0, 0));
		Drag (new Vector3 (1.5f, 1.5f, 0));
		// Pressing at (2,0) and dragging to (1.5,1.5) turns the wheel by the angle between the two
		// points as seen from (0,0): from 0 degrees to 45.
		Assert.Equal (45, wheel.angle, 2);
		Assert.Equal (45, steering.transform.localEulerAngles.z, 2);
		Drag (new Vector3 (-2, 0.1f, 0));
		// The point (-2,0.1) lies about 177 degrees round, so the angle stops at its 90-degree
		// limit.
		Assert.Equal (90, wheel.angle);
		Release ();
		Assert.Equal (0, wheel.angle);
		// A press at (10,0) is outside the 6-unit wheel, so the later drag leaves it at 0.
		Press (new Vector3 (10, 0, 0));
		Drag (new Vector3 (10, 5, 0));
		Assert.Equal (0, wheel.angle);
	}

	[Fact]
	public void ArrowsTurnLevelTowardTheirDestination ()
	{
		GameObject other = Make ("Other"), destination = Make ("Destination");
		destination.transform.position = new Vector3 (10, -3, 0);
		GameObject[] arrows = { Make ("Arrow"), Make ("AmbulanceArrow") };
		// Both arrow scripts aim at Destination[i]; i of 1 picks the destination at (10,-3,0)
		// rather than the other object.
		Wire (arrows [0].AddComponent<ArrowLookAtScript> (), "Destination", new[] { other, destination }, "i", 1);
		Wire (arrows [1].AddComponent<AmbulanceArrowLookAt> (), "Destination", new[] { other, destination }, "i", 1);
		foreach (GameObject arrow in arrows)
			arrow.transform.position = new Vector3 (0, 5, 0);
		Engine.Frame ();
		foreach (GameObject arrow in arrows) {
			// From (0,5,0) the way to the destination is (10,-8,0), yet forward comes out with x 1
			// and y 0: the height difference is ignored and the arrows stay level.
			Assert.Equal (1, arrow.transform.forward.x, 4);
			Assert.Equal (0, arrow.transform.forward.y, 4);
		}
	}

	[Fact]
	public void FollowCameraSettlesBehindAndAboveTheTargetLookingAtIt ()
	{
		GameObject car = Make ("Car");
		car.transform.position = new Vector3 (50, 0, 20);
		car.transform.eulerAngles = new Vector3 (0, 90, 0);
		SmoothFollowOld follow = Make ("FollowCamera").AddComponent<SmoothFollowOld> ();
		follow.target = car.transform;
		Engine.Play (10);
		Vector3 position = follow.transform.position;
		// The car at (50,0,20) faces +x, so 10 behind and 5 above gives (40,5,20).
		Assert.Equal (40, position.x, 2);
		Assert.Equal (5, position.y, 2);
		Assert.Equal (20, position.z, 2);
		Assert.Equal (0, Vector3.Distance ((car.transform.position - position).normalized, follow.transform.forward), 3);
	}

	[Fact]
	public void ImageEffectsDrawTheFrameThroughTheirMaterial ()
	{
		Camera camera = Make ("Camera").AddComponent<Camera> ();
		SepiaToneEffect sepia = camera.gameObject.AddComponent<SepiaToneEffect> ();
		sepia.shader = Shader.Find ("Sepia");
		camera.Render ();
		Assert.Same (sepia.shader, Engine.BlitMaterial.shader);
		// Each render calls every enabled effect and Engine keeps only the last blit's material,
		// so the earlier effect is turned off before the next is added.
		sepia.enabled = false;
		TwirlEffect twirl = camera.gameObject.AddComponent<TwirlEffect> ();
		twirl.angle = 30;
		camera.Render ();
		Assert.Equal (30, Engine.BlitMaterial.GetFloat ("_Angle"));
		// The twirl was given only its angle; the centre (0.5,0.5) and radius (0.3,0.3) are the
		// values the script starts with.
		Assert.Equal (new Vector4 (0.5f, 0.5f, 0.3f, 0.3f), Engine.BlitMaterial.GetVector ("_CenterRadius"));
		twirl.enabled = false;
		camera.gameObject.AddComponent<VortexEffect> ();
		camera.Render ();
		Assert.Equal (50, Engine.BlitMaterial.GetFloat ("_Angle"));
		Assert.Equal (new Vector4 (0.5f, 0.5f, 0.4f, 0.4f), Engine.BlitMaterial.GetVector ("_CenterRadius"));
	}
}
