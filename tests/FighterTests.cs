/*
 * Builds a fighter on a circular two-node path with a firing script and a follow script, and
 * checks that it leaves the path to chase a player in range, fires a homing missile that costs the
 * player 5 health, and returns to the path when the player is far away.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class FighterTests : HostTest
{
	static int Missiles() { return Host.Objects.Count(o => o.name == "EnemyMissile(Clone)"); }

	[Fact]
	public void FighterInRangeChasesAndFiresAMissileThatHitsThePlayer()
	{
		Constants.playerHealth = 100;
		SoundManager();
		var player = Put("PlayerPlane", 0, 0, 160, 6);
		player.tag = "Player";
		var path = Make("Path");
		var node = Put("N0", 0, 0, -40);
		node.transform.parent = path.transform;
		Put("N1", -40, 0, -40).transform.parent = path.transform;
		path.AddComponent<PathWay>().isCircular = true;
		var fighter = Put("Fighter", 0, 0, 0, 4);
		var way = fighter.AddComponent<Way_Points>();
		way.path = path.GetComponent<PathWay>();
		way.objectToMoveTowards = node.transform;
		way.speed = 30;
		way.turnSpeed = 2;
		var timer = Host.Prefab("Timer");
		timer.AddComponent<Timer>();
		var missile = Host.Prefab("EnemyMissile");
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<Collider>().isTrigger = true;
		missile.AddComponent<EnemyMissileTrajectory>().explosion = Host.Prefab("Explosion");
		var gun = fighter.AddComponent<EnmeyFiringScript>();
		gun.prefab_timer = timer;
		gun.missile = missile;
		fighter.AddComponent<TestPlaneFollowScript>().Plane = player;

		// After one second the fighter has left its path, started firing and moved 2 to 8 units
		// toward the player on z.
		Host.Run(1f);
		Assert.False(way.enabled);
		Assert.True(gun.StartFiring);
		Assert.InRange(fighter.transform.position.z, 2f, 8f);
		// The first missile appears between 4.9 s and 5.1 s.
		Host.Run(3.9f);
		Assert.Equal(0, Missiles());
		Host.Run(0.2f);
		var shot = GameObject.Find("EnemyMissile(Clone)");
		Assert.True(shot != null);
		// Moving the player 8 units aside checks the missile still hits within 600 steps, with one
		// blast sound and an explosion.
		player.transform.position = new Vector3(8, 0, 160);
		for (int i = 0; i < 600 && shot != null; i++) Host.Step();
		Assert.True(shot == null);
		Assert.Equal(95f, Constants.playerHealth);
		Assert.Single(Host.Reported("sound"), "blast");
		Assert.True(GameObject.Find("Explosion(Clone)") != null);

		// At 2000 away one step is enough to put the fighter back on its path and stop firing;
		// after 6 s no missile is added and the fighter is at least 20 closer to its node.
		player.transform.position = new Vector3(0, 0, 2000);
		Host.Step();
		Assert.True(way.enabled);
		Assert.False(gun.StartFiring);
		int fired = Missiles();
		float before = Vector3.Distance(fighter.transform.position, node.transform.position);
		Host.Run(6f);
		Assert.Equal(fired, Missiles());
		Assert.True(Vector3.Distance(fighter.transform.position, node.transform.position) < before - 20);
	}
}
