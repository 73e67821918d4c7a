/*
 * Plays levels from the zoomed view and checks the weapons: a missile locks on and sinks the
 * vessel ahead, missiles and bullets keep their fire rates, the crosshair colour shows what is
 * under it, the fire button script launches along the plane, and missiles lose their lock or
 * expire.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class FiringTests : PlayerTest
{
	static int Count(string kind, string name) { return Host.Reported(kind).Count(s => s == name); }

	static void PlayZoomed(int level = 1)
	{
		Constants.isCameraSwitch = Constants.isMachineGunSelected = false; // as at an app start
		Play(level);
		Driver.Tap("ZoomButton");
		Wait(2);
	}

	[Fact]
	public void AMissileLocksOnAndSinksTheVesselAhead()
	{
		PlayZoomed();
		var yacht = Find("Yacht1");
		Driver.Tap("FireButton");
		Assert.Equal(1, Count("sound", "MissileLaunch"));
		var missile = Find("Missile(Clone)");
		// The lock is read right after launch; Assert.Same compares references, so it still
		// matches the yacht object after Unity destroys it, while yacht == null is true then.
		var locked = missile.GetComponent<MissileTrajectory>().Target;
		Wait(3);
		Assert.True(yacht == null && missile == null);
		Assert.Equal(1, Find("GameController").GetComponent<GameController>().NoOfObjectsDestroyed);
		Assert.Equal(1, Count("sound", "Blast"));
		Assert.NotNull(Find("Explosion(Clone)"));
		Assert.Same(yacht, locked);
	}

	[Fact]
	public void MissilesFireEvery2SecondsAndBulletsEveryFifth()
	{
		PlayZoomed(10);
		// A 4.5 s hold gives 3 launches, fitting one at 0, 2 and 4 s.
		Driver.Hold("FireButton", 4.5f);
		Assert.Equal(3, Count("sound", "MissileLaunch"));
		Driver.Tap("SwitchWeapon");
		Driver.Hold("FireButton", 1);
		// Five or six shots in 1 s, each with one bullet object.
		Assert.InRange(Count("sound", "MachineGunFiring"), 5, 6);
		Assert.Equal(Count("sound", "MachineGunFiring"), Host.Objects.Count(o => o.name == "Bullet(Clone)"));
		Wait(0.3f);
		// A single Began touch for one frame is enough to show both muzzle flashes.
		Host.Touch(new Touch { phase = TouchPhase.Began, position = Driver.OnScreen().First(p => p.Key.name == "FireButton").Value });
		Host.Step(Driver.Frame);
		Assert.True(Find("Muzzle1") != null && Find("Muzzle2") != null);
	}

	[Fact]
	public void CrossHairIsRedOverAVesselAndGreenOverNothing()
	{
		PlayZoomed();
		Driver.Tap("SwitchWeapon");
		var cross = Find("CrossHair").GetComponent<SpriteRenderer>();
		Assert.Equal("CrossHairRed", cross.sprite.name);
		// Dragging the crosshair 1000 to the left puts it over open water, where it turns green.
		Driver.Drag("CrossHair", -1000, 0, 1);
		Driver.Hold("CrossHair", 1);
		Assert.Equal("CrossHairGreen", cross.sprite.name);
	}

	[Fact]
	public void TheFireButtonScriptLaunchesAlongThePlane()
	{
		PlayZoomed();
		var plane = Find("PlayerPlane");
		// The plane is turned to a yaw of 40, and the rocket the script launches has that yaw too.
		plane.transform.rotation = Quaternion.Euler(0, 40, 0);
		var rocket = Host.Prefab("Rocket");
		rocket.AddComponent<Collider>();
		var fire = Find("FireButton").AddComponent<FireButtonScript>();
		fire.HUDCamera = Find("HudCamera").GetComponent<Camera>();
		fire.missile = rocket;
		fire.PlayerObject = plane;
		Driver.Tap("FireButton");
		var launched = Host.Objects.First(o => o.name == "Rocket(Clone)").transform;
		Assert.Equal(40, launched.eulerAngles.y, 0.01);
	}

	// Puts the target 100 ahead at the given angle off the missile's nose, for a frame.
	static void Off(Transform missile, GameObject target, float degrees)
	{
		target.transform.position = missile.position + Quaternion.Euler(0, degrees, 0) * missile.forward * 100;
		Host.Step(Driver.Frame);
	}

	[Fact]
	public void AMissileDropsItsLockPast60DegreesAndOneThatHitsNothingIsGoneAfter20s()
	{
		PlayZoomed();
		var yacht = Find("Yacht1");
		Driver.Tap("FireButton");
		var missile = Find("Missile(Clone)").GetComponent<MissileTrajectory>();
		missile.Target = yacht; // as the launcher locks it (see the lock test)
		// At 50 degrees off the nose the lock holds, at 70 it is dropped, and the yacht survives.
		Off(missile.transform, yacht, 50);
		Assert.Same(yacht, missile.Target);
		Off(missile.transform, yacht, 70);
		Assert.Null(missile.Target);
		Wait(3);
		Assert.True(yacht != null);
		// Aimed away from any vessel, the new missile has no target; it is still there at 19.5 s
		// and gone by 20.1 s.
		Driver.Drag("ZoomImage", 0, -1000, 1);
		Driver.Tap("FireButton");
		missile = Host.Objects.Last(o => o.name == "Missile(Clone)").GetComponent<MissileTrajectory>();
		Assert.Null(missile.Target);
		Wait(19.5f);
		Assert.True(missile != null);
		Wait(0.6f);
		Assert.True(missile == null);
	}
}
