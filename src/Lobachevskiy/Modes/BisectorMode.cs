/*
 * Drawing mode that takes two lines and draws both bisectors of the angle where they cross, one
 * per LineRenderer. Draw and DrawOtherLine run the same steps and differ only in which bisector of
 * the tangents they follow. Init sizes parameters for the result and registers DrawOtherLine, with
 * its own renderer, as a second update script. Each writes the crossing and a second point into
 * parameters[2], which GetStandardPoints passes on.
 */
using System;
using UnityEngine;
using EvklidFunctions;

internal class BisectorMode : DrawMode
{
    public BisectorMode() : base(new GetObjectType[] { GetObjectType.linelike, GetObjectType.linelike }, GetObjectType.line, true, false)
    {
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Line line1 = new Line(parameters[0][0], parameters[0][1]);
        Line line2 = new Line(parameters[1][0], parameters[1][1]);

        Vector intersection;
        // A vertical line is its own tangent, so only the arc-shaped line needs a circle and a
        // tangent at the crossing.
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]))
        {
            if(DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1]))
            {
                // Two vertical lines never cross, so nothing is drawn and parameters[2] keeps its
                // previous points.
                return;
            }

            Circle circle = DrawerLobachevskiy.GetCircleFromLine(parameters[1][0], parameters[1][1]);
            Vector[] intersections = Intersector.Intersect(line1, circle);

            // An empty result means the lines don't meet; the exception ends this draw. Otherwise
            // only the first crossing is used.
            if (intersections.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }

            intersection = intersections[0];

            line2 = circle.GetTangentLines(intersection)[0];
        }
        else if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1]))
        {
            Circle circle = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);
            Vector[] intersections = Intersector.Intersect(circle, line2);

            if (intersections.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }

            intersection = intersections[0];

            line1 = circle.GetTangentLines(intersection)[0];
        }
        else
        {
            // Both lines are arcs: their circles are crossed, and each one's tangent is taken at
            // the first crossing.
            Circle a = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);
            Circle b = DrawerLobachevskiy.GetCircleFromLine(parameters[1][0], parameters[1][1]);

            Vector[] intersections = Intersector.Intersect(a, b);
            if (intersections.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }

            intersection = intersections[0];

            line1 = a.GetTangentLines(intersection)[0];
            line2 = b.GetTangentLines(intersection)[0];
        }

        // Bisector 0 of the two Euclidean tangents gives the new line's direction at the crossing;
        // GetOtherPointOnLineWithTangent turns that direction into a second point on the line.
        Vector point = DrawerLobachevskiy.GetOtherPointOnLineWithTangent(line1.GetBisectors(line2)[0], intersection);

        // Coordinates that IsNormal rejects are reported the same way as lines that don't meet.
        if (!DrawerEvklid.IsNormal(point, true) || !DrawerEvklid.IsNormal(intersection, true))
        {
            throw new System.NotFiniteNumberException("Прямые не пересекаются");
        }

        DrawerLobachevskiy.DrawLine(intersection, point, lineRenderer);

        // The stored pair lets GetStandardPoints pass the bisector on as a line.
        parameters[2][0] = intersection;
        parameters[2][1] = point;
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Adds a third row holding two points for the result.
        Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[parameters.Length - 1], 2);

        // DrawOtherLine gets a new LineRenderer so the second bisector is drawn separately;
        // InitOtherLine sizes its parameters the same way.
        script.Add(new UpdateScriptSupport(GetNewLineRenderer(), DrawOtherLine, types, GetStandardPoints, GetObjectType.line, gameObjects, InitOtherLine));
    }
    public void InitOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[parameters.Length - 1], 2);
    }

    public void DrawOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Line line1 = new Line(parameters[0][0], parameters[0][1]);
        Line line2 = new Line(parameters[1][0], parameters[1][1]);
        Vector intersection;
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]))
        {
            if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1]))
            {
                return;
            }

            Circle circle = DrawerLobachevskiy.GetCircleFromLine(parameters[1][0], parameters[1][1]);
            Vector[] intersections = Intersector.Intersect(line1, circle);

            if (intersections.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }

            intersection = intersections[0];

            line2 = circle.GetTangentLines(intersection)[0];
        }
        else if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1]))
        {
            Circle circle = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);
            Vector[] intersections = Intersector.Intersect(circle, line2);

            if (intersections.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }

            intersection = intersections[0];

            line1 = circle.GetTangentLines(intersection)[0];
        }
        else
        {
            Circle a = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);
            Circle b = DrawerLobachevskiy.GetCircleFromLine(parameters[1][0], parameters[1][1]);

            Vector[] intersections = Intersector.Intersect(a, b);
            if (intersections.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }

            intersection = intersections[0];

            line1 = a.GetTangentLines(intersection)[0];
            line2 = b.GetTangentLines(intersection)[0];
        }

        // Index 1 selects the other bisector of the tangents; every other step matches Draw.
        Vector point = DrawerLobachevskiy.GetOtherPointOnLineWithTangent(line1.GetBisectors(line2)[1], intersection);

        if (!DrawerEvklid.IsNormal(point, true) || !DrawerEvklid.IsNormal(intersection, true))
        {
            throw new System.NotFiniteNumberException("Прямые не пересекаются");
        }

        DrawerLobachevskiy.DrawLine(intersection, point, lineRenderer);

        parameters[2][0] = intersection;
        parameters[2][1] = point;
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        // The last row holds the result; both init methods make it parameters[2].
        return new Vector[] { parameters[parameters.Length - 1][0], parameters[parameters.Length - 1][1] };
    }
}
