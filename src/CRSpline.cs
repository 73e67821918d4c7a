/*
 * Evaluates a Catmull-Rom spline whose sections each use four neighbouring points. Interp and
 * Velocity split t evenly across sections, InterpConstantSpeed splits it by chord length, and
 * GizmoDraw samples Interp and draws Velocity at t.
 */
using UnityEngine;

public static class CRSpline
{
    // pts contains 3 + n points, for a curve defined on the points pts[1]..pts[n+1]
    // and using pts[0] and pts[n+2] for derivative constraints.
    // t is 0..1 along the entire curve, with 0 at pts[1] and 1 at pts[n+1]
    public static Vector3 Interp( Vector3[] pts, float t )
    {
        int numSections = pts.Length - 3;
        // With 6 points there are 3 sections; t = 0.5 gives section 1 with u = 0.5, and the Min
        // keeps t = 1 in the last section with u = 1 instead of reading past the array.
        int currPt = Mathf.Min( Mathf.FloorToInt( t * numSections ), numSections - 1 );
        float u = t * numSections - currPt;

        var a = pts[currPt];
        var b = pts[currPt + 1];
        var c = pts[currPt + 2];
        var d = pts[currPt + 3];

        // At u = 0 this yields b and at u = 1 it yields c, so consecutive sections join at their
        // shared points.
        return .5f * (
            (-a + 3f * b - 3f * c + d) * (u * u * u)
            + (2f * a - 5f * b + 4f * c - d) * (u * u)
            + (-a + c) * u
            + 2f * b
        );
    }

    public static Vector3 InterpConstantSpeed( Vector3[] pts, float t )
    {
        int numSections = pts.Length - 3;

        float totalLength = 0f;
        // Holds the straight-line distance of each section, from pts[1] to pts[n+1], and totalLength
        // is their sum; the end control points only shape the curve.
        var sectionLength = new float[ pts.Length - 1 ];
        for ( int i = 1; i <= numSections; ++i )
        {
            float len = (pts[i+1] - pts[i]).magnitude;
            sectionLength[i] = len;
            totalLength += len;
        }

        int currPt = 1;
        float dsf = 0;
        double u;
        do
        {
            double tl = dsf / totalLength;
            double tr = (dsf + sectionLength[currPt]) / totalLength;

            // u is where t falls inside the current section's share of totalLength; outside 0..1
            // the loop moves on to the next section.
            u = (t - tl) / (tr - tl);

            if ( u < 0 || u > 1 )
            {
                dsf += sectionLength[currPt];
                ++currPt;
            }
            else
                break;
        }
        while ( currPt < numSections + 1 );
        // Caps the section when the search ran off the end, then clamps u, so evaluation uses
        // points currPt-1 to currPt+2.
        if ( currPt > numSections )
            currPt = numSections;
        u = Mathf.Clamp01( (float)u );

        var a = pts[currPt-1];
        var b = pts[currPt];
        var c = pts[currPt+1];
        var d = pts[currPt+2];

        return .5f * (
            (-a + 3f * b - 3f * c + d) * (float)(u * u * u)
            + (2f * a - 5f * b + 4f * c - d) * (float)(u * u)
            + (-a + c) * (float)u
            + 2f * b
        );
    }

    // Differentiate the above wrt. 't' use to calc velocity
    public static Vector3 Velocity( Vector3[] pts, float t )
    {
        int numSections = pts.Length - 3;
        int currPt = Mathf.Min( Mathf.FloorToInt( t * numSections ), numSections - 1 );
        float u = t * numSections - currPt;

        var a = pts[currPt];
        var b = pts[currPt + 1];
        var c = pts[currPt + 2];
        var d = pts[currPt + 3];

        // Derivative of Interp's cubic with respect to the local u, using the same section choice
        // as Interp.
        return 1.5f * (-a + 3f * b - 3f * c + d) * (u * u)
                    + (2f * a - 5f * b + 4f * c - d) * u
                    + .5f * c - .5f * a;
    }

    public static void GizmoDraw( Vector3[] pts, float t )
    {
        // 20 segments through the curve
        Gizmos.color = Color.white;
        var last = CRSpline.Interp( pts, 0 );
        for ( int i = 1; i <= 20; ++i )
        {
            float p = i / 20.0f;
            var pos = CRSpline.Interp( pts, p );
            Gizmos.DrawLine( pos, last );
            last = pos;
        }

        // velocity vector at t
        Gizmos.color = Color.blue;
        var pos_t = CRSpline.Interp( pts, t );
        Gizmos.DrawLine( pos_t, pos_t + CRSpline.Velocity( pts, t ) );
    }
}
