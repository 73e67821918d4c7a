/*
 * Builds a strike setup by hand and checks that the fire button appears only with an enemy in
 * range. Tapping the button fires a missile in slow motion that blows up the enemy. The damage
 * handlers are checked to destroy objects, or report a kill, on the expected hit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class StrikeTests : HostTest
{
	[Fact]
	public void StrikeButtonShowsInRangeAndItsMissileBlowsUpTheEnemy()
	{
		Host.Layers["EnemyBase"] = 8;
		Controller();
		SoundManager();
		var player = Make("Player");
		var enemy = Put("Bunker", 0, 0, 1500, 10);
		enemy.tag = "Enemy";
		enemy.layer = 8;
		// The HUD camera and the button sit at x 5000, so a touch at the centre of the 800x480
		// screen, at 400 by 240, lands on the button.
		var hud = Put("HUDCamera", 5000, 0, -10);
		hud.AddComponent<Camera>().orthographic = true;
		var button = Put("StrikeButton", 5000, 0, 0, 1);
		button.tag = "FireButton";
		button.AddComponent<SpriteRenderer>();
		var missileCam = Make("MissileCamera");
		missileCam.SetActive(false);
		var timer = Host.Prefab("Timer");
		timer.AddComponent<Timer>();
		var missile = Host.Prefab("StrikeMissile");
		missile.AddComponent<Rigidbody>().isKinematic = true;
		missile.AddComponent<Collider>().isTrigger = true;
		missile.AddComponent<MissileBulletScript>().DestroyBlast = Host.Prefab("Blast");
		var range = Make("RangeCheck").AddComponent<RangeCheckScript>();
		range.player = player;
		range.FireButton = button;
		range.HudCamera = hud.camera;
		range.MissileCamera = missileCam;
		range.prefab_timer = timer;
		range.MissileProjectile = missile;
		range.Spawn = player;
		range.PressedStrikeButton = Host.Sprite("pressed");

		Host.Run(1f);
		Assert.False(button.activeSelf);
		// At z 1500 the enemy was out of range; moved to 600, one step shows the button.
		enemy.transform.position = new Vector3(0, 0, 600);
		Host.Step();
		Assert.True(button.activeSelf);
		Host.Touch(Finger(TouchPhase.Began, 400, 240));
		Host.Step();
		Assert.Equal("pressed", button.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(button.activeSelf);
		// The tap hides the button, shows the pressed sprite, halves time and turns on the missile
		// camera.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(missileCam.activeSelf);
		var shot = GameObject.Find("StrikeMissile(Clone)");
		Host.Run(1f);
		Assert.InRange(shot.transform.position.z, 150f, 250f);
		Host.Run(2.5f);
		Assert.True(shot == null);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "blast" }, Host.Reported("sound"));
		Assert.False(missileCam.activeSelf);
		Assert.Empty(Host.Reported("error"));
		// The blast sits at the enemy's z of 600, with one blast sound and time back at 1.
		Assert.InRange(GameObject.Find("Blast(Clone)").transform.position.z, 599f, 601f);
	}

	[Fact]
	public void DamageKillsAtZero_TanksAndJetsFallOnTheThirdHitVehiclesTheFifth()
	{
		var gc = Controller();
		Make("Broadcaster").AddComponent<EventBroadcaster>();
		var tank = Make("Tank");
		var damage = tank.AddComponent<DamageManager>();
		damage.HP = 10;
		damage.Effect = Host.Prefab("Fire");
		Host.Step();
		tank.SendMessage("ApplyDamage");
		Host.Step();
		Assert.True(tank != null);
		// Each hit takes 5 of the 10 HP. The second hit reaches 0, destroys the tank, counts one
		// kill and leaves a fire effect for about 2 seconds.
		Assert.Equal(5, damage.HP);
		tank.SendMessage("ApplyDamage");
		Host.Step();
		Assert.True(tank == null);
		Assert.Equal(1, gc.NoOfObjectsDestroyed);
		var fire = GameObject.Find("Fire(Clone)");
		Assert.True(fire != null);
		Host.Run(2.1f);
		Assert.True(fire == null);

		// Marks each DoDamage call with x when it returns true: oil tanks and jets report on the
		// third call only, and vehicles on the fifth.
		System.Func<System.Func<bool>, int, string> hits = (hit, n) => string.Concat(Enumerable.Range(0, n).Select(_ => hit() ? "x" : "."));
		Assert.Equal("..x.", hits(Make("Oil").AddComponent<OilTank>().DoDamage, 4));
		Assert.Equal("..x.", hits(Make("Jet").AddComponent<JetF16>().DoDamage, 4));
		Assert.Equal("....x.", hits(Make("Car").AddComponent<Vehicle>().DoDamage, 6));
	}
}
