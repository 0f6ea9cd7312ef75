using System;

namespace PrintEngine.Common.Utilities
{
    public static class GeometryUtility
    {
        /// <summary>
        /// top and left are not used. The height is measured from the bottom-centre of the label,
        /// (width/2, height).
        /// </summary>
        public static double GetMagnehelicOuterRadius(double top, double left, double width, double height, double thickness)
        {
            double xC = width / 2;
            double yC = height;

            double r = thickness;
            double r2 = r * r;

            double a = -2 * xC * r;
            double b = xC * xC + yC * yC - r * r;
            double c = 2 * xC * r - 2 * xC * yC;

            // Closed-form (Cardano-style) root of a cubic in the reciprocal of the radius. q is
            // NaN when the discriminant is negative.
            double p = 2 * Math.Pow(a, 3) - 9 * r2 * a * b + 27 * r2 * r2 * c;

            double q = Math.Sqrt(p * p - 4 * Math.Pow(a * a - 3 * r2 * b, 3));

            double wI;
            // Math.Pow returns NaN for a negative base, so the cube root of a negative value is
            // taken as -cbrt(|x|).
            if (p - q > 0)
            {
                wI = Math.Pow((p - q) / 2, 1.0 / (double)3);
            }
            else
            {
                wI = -Math.Pow((q - p) / 2, 1.0 / (double)3);
            }

            double xI = -a / (3 * r2) - 1.0 / (3 * r2) * Math.Pow((p + q) / 2, 1.0 / (double)3) - 1.0 / (3 * r2) * wI;
            double outerRadius = xC / xI;

            // When the label is taller than half its width, the radius is clamped to a half-circle
            // of radius width/2.
            if (height > width / 2)
            {
                outerRadius = width / 2;
            }

            return outerRadius;

        }

        public static double GetMagnehelicEndDegree(double outerRadius, double width)
        {
            // Rounding to 6 places keeps a ratio like 1.0000000002 from making Acos return NaN.
            // Example: radius = width/2 gives Acos(1) = 0.
            return Math.Acos(Math.Round(2 * (width / 2) / (2 * outerRadius), 6));
        }

        public static double GetMagnehelicStartDegree(double outerRadius, double width)
        {
            // Mirrors the end angle about the vertical axis. An end angle of 0 gives a start angle
            // of PI.
            return Math.PI - GetMagnehelicEndDegree(outerRadius, width);
        }

        /// <summary>
        /// A Magnehelic Label's Stock size is deduced by the Magnehelic label's width and height.
        /// But sometimes we want to use Magnehelic Label's width and start angle to deduce its height.
        /// We should notice that, this method is not intended to produce an 'exact' value.
        /// So this method's result may have small infelicity comparing to the reality, generally, smaller than 1e-4 percision.
        /// That should be acceptable, because we always use Stock's height and width to deduce some information about Stock type magnehelic label, not the User's, User's just for display.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="userHeight"></param>
        /// <returns></returns>
        public static double GetMagnehelicStartAngleByUserHeight(double width, double userHeight)
        {
            // Example: width 2 and userHeight 1 give PI - 2*atan(1) = PI/2. A userHeight of 0
            // gives atan(infinity), so the result is 0.
            return Math.PI - 2 * Math.Atan(width / 2 / userHeight);
        }

        /// <summary>
        /// This method is based on measured data.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="userHeight"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static double GetCurvatureHeightInfelicityByUserHeight(double width, double userHeight, double thickness)
        {
            double startAngle = GetMagnehelicStartAngleByUserHeight(width, userHeight);
            double resultInfelicity = thickness * Math.Sin(Math.PI / 2 - startAngle);
            // NaN from the geometry, for example a degenerate size, is reported as 0 rather than
            // passed on.
            if (!double.IsNaN(resultInfelicity))
            {
                return resultInfelicity;
            }
            return 0d;
        }

        /// <summary>
        /// This method is based on measured data.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static double GetCurvatureHeightInfelicity(double width, double height, double thickness)
        {
            // Zero is passed for top and left because the radius calculation does not use them.
            double endDegree = GetMagnehelicEndDegree(GetMagnehelicOuterRadius(0f,0, width, height, thickness), width);
            double resultInfelicity = thickness * Math.Sin(endDegree);
            if (!double.IsNaN(resultInfelicity))
            {
                return resultInfelicity;
            }
            return 0d;
        }
    }
}
