/*
 * Tests camera and movement scripts on the simulated engine: followers and look-at scripts aimed
 * at a target, per-layer cull distances, touch turning from finger deltas or world points, buttons
 * that swap cameras or object pairs, buttons that move or turn an object, a steady spin and a
 * skybox click. Touches are faked through Input.touches and the over-UI state through
 * EventSystem.current. Results are read back as angles or positions within a tolerance after
 * Engine.Step.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ViewTests : TestBase
{
	[Fact]
	public void SmoothFollowSettlesBehindTheTargetsHeading()
	{
		var target = new GameObject("target").transform;
		target.eulerAngles = new Vector3(0, 90, 0);
		var follow = Make<SmoothFollowCS>("camera");
		follow.target = target;
		Engine.Step(5);
		// The target sits at the origin facing +x, so the camera settles 10 units behind it on -x
		// and 5 above.
		Near(new Vector3(-10, 5, 0), follow.transform.position, 0.01f);
		Assert.InRange(Vector3.Angle(follow.transform.forward, target.position - follow.transform.position), 0, 0.1f);
	}

	[Fact]
	public void CameraSmoothFacesItsTarget()
	{
		var look = Make<cameraSmooth>();
		look.target = new GameObject("target").transform;
		look.target.position = new Vector3(3, 4, 12);
		Engine.Step(0.02f);
		// The looking object sits at the origin, so the target's position is also the direction to
		// it.
		Assert.InRange(Vector3.Angle(look.transform.forward, look.target.position), 0, 0.1f);
	}

	[Fact]
	public void LookAtFacesItsTarget()
	{
		var look = Make<lookAt>();
		look.target = new GameObject("target").transform;
		look.target.position = new Vector3(-3, -4, 12);
		Engine.Step(0.02f);
		Assert.InRange(Vector3.Angle(look.transform.forward, look.target.position), 0, 0.1f);
	}

	[Fact]
	public void CameraDistSetsLayerCullDistances()
	{
		var cam = Make<Camera>();
		var d = cam.gameObject.AddComponent<cameraDist>();
		(d.distProche, d.distMoyenProche, d.distMoyen, d.distMoyenLoin, d.distLoin) = (10, 20, 30, 40, 50);
		Engine.Step(0.02f);
		Assert.True(cam.layerCullSpherical);
		// Indexes 9 to 15: layers 10 to 14 take the five distances in order, while 9 and 15 stay
		// 0.
		Assert.Equal(new float[] { 0, 10, 20, 30, 40, 50, 0 }, cam.layerCullDistances[9..16]);
	}

	static TurnCameraCS Turner()
	{
		var t = Wire(Make<TurnCameraCS>());
		(t.coeff, t.coeff2) = (1, 1);
		return t;
	}

	static Touch Finger(int id) => new Touch { fingerId = id, phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 5), deltaTime = 0.02f };

	[Fact]
	public void OneMovingFingerTurnsTheView()
	{
		var t = Turner();
		Input.touches = new[] { Finger(0) };
		Engine.Step(0.02f); // two calls, at 0 and 0.015 s
		// Each of the two calls adds the finger's x delta of 10 to the yaw, giving 20.
		Assert.Equal(20, t.obj1.eulerAngles.y, 3);
		// Each call takes the y delta of 5 off the pitch: 0 - 10 wraps to 350.
		Assert.Equal(350, t.cam.eulerAngles.x, 3);
	}

	[Fact]
	public void FingerOverUIOrASecondFingerTurnsNothing()
	{
		var t = Turner();
		// The first step has a finger over UI and the second has two fingers; neither may turn
		// anything.
		EventSystem.current.SetPointerOverUI(0, true);
		Input.touches = new[] { Finger(0) };
		Engine.Step(0.02f);
		EventSystem.current.SetPointerOverUI(0, false);
		Input.touches = new[] { Finger(0), Finger(1) };
		Engine.Step(0.02f);
		Near(Vector3.zero, t.obj1.eulerAngles);
		Near(Vector3.zero, t.cam.eulerAngles);
	}

	[Fact]
	public void MovingFingerTurnsByItsWorldPoint()
	{
		var main = Make<Camera>("main camera");
		main.gameObject.tag = "MainCamera";
		(main.transform.position, main.nearClipPlane) = (new Vector3(1000, 0, 0), 1000);
		var t = Wire(Make<TurncameraNew2>());
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(700, 300) } };
		Engine.Step(0.02f); // two turns of (1000 + 577, the finger's offset at the near plane) x 0.0001 degrees
		// Two turns of roughly 1577 × 0.0001 degrees give about 0.3155 degrees about x.
		Near(new Vector3(0.3155f, 0, 0), t.obj1.eulerAngles);
	}

	[Fact]
	public void FirstClickSwitchesToTheSecondCamera()
	{
		var c = Wire(Make<changeCamera>());
		Engine.Step(0.02f);
		Assert.Equal(new[] { true, false }, Shown(c.camera1, c.camera2));
		Engine.Send(c.gameObject, "OnMouseDown");
		Engine.Step(0.2f);
		Assert.Equal(new[] { false, true }, Shown(c.camera1, c.camera2));
	}

	[Fact]
	public void CameraButtonsSwapTheView()
	{
		var c = Wire(Make<changeCamNoMouse>());
		Engine.Step(0.02f);
		// The second camera and first button start shown; goo swaps all four, and inverseu swaps
		// them back.
		Assert.Equal(new[] { false, true, true, false }, Shown(c.camera1, c.camera2, c.button, c.button2));
		c.goo();
		Assert.Equal(new[] { true, false, false, true }, Shown(c.camera1, c.camera2, c.button, c.button2));
		c.inverseu();
		Assert.Equal(new[] { false, true, true, false }, Shown(c.camera1, c.camera2, c.button, c.button2));
	}

	[Fact]
	public void SwitchShowsTheOtherPair()
	{
		var s = Wire(Make<SwitchCameraNC>());
		s.go3.SetActive(false);
		s.go4.SetActive(false);
		Engine.Step(0.02f);
		// gkjkv hides the first pair and shows the second.
		s.gkjkv();
		Assert.Equal(new[] { false, false, true, true }, Shown(s.go1, s.go2, s.go3, s.go4));
	}

	[Fact]
	public void ButtonsMoveAlongLocalYAndTurn()
	{
		var m = Wire(Make<MVTRB>());
		Transform t = m.Gameobject1.transform;
		t.eulerAngles = new Vector3(0, 0, 90); // local y is world -x
		m.Avancer();
		m.OnPointerDown();
		// After both calls the object sits 2 units along its local y, which is world -x.
		Near(new Vector3(-2, 0, 0), t.position);
		// Each turn starts from zero: left and right change yaw by 0.02 degrees, with 359.98 being
		// -0.02 wrapped, and up and down change pitch by 1 degree.
		foreach (var (turn, angles) in new (Action, Vector3)[] { (m.rotateGauche, new Vector3(0, 359.98f, 0)), (m.rotateDroite, new Vector3(0, 0.02f, 0)), (m.rotateCamUp, new Vector3(359, 0, 0)), (m.rotateCamDown, new Vector3(1, 0, 0)) })
		{
			t.eulerAngles = Vector3.zero;
			turn();
			Near(angles, t.eulerAngles);
		}
	}

	[Fact]
	public void HeldOrHoveredButtonMovesAlongLocalX()
	{
		var m = Wire(Make<MVTRB21>());
		Transform t = m.Gameobject1.transform;
		Engine.Step(0.02f);
		m.OnPointerDown(null);
		Engine.Step(0.02f); // two moves, at 0.024 and 0.036 s
		Assert.Equal(1, t.position.x, 4);
		m.OnPointerUp(null);
		Engine.Step(0.1f);
		// Releasing the button stops the motion, so x stays at 1.
		Assert.Equal(1, t.position.x, 4);
		m.OnPointerEnter(null);
		Engine.Step(0.02f);
		m.OnPointerExit(null);
		Engine.Step(0.1f);
		// Hovering for one step and then leaving adds one more unit, taking x to 2.
		Assert.Equal(2, t.position.x, 4);
	}

	[Fact]
	public void ModeRotateTurnsAboutY()
	{
		var spin = Make<modeRotateCS>();
		spin.TurnSpeed = 1;
		Engine.Step(0.19f);
		// A TurnSpeed of 1 for 0.19 s should give a yaw of about 10 degrees, and the range allows
		// for the step size.
		Assert.InRange(spin.transform.eulerAngles.y, 9f, 11f);
	}

	[Fact]
	public void ClickSetsTheSkybox()
	{
		var s = Make<skyboxOnClick>();
		s.sky1 = new Material();
		Engine.Send(s.gameObject, "OnMouseDown");
		// Assert.Same requires the very same material object, not just an equal one.
		Assert.Same(s.sky1, RenderSettings.skybox);
	}
}
