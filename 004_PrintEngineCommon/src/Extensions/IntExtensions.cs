/*
 * Integer counterparts of the double range checks, exact with no tolerance, plus a part-dimension
 * conversion and a repeat helper.
 */
namespace PrintEngine.Common.Extensions
{
    using System;

    public static class IntExtensions
    {
        public static bool IsInRange(this int value, int min, int max)
        {
            return min <= value && value <= max;
        }

        public static bool IsInRangeStrictBoth(this int value, int min, int max)
        {
            return min < value && value < max;
        }

        public static bool IsInRangeStrictUpper(this int value, int min, int max)
        {
            return min <= value && value < max;
        }

        public static bool IsInRangeStrictLow(this int value, int min, int max)
        {
            return min < value && value <= max;
        }

        public static double PartDimensionInInches(this int value)
        {
            // Inverse of DoubleExtensions.PartDimensionInTenThousandths; dividing as a double
            // keeps the fraction.
            return Convert.ToDouble(value) / UnitConvert.DefaultPartDimension;
        }

        public static void Times(this int repeatCount, Action<int> action)
        {
            // Counts from 1, not 0: 3.Times(a) calls a(1), a(2), a(3); a zero or negative count
            // calls nothing.
            for (int i = 1; i <= repeatCount; i++)
            {
                action.Invoke(i);
            }
        }
    }
}
