/*
 * Checks the DrawerLobachevskiy drawings in the upper half-plane, where lines come out as
 * semicircles centred on y = 0 or as verticals, and hyperbolic lengths come from
 * Geometry.Distance. A and B both lie 5 from the origin, so their line is the semicircle of radius
 * 5 about (0, 0).
 */
using System;
using System.Linq;
using EvklidFunctions;
using UnityEngine;
using Xunit;
using static Geometry;

public class DrawerLobachevskiyTests
{
    static readonly Vector A = new Vector(-3, 4), B = new Vector(4, 3);

    static LineRenderer NewLineRenderer()
    {
        return new GameObject().AddComponent<LineRenderer>();
    }

    [Fact]
    public void LineIsTheUpperSemicircleOrTheVerticalThroughBothPoints()
    {
        LineRenderer lineRenderer = NewLineRenderer();
        DrawerLobachevskiy.DrawLine(A, B, lineRenderer);
        Circle circle = Semicircle(lineRenderer);
        Near(new Vector(0, 0), circle.Center);
        Assert.Equal(5, circle.r, 3);
        // The small negative margin allows the ends to lie on y = 0.
        Assert.All(Positions(lineRenderer), p => Assert.True(p.y > -0.001));

        // Equal x coordinates give a vertical line.
        DrawerLobachevskiy.DrawLine(new Vector(2, 1), new Vector(2, 3), lineRenderer);
        Assert.All(Positions(lineRenderer), p => Assert.Equal(2, p.x, 3));
    }

    [Fact]
    public void RayGoesFromItsPointThroughTheOtherToTheAbsolute()
    {
        LineRenderer lineRenderer = NewLineRenderer();
        DrawerLobachevskiy.DrawRay(A, B, lineRenderer);
        // The expected order: toward B the ray starts at the end (5, 0) and finishes at A, while
        // from B toward A it starts at B.
        Near(new Vector(5, 0), Positions(lineRenderer).First());
        Near(A, Positions(lineRenderer).Last());

        DrawerLobachevskiy.DrawRay(B, A, lineRenderer);
        Near(B, Positions(lineRenderer).First());
        Near(new Vector(-5, 0), Positions(lineRenderer).Last());
    }

    [Fact]
    public void SectionGoesBetweenItsPointsOnTheirLine()
    {
        LineRenderer lineRenderer = NewLineRenderer();
        DrawerLobachevskiy.DrawSection(A, B, lineRenderer);
        Near(B, Positions(lineRenderer).First());
        Near(A, Positions(lineRenderer).Last());
        // Every position lies on the same radius-5 semicircle.
        Assert.All(Positions(lineRenderer), p => Assert.Equal(25, DrawerEvklid.GetRadius(new Vector(0, 0), p), 2));
    }

    [Fact]
    public void CircleHoldsEveryPositionAtOneDistanceFromItsCentre()
    {
        LineRenderer lineRenderer = NewLineRenderer();
        Vector center = new Vector(1, 2), point = new Vector(2, 3);
        DrawerLobachevskiy.DrawCircle(center, point, lineRenderer);
        // Enough positions to check the shape; each must be at the hyperbolic distance of point
        // from center.
        Assert.True(lineRenderer.positionCount > 20);
        Assert.All(Positions(lineRenderer), p => Assert.Equal(Distance(center, point), Distance(center, p), 3));
    }

    [Fact]
    public void MiddlePointIsAtEqualDistanceFromBothEnds()
    {
        Vector middle = DrawerLobachevskiy.MiddlePoint(A, B);
        Assert.Equal(25, DrawerEvklid.GetRadius(new Vector(0, 0), middle), 6);
        Assert.Equal(Distance(A, middle), Distance(middle, B), 6);

        // On a vertical the middle is at the geometric mean of the heights: √(1·4) = 2.
        Near(new Vector(1, 2), DrawerLobachevskiy.MiddlePoint(new Vector(1, 1), new Vector(1, 4)));
    }

    [Fact]
    public void PerpendicularMeetsTheLineAtRightAngles()
    {
        LineRenderer lineRenderer = NewLineRenderer();
        // from a point off the line, from a point on it, and to a vertical line
        foreach (Vector point in new[] { new Vector(1, 1), B })
        {
            DrawerLobachevskiy.DrawPerpendicular(A, B, point, lineRenderer);
            Circle perpendicular = Semicircle(lineRenderer);
            // A semicircle with centre x and radius r meets the radius-5 semicircle at right
            // angles when x² = 25 + r².
            Assert.Equal(25 + perpendicular.r * perpendicular.r, perpendicular.x * perpendicular.x, 2);
            Assert.Equal(perpendicular.r, Math.Sqrt(DrawerEvklid.GetRadius(perpendicular.Center, point)), 3);
        }

        // Perpendicular to the vertical x = 2 through (4, 3): centre (2, 0) and radius √(2² + 3²)
        // = √13.
        DrawerLobachevskiy.DrawPerpendicular(new Vector(2, 1), new Vector(2, 5), new Vector(4, 3), lineRenderer);
        Circle circle = Semicircle(lineRenderer);
        Near(new Vector(2, 0), circle.Center);
        Assert.Equal(Math.Sqrt(13), circle.r, 3);
    }
}
