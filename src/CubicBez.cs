/*
 * Evaluates a cubic Bezier curve with two control points and its derivative, and draws it as
 * gizmos: red handle lines, a 20-segment white polyline from Interp samples, and a blue Velocity
 * line at t.
 */
using UnityEngine;

public static class CubicBez
{
    // Interpolates the bezier curve defined by two end points 'st' and 'en',
    // and two control points 'ctrl1' and 'ctrl2'.
    // t is 0..1 with 0 at 'st', 1 at 'en'
    public static Vector3 Interp( Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t )
    {
        float it = 1 - t;
        // Bernstein weights; at t = 0.5 they are 1/8, 3/8, 3/8 and 1/8, so both control points
        // pull equally.
        return it*it*it * st + 3 * it*it*t * ctrl1 + 3 * it*t*t * ctrl2 + t*t*t * en;
    }

    // Calculates the velocity over the curve at 't'
    public static Vector3 Velocity( Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t )
    {
        // Expanded derivative of Interp in t; at t = 0 only -3*st + 3*ctrl1 remains, and at t = 1
        // it reduces to 3*(en - ctrl2).
        return (-3*st + 9 * ctrl1 - 9*ctrl2 + 3 * en)*t*t + (6*st -12 * ctrl1 + 6*ctrl2)*t - 3*st + 3 * ctrl1;
    }

    public static void GizmoDraw( Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t )
    {
        // line between start and ctrl1, ctrl2 and end
        Gizmos.color = Color.red;
        Gizmos.DrawLine( st, ctrl1 );
        Gizmos.DrawLine( ctrl2, en );

        // 20 segments through the curve
        Gizmos.color = Color.white;
        var last = st;
        for ( int i = 1; i <= 20; ++i )
        {
            float p = i / 20.0f;
            var pos = CubicBez.Interp( st, en, ctrl1, ctrl2, p );
            Gizmos.DrawLine( pos, last );
            last = pos;
        }

        // velocity vector at t
        Gizmos.color = Color.blue;
        var pos_t = CubicBez.Interp( st, en, ctrl1, ctrl2, t );
        Gizmos.DrawLine( pos_t, pos_t +  CubicBez.Velocity( st, en, ctrl1, ctrl2, t ) );
    }
}
