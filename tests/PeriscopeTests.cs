/*
 * Plays a level and checks the periscope view. The zoom and weapon buttons swap cameras and field
 * of view, and a drag aims the periscope unless the UI slider holds the selection. Two-finger
 * spreads and pinches set the main camera's field of view.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Hosting;
using Xunit;

public class PeriscopeTests : PlayerTest
{
	/// <summary>
	/// Searches Host.Objects rather than using GameObject.Find, which skips inactive objects.
	/// </summary>
	static Camera Cam(string name) { return Host.Objects.First(o => o.name == name).GetComponent<Camera>(); }

	static void Play(bool zoom)
	{
		Constants.isCameraSwitch = Constants.isMachineGunSelected = false; // as at an app start
		Play();
		if (zoom) Driver.Tap("ZoomButton");
	}

	[Fact]
	public void ZoomSwapsCamerasAndSwitchTogglesTheMachineGun()
	{
		Play(true);
		Camera front = Cam("FrontViewCamera"), back = Cam("BackViewCamera"), gun = Cam("MachineGunCamera");
		var move = Find("PlayerPlane").GetComponent<submarinemovement>();
		// Zoomed in, the front camera is on at field of view 10, movement is off and the fire
		// button is shown.
		Assert.True(front.enabled && !back.enabled && !move.enabled);
		Assert.Equal(10, front.fieldOfView);
		Assert.NotNull(Find("FireButton"));
		Driver.Tap("SwitchWeapon");
		Assert.True(gun.enabled && !front.enabled && Constants.isMachineGunSelected);
		Assert.NotNull(Find("CrossHair"));
		Assert.Equal("SwitchWeaponMissile", Find("SwitchWeapon").GetComponent<SpriteRenderer>().sprite.name);
		Driver.Tap("SwitchWeapon");
		Assert.True(front.enabled && !gun.enabled && !Constants.isMachineGunSelected);
		Assert.Null(Find("CrossHair"));
		// Zooming out returns the back camera and movement, resets the front view to 60 and hides
		// both weapon buttons.
		Driver.Tap("ZoomButton");
		Assert.True(back.enabled && !front.enabled && move.enabled);
		Assert.Equal(60, front.fieldOfView);
		Assert.Null(Find("FireButton"));
		Assert.Null(Find("SwitchWeapon"));

		// Leaving zoom while on the machine gun still lands on the back camera, and after zooming
		// in again one more switch brings the gun back.
		Driver.Tap("ZoomButton");
		Driver.Tap("SwitchWeapon");
		Driver.Tap("ZoomButton");
		Assert.True(back.enabled && !gun.enabled);
		Driver.Tap("ZoomButton");
		Driver.Tap("SwitchWeapon");
		Assert.True(gun.enabled && Constants.isMachineGunSelected);
	}

	[Fact]
	public void DragsAimWithPitchClampedButNotALoneTouchOnTheSlider()
	{
		Play(true);
		var scope = Find("Periscope").transform;
		new GameObject("EventSystem").AddComponent<EventSystem>();
		Host.Select(Find("HudControls").GetComponent<PauseScript>().Slider);
		// While the slider is selected, a drag leaves the periscope untouched.
		Driver.Drag("ZoomImage", 300, 2000, 1);
		Assert.Equal(Vector3.zero, scope.localEulerAngles);
		Host.Select(null);
		Driver.Drag("ZoomImage", 300, 2000, 1);
		Driver.Hold("ZoomImage", 2);
		// A 2000-pixel vertical drag still stops the pitch at 30 degrees, and yaw reaches 18.
		Assert.Equal(30, scope.localEulerAngles.x, 1);
		Assert.Equal(18, scope.localEulerAngles.y, 1);
	}

	[Fact]
	public void PinchAndSpreadChangeTheMainCameraWithinItsThresholds()
	{
		Play(false);
		var main = Camera.main;
		Fingers(300, 10);
		Assert.Equal(45, main.fieldOfView);
		Fingers(100, -10);
		Assert.Equal(70, main.fieldOfView);
	}

	// Two fingers 30 frames apart from x0 and 800 - x0, each moving out by step a frame (in if negative).
	static void Fingers(float x0, float step)
	{
		for (int i = 0; i < 30; i++)
		{
			// With x0 at 300 and a step of 10, the fingers start 200 pixels apart and end 780
			// apart. With x0 at 100 and a step of -10, they close from 600 to 20.
			float x = x0 - i * step;
			Host.Touch(new Touch { fingerId = 0, phase = TouchPhase.Moved, position = new Vector2(x, 240), deltaPosition = new Vector2(-step, 0), deltaTime = Driver.Frame },
				new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(800 - x, 240), deltaPosition = new Vector2(step, 0), deltaTime = Driver.Frame });
			Host.Step(Driver.Frame);
		}
	}
}
