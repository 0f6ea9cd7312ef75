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
            // The hash is |X - Y| rounded, so any two equal points must produce the same hash.
            // Convert.ToInt32 throws when |X - Y| exceeds the int range.
            return Convert.ToInt32(Math.Sqrt((obj.X - obj.Y) * (obj.X - obj.Y)));
        }
    }
}
