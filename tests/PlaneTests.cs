/*
 * Wires a plane by hand with throttle and height sliders, flames, water and a blast, then steps
 * it. The throttle starts flight, a held tilt steers only after takeoff, and an enemy fighter
 * inside the plane's box destroys it and brings up game over.
 */
using UnityEngine;
using UnityEngine.Hosting;
using UnityEngine.UI;
using Xunit;

public class PlaneTests : HostTest
{
	[Fact]
	public void ThrottleFliesTiltSteersAfterTakeoffAndACrashEndsTheGame()
	{
		Constants.isGamePaused = false;
		var gc = Controller();
		SoundManager();
		var plane = Put("PlayerPlane", 0, 0, 0, 2);
		plane.AddComponent<Rigidbody>();
		var model = Make("Model", plane.transform);
		var water = Make("InfiteWater").AddComponent<inifinteWater>();
		var throttle = Make("Throttle").AddComponent<Slider>();
		var height = Make("Height").AddComponent<Slider>();
		var flames = new GameObject[4];
		for (int i = 0; i < 4; i++) flames[i] = Make("Flame" + i);
		var flight = plane.AddComponent<FlightScript>();
		flight.Obj = plane.GetComponent<Rigidbody>();
		flight.PlaneObject = plane.transform;
		flight.slider = throttle;
		flight.Fire1 = flames[0]; flight.Fire2 = flames[1]; flight.SlowFlame1 = flames[2]; flight.SlowFlame2 = flames[3];
		plane.AddComponent<BirdController>().slider = height;
		var blast = plane.AddComponent<DroneBlast>();
		blast.DestroyBlast = Host.Prefab("Blast");
		blast.PlaneHead = plane;
		blast.PlaneObj = model;
		height.value = 40;
		Host.Tilt(new Vector3(0.2f, 0.2f, 0));

		Host.Step();
		Assert.False(flames[0].activeSelf);
		Assert.Equal(0f, plane.transform.position.z);
		throttle.value = 2;
		Host.Step();
		Assert.True(flames[0].activeSelf && flames[3].activeSelf);
		// At throttle 2, one step moves the plane 2 units along z and lifts it to the height
		// slider's 40.
		Assert.Equal(new Vector3(0, 40, 2), plane.transform.position);
		Host.Run(2.9f);
		// Almost 3 seconds in, the tilt has not yet turned the plane.
		Assert.Equal(Vector3.zero, plane.transform.eulerAngles);
		Host.Run(2f);
		Assert.False(flames[0].activeSelf);
		Assert.True(flames[2].activeSelf);
		var e = plane.transform.eulerAngles;
		// After about 5 seconds the tilt has pitched the plane 30 degrees and rolled it to 330,
		// that is -30.
		Assert.Equal(30, e.x, 0.01);
		Assert.Equal(330, e.z, 0.01);
		Assert.InRange(e.y, 31f, 179f);
		Assert.Equal(plane.transform.position.x, water.transform.position.x, 0.001);

		var at = plane.transform.position;
		var fighter = Put("F16", at.x, at.y, at.z, 10, true);
		fighter.tag = "EnemyFighter";
		Host.Run(0.05f);
		Assert.Contains("blast", Host.Reported("sound"));
		Assert.Equal(0f, Constants.playerHealth);
		// Unity objects compare equal to null once destroyed, so this shows both are gone.
		Assert.True(model == null && fighter == null);
		Assert.True(GameObject.Find("Blast(Clone)") != null);
		Assert.False(water.enabled);
		var waterAt = water.transform.position;
		Host.Run(1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(gc.GameOverLayer.activeSelf);
		Assert.Equal(waterAt, water.transform.position);
		Assert.NotEqual(waterAt.z, plane.transform.position.z);
		// Setting the time scale back to 1 does not last: within 2.2 seconds it is 0 again.
		Time.timeScale = 1;
		Host.Run(2.2f);
		Assert.Equal(0f, Time.timeScale);
	}
}
