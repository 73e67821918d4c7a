/*
 * Places single effect and helper scripts on bare objects and checks their timing: lightning
 * flashes with thunder that depends on the music setting, a radar and spinners that turn per step,
 * and a missile, a camera, a logo shine and colliders that act at set moments.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class EffectTests : HostTest
{
	/// <summary>
	/// Catches the SetMoveEnable message sent to the missile's object; the test expects true to
	/// arrive between 0.9 s and 1.1 s after ignition.
	/// </summary>
	public class MoveListener : MonoBehaviour
	{
		public bool told;
		void SetMoveEnable(bool on) { told = on; }
	}

	/// <summary>
	/// Music on gives 2 thunder sounds and 1 rain sound over the run; music off gives none of
	/// either, while the flashes stay the same.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 1)]
	[InlineData(0, 0, 0)]
	public void LightningFlashesThriceWithThunderOnlyWhenMusicIsOn(int music, int thunder, int rain)
	{
		PlayerPrefs.SetInt(Constants.GAME_MUSIC, music);
		var light = Make("EffectLight");
		light.SetActive(false);
		var sky = Make("Lightning");
		sky.AddComponent<AudioSource>().clip = Host.Clip("rain");
		sky.AddComponent<LightningSound>().LightningSound1 = Host.Clip("thunder");
		Make("Storm").AddComponent<LightningScript>().EffectLight = light;
		// No thunder is heard in the first 0.95 s.
		Host.Run(0.95f);
		Assert.DoesNotContain("thunder", Host.Reported("sound"));
		int flashes = 0, early = 0;
		// Counts each off-to-on switch of the light over 960 steps; by step 890 there are 3
		// flashes, 6 by the end, and the light ends off.
		for (int i = 0; i < 16 * 60; i++)
		{
			bool was = light.activeSelf;
			Host.Step();
			if (light.activeSelf && !was) flashes++;
			if (i == 890) early = flashes;
		}
		Assert.False(light.activeSelf);
		var heard = Host.Reported("sound");
		Assert.Equal(new[] { 3, 6, thunder, rain }, new[] { early, flashes, heard.Count(s => s == "thunder"), heard.Count(s => s == "rain") });
	}

	[Fact]
	public void RadarFollowsAndSpinnersTurnWhenTheirScriptsAllow()
	{
		// The flags are cleared first because the test later shows that pausing stops the dishes.
		Constants.isGamePaused = Constants.IsLevelCompleted = Constants.isGameOver = false;
		var plane = Put("Aircraft", 10, 50, 20);
		plane.transform.rotation = Quaternion.Euler(0, 90, 0);
		var id = Make("planeId");
		var radar = Put("Radar", 0, 5, 0);
		radar.AddComponent<RadarController>().AircraftModel = plane;
		var dish = Make("Dish").AddComponent<RadarRotationScript>().transform;
		var dish1 = Make("Dish1").AddComponent<RadarRotationScript1>().transform;
		var weapon = Make("Weapon").AddComponent<WeaponRotation>().transform;
		for (int i = 0; i < 10; i++) Host.Step();
		// The radar takes the plane's x and z but keeps its own height of 5, and the planeId
		// marker turns to the plane's yaw of 90.
		Near(new Vector3(10, 5, 20), radar.transform.position);
		Assert.Equal(90, id.transform.localEulerAngles.z, 0.01);
		// Ten steps turn each dish to 330, 3 degrees back per step, and the weapon to 10, 1 degree
		// per step.
		Assert.Equal(330, dish.eulerAngles.z, 0.01);
		Assert.Equal(330, dish1.eulerAngles.y, 0.01);
		Assert.Equal(10, weapon.eulerAngles.y, 0.01);
		// While paused the dish holds at 330 but the weapon keeps turning, from 10 to 20 in ten
		// steps.
		Constants.isGamePaused = true;
		for (int i = 0; i < 10; i++) Host.Step();
		Assert.Equal(330, dish.eulerAngles.z, 0.01);
		Assert.Equal(20, weapon.eulerAngles.y, 0.01);
	}

	[Fact]
	public void MissileIgnitesCameraFollowsShineWaitsCollidersAct()
	{
		Make("Timer").AddComponent<Timer>();
		var launcher = Make("Launcher");
		launcher.SetActive(false);
		var missile = Make("Missile", launcher.transform);
		var smoke = Make("Smoke", missile.transform);
		var particles = smoke.AddComponent<ParticleSystem>();
		missile.AddComponent<LauncherMissile>().Smoke = smoke;
		var listener = missile.AddComponent<MoveListener>();
		launcher.SetActive(true);
		var shine = Make("Logo");
		shine.AddComponent<Animation>();
		shine.AddComponent<ButtonShineHandler>();
		var cam = Put("Camera", 0, 10, -20);
		cam.AddComponent<SmoothFollow>().target = Put("Target", 5, 0, 5).transform;
		var follower = Make("Follower").AddComponent<FollowTransform>();
		follower.SetTarget(GameObject.Find("Target").transform);
		var mover = Put("Mover", 100, 0, 0, 1);
		mover.AddComponent<Rigidbody>();
		mover.AddComponent<CollisionScript>();
		Put("Wall", 100, 0, 20, 10);
		Put("Sink", -100, 0, 0, 1, true).AddComponent<ShipDestroy>();
		var ship = Put("Ship", 0, 0, 0, 1);
		ship.AddComponent<Rigidbody>();

		Host.Step();
		// The smoke stays off until the missile gets StartIgnition.
		Assert.False(smoke.activeSelf);
		missile.SendMessage("StartIgnition");
		shine.SendMessage("logoHandler");
		// Ignition detaches the missile from the launcher, shows the smoke and sets the particle
		// speed to -15, which drops to -1 once the move message arrives.
		Assert.Null(missile.transform.parent);
		Assert.True(smoke.activeSelf);
		Assert.Equal(-15f, particles.startSpeed);
		// After one step the camera already sits 10 above the target and looks straight down.
		Near(new Vector3(5, 10, 5), cam.transform.position);
		Near(Vector3.down, cam.transform.forward);
		Near(new Vector3(5, 0, 5), follower.transform.position);
		Host.Run(0.9f);
		Assert.False(listener.told);
		Host.Run(0.2f);
		Assert.True(listener.told);
		Assert.Equal(-1f, particles.startSpeed);
		// The logo shine has not played after 1.1 s but has played by 2.1 s.
		Assert.DoesNotContain("Logo logoShine", Host.Reported("animation"));
		Host.Run(1f);
		Assert.Contains("Logo logoShine", Host.Reported("animation"));
		// The mover stops between 10 and 16 on z, short of the wall at 20, and has not moved half
		// a second later.
		var stuck = mover.transform.position.z;
		Assert.InRange(stuck, 10f, 16f);
		Host.Run(0.5f);
		Assert.Equal(stuck, mover.transform.position.z);
		// Moving the ship onto the sink object removes the ship within 0.1 s.
		ship.transform.position = new Vector3(-100, 0, 0);
		Host.Run(0.1f);
		Assert.True(ship == null);
	}
}
