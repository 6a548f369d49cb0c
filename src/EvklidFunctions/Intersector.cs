/*
 * Gives the meeting points of lines and circles as arrays of zero, one or two entries. A circle
 * pair is reduced to a line and a circle.
 */
using System;

namespace EvklidFunctions
{
    /// <summary>
    /// точки пересечения; из двух точек первой идёт верхняя
    /// </summary>
    public static class Intersector
    {
        public static Vector[] Intersect(Line line1, Line line2)
        {
            // Cramer's rule. A near-zero determinant means parallel or equal lines, which give no
            // point.
            double determinant = line1.a * line2.b - line2.a * line1.b;

            if (DrawerEvklid.IsSmall(determinant))
                return new Vector[0];

            return new Vector[] { new Vector((line1.b * line2.c - line2.b * line1.c) / determinant, (line2.a * line1.c - line1.a * line2.c) / determinant) };
        }

        public static Vector[] Intersect(Line line, Circle circle)
        {
            // Since (a, b) has unit length, this is the signed distance from the centre to the
            // line.
            double distance = line.a * circle.x + line.b * circle.y + line.c;

            // A line that touches within the tolerance still counts. Math.Max below then keeps the
            // root from going negative.
            if (!(Math.Abs(distance) < circle.r || DrawerEvklid.IsSmall(Math.Abs(distance) - circle.r)))
                return new Vector[0];

            // The foot of the perpendicular from the centre. For the unit circle and x = 0.6 (a =
            // -1, b = 0, c = 0.6): distance 0.6, foot (0.6, 0), half 0.8.
            Vector foot = new Vector(circle.x - distance * line.a, circle.y - distance * line.b);
            double half = Math.Sqrt(Math.Max(0, circle.r * circle.r - distance * distance));

            if (DrawerEvklid.IsSmall(half))
                return new Vector[] { foot };

            Vector shift = new Vector(-line.b * half, line.a * half);

            // shift runs along the line; flipping it upward makes foot + shift the upper point,
            // (0.6, 0.8) in that example.
            if (shift.y < 0)
                shift = new Vector(0, 0) - shift;

            return new Vector[] { foot + shift, foot - shift };
        }

        public static Vector[] Intersect(Circle circle, Line line)
        {
            return Intersect(line, circle);
        }

        /// <summary>
        /// пересекает первую окружность с радикальной осью обеих
        /// </summary>
        public static Vector[] Intersect(Circle circle1, Circle circle2)
        {
            // Subtracting one circle's equation from the other's leaves this line. For the unit
            // circle and the circle at (1, 0) with r = 1 it is 2x - 1 = 0, which meets the first
            // circle at (0.5, ±√0.75).
            Line radicalAxis = new Line(2 * (circle2.x - circle1.x), 2 * (circle2.y - circle1.y),
                DrawerEvklid.GetRadius(new Vector(0, 0), circle1.Center) - circle1.r * circle1.r - DrawerEvklid.GetRadius(new Vector(0, 0), circle2.Center) + circle2.r * circle2.r);

            return Intersect(radicalAxis, circle1);
        }
    }
}
