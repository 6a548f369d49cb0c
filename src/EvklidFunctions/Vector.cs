/*
 * A plane vector of doubles with addition, subtraction and division by a number. Formatting writes
 * (x; y) with both coordinates in the given format, as the tests' failure messages use.
 */
using System;

namespace EvklidFunctions
{
    public struct Vector : IFormattable
    {
        public double x, y;

        public Vector(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.x + b.x, a.y + b.y);
        }

        public static Vector operator -(Vector a, Vector b)
        {
            return new Vector(a.x - b.x, a.y - b.y);
        }

        public static Vector operator /(Vector a, double number)
        {
            return new Vector(a.x / number, a.y / number);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return $"({x.ToString(format, formatProvider)}; {y.ToString(format, formatProvider)})";
        }
    }
}
