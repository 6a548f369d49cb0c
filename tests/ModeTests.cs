/*
 * Drives modes through UpdateScript as the engine would: a mode chosen by class name, one click
 * per frame, then the new figures checked, mostly as semicircles. xUnit makes a new instance for
 * each test, so each test starts with an empty script and the points A, B and P at indices 0 to 2.
 * Clicks are world coordinates, because Camera.ScreenToWorldPoint returns its input.
 */
using System;
using System.IO;
using System.Linq;
using EvklidFunctions;
using UnityEngine;
using Xunit;
using static Geometry;

/// <summary>the modes from their start, UpdateScript, as a user works them: pick a mode, click objects, see the figure</summary>
public class ModeTests
{
    static readonly Vector A = new Vector(-3, 4), B = new Vector(4, 3), P = new Vector(0, 2);

    readonly UpdateScript script = new GameObject().AddComponent<UpdateScript>();

    public ModeTests()
    {
        foreach (Vector point in new[] { A, B, P })
            AddPoint(point);
    }

    void AddPoint(Vector point)
    {
        script.points.Add(new GameObject());
        // GetPoints reads only x and y, so z is 0.
        script.points.Last().transform.position = new Vector3((float)point.x, (float)point.y, 0);
    }

    /// <summary>picks the mode, clicks at each place a frame, and gives the LineRenderers it added</summary>
    LineRenderer[] Draw(string mode, params Vector[] clicks)
    {
        // Figures that existed before the call are left out of the result.
        int count = script.figures.Count;
        script.SetMode(mode);
        foreach (Vector click in clicks)
        {
            Input.mousePosition = new Vector3((float)click.x, (float)click.y, 0);
            Input.mouseButtonDown = 0;
            script.Update();
            // Input is static, so clearing it keeps the next frame from clicking again.
            Input.mouseButtonDown = -1;
        }
        // One frame without a click redraws every figure once more.
        script.Update();
        return script.figures.Skip(count).Select(figure => figure.lineRenderer).ToArray();
    }

    static void Through(Circle circle, Vector point)
    {
        // The point must lie on the circle to three decimals.
        Assert.Equal(circle.r, Math.Sqrt(DrawerEvklid.GetRadius(circle.Center, point)), 3);
    }

    [Fact]
    public void StandardLineModeDrawsTheLineThroughTwoClickedPoints()
    {
        Circle line = Semicircle(Draw("StandardLineMode", A, B).Single());
        Through(line, A);
        Through(line, B);
    }

    [Fact]
    public void PerpendicularModeDrawsTheLineThroughThePointAtRightAngles()
    {
        Draw("StandardLineMode", B, P);
        Circle line = Semicircle(script.figures[0].lineRenderer);
        // (5, 2) lies about 0.2 from the semicircle through B and P (centre 2.625, radius 3.3) and
        // about 1.4 from B, so this click picks the line rather than the point.
        Circle perpendicular = Semicircle(Draw("PerpendicularMode", new Vector(5, 2), A).Single());
        Through(perpendicular, A);
        // Two semicircles meet at right angles when the square of their centre distance equals r₁²
        // + r₂².
        Assert.Equal(Math.Pow(line.x - perpendicular.x, 2), line.r * line.r + perpendicular.r * perpendicular.r, 2);
    }

    [Fact]
    public void AClickPicksASectionWithBothEndsAtOnePoint()
    {
        Draw("SectionMode", A, A);
        // The click is 0.1 above A, where both ends of the section lie, and the perpendicular mode
        // still builds one figure.
        Assert.Single(Draw("PerpendicularMode", new Vector(-3, 4.1), P));
    }

    [Fact]
    public void MiddlePerpendicularModeIsAtEqualDistanceFromBothEnds()
    {
        LineRenderer fromPoints = Draw("MiddlePerpendicularMode", A, B).Single();
        Draw("SectionMode", A, B);
        // (0, 5) lies on the radius-5 semicircle between B and A.
        LineRenderer fromSection = Draw("MiddlePerpendicularMode", new Vector(0, 5)).Single();

        foreach (LineRenderer lineRenderer in new[] { fromPoints, fromSection })
        {
            Assert.True(lineRenderer.positionCount > 2);
            // Positions near y = 0 are left out, because Distance breaks down there.
            Assert.All(Positions(lineRenderer).Where(p => p.y > 0.1), p => Assert.Equal(Distance(p, A), Distance(p, B), 3));
        }
    }

    [Fact]
    public void LimitLinesModeSharesOneEndEachWithTheLine()
    {
        Draw("StandardLineMode", A, B);
        // (0, 5) lies on the line through A and B, whose ends are (-5, 0) and (5, 0).
        Circle[] limitLines = Draw("LimitLinesMode", new Vector(0, 5), P).Select(Semicircle).ToArray();
        Assert.Equal(2, limitLines.Length);
        Assert.All(limitLines, limitLine => Through(limitLine, P));
        // x + r = 5 means the right end is the line's end (5, 0); x - r = -5 means the left one.
        Assert.Contains(limitLines, limitLine => Math.Abs(limitLine.x + limitLine.r - 5) < 0.001);
        Assert.Contains(limitLines, limitLine => Math.Abs(limitLine.x - limitLine.r + 5) < 0.001);
    }

    [Fact]
    public void BisectorModeHalvesTheAnglesAtTheIntersection()
    {
        Draw("StandardLineMode", A, B);
        Draw("StandardLineMode", P, B);
        Circle line1 = Semicircle(script.figures[0].lineRenderer), line2 = Semicircle(script.figures[1].lineRenderer);
        // The two lines meet at B; the second click lands on P, which lies on the second line.
        Circle[] bisectors = Draw("BisectorMode", new Vector(0, 5), P).Select(Semicircle).ToArray();

        // The angle at B between two semicircles equals the angle between their radii to B; the
        // absolute value ignores which way each line runs.
        double Cos(Circle circle1, Circle circle2) => Math.Abs((B.x - circle1.x) * (B.x - circle2.x) + B.y * B.y) / circle1.r / circle2.r;
        Assert.Equal(2, bisectors.Length);
        Assert.All(bisectors, bisector => Through(bisector, B));
        Assert.All(bisectors, bisector => Assert.Equal(Cos(bisector, line1), Cos(bisector, line2), 3));
        // The two bisectors are perpendicular to each other.
        Assert.Equal(0, Cos(bisectors[0], bisectors[1]), 3);
    }

    [Fact]
    public void BisectorModeWarnsWhenTheLinesDoNotIntersect()
    {
        Draw("StandardLineMode", A, B);
        AddPoint(new Vector(20, 1));
        AddPoint(new Vector(22, 1));
        // This line is the semicircle centred at (21, 0) with radius √2, far outside the radius-5
        // one, so it never meets line A B; (21, 1.4) is near its top.
        Draw("StandardLineMode", new Vector(20, 1), new Vector(22, 1));

        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Debug.LogWarning writes to Console.Out, so output is captured there, and finally
        // restores the console even if Draw throws.
        Console.SetOut(output);
        LineRenderer[] bisectors;
        try
        {
            bisectors = Draw("BisectorMode", new Vector(0, 5), new Vector(21, 1.4));
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("Прямые не пересекаются", output.ToString());
        Assert.Equal(2, bisectors.Length);
        // Both figures are still added, but they hold no positions.
        Assert.All(bisectors, lineRenderer => Assert.Equal(0, lineRenderer.positionCount));
    }

    [Fact]
    public void FigureFollowsItsPoint()
    {
        LineRenderer lineRenderer = Draw("StandardLineMode", A, P).Single();
        // Moves P; the next frame re-reads its position, so the line passes through the new place.
        script.points[2].transform.position = new Vector3(1, 1, 0);
        script.Update();
        Circle line = Semicircle(lineRenderer);
        Through(line, A);
        Through(line, new Vector(1, 1));
    }
}
