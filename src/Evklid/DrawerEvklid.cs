/*
 * Euclidean helpers: a zero tolerance, finiteness, squared distance and angle, plus writers that
 * turn a line, ray, section or arc into LineRenderer positions at z = 0 through SetPositions.
 * Lines and rays reach Far units past their points by adding GetFar.
 */
using System;
using UnityEngine;
using EvklidFunctions;

public static class DrawerEvklid
{
    /// <summary>
    /// как далеко рисуются прямые и лучи
    /// </summary>
    const double Far = 1000;

    const int ArcParts = 100;

    public static bool IsSmall(double x)
    {
        // A value below 1e-5 in size counts as zero.
        return Math.Abs(x) < 0.00001;
    }

    public static bool IsSmall(Vector a)
    {
        return IsSmall(a.x) && IsSmall(a.y);
    }

    /// <summary>
    /// обе координаты конечны, а с upper точка ещё и в верхней полуплоскости
    /// </summary>
    public static bool IsNormal(Vector a, bool upper)
    {
        return double.IsFinite(a.x) && double.IsFinite(a.y) && (!upper || a.y > 0);
    }

    /// <summary>
    /// возвращает квадрат расстояния
    /// </summary>
    public static double GetRadius(Vector center, Vector point)
    {
        return (point.x - center.x) * (point.x - center.x) + (point.y - center.y) * (point.y - center.y);
    }

    public static double GetRadian(Vector center, Vector point)
    {
        return Math.Atan2(point.y - center.y, point.x - center.x);
    }

    /// <summary>
    /// Both ends are pushed out by Far. From (0, 0) to (3, 4) this draws (-600, -800) to (603,
    /// 804).
    /// </summary>
    public static void DrawLine(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        Vector far = GetFar(point1, point2);
        SetPositions(lineRenderer, point1 - far, point2 + far);
    }

    /// <summary>
    /// Only the second end is extended, so the ray starts exactly at point1.
    /// </summary>
    public static void DrawRay(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        SetPositions(lineRenderer, point1, point2 + GetFar(point1, point2));
    }

    public static void DrawSection(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        SetPositions(lineRenderer, point1, point2);
    }

    /// <summary>
    /// дуга окружности с центром center против часовой стрелки от from до луча на to; вся окружность, если это одна точка
    /// </summary>
    public static void DrawArc(Vector center, Vector from, Vector to, LineRenderer lineRenderer)
    {
        // The radius comes from from; to only gives the direction where the arc ends.
        double radius = Math.Sqrt(GetRadius(center, from));
        double start = GetRadian(center, from);
        double angle = GetRadian(center, to) - start;

        // The angle ends up in (0, 2π]. From (0, 1) to (1, 0) about (0, 0), -π/2 becomes 3π/2, and
        // equal directions give the whole circle.
        if (angle <= 0)
            angle += 2 * Math.PI;

        // ArcParts steps need ArcParts + 1 positions, with both ends included.
        Vector[] points = new Vector[ArcParts + 1];
        for (int i = 0; i <= ArcParts; i++)
        {
            double radian = start + angle * i / ArcParts;
            points[i] = new Vector(center.x + radius * Math.Cos(radian), center.y + radius * Math.Sin(radian));
        }

        SetPositions(lineRenderer, points);
    }

    /// <summary>
    /// A vector of length Far pointing from point1 to point2.
    /// </summary>
    static Vector GetFar(Vector point1, Vector point2)
    {
        return (point2 - point1) / (Math.Sqrt(GetRadius(point1, point2)) / Far);
    }

    static void SetPositions(LineRenderer lineRenderer, params Vector[] points)
    {
        lineRenderer.positionCount = points.Length;
        for (int i = 0; i < points.Length; i++)
            lineRenderer.SetPosition(i, new Vector3((float)points[i].x, (float)points[i].y, 0));
    }
}
