/*
 * Evaluates a quadratic Bezier curve and its derivative, and draws both as gizmos; GizmoDraw calls
 * Interp for 20 sampled points and for the point at t, then adds Velocity there as a line.
 */
using UnityEngine;

public static class QuadBez
{
    // Interpolates the bezier curve defined by two end points 'st' and 'en',
    // and single control point 'ctrl'.
    // t is 0..1 with 0 at 'st', 1 at 'en'
    public static Vector3 Interp( Vector3 st, Vector3 en, Vector3 ctrl, float t )
    {
        var it = 1 - t;
        // At t = 0.5 the weights are 0.25, 0.5 and 0.25, so the midpoint is pulled toward ctrl.
        return it*it * st + 2 * it*t * ctrl + t*t * en;
    }

    // Calculates the velocity over the curve at 't'
    public static Vector3 Velocity( Vector3 st, Vector3 en, Vector3 ctrl, float t )
    {
        // Derivative of Interp in t; at t = 0 it is 2*(ctrl - st), pointing from st toward ctrl.
        return (2 * st - 4 * ctrl + 2 * en)*t + 2*ctrl - 2*st;
    }

    public static void GizmoDraw( Vector3 st, Vector3 en, Vector3 ctrl, float t )
    {
        // line between start and ctrl, ctrl and end
        Gizmos.color = Color.red;
        Gizmos.DrawLine( st, ctrl );
        Gizmos.DrawLine( ctrl, en );

        // 20 segments through the curve
        Gizmos.color = Color.white;
        var last = st;
        for ( int i = 1; i <= 20; ++i )
        {
            float p = i / 20.0f;
            var pos = QuadBez.Interp( st, en, ctrl, p );
            Gizmos.DrawLine( pos, last );
            last = pos;
        }

        // velocity vector at t
        Gizmos.color = Color.blue;
        var pos_t = QuadBez.Interp( st, en, ctrl, t );
        Gizmos.DrawLine( pos_t, pos_t + QuadBez.Velocity( st, en, ctrl, t ) );
    }
}
