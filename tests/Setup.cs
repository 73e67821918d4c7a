using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh host: no scene, clock at zero, an 800x480 phone.</summary>
public abstract class HostTest
{
	protected HostTest()
	{
		Host.Reset();
		Host.SetScreen(800, 480);
		Host.SetPlatform(RuntimePlatform.Android);
		Host.Seed(1);
	}

	protected static GameObject Make(string name, Transform parent = null) { return Host.Create(name, parent); }

	protected static Touch Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0, int id = 0)
	{
		return new Touch { fingerId = id, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), deltaTime = 1f / 60f };
	}

	/// <summary>A GameController on level 1 with every object it switches on or off.</summary>
	protected static GameController Controller()
	{
		Constants.LevelCount = 1;
		var gc = Host.Create("GameController").AddComponent<GameController>();
		foreach (var f in typeof(GameController).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(gc, Host.Create("GC " + f.Name));
			else if (f.FieldType == typeof(GameObject[])) f.SetValue(gc, new[] { Host.Create("GC " + f.Name) });
		return gc;
	}

	/// <summary>An object at a place, with a box collider when a size is given.</summary>
	protected static GameObject Put(string name, float x, float y, float z, float box = 0, bool trigger = false)
	{
		var go = Host.Create(name);
		go.transform.position = new Vector3(x, y, z);
		if (box <= 0) return go;
		var c = go.AddComponent<Collider>();
		c.size = Vector3.one * box;
		c.isTrigger = trigger;
		return go;
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.001f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	protected static void SoundManager()
	{
		var sound = Host.Create("SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManagerScript>().BlastSound = Host.Clip("blast");
	}
}

/// <summary>The player as a user starts it (preferences in memory), driven by its own commands.</summary>
public abstract class PlayerTest
{
	protected readonly System.Collections.Generic.List<string> said = new System.Collections.Generic.List<string>();

	protected PlayerTest()
	{
		Program.Boot(null);
		Driver.Say = said.Add;
	}

	/// <summary>Loads a screen of the player's scene list, as the picker does for the chosen level.</summary>
	protected static void Load(string scene, int level = 1)
	{
		Constants.LevelCount = level;
		Host.LoadLevel(scene);
		Host.Step(Driver.Frame);
	}

	/// <summary>Loads the level and taps Start mission, as a user starts playing.</summary>
	protected static GameController Play(int level = 1)
	{
		Load("GamePlay", level);
		Driver.Tap("StartMissionButton");
		return Find("GameController").GetComponent<GameController>();
	}

	protected static void Wait(float seconds) { Host.Run(seconds, Driver.Frame); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
}
