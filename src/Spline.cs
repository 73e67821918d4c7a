/*
 * Moves a position along a path through its points, using a Catmull-Rom curve (CRSpline) whose
 * ends are the first and last points. MoveOnPath advances pathPosition (0 at the first point, 1 at
 * the last, in shares of the curve's length) by speed units per second along the curve, and moves
 * the current position toward that point of the curve by at most maxDistance units per second.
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

		// The curve is cut into short chords, each with the length of the curve up to its end, so
		// that a share of the length gives the same distance along the curve anywhere on it.
		int count = 20 * pts.Length;
		var points = new Vector3[count + 1];
		var lengths = new float[count + 1];
		points[0] = curve[1];
		for (int i = 1; i <= count; i++)
		{
			points[i] = CRSpline.Interp(curve, (float)i / count);
			lengths[i] = lengths[i - 1] + (points[i] - points[i - 1]).magnitude;
		}
		float length = lengths[count];
		if (length > 0f)
		{
			pathPosition = Mathf.Clamp01(pathPosition + speed * Time.deltaTime / length);
		}
		// Linear is the only easing, so the path position is used as it is.
		float along = pathPosition * length;
		int chord = 1;
		while (chord < count && lengths[chord] < along) chord++;
		float part = lengths[chord] > lengths[chord - 1] ? (along - lengths[chord - 1]) / (lengths[chord] - lengths[chord - 1]) : 1f;
		Vector3 target = Vector3.Lerp(points[chord - 1], points[chord], part);
		return Vector3.MoveTowards(currentPosition, target, maxDistance * Time.deltaTime);
	}
}
