/*
 * Helpers for the tests: reading LineRenderer positions back as Vectors, hyperbolic distance,
 * comparison within a precision, and recovering a drawn semicircle.
 */
using System;
using System.Linq;
using EvklidFunctions;
using UnityEngine;
using Xunit;

static class Geometry
{
    public static Vector[] Positions(LineRenderer lineRenderer)
    {
        return Enumerable.Range(0, lineRenderer.positionCount).Select(i => new Vector(lineRenderer.GetPosition(i).x, lineRenderer.GetPosition(i).y)).ToArray();
    }

    /// <summary>hyperbolic distance in the upper half-plane</summary>
    public static double Distance(Vector p, Vector q)
    {
        // Needs both points above y = 0, since the divisor is zero on that line.
        return Math.Acosh(1 + DrawerEvklid.GetRadius(p, q) / (2 * p.y * q.y));
    }

    public static void Near(Vector expected, Vector actual, double precision = 0.001)
    {
        Assert.True(Math.Abs(expected.x - actual.x) < precision && Math.Abs(expected.y - actual.y) < precision, $"{expected:0.0000} != {actual:0.0000}");
    }

    /// <summary>a drawn semicircle: its centre on the absolute and its radius, from its ends</summary>
    public static Circle Semicircle(LineRenderer lineRenderer)
    {
        Vector[] positions = Positions(lineRenderer);
        // The leftmost and rightmost positions are taken as the ends, and both must lie on y = 0.
        Vector right = positions.OrderBy(p => p.x).Last(), left = positions.OrderBy(p => p.x).First();
        Assert.True(Math.Abs(right.y) < 0.001 && Math.Abs(left.y) < 0.001, "a semicircle ends on the absolute");
        // The centre is halfway between the ends and the radius reaches the right end; every
        // position is then checked against this circle.
        Circle circle = new Circle(new Vector((left.x + right.x) / 2, 0), right);
        Assert.All(positions, p => Assert.Equal(circle.r, Math.Sqrt(DrawerEvklid.GetRadius(circle.Center, p)), 3));
        return circle;
    }
}
