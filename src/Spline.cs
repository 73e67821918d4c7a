/*
 * Moves a position along a path through its points, using a Catmull-Rom curve (CRSpline) whose
 * ends are the first and last points. MoveOnPath advances pathPosition (0 at the first point, 1 at
 * the last) by speed units per second along the curve, and moves the current position toward that
 * point of the curve by at most maxDistance units per second.
 */
using UnityEngine;

public enum EasingType
{
	Linear
}

public static class Spline
{
	public static Vector3 MoveOnPath(Vector3[] pts, Vector3 currentPosition, ref float pathPosition, float speed, float maxDistance, EasingType ease, bool easeIn, bool easeOut)
	{
		// The end points are repeated, so the curve starts at the first point and ends at the last.
		var curve = new Vector3[pts.Length + 2];
		pts.CopyTo(curve, 1);
		curve[0] = pts[0];
		curve[curve.Length - 1] = pts[pts.Length - 1];

		float length = 0f;
		Vector3 last = curve[1];
		for (int i = 1; i <= 20 * pts.Length; i++)
		{
			Vector3 pos = CRSpline.Interp(curve, i / (20f * pts.Length));
			length += (pos - last).magnitude;
			last = pos;
		}
		if (length > 0f)
		{
			pathPosition = Mathf.Clamp01(pathPosition + speed * Time.deltaTime / length);
		}
		// Linear is the only easing, so the path position is used as it is.
		Vector3 target = CRSpline.Interp(curve, pathPosition);
		return Vector3.MoveTowards(currentPosition, target, maxDistance * Time.deltaTime);
	}
}
