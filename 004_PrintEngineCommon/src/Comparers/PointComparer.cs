namespace PrintEngine.Common.Comparers
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using PrintEngine.Common.Extensions;

    /// <summary>
    /// Points are equal when each coordinate is within DoubleAccuracy.
    /// </summary>
    public class PointComparer : IEqualityComparer<Point>
    {
        public bool Equals(Point x, Point y)
        {
            return x.X.IsEqualTo(y.X) && x.Y.IsEqualTo(y.Y);
        }

        public int GetHashCode(Point obj)
        {
            // Equality has a tolerance, so two equal points can fall either side of any rounding
            // step; only a constant hash gives every pair of equal points the same hash.
            return 0;
        }
    }
}
