/*
 * Checks the path helpers against plain geometry. A CustomPath boat is stepped frame by frame past
 * child waypoints, and the spline and Bezier curves are checked against their end points, numeric
 * derivatives and gizmo line counts. A Timer is checked for toggling, pausing and shifts of its
 * start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class PathTests : HostTest
{
	[Fact]
	public void CustomPathRunsThroughItsChildrensPointsAt40ASecond()
	{
		var path = Make("Path");
		var points = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10), new Vector3(30, 0, 10), new Vector3(30, 0, 40), new Vector3(0, 0, 40), new Vector3(0, 5, 60) };
		foreach (var p in points) Make("P", path.transform).transform.position = p;
		var boat = Make("Boat");
		boat.transform.position = new Vector3(0, 0, -30);
		boat.AddComponent<CustomPath>().pathObject = path;
		var steps = new List<float>();
		var nearest = points.Select(p => 99f).ToArray();
		for (int i = 0; i < 600; i++)
		{
			var from = boat.transform.position;
			Host.Step();
			// Distance per step times 60 is the speed in units a second, at 60 steps a second.
			steps.Add(Vector3.Distance(from, boat.transform.position) * 60);
			for (int k = 0; k < points.Length; k++) nearest[k] = Mathf.Min(nearest[k], Vector3.Distance(boat.transform.position, points[k]));
		}
		Assert.InRange(steps.Max(), 99f, 100.01f);
		// Some step reaches up to 100 units a second. After the first second, the run that follows
		// lasts until speed drops to 20 or less, and it stays at 39 to 41 except for its last
		// step.
		var running = steps.Skip(60).TakeWhile(s => s > 20).ToList();
		Assert.True(running.Count > 100);
		Assert.All(running.Take(running.Count - 1), s => Assert.InRange(s, 39f, 41f));
		// The first two waypoints need not be passed closely, but every later one must be passed
		// within 0.5.
		Assert.All(nearest.Skip(2), d => Assert.True(d < 0.5f, "passed " + d + " from a point"));
		Near(points[6], boat.transform.position);
	}

	static void Derivative(Func<float, Vector3> f, Func<float, Vector3> v)
	{
		// A central difference with h = 0.001 is taken at five sample times and compared with the
		// given velocity within 0.02.
		foreach (float t in new[] { 0.1f, 0.3f, 0.45f, 0.7f, 0.9f })
			Near((f(t + 1e-3f) - f(t - 1e-3f)) / 2e-3f, v(t), 0.02f);
	}

	[Fact]
	public void CurvesPassTheirEndsVelocitiesAreDerivativesGizmosDrawn()
	{
		var p = new[] { new Vector3(1, -1, 2), new Vector3(1, 2, 0), new Vector3(4, 2, 1), new Vector3(6, 0, 3), new Vector3(8, 1, 0) };
		Vector3 a = p[0], b = p[1], c = p[2], d = p[3];
		Near(b, CRSpline.Interp(p, 0));
		Near(c, CRSpline.Interp(p, 0.5f));
		Near(d, CRSpline.Interp(p, 1));
		// Five control points give two segments, b to c over t 0 to 0.5 and c to d over 0.5 to 1,
		// so the derivative over t is twice Velocity.
		Derivative(t => CRSpline.Interp(p, t), t => CRSpline.Velocity(p, t) * 2);
		Near(b, CRSpline.InterpConstantSpeed(p, 0));
		// |c - b| is √10 ≈ 3.16 and |d - c| is √12 ≈ 3.46, so c is reached at t ≈ 0.477.
		Near(c, CRSpline.InterpConstantSpeed(p, (c - b).magnitude / ((c - b).magnitude + (d - c).magnitude)));
		Near(d, CRSpline.InterpConstantSpeed(p, 1));
		Near(a, CubicBez.Interp(a, d, b, c, 0));
		Near(d, CubicBez.Interp(a, d, b, c, 1));
		Derivative(t => CubicBez.Interp(a, d, b, c, t), t => CubicBez.Velocity(a, d, b, c, t));
		Near(a, QuadBez.Interp(a, d, b, 0));
		Near(d, QuadBez.Interp(a, d, b, 1));
		Derivative(t => QuadBez.Interp(a, d, b, t), t => QuadBez.Velocity(a, d, b, t));

		CRSpline.GizmoDraw(p, 0.3f);
		CubicBez.GizmoDraw(a, d, b, c, 0.3f);
		QuadBez.GizmoDraw(a, d, b, 0.3f);
		var lines = Host.GizmoLines;
		Assert.Equal(21 + 23 + 23, lines.Count);
		Near(b, lines[0].Value);
		Near(d, lines[19].Key);
		Near(a, lines[21].Key);
		Near(CubicBez.Interp(a, d, b, c, 0.3f), lines[43].Key);
		Near(CubicBez.Velocity(a, d, b, c, 0.3f), lines[43].Value - lines[43].Key);
	}

	[Fact]
	public void TimerTogglesOncePerDelayPausesResumesAndMovesItsStart()
	{
		var timer = Make("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		Host.Run(0.5f);
		Assert.False(timer.Toggle());
		timer.StartTimer();
		Host.Run(1.5f);
		timer.StartTimer();
		int toggles = 0;
		for (int i = 0; i < 120; i++)
		{
			Host.Step();
			if (timer.Toggle()) toggles++;
		}
		// Started and then started again, the timer toggles twice in these 120 steps, once per
		// second of delay. Elapsed time still counts from the first start: 1.5 plus 2 is 3.5
		// seconds, or 3 in whole seconds.
		Assert.Equal(2, toggles);
		Assert.Equal(3, timer.GetElapsedTime());
		timer.pause();
		Host.Run(2f);
		Assert.False(timer.Toggle());
		Assert.Equal(3.5, timer.GetElapsedSeconds(), 0.02);
		timer.resume();
		Host.Step();
		Assert.Equal(3.5, timer.GetElapsedSeconds(), 0.02);
		Host.Run(0.5f);
		Assert.True(timer.Toggle());
		Assert.Equal(3, timer.GetToggleCount());
		// After the pause, 3.5 becomes about 4.0 one step and half a second later. Increment(1)
		// takes it to 3 and Decrement(1) back to 4, and Increment(60) leaves the timer stopped.
		timer.Increment(1);
		Assert.Equal(3, timer.GetElapsedSeconds(), 0.02);
		timer.Decrement(1);
		Assert.Equal(4, timer.GetElapsedSeconds(), 0.02);
		timer.Increment(60);
		Assert.False(timer.isStarted);
		Assert.False(timer.Toggle());
	}
}
