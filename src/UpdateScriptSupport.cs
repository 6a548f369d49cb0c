/*
 * Holds one built figure: its picked objects, their narrowed types and the mode's delegates. Each
 * frame, Update re-reads every picked object's points through UpdateScript.GetPoints, runs init
 * once and then draw, so the figure follows its sources. A figure can only pick figures added
 * before it, so in list order its sources are refreshed first. Later figures use
 * GetStandardPoints, and clicks use GetDistance.
 */
using System;
using UnityEngine;
using EvklidFunctions;

/// <summary>
/// фигура, построенная по другим объектам и перерисовываемая за ними каждый кадр
/// </summary>
public class UpdateScriptSupport
{
    public delegate void DrawFunction(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other);

    public delegate void InitFunction(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects);

    public delegate Vector[] StandardPointsFunction(ref Vector[][] parameters, GetObjectType[] types);

    public readonly LineRenderer lineRenderer;

    public readonly GetObjectType type;

    readonly DrawFunction draw;
    readonly InitFunction init;
    readonly StandardPointsFunction getStandardPoints;
    readonly GetObjectType[] types;
    readonly GameObject[] gameObjects;

    Vector[][] parameters;
    /// <summary>
    /// State that init and draw may replace through ref; it is kept between frames.
    /// </summary>
    object[] other = new object[0];
    bool initialized;

    public UpdateScriptSupport(LineRenderer lineRenderer, DrawFunction draw, GetObjectType[] types, StandardPointsFunction getStandardPoints, GetObjectType type, GameObject[] gameObjects, InitFunction init)
    {
        this.lineRenderer = lineRenderer;
        this.draw = draw;
        this.types = types;
        this.getStandardPoints = getStandardPoints;
        this.type = type;
        this.gameObjects = gameObjects;
        this.init = init;
        // One point array per picked object, filled on each Update.
        parameters = new Vector[gameObjects.Length][];
    }

    public Vector[] GetStandardPoints()
    {
        return getStandardPoints(ref parameters, types);
    }

    public void Update(UpdateScript script)
    {
        for (int i = 0; i < gameObjects.Length; i++)
            parameters[i] = script.GetPoints(gameObjects[i]);

        if (!initialized)
        {
            // Set before the call, so init runs at most once even if it throws.
            initialized = true;
            init(ref parameters, lineRenderer, lineRenderer.gameObject, types, ref other, gameObjects);
        }

        draw(ref parameters, lineRenderer, lineRenderer.gameObject, types, ref other);
    }

    /// <summary>
    /// расстояние от точки до нарисованной ломаной
    /// </summary>
    public double GetDistance(Vector point)
    {
        double nearest = double.PositiveInfinity;

        // Starting at 1 walks each segment; with fewer than two positions the result stays
        // infinite.
        for (int i = 1; i < lineRenderer.positionCount; i++)
        {
            Vector3 start = lineRenderer.GetPosition(i - 1), end = lineRenderer.GetPosition(i);
            Vector along = new Vector(end.x - start.x, end.y - start.y), toPoint = new Vector(point.x - start.x, point.y - start.y);
            double size = DrawerEvklid.GetRadius(new Vector(0, 0), along);
            // Projects the point onto the segment, clamped to its ends; a zero-length segment uses
            // its start. For (0, 0) to (2, 0) and the point (1, 1): size 4, part 0.5, distance 1.
            double part = size > 0 ? Math.Clamp((along.x * toPoint.x + along.y * toPoint.y) / size, 0, 1) : 0;

            nearest = Math.Min(nearest, Math.Sqrt(DrawerEvklid.GetRadius(new Vector(part * along.x, part * along.y), toPoint)));
        }

        return nearest;
    }
}
