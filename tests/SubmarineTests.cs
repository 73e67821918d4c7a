/*
 * Plays level 1 and drives the submarine through the joystick and height buttons. It checks
 * position, heading, the height limits, the water effects and the fan.
 */
using UnityEngine;
using Xunit;

public class SubmarineTests : PlayerTest
{
	static Transform Sub()
	{
		Play();
		return Find("PlayerPlane").transform;
	}

	[Fact]
	public void JoystickDrivesTurnsAndSetsTheFan()
	{
		var sub = Sub();
		var fan = Find("Fan").GetComponent<FanRotationScript>();
		Driver.Drag("JoyStickKnob", 0, 60, 1);
		float z = sub.position.z;
		Assert.True(z > 10 && fan.forward);
		Driver.Drag("JoyStickKnob", 0, -60, 1);
		Assert.True(sub.position.z < z - 10 && !fan.forward);
		z = sub.position.z;
		Driver.Drag("JoyStickKnob", 60, 0, 1);
		// A sideways drag turns the heading 10 to 90 degrees without moving along z or pitching.
		Assert.InRange(sub.eulerAngles.y, 10, 90);
		Assert.Equal(z, sub.position.z, 3);
		Assert.Equal(0, sub.eulerAngles.x, 3);
	}

	[Fact]
	public void HeightStopsAt84And23AndWaterShowsOnlyAtOrBelow68()
	{
		var sub = Sub();
		var move = sub.GetComponent<submarinemovement>();
		Driver.Hold("MoveUp", 2);
		Assert.InRange(sub.position.y, 84, 84.11f);
		Driver.Hold("MoveDown", 2.5f);
		Wait(0.05f);
		// The water and bubbles come on only once the height drops to 68 or below: at 68.1 to 69
		// they are off, and at 67 to 68 they are on.
		Assert.InRange(sub.position.y, 68.1f, 69);
		Assert.False(move.WaterBlue.activeSelf || move.Bubbles.activeSelf);
		Driver.Hold("MoveDown", 0.2f);
		Wait(0.05f);
		Assert.InRange(sub.position.y, 67, 68);
		Assert.True(move.WaterBlue.activeSelf && move.Bubbles.activeSelf);
		Driver.Hold("MoveDown", 10);
		Assert.InRange(sub.position.y, 22.89f, 23);
	}

	[Fact]
	public void FanTurnsOnlyDuringLivePlay()
	{
		Play();
		var fan = Find("Fan").transform;
		float before = fan.localEulerAngles.z;
		Wait(0.05f);
		Assert.NotEqual(before, fan.localEulerAngles.z, 1);
		Driver.Tap("PauseButton");
		before = fan.localEulerAngles.z;
		// While paused, the fan stays still.
		Wait(1);
		Assert.Equal(before, fan.localEulerAngles.z, 1);
	}
}
