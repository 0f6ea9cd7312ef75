/*
 * Point versions of the DoubleExtensions unit conversions, plus rounding and rotation. Each
 * conversion family chains down: the no-dpi form uses UnitConvert.DefaultDpi, a single dpi is used
 * for both axes, and the two-dpi form converts X with the horizontal dpi and Y with the vertical
 * dpi.
 */
namespace PrintEngine.Common.Extensions
{
    using System;
    using System.Windows;

    public static class PointExtensions
    {
        public static Point Round(this Point point, int decimals)
        {
            // Math.Round rounds ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return new Point(Math.Round(point.X, decimals), Math.Round(point.Y, decimals));
        }
        
        // Convert point from DPI-dependent units to DPI-independent unit - inch
        public static Point DotsToInches(this Point pt)
        {
            return DotsToInches(pt, UnitConvert.DefaultDpi);
        }

        public static Point DotsToInches(this Point pt, double dpi)
        {
            return DotsToInches(pt, dpi, dpi);
        }

        public static Point DotsToInches(this Point pt, double horizontalDpi, double verticalDpi)
        {
            // X takes the horizontal dpi and Y the vertical; swapping them only matters when the
            // two differ.
            return new Point { Y = pt.Y.DotsToInches(verticalDpi), X = pt.X.DotsToInches(horizontalDpi) };
        }

        // Convert point from DPI-dependent units to DPI-independent unit - mm
        public static Point DotsToMM(this Point pt)
        {
            return DotsToMM(pt, UnitConvert.DefaultDpi);
        }

        public static Point DotsToMM(this Point pt, double dpi)
        {
            return DotsToMM(pt, dpi, dpi);
        }

        public static Point DotsToMM(this Point pt, double horizontalDpi, double verticalDpi)
        {
            return new Point { Y = pt.Y.DotsToMM(verticalDpi), X = pt.X.DotsToMM(horizontalDpi) };
        }

        // Convert point from DPI-independent units to DPI-dependent unit - inch
        public static Point InchesToDots(this Point pt)
        {
            return InchesToDots(pt, UnitConvert.DefaultDpi);
        }

        public static Point InchesToDots(this Point pt, double dpi)
        {
            return InchesToDots(pt, dpi, dpi);
        }

        public static Point InchesToDots(this Point pt, double horizontalDpi, double verticalDpi)
        {
            // Resulting dots are not rounded, so they may be fractional.
            return new Point { Y = pt.Y.InchesToDots(verticalDpi), X = pt.X.InchesToDots(horizontalDpi) };
        }

        // Convert point from DPI-independent units to DPI-dependent unit - mm
        public static Point MMToDots(this Point pt)
        {
            return MMToDots(pt, UnitConvert.DefaultDpi);
        }

        public static Point MMToDots(this Point pt, double dpi)
        {
            return MMToDots(pt, dpi, dpi);
        }

        public static Point MMToDots(this Point pt, double horizontalDpi, double verticalDpi)
        {
            return new Point { Y = pt.Y.MMToDots(verticalDpi), X = pt.X.MMToDots(horizontalDpi) };
        }

        public static Point RotatePoint(this Point pointToRotate, Point centerPoint, double angleInDegrees)
        {
            // Translates to the centre, applies the 2D rotation matrix and translates back;
            // positive angles turn from +X toward +Y, which looks clockwise when Y grows downward.
            // Example: (1,0) rotated about (0,0) by 90 gives (about 6e-17, 1), since cos of π/2 is
            // not exactly zero in doubles.
            double angleInRadians = angleInDegrees * (Math.PI / 180);
            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);

            return new Point
            {
                X = (cosTheta * (pointToRotate.X - centerPoint.X) - sinTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.X),
                Y = (sinTheta * (pointToRotate.X - centerPoint.X) + cosTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.Y)
            };
        }
    }
}
