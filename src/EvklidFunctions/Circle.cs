/*
 * A circle by centre and radius, with the tangent lines from a point worked out from the
 * centre-to-point vector.
 */
using System;

namespace EvklidFunctions
{
    public struct Circle
    {
        public double x, y, r;

        /// <summary>
        /// направление прямой Лобачевского, заданной этой окружностью
        /// </summary>
        public bool flag;

        public Circle(Vector center, Vector point)
        {
            x = center.x;
            y = center.y;
            r = Math.Sqrt(DrawerEvklid.GetRadius(center, point));
            flag = false;
        }

        public Vector Center => new Vector(x, y);

        /// <summary>
        /// касательные из точки: одна из точки на окружности, две из внешней, ни одной из внутренней
        /// </summary>
        public Line[] GetTangentLines(Vector point)
        {
            // Squared distance, compared below with r·r.
            double distance = DrawerEvklid.GetRadius(Center, point);

            // Within the tolerance the point is on the circle, and the tangent there is
            // perpendicular to the radius.
            if (DrawerEvklid.IsSmall(Math.Sqrt(distance) - r))
                return new Line[] { new Line(Center, point).GetPerpendicular(point) };
            if (distance < r * r)
                return new Line[0];

            Vector toPoint = point - Center;
            // Each touch point is the centre plus along·toPoint plus or minus across·toPoint
            // turned a quarter. For the unit circle and (2, 0): distance 4, along 1/4, across
            // √3/4, giving (0.5, ±√3/2).
            double along = r * r / distance, across = r * Math.Sqrt(distance - r * r) / distance;

            return new Line[]
            {
                new Line(point, new Vector(x + along * toPoint.x - across * toPoint.y, y + along * toPoint.y + across * toPoint.x)),
                new Line(point, new Vector(x + along * toPoint.x + across * toPoint.y, y + along * toPoint.y - across * toPoint.x))
            };
        }
    }
}
