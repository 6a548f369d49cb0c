/*
 * Static helpers that draw lines either as vertical segments or as arcs of Euclidean circles
 * centered on y = 0, handing the actual drawing to DrawerEvklid. Each draw method first asks
 * IsVertical, then gets the arc center from GetLineCenter and the arc's ends on y = 0 from
 * GetLeftPointOfLine and GetRightPointOfLine. MiddlePoint, GetOtherPointOnLineWithTangent and
 * DrawPerpendicular build new points on such lines for the drawing modes. DrawPerpendicular both
 * draws and returns a point.
 */
using System;
using UnityEngine;
using EvklidFunctions;

public static class DrawerLobachevskiy
{
    public static bool IsSmall(double x)
    {
        return DrawerEvklid.IsSmall(x);
    }

    /// <summary>
    /// flag records the direction from a to b: on a vertical line it is true when a is above b,
    /// otherwise when a's angle about the center exceeds b's.
    /// </summary>
    public static Circle GetCircleFromLine(Vector a, Vector b)
    {
        if (IsVertical(a, b))
            return new Circle(GetLineCenter(a, b), a) { flag = a.y > b.y };
        Vector center = GetLineCenter(a, b);
        return new Circle(center, a) { flag = (DrawerEvklid.GetRadian(center, a) - DrawerEvklid.GetRadian(center, b)) > 0 };
    }


    public static bool IsVertical(Vector a, Vector b)
    {
        // Divides the x gap by the larger height, so points sitting higher need a proportionally
        // larger x gap before they stop counting as vertical.
        return IsSmall((a.x - b.x) / Math.Max(a.y, b.y));
    }

    public static bool IsSmall(Vector a)
    {
        return DrawerEvklid.IsSmall(a);
    }

    public static Vector GetLeftPointOfLine(Vector point1, Vector point2)
    {
        // Returns where the arc meets y = 0 on the left: the center moved left by its distance to
        // point1, e.g. center (2, 0) and point1 (2, 3) give (-1, 0).
        Vector center = GetLineCenter(point1, point2);

        point1 -= center;

        double radius = Math.Sqrt(point1.x * point1.x + point1.y * point1.y);

        return center - new Vector(radius, 0);
    }

    public static Vector GetNewPointOnLine(Vector point1, Vector point2)
    {
        // Equal x means a vertical line, so the Euclidean midpoint is returned; otherwise the arc
        // point above the average x, with its height taken from radius - part².
        if (IsSmall(point1.x - point2.x))
            return (point1 + point2) / 2;
        Vector center = GetLineCenter(point1, point2);

        double radius = DrawerEvklid.GetRadius(center, point1);

        double part = (point1.x + point2.x) / 2 - center.x;

        return new Vector(part + center.x, Math.Sqrt(radius - part * part));
    }

    public static Vector GetRightPointOfLine(Vector point1, Vector point2)
    {
        Vector center = GetLineCenter(point1, point2);

        point1 -= center;

        double radius = Math.Sqrt(point1.x * point1.x + point1.y * point1.y);

        return center + new Vector(radius, 0);
    }

    /// <summary>
    /// возвращает точку центра круга проходящего через точку и имеющего центр на уславную бесконечность года вниз. НЕ ИСПОЛЬЗОВАТЬ ВНЕ ВЫЧИСЛЕНИЯ ЦЕНТРА
    /// </summary>
    public static Vector GetEvklidCenterOfCircle(Vector center, Vector point)
    {
        // The formula simplifies to y = ((px - cx)² + py² + cy²) / (2py), keeping center's x; e.g.
        // center (0, 1) and point (0, 2) give (0, 1.25), a circle spanning y = 0.5 to 2, both
        // heights in the same ratio to 1.
        return new Vector(center.x, (2 * point.x * (point.x - center.x) + center.y * center.y + point.y * point.y + center.x * center.x - point.x * point.x) / (2 * point.y));
    }

    /// <summary>
    /// возвращает точку центра круга проходящего через другие две точки и имеющий центр на уславную бесконечность года вниз. НЕ ИСПОЛЬЗОВАТЬ ВНЕ ВЫЧИСЛЕНИЯ ЦЕНТРА
    /// </summary>
    public static Vector GetLineCenter(Vector point1, Vector point2)
    {
        // The x where the points are equally far from y = 0 points, found by equating squared
        // distances; (0, 1) and (2, 1) give x = 1. It divides by x1 - x2, so callers test
        // IsVertical first.
        return new Vector((point1.y * point1.y - point2.y * point2.y + point1.x * point1.x - point2.x * point2.x) / 2 / (point1.x - point2.x), 0);
    }

    public static void DrawLine(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        if(IsVertical(point1,point2))
        {
            DrawerEvklid.DrawLine(point1, point2, lineRenderer);
            return;
        }
        // The right end is passed first; DrawRay and DrawSection also give DrawerEvklid.DrawArc
        // the point with the larger x first.
        DrawerEvklid.DrawArc(GetLineCenter(point1, point2), GetRightPointOfLine(point1, point2), GetLeftPointOfLine(point1, point2), lineRenderer);
    }

    public static void DrawArc(Vector center, Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        // Drawn around the Euclidean center from GetEvklidCenterOfCircle, not around center
        // itself.
        DrawerEvklid.DrawArc(GetEvklidCenterOfCircle(center, point1), point1, point2, lineRenderer);
    }
    public static void DrawRay(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        if (IsVertical(point1, point2))
        {
            DrawerEvklid.DrawRay(point1, point2, lineRenderer);
            return;
        }
        Vector center = GetLineCenter(point1, point2);

        // The ray goes from point1 toward point2, out to the arc's end on that side.
        if(point1.x < point2.x)
            DrawerEvklid.DrawArc(center, GetRightPointOfLine(point1, point2), point1, lineRenderer);
        else
            DrawerEvklid.DrawArc(center, point1, GetLeftPointOfLine(point1, point2), lineRenderer);
    }

    public static void DrawCircle(Vector center, Vector point, LineRenderer lineRenderer)
    {
        DrawArc(center, point, point, lineRenderer);
    }

    public static void DrawSection(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        if (IsVertical(point1, point2))
        {
            DrawerEvklid.DrawSection(point1, point2, lineRenderer);
            return;
        }
        Vector center = GetLineCenter(point1, point2);

        if (point1.x < point2.x)
            DrawerEvklid.DrawArc(center, point2, point1, lineRenderer);
        else
            DrawerEvklid.DrawArc(center, point1, point2, lineRenderer);
    }

    public static Vector MiddlePoint(Vector a, Vector b)
    {
        // On a vertical line the middle height is the geometric mean: heights 1 and 4 give 2.
        if (IsVertical(a, b))
            return new Vector(a.x, Math.Sqrt(a.y * b.y));

        Vector center = GetLineCenter(a, b);

        // Tangents at a and b, built as perpendiculars to the radii; where they cross gives the x
        // of the middle point.
        Line line1 = new Line(center, a).GetPerpendicular(a);

        Line line2 = new Line(center, b).GetPerpendicular(b);

        Vector intersect = Intersector.Intersect(line1, line2)[0];

        double part = intersect.x - center.x;

        // An x outside the arc would make the square root NaN, so an exception is thrown instead.
        if(DrawerEvklid.GetRadius(center, a) - part * part < 0)
        {
            throw new System.NotFiniteNumberException($"Середина отрезка между {a:0.0000} и {b:0.0000} дала сбой. "+
                $"Параметры: центр:{center:0.0000} касательные {line1} {line2} И их пересечение {intersect:0.0000}");
        }

        return new Vector(intersect.x, Math.Sqrt(DrawerEvklid.GetRadius(center, a) - part * part));
    }

    public static Vector GetOtherPointOnLineWithTangent(Line tangent, Vector point)
    {
        // A near-zero b takes the vertical case: the point straight above at twice the height.
        if(IsSmall(tangent.b))
        {
            return new Vector(point.x, point.y * 2);
        }
        // The normal to the tangent through point meets Line.Base at the arc's center; the arc's
        // right end and point then go to GetNewPointOnLine.
        Vector tangentPoint = Intersector.Intersect(Line.Base, tangent.GetPerpendicular(point))[0];

        double radius = new Circle(tangentPoint, point).r;

        return GetNewPointOnLine(tangentPoint + new Vector(radius, 0), point);
    }

    public static Vector DrawPerpendicular(Vector a, Vector b, Vector c, LineRenderer lineRenderer)
    {
        if(IsVertical(a,b))
        {
            // Vertical ab: the perpendicular is the circle centered where ab meets Line.Base and
            // passing through c; result is its point at x - r/2, height r·√3/2, e.g. r = 2 gives
            // (x - 1, 1.732).
            Circle circle = new Circle(Intersector.Intersect(new Line(a, b), Line.Base)[0], c);
            double radiusFar = circle.x - circle.r;

            double xDist = (radiusFar - circle.x) / 2;

            Vector result = new Vector((circle.x + radiusFar) / 2, Math.Sqrt(circle.r * circle.r - xDist * xDist));

            DrawLine(result, c, lineRenderer);
            return result;
        }

        Circle circle1 = GetCircleFromLine(a, b);

        Section line = new Section(circle1.Center, c);

        // яндекс гений: как найти точки, где круг пересекается с отрезком или прямой, проходящей через центр круга

        Circle mainCircle = circle1;
        // A radius of r²/d, with d the distance from the center to c, reaches c's inverse in
        // circle1, which also lies on the perpendicular through c.
        mainCircle.r = mainCircle.r * mainCircle.r / line.Size();

        Vector[] mainVector = Intersector.Intersect(line, mainCircle);

        // Puts the intersection with y ≥ 0 first.
        if (mainVector[0].y < 0)
        {
            (mainVector[0], mainVector[1]) = (mainVector[1], mainVector[0]);
        }

        // A point c lying on the line is its own inverse. The tangent to circle1 at c then meets
        // Line.Base at the perpendicular's center, and that circle's top point serves as the
        // second point.
        if (IsSmall(mainVector[0] - c))
        {
            Vector result;

            try
            {
                result = Intersector.Intersect(circle1.GetTangentLines(mainVector[0])[0], Line.Base)[0];
            }
            catch
            {
                throw new System.NotFiniteNumberException("Перпендикуляр как всегда ломается");
            }

            Circle newCircle = new Circle(result, c);

            Vector tan = new Vector(newCircle.x, newCircle.r);
            // When c is that top point, the x - r/2 point from the vertical case is used instead.
            if(IsSmall(tan - c))
            {
                double radiusFar = newCircle.x - newCircle.r;

                double xDist = (radiusFar - newCircle.x) / 2;

                tan = new Vector((newCircle.x + radiusFar) / 2, Math.Sqrt(newCircle.r * newCircle.r - xDist * xDist));
            }

            DrawLine(tan, c, lineRenderer);
            return tan;
        }
        else
        {
            DrawLine(mainVector[0], c, lineRenderer);

            return mainVector[0];
        }

    }
}
