// The start: plays the game as the Unity engine would. The two scenes are built in code, as a scene file would set
// them up, and the player's input is sent through the sticks' pointer handlers; everything else is the scripts' own.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

static class Program
{
	/// <summary>
	/// Registers both scenes by name in this order, so Engine.SceneIndex gives intro 0 and terrain
	/// 1. The game is then driven by stepping the frame loop and calling the sticks' handlers
	/// between steps.
	/// </summary>
	static void Main()
	{
		Engine.AddScene("intro", () => new GameObject("intro").AddComponent<intro>().number = 1);
		Engine.AddScene("terrain", BuildTerrain);
		// LoadScene only marks the scene as pending, and Frame builds it at the end of the next
		// frame. The first Step is needed before anything exists, and the intro's scripts start
		// one frame after that.
		SceneManager.LoadScene("intro");
		Engine.Step(0.02f);
		Console.WriteLine($"level {Application.loadedLevel}: the intro, for 1 s");
		// Stepping 1.1 s rather than 1 s leaves room past the intro's second and the frame that
		// then builds the terrain.
		Engine.Step(1.1f);
		Console.WriteLine($"level {Application.loadedLevel}: the terrain, drone at {GameObject.Find("drone").transform.position}");

		var throttle = GameObject.Find("throttle").GetComponent<droneJoystickAcceleration>();
		// The stick is let go at once, so the three one-second steps below show height and battery
		// under what the throttle keeps after release.
		throttle.OnPointerUp(Press(throttle, 0, 1));
		Console.WriteLine("throttle pushed to the top and released");
		for (int i = 1; i <= 3; i++)
		{
			Engine.Step(1);
			Console.WriteLine($"  {i} s: height {throttle.drone.transform.position.y:F2}, battery {throttle.barDisplay:F2}");
		}

		var tilt = GameObject.Find("tilt").GetComponent<droneJoystick>();
		// The event is kept so the same finger can be lifted after the drone has leaned for a
		// second; x 1 and z 0 is the middle of the pad's right edge.
		PointerEventData finger = Press(tilt, 1, 0);
		Engine.Step(1);
		Console.WriteLine($"tilt stick held right: the drone leans {Vector3.Angle(tilt.droneTR.up, Vector3.up):F1} degrees");
		tilt.OnPointerUp(finger);

		// The stub's Advertisement.ready is false unless the host sets it, so this takes the path
		// for an ad that is not ready.
		throttle.ShowAd();
		Console.WriteLine($"ad button, no ad ready: \"{throttle.ADtxt.text}\"");

		GameObject drone = GameObject.Find("drone");
		// No physics engine reports the landing, so the collision is sent by name to every
		// MonoBehaviour on the drone.
		Engine.Send(drone, "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -12, 0) });
		Engine.Step(0.02f);
		Console.WriteLine($"hard landing at 12 m/s, drone at {drone.transform.position}: \"{GameObject.Find("signal").GetComponent<Text>().text}\"");
		Engine.Step(3);
		Console.WriteLine($"3 s later, level {Application.loadedLevel} reloaded: drone at {GameObject.Find("drone").transform.position}");
	}

	/// <summary>The player's finger put on a stick and dragged to (x, z) of its pad.</summary>
	static PointerEventData Press(MonoBehaviour stick, float x, float z)
	{
		// The cast needs the RectTransform that Pad adds; a plain Transform would throw here.
		var pad = (RectTransform)stick.transform;
		// Maps stick values in -1..1 to a screen point on the pad. For the throttle, with its
		// right edge at 700 and size 200, x 0 gives 700 - 100 = 600 and z 1 gives 200, the top
		// middle of the pad.
		var touch = new PointerEventData(EventSystem.current) { position = new Vector2(pad.position.x + (x - 1) / 2 * pad.sizeDelta.x, pad.position.y + (z + 1) / 2 * pad.sizeDelta.y) };
		((IPointerDownHandler)stick).OnPointerDown(touch);
		((IDragHandler)stick).OnDrag(touch);
		return touch;
	}

	static void BuildTerrain()
	{
		GameObject signal = new GameObject("signal"), battery = new GameObject("battery empty");
		signal.AddComponent<Text>().text = "Signal lost! Back home...";
		battery.AddComponent<Text>().text = "Battery empty!";

		var drone = new GameObject("drone");
		var body = drone.AddComponent<Rigidbody>();
		var crash = drone.AddComponent<droneCrash>();
		crash.audioCrash = drone.AddComponent<AudioSource>();
		crash.audioFlotte = drone.AddComponent<AudioSource>();
		crash.crashCoeff = 5;
		crash.signalTxt = signal;
		Transform[] propellers = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			propellers[i] = new GameObject("propeller " + i).transform;
			propellers[i].SetParent(drone.transform);
		}

		// The throttle pad spans x 500 to 700 and the tilt pad x 100 to 300, both from y 0 to 200.
		var throttle = Pad("throttle", 700).AddComponent<droneJoystickAcceleration>();
		throttle.drone = body;
		throttle.droneTR = drone.transform;
		(throttle.heliceFL, throttle.heliceFR, throttle.heliceRL, throttle.heliceRR) = (propellers[0], propellers[1], propellers[2], propellers[3]);
		throttle.BattImg = Pad("battery bar", 0).GetComponent<Image>();
		throttle.ADtxt = new GameObject("ad text").AddComponent<Text>();
		throttle.battTxt = battery;
		throttle.signalTxt = signal;
		throttle.audio = throttle.gameObject.AddComponent<AudioSource>();
		throttle.audioTourner2 = throttle.gameObject.AddComponent<AudioSource>();
		(throttle.accel, throttle.accelMax, throttle.coeffBatt) = (10, 10, 0.05f);

		var tilt = Pad("tilt", 300).AddComponent<droneJoystick>();
		tilt.drone = body;
		tilt.droneTR = drone.transform;
		tilt.audioTourner = tilt.gameObject.AddComponent<AudioSource>();
		tilt.force = 3;

		// As the crash tests check, a hard hit sets the crash flag on both sticks' scripts through
		// these two references.
		crash.joystickAccel = throttle.gameObject;
		crash.joystickMove = tilt.gameObject;
	}

	/// <summary>A UI pad of 200 x 200 whose lower-right corner is at (right, 0), with a knob as its first child.</summary>
	static GameObject Pad(string name, float right)
	{
		var pad = new GameObject(name);
		// Adding a RectTransform swaps out the plain Transform as component 0, so the position set
		// next lands on the rect that the sticks cast to.
		var rect = pad.AddComponent<RectTransform>();
		rect.position = new Vector3(right, 0, 0);
		rect.sizeDelta = new Vector2(200, 200);
		pad.AddComponent<Image>();
		var knob = new GameObject(name + " knob");
		knob.AddComponent<RectTransform>();
		knob.AddComponent<Image>();
		knob.transform.SetParent(rect);
		return pad;
	}
}
