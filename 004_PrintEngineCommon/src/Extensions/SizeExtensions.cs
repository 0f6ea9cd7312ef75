/*
 * Size versions of the dots and inches conversions; the no-dpi and one-dpi overloads forward to
 * the form that scales Width by the horizontal dpi and Height by the vertical dpi.
 */
namespace PrintEngine.Common.Extensions
{
    using System.Windows;

    public static class SizeExtensions
    {
        public static Size DotsToInches(this Size size)
        {
            return DotsToInches(size, UnitConvert.DefaultDpi);
        }

        public static Size DotsToInches(this Size size, double dpi)
        {
            return DotsToInches(size, dpi, dpi);
        }

        public static Size DotsToInches(this Size size, double horizontalDpi, double verticalDpi)
        {
            // Size rejects negative values, so a negative dpi makes the setters throw
            // ArgumentException; a zero dpi gives infinity or NaN instead.
            return new Size
            {
                Height = size.Height.DotsToInches(verticalDpi),
                Width = size.Width.DotsToInches(horizontalDpi)
            };
        }

        public static Size InchesToDots(this Size size)
        {
            return InchesToDots(size, UnitConvert.DefaultDpi);
        }

        public static Size InchesToDots(this Size size, double dpi)
        {
            return InchesToDots(size, dpi, dpi);
        }

        public static Size InchesToDots(this Size size, double horizontalDpi, double verticalDpi)
        {
            return new Size
            {
                Height = size.Height.InchesToDots(verticalDpi),
                Width = size.Width.InchesToDots(horizontalDpi)
            };
        }
    }
}
