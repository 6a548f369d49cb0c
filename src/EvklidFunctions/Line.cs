/*
 * A line in normal form. Every constructor divides by the length of (a, b), so a·x + b·y + c is
 * the signed distance of a point from the line.
 */
using System;

namespace EvklidFunctions
{
    /// <summary>
    /// прямая a·x + b·y + c = 0, где (a, b) единичной длины
    /// </summary>
    public class Line
    {
        /// <summary>
        /// The line y = 0.
        /// </summary>
        public static readonly Line Base = new Line(0, 1, 0);

        public double a, b, c;

        public Line(double a, double b, double c)
        {
            double size = Math.Sqrt(a * a + b * b);
            this.a = a / size;
            this.b = b / size;
            this.c = c / size;
        }

        /// <summary>
        /// a, b and c are chosen so that both points satisfy the equation.
        /// </summary>
        public Line(Vector point1, Vector point2) : this(point1.y - point2.y, point2.x - point1.x, point1.x * point2.y - point2.x * point1.y)
        {
        }

        public Line GetPerpendicular(Vector point)
        {
            // The normal turned a quarter, with c chosen so that point lies on the new line.
            return new Line(b, -a, a * point.y - b * point.x);
        }

        public Line GetParalelLine(Vector point)
        {
            // The same normal, with c chosen so that point lies on the new line.
            return new Line(a, b, -a * point.x - b * point.y);
        }

        public Line[] GetBisectors(Line other)
        {
            // Points at equal distance from both lines satisfy one of the two equations, the
            // difference or the sum of the two normal forms.
            return new Line[] { new Line(a - other.a, b - other.b, c - other.c), new Line(a + other.a, b + other.b, c + other.c) };
        }

        public override string ToString()
        {
            return $"{a:0.0000}x + {b:0.0000}y + {c:0.0000} = 0";
        }
    }
}
