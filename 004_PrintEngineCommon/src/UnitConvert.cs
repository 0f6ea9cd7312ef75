namespace PrintEngine.Common
{
    /// <summary>
    /// Defaults for the unit extensions when the caller gives no dpi or precision.
    /// </summary>
    public static class UnitConvert
    {
        /// <summary>
        /// Printer dots per inch, so 300 dots are one inch.
        /// </summary>
        public const double DefaultDpi = 300.0;

        /// <summary>
        /// Decimal places kept by the string conversions and the double comparisons.
        /// </summary>
        public const int DefaultPrecision = 2;

        /// <summary>
        /// Part dimensions are stored as whole ten-thousandths of an inch.
        /// </summary>
        public const double DefaultPartDimension = 10000.0;
    }
}
