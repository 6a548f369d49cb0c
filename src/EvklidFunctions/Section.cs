/*
 * A line through two points that also keeps them, so that Size can give their Euclidean distance.
 */
using System;

namespace EvklidFunctions
{
    public class Section : Line
    {
        readonly Vector start, end;

        public Section(Vector start, Vector end) : base(start, end)
        {
            this.start = start;
            this.end = end;
        }

        public double Size()
        {
            return Math.Sqrt(DrawerEvklid.GetRadius(start, end));
        }
    }
}
