/*
 * Drawing mode for the perpendicular bisector of a section or of two points: MiddlePoint finds the
 * midpoint and DrawPerpendicular finds the line through it. Update lets a section finish after one
 * pick. Draw stores the midpoint in parameters[2] and the line's two points in parameters[3].
 */
using EvklidFunctions;
using System;
using UnityEngine;
using static System.Math;

public class MiddlePerpendicularMode : DrawMode
{
    public MiddlePerpendicularMode() : base(new GetObjectType[] { GetObjectType.point | GetObjectType.section, GetObjectType.point }, GetObjectType.line, true, false)
    {
    }

    public override void Update()
    {
        base.Update();

        // HasFlag is true when the first pick's type holds no bits beyond section's. A click then
        // registers the object with only that pick, restores two slots and finishes without a
        // second point.
        if (GetObjectType.section.HasFlag(types[0]) && Input.GetMouseButtonDown(0) && gameObjects[0] != null)
        {
            Array.Resize(ref gameObjects, 1);
            Array.Resize(ref types, 1);
            AddToUpdateScript();
            Array.Resize(ref gameObjects, 2);
            Array.Resize(ref types, 2);
            Finish();
        }
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Circle circle;

        // A section holds both ends in parameters[0]; otherwise the points are parameters[0][0]
        // and parameters[1][0].
        if (types[0] == GetObjectType.section)
        {
            parameters[2][0] = DrawerLobachevskiy.MiddlePoint(parameters[0][0], parameters[0][1]);

            // The midpoint lies on the base line, so DrawPerpendicular returns another point of
            // the perpendicular through it.
            parameters[3][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[2][0], lineRenderer);

            circle = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);
        }
        else
        {
            parameters[2][0] = DrawerLobachevskiy.MiddlePoint(parameters[0][0], parameters[1][0]);


            parameters[3][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[1][0], parameters[2][0], lineRenderer);

            circle = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[1][0]);
        }

        parameters[3][1] = parameters[2][0];

        // The order follows the base line's flag, so the result's direction depends on how the
        // base line was given.
        if (circle.flag)
        {
            (parameters[3][1], parameters[3][0]) = (parameters[3][0], parameters[3][1]);
        }
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Rows: base points, second point, midpoint, result.
        Array.Resize(ref parameters, 4);
        Array.Resize(ref parameters[0], 2);
        Array.Resize(ref parameters[1], 1);
        Array.Resize(ref parameters[2], 1);
        Array.Resize(ref parameters[3], 2);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[3][0], parameters[3][1] };
    }
}
