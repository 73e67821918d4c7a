/*
 * Plays the game and checks what the sea holds below the surface: mines and fish keep spawning as
 * the submarine dives, a mine or a rammed yacht kills the player, and old mines and black fish
 * that are far away remove themselves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class DepthsTests : PlayerTest
{
	static int Count(string name) { return Host.Objects.Count(o => o.name == name); }
	static GameObject First(string name) { return Host.Objects.FirstOrDefault(o => o.name == name); }

	/// <summary>
	/// One second of MoveDown takes the submarine below the depth that, by the test name, starts
	/// the spawning.
	/// </summary>
	static Transform Dive()
	{
		Play();
		Driver.Hold("MoveDown", 1);
		return Find("PlayerPlane").transform;
	}

	/// <summary>
	/// Three explosions and slow motion at a time scale of 0.1 follow a fatal hit; the slow motion
	/// still holds 1.9 s into the wait and is over by 2.2 s.
	/// </summary>
	static void AssertFatalHit()
	{
		Assert.Equal(3, Count("Explosion(Clone)"));
		Assert.Equal(0.1f, Time.timeScale, 3);
		Assert.Equal(0, Constants.playerHealth);
		Assert.Null(Find("HealthBar"));
		Assert.Contains("Blast", Host.Reported("sound"));
		Wait(1.9f);
		Assert.Equal(0.1f, Time.timeScale, 3);
		Wait(0.3f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BelowDepth75FishAndMinesComeAndAMineIsFatal()
	{
		var sub = Dive();
		Assert.Equal(1, Count("Mine(Clone)"));
		Assert.Equal(1, Count("Fish(Clone)") + Count("BlackFish(Clone)"));
		Wait(3);
		Assert.Equal(2, Count("Mine(Clone)"));
		Assert.Equal(2, Count("Fish(Clone)") + Count("BlackFish(Clone)"));
		var mine = First("Mine(Clone)");
		mine.transform.position = sub.position;
		Wait(0.05f);
		Assert.True(mine == null);
		AssertFatalHit();
	}

	[Fact]
	public void RammingABoatIsFatalToo()
	{
		Play();
		var yacht = Find("Yacht1");
		Driver.Drag("JoyStickKnob", 0, 300, 6);
		Assert.True(yacht == null);
		Assert.Equal(0, Constants.playerHealth);
		Assert.Null(Find("HealthBar"));
	}

	[Fact]
	public void FarOldMinesAndBlackFishRemoveThemselves()
	{
		var sub = Dive();
		Vector3 home = sub.position, far = home + new Vector3(0, 0, -2000);
		// Waits up to 20 s, one second at a time, for a black fish to appear.
		for (int i = 0; i < 20 && First("BlackFish(Clone)") == null; i++) Wait(1);
		var fish = First("BlackFish(Clone)").transform;
		var at = fish.position;
		var mine = Host.Objects.Last(o => o.name == "Mine(Clone)");
		Wait(1);
		Assert.True(Vector3.Distance(at, fish.position) > 0.1f);
		// Distance alone is not enough: after 5 s far away both remain, but once they are older, 4
		// s far away removes both.
		sub.position = far;
		Wait(5);
		Assert.True(mine != null && fish != null);
		sub.position = home;
		Wait(6);
		Assert.True(mine != null);
		sub.position = far;
		Wait(4);
		Assert.True(mine == null && fish == null);
	}
}
