/*
 * Checks Intersector, the Circle tangents and DrawerEvklid.DrawArc on the unit circle and simple
 * lines, including the rule that, of two points, the upper one comes first.
 */
using System;
using System.Linq;
using EvklidFunctions;
using UnityEngine;
using Xunit;
using static Geometry;

public class EvklidTests
{
    static readonly Circle Unit = new Circle(new Vector(0, 0), new Vector(1, 0));

    [Fact]
    public void IntersectionsMissTouchAndCrossWithTheUpperPointFirst()
    {
        // y = 2 misses the unit circle, y = 0 and its parallel through (0, 1) never meet, and
        // circles of radius 1 with centres 3 apart do not meet.
        Assert.Empty(Intersector.Intersect(new Line(new Vector(0, 2), new Vector(1, 2)), Unit));
        Assert.Empty(Intersector.Intersect(Line.Base, Line.Base.GetParalelLine(new Vector(0, 1))));
        Assert.Empty(Intersector.Intersect(Unit, new Circle(new Vector(3, 0), new Vector(4, 0))));

        // Touching cases give exactly one point.
        Near(new Vector(0, 1), Intersector.Intersect(new Line(new Vector(0, 1), new Vector(1, 1)), Unit).Single());
        Near(new Vector(1, 0), Intersector.Intersect(Unit, new Circle(new Vector(2, 0), new Vector(1, 0))).Single());

        // For the vertical x = 0.6, half the chord is √(1 - 0.36) = 0.8.
        Vector[] crossing = Intersector.Intersect(Unit, new Line(new Vector(0.6, -5), new Vector(0.6, 5)));
        Near(new Vector(0.6, 0.8), crossing[0]);
        Near(new Vector(0.6, -0.8), crossing[1]);
        // The radical axis here is x = 0.5.
        crossing = Intersector.Intersect(Unit, new Circle(new Vector(1, 0), new Vector(0, 0)));
        Near(new Vector(0.5, Math.Sqrt(0.75)), crossing[0]);
        Near(new Vector(0.5, -Math.Sqrt(0.75)), crossing[1]);
        // y = x + 1 meets x = 1 at (1, 2).
        Near(new Vector(1, 2), Intersector.Intersect(new Line(new Vector(0, 1), new Vector(2, 3)), Line.Base.GetPerpendicular(new Vector(1, 0))).Single());
    }

    [Fact]
    public void TangentsNoneFromInsideOneOnAndTwoFromOutside()
    {
        Assert.Empty(Unit.GetTangentLines(new Vector(0.5, 0)));

        Line tangent = Unit.GetTangentLines(new Vector(0, 1)).Single();
        // At (0, 1) the tangent is horizontal, so a = 0.
        Assert.Equal(0, tangent.a, 6);

        Line[] tangents = Unit.GetTangentLines(new Vector(2, 0));
        Assert.Equal(2, tangents.Length);
        // For normalised lines, |c| is the distance from the origin, which must equal the radius
        // 1, and 2a + c = 0 puts (2, 0) on each line; the two slopes must differ.
        Assert.All(tangents, line => Assert.Equal(1, Math.Abs(line.c), 6));
        Assert.All(tangents, line => Assert.Equal(0, line.a * 2 + line.c, 6));
        Assert.NotEqual(tangents[0].a * tangents[0].b, tangents[1].a * tangents[1].b, 3);
    }

    [Fact]
    public void ArcGoesCounterClockwiseAndIsWholeBetweenOnePoint()
    {
        LineRenderer lineRenderer = new GameObject().AddComponent<LineRenderer>();
        // A quarter turn from (1, 0) to (0, 1) stays in the first quadrant.
        DrawerEvklid.DrawArc(new Vector(0, 0), new Vector(1, 0), new Vector(0, 1), lineRenderer);
        Assert.All(Positions(lineRenderer), p => Assert.True(p.x > -0.001 && p.y > -0.001));
        Near(new Vector(0, 1), Positions(lineRenderer).Last());

        // The other order runs three quarters, through x = -1 and y = -1.
        DrawerEvklid.DrawArc(new Vector(0, 0), new Vector(0, 1), new Vector(1, 0), lineRenderer);
        Assert.Equal(-1, Positions(lineRenderer).Min(p => p.y), 3);
        Assert.Equal(-1, Positions(lineRenderer).Min(p => p.x), 3);
        Near(new Vector(1, 0), Positions(lineRenderer).Last());

        // Equal directions draw the whole circle.
        DrawerEvklid.DrawArc(new Vector(0, 0), new Vector(1, 0), new Vector(1, 0), lineRenderer);
        Assert.Equal(-1, Positions(lineRenderer).Min(p => p.x), 3);
        Near(new Vector(1, 0), Positions(lineRenderer).Last());
    }
}
