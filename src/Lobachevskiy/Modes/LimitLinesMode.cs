/*
 * Drawing mode that, for a line and a point, draws two lines through the point. Each shares one
 * end of the given line on y = 0; for a vertical line they run through its foot on Line.Base or
 * straight up. Draw and DrawOtherLine each pick DrawLine1 or DrawLine2 by the line's flag, and
 * always the opposite one, so the two renderers show different lines. The helper stores its second
 * point in parameters[2][0], which GetStandardPoints pairs with the given point.
 */
using System;
using UnityEngine;
using EvklidFunctions;
using static System.Math;

public class LimitLinesMode : DrawMode
{
    public LimitLinesMode() : base(new GetObjectType[] { GetObjectType.linelike, GetObjectType.point }, GetObjectType.line, false, false)
    {
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 3);
        // One slot for the second point of the drawn line.
        Array.Resize(ref parameters[2], 1);

        script.Add(new UpdateScriptSupport(GetNewLineRenderer(), DrawOtherLine, types, GetStandardPoints, GetObjectType.line, gameObjects, InitOtherLine));
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        // flag follows the order of the line's two points, so picking the line the other way round
        // swaps which helper each renderer uses.
        if (DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]).flag)
        {
            DrawLine2(ref parameters, lineRenderer, gameObject, types, ref other);
        }
        else
        {
            DrawLine1(ref parameters, lineRenderer, gameObject, types, ref other);
        }
    }

    public void DrawOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        if (DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]).flag)
        {
            DrawLine1(ref parameters, lineRenderer, gameObject, types, ref other);
        }
        else
        {
            DrawLine2(ref parameters, lineRenderer, gameObject, types, ref other);
        }
    }

    public void InitOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[2], 1);
    }

    public void DrawLine1(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        // Vertical line: the second point lies on the arc joining the line's foot on Line.Base to
        // the given point.
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]))
        {
            Line line = new Line(parameters[0][0], parameters[0][1]);
            Vector newPoint = DrawerLobachevskiy.GetNewPointOnLine(Intersector.Intersect(Line.Base, line)[0], parameters[1][0]);
            parameters[2][0] = newPoint;

            DrawerLobachevskiy.DrawLine(newPoint, parameters[1][0], lineRenderer);
        }
        else
        {
            // Otherwise the shared end is the given line's right end on y = 0.
            Vector newPoint = DrawerLobachevskiy.GetNewPointOnLine(DrawerLobachevskiy.GetRightPointOfLine(parameters[0][0], parameters[0][1]), parameters[1][0]);
            parameters[2][0] = newPoint;

            DrawerLobachevskiy.DrawLine(newPoint, parameters[1][0], lineRenderer);
        }
    }

    public void DrawLine2(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]))
        {
            Line line = new Line(parameters[0][0], parameters[0][1]);
            // The parallel through the point meets Line.Base directly below it; equal x makes
            // GetNewPointOnLine return a midpoint, so the drawn line is vertical through the
            // point.
            Vector newPoint = DrawerLobachevskiy.GetNewPointOnLine(Intersector.Intersect(Line.Base, line.GetParalelLine(parameters[1][0]))[0], parameters[1][0]);
            parameters[2][0] = newPoint;

            DrawerLobachevskiy.DrawLine(newPoint, parameters[1][0], lineRenderer);
        }
        else
        {
            // Otherwise the shared end is the given line's left end on y = 0.
            Vector newPoint = DrawerLobachevskiy.GetNewPointOnLine(DrawerLobachevskiy.GetLeftPointOfLine(parameters[0][0], parameters[0][1]), parameters[1][0]);
            parameters[2][0] = newPoint;

            DrawerLobachevskiy.DrawLine(newPoint, parameters[1][0], lineRenderer);
        }
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[1][0], parameters[2][0] };
    }
}
