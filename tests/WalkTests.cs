/*
 * Drives touch joysticks through host touches and checks the characters they move. It covers how
 * far the knob travels and what GetPosition reports, walking, turning and falling, the axis lock,
 * finger ownership, hurdle detection, and the gorilla's time scale.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

// An orthographic camera at z -10 shows 48 pixels a unit, the knob resting at the screen centre.
public class WalkTests : HostTest
{
	/// <summary>
	/// At(3, 4) is pixel (544, 432).
	/// </summary>
	static Vector2 At(float x, float y) { return new Vector2(400 + 48 * x, 240 + 48 * y); }

	GameObject Knob(string tag = "Untagged")
	{
		Put("JoyCamera", 0, 0, -10).AddComponent<Camera>().orthographic = true;
		var knob = Put("Knob", 0, 0, 0, 1);
		knob.tag = tag;
		return knob;
	}

	void Drag(Vector2 to, int id = 0, TouchPhase phase = TouchPhase.Moved)
	{
		Host.Touch(Finger(phase, to.x, to.y, id: id));
		Host.Step();
	}

	/// <summary>
	/// Distance on the ground plane, ignoring height.
	/// </summary>
	static float Flat(Vector3 a, Vector3 b) { return new Vector2(a.x - b.x, a.z - b.z).magnitude; }

	[Fact]
	public void StickDragWalksTurnsAndDropsTheCharacter()
	{
		var knob = Knob();
		var stick = knob.AddComponent<JoyStick>();
		stick.cameraObject = GameObject.Find("JoyCamera");
		var man = Put("Man", 0, 0, -50);
		man.AddComponent<JoyStickCharacter>().moveJoystickObject = knob;
		Host.Step();
		Drag(At(0, 0), phase: TouchPhase.Began);
		Drag(At(3, 4));
		// A drag 5 units out along (3, 4) leaves the knob at radius 3, at (1.8, 2.4), and
		// GetPosition reports half of that.
		Near(new Vector3(1.8f, 2.4f, 0), knob.transform.position);
		Near(new Vector3(0.9f, 1.2f, 0), stick.GetPosition());
		Host.Run(1f);
		// The heading turns 0.9 degrees, GetPosition's x, on each of 61 steps: the drag's one step
		// and the run's 60.
		Assert.Equal(0.9 * 61, man.transform.eulerAngles.y, 0.1);
		Assert.InRange(Flat(man.transform.position, new Vector3(0, 0, -50)), 5.5f, 6.25f);
		// With no floor, the man falls.
		Assert.True(man.transform.position.y < -2);

		Drag(At(1.8f, 2.4f), phase: TouchPhase.Ended);
		Assert.Equal(Vector3.zero, knob.transform.position);
		var stop = man.transform.position;
		var heading = man.transform.eulerAngles;
		var facing = man.transform.forward;
		Host.Run(0.5f);
		Assert.Equal(0, Flat(man.transform.position, stop), 0.001);
		Assert.Equal(heading, man.transform.eulerAngles);

		Drag(At(0, 0), phase: TouchPhase.Began);
		Drag(At(0, -2));
		Host.Run(0.5f);
		var moved = man.transform.position - stop;
		// The backward drag walks him against his old facing at 5 units a second for 31 steps,
		// which gives -2.58.
		Assert.Equal(-5 * 31 / 60f, Vector3.Dot(new Vector3(moved.x, 0, moved.z), facing), 0.05);
	}

	[Fact]
	public void RunnerWalksOnItsFloorSeesAHurdleStandingThereAndFallsOnceItIsGone()
	{
		var knob = Knob();
		knob.AddComponent<JoyStick>().cameraObject = GameObject.Find("JoyCamera");
		// A 200-unit box centred at y -101 has its top at -1, just under the man.
		var floor = Put("Floor", 0, -101, -50, 200);
		var man = Put("Man", 0, 0, -50);
		var runner = man.AddComponent<JoyStickCharacter>();
		runner.moveJoystickObject = knob;
		Host.Step();
		Drag(At(0, 0), phase: TouchPhase.Began);
		Drag(At(3, 4));
		Host.Run(4f);
		Assert.Equal(0, man.transform.position.y, 0.001);
		// 241 steps at 0.9 degrees is 216.9 degrees.
		Assert.Equal(0.9 * 241 % 360, man.transform.eulerAngles.y, 0.1);
		Assert.InRange(Flat(man.transform.position, new Vector3(0, 0, -50)), 10f, 30f);

		var ahead = man.transform.position + new Vector3(-5, 2, 0) + man.transform.forward * 4;
		var hurdle = Put("Hurdle", ahead.x, 1, ahead.z, 4);
		hurdle.tag = "Hurdle";
		// A box 4 units ahead tagged Hurdle is seen; the same box untagged is not.
		Assert.True(runner.CheckRaycasting());
		hurdle.tag = "Untagged";
		Assert.False(runner.CheckRaycasting());

		floor.SetActive(false);
		Host.Run(1f);
		Assert.InRange(man.transform.position.y, -15f, -8f);
	}

	[Fact]
	public void StickLocksItsAxisAndFollowsOnlyTheFingerThatGrabbedIt()
	{
		var knob = Knob();
		var stick = knob.AddComponent<JoyStick>();
		stick.cameraObject = GameObject.Find("JoyCamera");
		stick.isVertical = true;
		Host.Step();
		// A touch beginning 5 units out misses the 1-unit knob and moves nothing.
		Drag(At(5, 0), phase: TouchPhase.Began);
		Drag(At(6, 2));
		Assert.Equal(Vector3.zero, knob.transform.position);
		Drag(At(0, 0), 1, TouchPhase.Began);
		// Finger 1 holds the knob, so finger 0's move is ignored, and its end later releases
		// nothing.
		Drag(At(2, 2), 0);
		Assert.Equal(Vector3.zero, knob.transform.position);
		Drag(At(2, 2), 1);
		// The vertical lock drops the x part of the drag.
		Near(new Vector3(0, 2, 0), knob.transform.position);
		Drag(At(0, 9), 1);
		// A drag 9 units up is held at 3, which GetPosition reports as 1.5.
		Near(new Vector3(0, 1.5f, 0), stick.GetPosition());
		Drag(At(0, 9), 0, TouchPhase.Ended);
		Near(new Vector3(0, 3, 0), knob.transform.position);
		Drag(At(0, 9), 1, TouchPhase.Ended);
		Assert.Equal(Vector3.zero, stick.GetPosition());
	}

	[Fact]
	public void GorillaWalksFromTheJoyTouchStickAndBringsTimeBack()
	{
		var knob = Knob("JoyTouch");
		knob.AddComponent<JoyStickcontrolll>().cameraObject = GameObject.Find("JoyCamera");
		var ape = Put("Gorilla", 0, 0, -50);
		ape.AddComponent<Gorrila>().moveJoystickObject = knob;
		Time.timeScale = 0.4f;
		Host.Step();
		Drag(At(0, 0), phase: TouchPhase.Began);
		Drag(At(0, 1.5f));
		// One step after the grab, the time scale has risen from 0.4 to 0.49, and within half a
		// second it is back at 1.
		Assert.Equal(0.49, Time.timeScale, 0.001);
		Host.Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		float z = ape.transform.position.z;
		Host.Run(1f);
		// The gorilla walks at 2.5 units a second along z.
		Assert.Equal(z + 2.5, ape.transform.position.z, 0.01);
		Drag(At(0, 1.5f), phase: TouchPhase.Ended);
		var at = ape.transform.position;
		Host.Step();
		Assert.Equal(at, ape.transform.position);
	}
}
