/*
 * Drawing mode that drops a perpendicular from a point to a line, drawing it with
 * DrawPerpendicular. It stores the returned point and the given point in parameters[2], in an
 * order that GetStandardPoints passes on.
 */
using EvklidFunctions;
using System;
using UnityEngine;

public class PerpendicularMode : DrawMode
{
    public PerpendicularMode() : base(new GetObjectType[] { GetObjectType.linelike, GetObjectType.point }, GetObjectType.line, false, false)
    {
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        parameters[2][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[1][0], lineRenderer);

        parameters[2][1] = parameters[1][0];

        Circle circle = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);

        double x = parameters[1][0].x;
        double y = parameters[1][0].y;

        // Swaps when exactly one side holds: "vertical line or point inside the line's circle"
        // versus flag. With flag false, a point under the arc therefore comes first. The circle is
        // only tested for non-vertical lines.
        if ((DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]) || (x - circle.x) * (x - circle.x) + (y - circle.y) * (y - circle.y) - circle.r * circle.r < 0) ^ circle.flag)
        {
            (parameters[2][1], parameters[2][0]) = (parameters[2][0], parameters[2][1]);
        }
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[2], 2);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[2][0], parameters[2][1] };
    }
}
