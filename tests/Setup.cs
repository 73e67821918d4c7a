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
