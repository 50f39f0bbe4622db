/*
 * Exercises the drone scripts on the stub engine. Each test builds objects with the inherited Make
 * and Pad helpers, sets the fields a scene would set, steps the frame loop with Engine.Step, and
 * asserts on velocities, knob positions, battery values, sounds and texts. Stick input arrives
 * through Drag and OnPointerUp, collisions and triggers through Engine.Send, and ad results and
 * axes through the stubs' host fields. The crash tests share the scene built by Flight, and one
 * loads it through SceneManager so the reload after a crash can be watched. Several checks sit
 * just before or after a timed tick, so changing a step length can move a check across it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class FlightTests : TestBase
{
	/// <summary>
	/// Builds a throttle on a bare drone body with accel and accelMax 10 and battery coefficient
	/// 0.1. The 0.02 s step lets the stub run Awake and Start, which it holds until the next frame,
	/// before a test drives the stick.
	/// </summary>
	static droneJoystickAcceleration Throttle()
	{
		var drone = Make<Rigidbody>("drone");
		var t = Pad<droneJoystickAcceleration>();
		(t.drone, t.droneTR, t.accel, t.accelMax, t.coeffBatt) = (drone, drone.transform, 10, 10, 0.1f);
		Wire(t);
		Engine.Step(0.02f);
		return t;
	}

	[Fact]
	public void ThrottleLiftsAlongTheDroneAndDrainsTheBattery()
	{
		var t = Throttle();
		t.droneTR.eulerAngles = new Vector3(0, 0, 90); // the drone's up is world -x
		Drag(t, 0.6f, 0.8f);
		Engine.Step(0.02f);
		Assert.True(t.drone.angularVelocity.x < 0); // yaw about the drone's up
		Assert.Equal(0.36f * 72 / 121, t.audioTourner2.volume, 4);
		t.OnPointerUp(null);
		Assert.Equal(0, t.Horizontal());
		Assert.Equal(0.8f, t.Vector(), 4);
		Assert.Equal(0, Knob(t).x);
		Assert.Equal(80, Knob(t).y, 3);
		// On its side the drone's up points along world -x, so the 0.7 s of thrust shows as
		// negative x speed and none on y.
		Engine.Step(0.7f);
		Assert.Equal(0, t.drone.velocity.y, 4);
		Assert.True(t.drone.velocity.x < 0);
		Assert.Equal(1.8f * (21f / 33 + 1.2f), t.audio.pitch, 4);
		// 1 - (0.8 + 1) × 0.1 = 0.82, and the bar below is 60 × 0.82 = 49.2 wide.
		Assert.Equal(0.82f, t.barDisplay, 4); // one tick of (z + 1) x coeffBatt
		Assert.Equal(60 * 0.82f, t.BattImg.rectTransform.sizeDelta.x, 3);
		float fl = t.heliceFL.eulerAngles.y, fr = t.heliceFR.eulerAngles.y;
		Assert.NotEqual(0, fl);
		// A sum of 0 modulo 360 means the two front propellers turned by equal and opposite
		// angles.
		Assert.Equal(0, (fl + fr) % 360, 2); // opposite spins
	}

	[Fact]
	public void EmptyBatteryCutsThrustUntilReloaded()
	{
		var t = Throttle();
		// With the stick at the top, one tick drains (1 + 1) × 0.6 = 1.2, more than a full
		// battery, so it empties within 0.7 s.
		t.coeffBatt = 0.6f;
		Drag(t, 0, 1);
		Engine.Step(0.7f);
		Assert.Equal(0.1f, t.stop);
		Assert.True(Shown(t.battTxt));
		// Pulling the stick to the bottom first makes each later tick drain (-1 + 1) × 0.6 = 0, so
		// the battery stays full after the reload.
		Drag(t, 0, -1);
		t.reloadBatt();
		Engine.Step(0.7f);
		Assert.Equal(1, t.barDisplay);
		Assert.Equal(1, t.stop);
	}

	[Fact]
	public void CrashedThrottleMovesNothingAndIsSilent()
	{
		var t = Throttle();
		Drag(t, 0.6f, 0.8f);
		t.crash = true;
		Engine.Step(0.1f);
		Near(Vector3.zero, t.drone.velocity);
		Near(Vector3.zero, t.drone.angularVelocity);
		Assert.Equal(0, t.audio.volume);
		Assert.Equal(0, t.audioTourner2.volume);
	}

	[Fact]
	public void AdOutcomesForTheBattery()
	{
		var t = Throttle();
		// Advertisement.ready starts false, so the not-ready message appears; it is still there at
		// 2 s and gone by 2.2 s.
		t.ShowAd();
		Assert.StartsWith("The AD can't load", t.ADtxt.text);
		Engine.Step(2);
		Assert.StartsWith("The AD can't load", t.ADtxt.text);
		Engine.Step(0.2f);
		Assert.Equal("", t.ADtxt.text);
		Advertisement.ready = true;
		t.rendu = 0.5f;
		Advertisement.result = ShowResult.Skipped;
		// The stub calls the result callback inside Show, so rendu can be checked right after
		// ShowAd. A skip leaves it unchanged, and a finished ad takes 1 off, from 0.5 to -0.5.
		t.ShowAd();
		Assert.Equal(0.5f, t.rendu);
		Advertisement.result = ShowResult.Finished;
		t.ShowAd();
		Assert.Equal(-0.5f, t.rendu);
		Advertisement.result = ShowResult.Failed;
		t.ShowAd();
		Assert.StartsWith("The AD failed", t.ADtxt.text);
		Engine.Step(2.2f);
		Assert.Equal("", t.ADtxt.text);
	}

	[Fact]
	public void StickGivesItsAxesElseTheInputAxes()
	{
		var t = Throttle();
		Input.SetAxis("Horizontal", 0.25f);
		Input.SetAxis("Vertical", 0.5f);
		Drag(t, 0.6f, -0.8f);
		Assert.Equal(0.6f, t.Horizontal(), 4);
		Assert.Equal(-0.8f, t.Vector(), 4);
		Drag(t, 0, 0);
		Assert.Equal(0.25f, t.Horizontal());
		Assert.Equal(0.5f, t.Vector());
	}

	[Fact]
	public void TiltStickAndRightingSetTheSpinUntilACrash()
	{
		var drone = Make<Rigidbody>("drone");
		drone.transform.eulerAngles = new Vector3(0, 0, 90);
		var s = Pad<droneJoystick>();
		(s.drone, s.droneTR) = (drone, drone.transform);
		Wire(s);
		Engine.Step(0.02f);
		Drag(s, 1, 0);
		Engine.Step(0.02f);
		Near(new Vector3(0, 0, -2.1f), drone.angularVelocity); // stick x 2 and righting x force 0.1
		Assert.Equal(0.58f, s.audioTourner.volume, 4);
		s.crash = true;
		Engine.Step(0.02f);
		Near(Vector3.zero, drone.angularVelocity);
		Assert.Equal(0, s.audioTourner.volume);
	}

	[Fact]
	public void Joystick2RightsTheDroneAndLogsItsSpin()
	{
		var drone = Make<Rigidbody>("drone");
		drone.transform.eulerAngles = new Vector3(0, 0, 90);
		var s = Pad<droneJoystick2>();
		(s.drone, s.droneTR, s.valeurNeuf, s.valeurDixSept) = (drone, drone.transform, 5, 5);
		// Console output is captured to check the logged local spin, then restored before the
		// asserts so a failing assert leaves the console as it was.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Engine.Step(0.02f);
		Drag(s, 1, 1);
		Engine.Step(0.02f);
		Console.SetOut(console);
		// This is the same spin as the righting alone in StabilisationTorquesTowardUpright for the
		// same 90-degree tilt, although the stick is at (1, 1).
		Near(new Vector3(0, 0, -0.1f), drone.angularVelocity);
		Assert.Contains("local:(", log.ToString());
	}

	[Fact]
	public void UltimeLiftsLevelsAndDrawsItsBattery()
	{
		var drone = Make<Rigidbody>("drone");
		drone.transform.eulerAngles = new Vector3(0, 0, 30);
		var s = Pad<droneJoystickUltime>();
		(s.drone, s.droneTR, s.accel, s.accelMax, s.coeffBatt) = (drone, drone.transform, 10, 10, 0.1f);
		Wire(s);
		Engine.Step(0.02f);
		Drag(s, 0.6f, -0.8f);
		Assert.Equal(0.6f, s.Horizontal(), 4);
		Assert.Equal(-0.8f, s.Vector(), 4);
		Engine.Step(0.7f);
		Assert.True(drone.velocity.y > 0);
		Assert.InRange(Vector3.Angle(drone.transform.up, Vector3.up), 0, 29.5f);
		// 1 - 2 × (10 / 10) × 0.1 = 0.8. Frame clears GUI.boxes before OnGUI, so the list holds
		// only the last frame's boxes, and the bar is 60 × 0.8 = 48 wide.
		Assert.Equal(0.8f, s.barDisplay, 4); // two ticks of accel / accelMax x coeffBatt
		Assert.Equal(60 * 0.8f, GUI.boxes[1].width, 3);
	}

	[Fact]
	public void SliderThrustFallsToATenthOnceTheBatteryIsEmpty()
	{
		var d = Make<droneCS>();
		d.gameObject.AddComponent<AudioSource>();
		(d.accelMax, d.coeffBatt) = (10, 0.6f);
		Wire(d).acceleration(10);
		Rigidbody body = d.Gameobject1;
		Engine.Step(0.02f);
		Assert.Equal(100f / 212, d.audio.volume, 4);
		// 0.4 is the full battery less one drain of 0.6, so the bar is drawn 60 × 0.4 = 24 wide.
		Assert.Equal(60 * 0.4f, GUI.boxes[1].width, 3);
		float v0 = body.velocity.y;
		Engine.Step(0.6f);
		float charged = body.velocity.y - v0;
		Engine.Step(0.1f); // the tick at 0.7 s empties the battery
		float v1 = body.velocity.y;
		Engine.Step(0.6f);
		// Velocity is gained over equal 0.6 s spans before and after the battery empties, and
		// their ratio of 0.1 is the thrust falling to a tenth.
		Assert.Equal(0.1f, (body.velocity.y - v1) / charged, 3);
		Assert.Equal(0, GUI.boxes[1].width);
	}

	[Fact]
	public void VirtualJoystickTorquesItsBody()
	{
		var s = Pad<VirtualJoystick>();
		(s.valeurNeuf, s.valeurDixSept) = (1, 1);
		Wire(s);
		Engine.Step(0.02f);
		Drag(s, 1, 1); // clamped to unit length
		// (1, 1) clamped to unit length is 0.7071 on each axis, shown here as 70.71.
		Assert.Equal(70.71f, Knob(s).x, 1);
		Assert.Equal(70.71f, Knob(s).y, 1);
		Engine.Step(0.02f);
		Vector3 spin = s.Gameobject1.angularVelocity;
		Assert.True(spin.z > 0 && spin.x < 0);
		s.OnPointerUp(null);
		Assert.Equal(0, Knob(s).x);
		Assert.Equal(0, s.Horizontal());
		Engine.Step(0.1f);
		Near(spin, s.Gameobject1.angularVelocity);
	}

	[Fact]
	public void MoveButtonPushesOnlyWhileHeld()
	{
		var m = Wire(Make<droneMove>());
		(m.ForceZ, m.AngleY) = (1, 1);
		Engine.Step(0.02f);
		Near(Vector3.zero, m.Gameobject1.velocity);
		m.OnPointerDown(null);
		Engine.Step(0.1f);
		Vector3 v = m.Gameobject1.velocity;
		Assert.True(v.z > 0 && m.Gameobject1.angularVelocity.y > 0);
		m.OnPointerUp(null);
		Engine.Step(0.1f);
		Near(v, m.Gameobject1.velocity);
	}

	[Fact]
	public void StabilisationTorquesTowardUpright()
	{
		var s = Make<droneStabilisation>();
		var body = s.gameObject.AddComponent<Rigidbody>();
		s.transform.eulerAngles = new Vector3(0, 0, 90);
		s.transform.position = new Vector3(0, -3, 0); // the same torque at any height
		Engine.Step(0.02f);
		Near(new Vector3(0, 0, -0.1f), body.angularVelocity);
	}

	/// <summary>The flight scene: a drone with its crash script, the throttle stick and the tilt stick.</summary>
	static void Flight()
	{
		// Serves as the terrain scene's build, which the load after a crash runs again, and is
		// also called directly when no reload is needed.
		var drone = Make<Rigidbody>("drone");
		var crash = drone.gameObject.AddComponent<droneCrash>();
		crash.signalTxt = new GameObject("signal");
		var throttle = Pad<droneJoystickAcceleration>();
		(throttle.drone, throttle.droneTR, throttle.accelMax, throttle.signalTxt) = (drone, drone.transform, 10, crash.signalTxt);
		var tilt = Pad<droneJoystick>();
		(tilt.drone, tilt.droneTR) = (drone, drone.transform);
		(crash.joystickAccel, crash.joystickMove, crash.crashCoeff) = (Wire(throttle).gameObject, Wire(tilt).gameObject, 5);
		Wire(crash);
	}

	/// <summary>
	/// Found by name each time, since a reload builds a new drone and the old reference then tests
	/// false.
	/// </summary>
	static droneCrash Crash() => GameObject.Find("drone").GetComponent<droneCrash>();

	[Fact]
	public void HardHitCrashesAndReloadsTheScene()
	{
		Engine.AddScene("terrain", Flight);
		SceneManager.LoadScene("terrain");
		// The first frame builds the scene at its end, and the second runs its scripts' Awake and
		// Start.
		Engine.Step(0.04f);
		droneCrash crash = Crash();
		crash.transform.position = new Vector3(0, 9, 0);
		// The hit's speed is the square root of (3² + 4.1²), about 5.08, just above the harmless 5
		// in SoftHitDoesNothingAndWaterCrashes. The raised position lets the reload be seen
		// putting the drone back at the origin.
		Engine.Send(crash.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(3, -4.1f, 0) });
		Assert.True(crash.audioCrash.isPlaying);
		Assert.True(crash.joystickAccel.GetComponent<droneJoystickAcceleration>().crash);
		Assert.True(crash.joystickMove.GetComponent<droneJoystick>().crash);
		Assert.True(Shown(crash.signalTxt));
		// Still there after 2.9 s and reloaded by 3.1 s, so the reload comes about 3 s after the
		// hit.
		Engine.Step(2.9f);
		Assert.True(crash);
		Engine.Step(0.2f);
		Assert.False(crash);
		Near(Vector3.zero, Crash().transform.position);
		Assert.False(Shown(Crash().signalTxt));
	}

	[Fact]
	public void SoftHitDoesNothingAndWaterCrashes()
	{
		Flight();
		Engine.Step(0.02f);
		droneCrash crash = Crash();
		var throttle = crash.joystickAccel.GetComponent<droneJoystickAcceleration>();
		Engine.Send(crash.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -5, 0) });
		Assert.False(crash.audioCrash.isPlaying || throttle.crash || Shown(crash.signalTxt));
		var water = Make<Collider>("lake");
		water.gameObject.tag = "water";
		Engine.Send(crash.gameObject, "OnTriggerEnter", water);
		Assert.True(crash.audioFlotte.isPlaying && throttle.crash && Shown(crash.signalTxt));
	}

	[Fact]
	public void SparksAtTheFirstContact()
	{
		var sparks = Make<etincelles>();
		sparks.explosionPrefab = Make<TextMesh>("spark").transform;
		var first = new ContactPoint { point = new Vector3(1, 2, 3), normal = new Vector3(1, 0, 0) };
		// Only the first contact's point and normal place the spark, and the stub's Instantiate
		// names the copy spark(Clone).
		Engine.Send(sparks.gameObject, "OnCollisionEnter", new Collision { contacts = new[] { first, new ContactPoint() } });
		Transform copy = GameObject.Find("spark(Clone)").transform;
		Near(new Vector3(1, 2, 3), copy.position);
		Near(new Vector3(1, 0, 0), copy.up);
		Assert.NotNull(copy.GetComponent<TextMesh>());
	}

	[Fact]
	public void PlanetPullsInProportionToDistance()
	{
		var g = Make<g2>();
		(g.planet, g.objects, g.gravitationalPull) = (new GameObject("planet"), new List<GameObject>(), 0.5f);
		var near = Make<Rigidbody>("near");
		near.transform.position = new Vector3(10, 0, 0);
		g.objects.Add(near.gameObject); // a listed body is pulled once, as the others are
		var far = Make<Rigidbody>("far");
		far.transform.position = new Vector3(0, -20, 0);
		Engine.Step(0.02f);
		// Both speeds are 0.01 per unit of distance, pointing toward the planet at the origin: 0.1
		// at 10 and 0.2 at 20.
		Near(new Vector3(-0.1f, 0, 0), near.velocity);
		Near(new Vector3(0, 0.2f, 0), far.velocity);
	}

	[Fact]
	public void RepulsorPushesOnlyWithinItsRange()
	{
		var inside = Make<Rigidbody>("inside");
		inside.transform.position = new Vector3(50, 0, 0);
		var close = Make<Rigidbody>("close");
		close.transform.position = new Vector3(5, 0, 0);
		var far = Make<Rigidbody>("far");
		far.transform.position = new Vector3(150, 0, 0);
		Make<g3>().gravity1 = 1;
		Engine.Step(0.02f);
		// Only the body at 50 moves, so the push reaches neither the body at 5 nor the one at 150.
		Assert.True(inside.velocity.x > 0);
		Near(Vector3.zero, close.velocity);
		Near(Vector3.zero, far.velocity);
	}
}
