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

	protected static void Wait(float seconds) { Host.Run(seconds, Driver.Frame); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
}
