/*
 * Builds a level-5 scene by hand and checks three kinds of scripted creatures: people placed on
 * marker points with set headings, a herd script that walks its deer to a target, and animals that
 * play their run clips while following a path.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class AnimalTests : HostTest
{
	[Fact]
	public void PersonsStandTurnedAsTheLevelSaysDeerWalkAndAnimalsRun()
	{
		var hunter = Host.Prefab("Hunter");
		// Unity gives a clone the prefab's inactive state, so the later check that the clone is
		// active shows that the spawner switches it on.
		hunter.SetActive(false);
		GameObject points = null;
		Host.AddScene("Level5", () =>
		{
			points = Make("PersonPoints");
			Make("P0", points.transform).transform.position = new Vector3(1, 0, 2);
			Make("P1", points.transform).transform.position = new Vector3(3, 0, 4);
			var people = Make("People").AddComponent<PersonAreaManager>();
			people.personPoints = points;
			people.Persons = new[] { hunter, Host.Prefab("Ranger") };
		});
		Host.LoadLevel("Level5");
		var deer = Make("Deer1");
		deer.AddComponent<Rigidbody>();
		deer.AddComponent<DeerAnimator>();
		Make("DeerModel", deer.transform).AddComponent<Animation>().Play("idle");
		var herd = Put("Herd", 30, 0, 0).AddComponent<DeerMovementScript>();
		herd.deers = new[] { deer.transform };
		herd.movePos = new[] { new Vector3(10, 0, 0) };
		var path = Make("Path");
		var node = Make("N0", path.transform);
		node.transform.position = new Vector3(0, 0, 30);
		Make("N1", path.transform).transform.position = new Vector3(30, 0, 30);
		path.AddComponent<PathWay>();
		foreach (var name in new[] { "LION", "ZEBRA", "Fox" })
		{
			var animal = Make(name);
			animal.AddComponent<Animation>();
			var way = animal.AddComponent<Way_Points>();
			way.path = path.GetComponent<PathWay>();
			way.objectToMoveTowards = node.transform;
			way.speed = 6;
			way.turnSpeed = 5;
		}

		// After one step both people stand at the points; the deer and clip checks come after a
		// second step.
		Host.Step();
		var a = GameObject.Find("Hunter(Clone)");
		var b = GameObject.Find("Ranger(Clone)");
		Assert.True(a.activeSelf);
		Assert.Equal(new Vector3(1, 0, 2), a.transform.position);
		Assert.Equal(280, a.transform.eulerAngles.y, 0.01);
		Assert.Equal(245, b.transform.eulerAngles.y, 0.01);
		Host.Step();
		Assert.True(deer.GetComponent<Rigidbody>().isKinematic);
		Assert.Contains("DeerModel idle stopped", Host.Reported("animation"));
		foreach (var played in new[] { "LION run", "ZEBRA galop", "Fox run_fast" }) Assert.Contains(played, Host.Reported("animation"));
		// Halfway, x near 5 after 2.5 s, means 2 units a second, so 2.6 s more, 5.1 s in all,
		// brings the deer to (10, 0, 0).
		Host.Run(2.5f);
		Assert.Equal(5, deer.transform.position.x, 0.1);
		Host.Run(2.6f);
		Assert.Equal(new Vector3(10, 0, 0), deer.transform.position);
		// After ten more seconds nothing has reported an error, and the lion ends within 2 units
		// of the last path node.
		Host.Run(10f);
		Assert.Empty(Host.Reported("error"));
		Assert.True(Vector3.Distance(GameObject.Find("LION").transform.position, new Vector3(30, 0, 30)) < 2);
	}
}
