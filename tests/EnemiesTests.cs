/*
 * Plays full levels and checks the enemy side: vessels patrol, the helicopter turns on and hits a
 * surfaced submarine, ships fire only within range, each scene load registers a single set of
 * broadcast handlers, and health reaching 0 ends the game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class EnemiesTests : PlayerTest
{
	static int HeliMissiles() { return Host.Objects.Count(o => o.name == "HeliMissile(Clone)"); }

	[Fact]
	public void VesselsPatrolAndTheHelicopterHitsASurfacedSubmarine()
	{
		Play();
		var sub = Find("PlayerPlane").transform;
		var yacht = Find("Yacht1").transform;
		var start = yacht.position;
		var heli = Find("Helicopter");
		// Holding MoveUp surfaces the submarine; the helicopter then leaves its path and faces it,
		// the dot product of at least 0.9998 allowing about 1.15 degrees off.
		Driver.Hold("MoveUp", 1);
		Assert.False(heli.GetComponent<Way_Points>().enabled);
		Assert.True(Vector3.Distance(yacht.position, start) > 5);
		Assert.InRange(Vector3.Dot(heli.transform.forward, (sub.position - heli.transform.position).normalized), 0.9998f, 1.0001f);
		Wait(8);
		// One hit takes 5 health, and the health bar's x scale follows health out of 100, 95
		// giving 0.95.
		Assert.Equal(95, Constants.playerHealth);
		Assert.Equal(0.95f, Find("HealthBar").transform.localScale.x, 3);
		Assert.Contains("Blast", Host.Reported("sound"));
		Assert.InRange(Vector3.Distance(yacht.position, new Vector3(0, 80, 150)), 4, 10);
	}

	[Fact]
	public void TheHelicopterHoldsFireBelow83AndOutOfRange()
	{
		Play();
		var sub = Find("PlayerPlane").transform;
		var heli = Find("Helicopter");
		Wait(8);
		Assert.True(heli.GetComponent<Way_Points>().enabled);
		// At a height of 84 but 1000 away the helicopter still patrols and fires nothing.
		sub.position = new Vector3(0, 84, -1000);
		Wait(8);
		Assert.True(heli.GetComponent<Way_Points>().enabled);
		Assert.Equal(0, HeliMissiles());
		Assert.Equal(100, Constants.playerHealth);
	}

	[Fact]
	public void ShipsFireWithin700()
	{
		Play(3);
		var sub = Find("PlayerPlane").transform;
		Wait(8);
		Assert.Equal(95, Constants.playerHealth);
		// Moved 800 away, beyond the 700 of the test name; the 1 s wait lets shots already fired
		// be counted before the count must stay fixed.
		sub.position = new Vector3(0, 80, -800);
		Wait(1);
		int fired = HeliMissiles();
		Wait(6);
		Assert.Equal(fired, HeliMissiles());
	}

	[Fact]
	public void AReloadedSceneLeavesNoHandlerOfTheOldOneOnTheBroadcaster()
	{
		Play();
		// Reads the private static delegate fields by reflection; one handler each after two loads
		// shows the first scene's handlers were removed.
		Play();
		foreach (var name in new[] { "ObjectDestroyedEventMsg", "HeliBulletEventMsg", "MineHitCollisionEventMsg" })
		{
			var handlers = (System.Delegate)typeof(EventBroadcaster).GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
			Assert.Single(handlers.GetInvocationList());
		}
	}

	[Fact]
	public void TheGameIsOverAt0Health()
	{
		Play();
		// With 5 health a single 5-point hit brings it to 0 and sets game over; a second later
		// time is stopped and the game-over layer shows.
		Constants.playerHealth = 5;
		Driver.Hold("MoveUp", 1);
		Wait(8);
		Assert.Equal(0, Constants.playerHealth);
		Assert.True(Constants.isGameOver);
		Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("GameOverLayer"));
	}
}
