/*
 * Double helpers for converting between printer dots, inches, millimetres, 96-per-inch logical
 * units and points, for tolerant comparison and for angle normalisation. Overloads without a dpi
 * forward to the dpi form with UnitConvert.DefaultDpi. Two equality notions coexist: IsEqualTo
 * allows an absolute difference below DoubleAccuracy and backs every IsInRange variant. CompareTo
 * and IsEqual instead round both values to a decimal precision first, so the two notions can
 * disagree.
 */
namespace PrintEngine.Common.Extensions
{
    using System;

    public static class DoubleExtensions
    {
        private const double DoubleAccuracy = 0.0001;

        public static double Round(this double value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        public static double Square(this double value)
        {
            return value * value;
        }

        // Convert DPI-dependent units to DPI-independent unit - inch
        public static double DotsToInches(this double dots)
        {
            return DotsToInches(dots, UnitConvert.DefaultDpi);
        }

        public static double DotsToInches(this double dots, double dpi)
        {
            return dots / dpi;
        }

        // Convert DPI-dependent units to DPI-independent unit - mm
        public static double DotsToMM(this double dots)
        {
            return DotsToMM(dots, UnitConvert.DefaultDpi);
        }

        public static double DotsToMM(this double dots, double dpi)
        {
            // Example: 150 dots at 300 dpi is 0.5 inch, or 12.7 mm; a zero dpi gives infinity or
            // NaN rather than an exception.
            return (dots / dpi) * 25.4;
        }

        // Convert DPI-independent units to DPI-dependent unit - inch
        public static double InchesToDots(this double inches)
        {
            return InchesToDots(inches, UnitConvert.DefaultDpi);
        }

        public static double InchesToDots(this double inches, double dpi)
        {
            return inches * dpi;
        }

        // Convert DPI-independent units to DPI-dependent unit - mm
        public static double MMToDots(this double mm)
        {
            return MMToDots(mm, UnitConvert.DefaultDpi);
        }

        public static double MMToDots(this double mm, double dpi)
        {
            // Inverse of DotsToMM: 12.7 mm at 300 dpi gives 150 dots, not rounded to whole dots.
            return (mm / 25.4) * dpi;
        }

        // Convert DPI-dependent units to DPI-independent unit - inch (string)
        public static string DotsToInchesString(this double value)
        {
            return DotsToInchesString(value, UnitConvert.DefaultDpi, UnitConvert.DefaultPrecision);
        }

        public static string DotsToInchesString(this double value, double dpi, int precision)
        {
            // Rounds after converting; ToString uses the current culture, so the decimal separator
            // follows the machine settings.
            return Math.Round(DotsToInches(value, dpi), precision).ToString();
        }

        // Convert DPI-dependent units to DPI-independent unit - mm (string)
        public static string DotsToMMString(this double value)
        {
            return DotsToMMString(value, UnitConvert.DefaultDpi, UnitConvert.DefaultPrecision);
        }

        public static string DotsToMMString(this double value, double dpi, int precision)
        {
            return Math.Round(DotsToMM(value, dpi), precision).ToString();
        }

        // Convert between Inches and Millimetres
        public static double InchesToMM(this double inches)
        {
            return inches * 25.4;
        }

        public static double MMToInches(this double mm)
        {
            return mm / 25.4;
        }

        public static double InchesToLogicalUnits(this double inches)
        {
            return inches * 96.0; // unit logical
        }

        public static double DotsToLogicalUnits(this double dots, double dpi)
        {
            // Goes through inches: 300 dots at 300 dpi is 1 inch, or 96 logical units.
            return InchesToLogicalUnits(DotsToInches(dots, dpi));
        }

        public static double ParseDotsFromStringInches(string value)
        {
            // Parses with the current culture and the default dpi; null throws
            // ArgumentNullException and malformed text throws FormatException.
            return InchesToDots(double.Parse(value));
        }

        public static double ParseDotsFromStringMM(string value)
        {
            return MMToDots(double.Parse(value));
        }

        public static int CompareTo(this double value1, double value2)
        {
            return CompareTo(value1, value2, UnitConvert.DefaultPrecision);
        }

        public static int CompareTo(this double value1, double value2, int precision)
        {
            // Scales both values by 10 to the power of precision and rounds with Math.Round's
            // ties-to-even rule: at precision 2, 1.234 and 1.236 become 123 and 124, giving -1.
            // Values only 0.0002 apart, such as 1.2349 and 1.2351, still compare unequal because
            // they straddle a rounding boundary.
            double v1 = Math.Round(value1 * Math.Pow(10, precision));
            double v2 = Math.Round(value2 * Math.Pow(10, precision));

            if (v1 < v2)
            {
                return -1;
            }

            if (v1 > v2)
            {
                return 1;
            }

            return 0;
        }

        public static bool IsEqual(double value1, double value2)
        {
            return IsEqual(value1, value2, UnitConvert.DefaultPrecision);
        }

        public static bool IsEqual(double value1, double value2, int precision)
        {
            return CompareTo(value1, value2, precision) == 0;
        }

        public static double DegreesToRadians(this double degrees)
        {
            return degrees * (Math.PI / 180.0);
        }

        public static double RadiansToDegrees(this double radians)
        {
            return radians * (180.0 / Math.PI);
        }

        public static double RadiansToDegrees360(this double radians)
        {
            // The % operator keeps the input's sign, so -π/2 gives -90; NormalizeDegrees gives a 0
            // to 360 result instead.
            return (radians * (180 / Math.PI)) % 360;
        }

        private static double NormalizePeriodicValue(double value, double period)
        {
            // A remainder with the sign of value is shifted up by one period: -30 with period 360
            // becomes 330, and 720 becomes 0.
            value = value % period;
            return value < 0.0 ? value + period : value;
        }

        public static double NormalizeDegrees(this double degrees)
        {
            return NormalizePeriodicValue(degrees, 360.0);
        }

        public static double NormalizeRadians(this double radians)
        {
            return NormalizePeriodicValue(radians, 2.0 * Math.PI);
        }

        public static double DotsToPoints(this double dots)
        {
            // Converts at 72 points per 96 units and rounds to the nearest half point by doubling,
            // rounding and halving; 11 dots give 8.25, doubled 16.5, which ties to even as 16, so
            // the result is 8.
            return Math.Round(((dots * 72.0) / 96.0) * 2.0, 0) / 2.0;
        }

        public static double PointsToDots(this double points)
        {
            // Not rounded, so a round trip through DotsToPoints can change the value.
            return (points * 96.0) / 72.0;
        }

        public static bool IsInRange(this double value, double min, double max)
        {
            // Inclusive at both ends with tolerance: a value less than DoubleAccuracy outside min
            // or max still counts as inside.
            return (min < value || IsEqualTo(value, min)) && (IsEqualTo(value, max) || value < max);
        }

        public static bool IsInRangeStrictBoth(this double value, double min, double max)
        {
            // Excludes both ends together with anything within DoubleAccuracy of them; the
            // StrictLow and StrictUpper variants do this at one end only.
            return min < value && !IsEqualTo(value, min) && !IsEqualTo(value, max) && value < max;
        }

        public static bool IsInRangeStrictLow(this double value, double min, double max)
        {
            return min < value && !IsEqualTo(value, min) && (IsEqualTo(value, max) || value < max);
        }

        public static bool IsInRangeStrictUpper(this double value, double min, double max)
        {
            return (min < value || IsEqualTo(value, min)) && !IsEqualTo(value, max) && value < max;
        }

        public static bool IsEqualTo(this double value, double value2)
        {
            // NaN never passes this test, not even against another NaN.
            return Math.Abs(value - value2) < DoubleAccuracy;
        }

        public static int PartDimensionInTenThousandths(this double value)
        {
            // Convert.ToInt32 rounds the scaled value to the nearest integer, ties to even, and
            // throws OverflowException for NaN or results outside the int range.
            return Convert.ToInt32(value * UnitConvert.DefaultPartDimension);
        }

        public static double? DecimalNullableToDoubleNullable(this decimal? value)
        {
            return value.HasValue ? Convert.ToDouble(value) : (double?)null;
        }

        public static decimal? DoubleNullableToDecimalNullable(this double? value)
        {
            // Convert.ToDecimal throws OverflowException for NaN, infinities or magnitudes beyond
            // the decimal range.
            return value.HasValue ? Convert.ToDecimal(value) : (decimal?)null;
        }
    }
}
