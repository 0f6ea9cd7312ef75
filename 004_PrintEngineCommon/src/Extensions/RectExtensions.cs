/*
 * Rect helpers for rounding, rounded containment tests, growing by a Thickness, unit conversion,
 * position comparison and centre lines. Conversions mirror PointExtensions: X and Width are scaled
 * with the horizontal dpi, Y and Height with the vertical, and the shorter overloads forward to
 * the two-dpi form. Rect is a struct, so every method works on a copy and leaves the caller's
 * value unchanged.
 */
namespace PrintEngine.Common.Extensions
{
    using System;
    using System.Windows;

    public static class RectExtensions
    {
        public static Rect Round(this Rect rect, int decimals)
        {
            // Rounds Left, Top, Width and Height separately, so the rounded Right can differ from
            // the rounded original Right: Left 0.4 and Width 0.4 at 0 decimals give Right 0,
            // though the original Right of 0.8 rounds to 1.
            return new Rect(Math.Round(rect.Left, decimals), Math.Round(rect.Top, decimals), Math.Round(rect.Width, decimals), Math.Round(rect.Height, decimals));
        }

        public static bool ContainsWithRound(this Rect rect1, Rect rect2, int decimals)
        {
            // Compares rounded edges inclusively, so overhangs below the chosen precision are
            // ignored: at 2 decimals, an inner Right of 1.001 against an outer Right of 0.999 both
            // round to 1.00 and count as contained.
            return rect1.Left.Round(decimals) <= rect2.Left.Round(decimals)
                   && rect1.Top.Round(decimals) <= rect2.Top.Round(decimals)
                   && rect1.Right.Round(decimals) >= rect2.Right.Round(decimals)
                   && rect1.Bottom.Round(decimals) >= rect2.Bottom.Round(decimals);
        }

        public static bool ContainsWithRound(this Rect rect, Point point, int decimals)
        {
            // Same rounded, inclusive test for a point, so a point lying on an edge is inside.
            return rect.Left.Round(decimals) <= point.X.Round(decimals) &&
                   rect.Top.Round(decimals) <= point.Y.Round(decimals) &&
                   rect.Right.Round(decimals) >= point.X.Round(decimals) &&
                   rect.Bottom.Round(decimals) >= point.Y.Round(decimals);
        }

        public static Rect Expand(this Rect rect, Thickness size)
        {
            // Keeps the origin and adds both horizontal and both vertical sides to the size, so
            // the rect grows only right and down: (10,10,100,50) with Thickness 5 becomes
            // (10,10,110,60). A negative size makes the setters throw ArgumentException, and on
            // Rect.Empty they throw InvalidOperationException.
            var expandedRect = rect;

            expandedRect.X = rect.X;
            expandedRect.Y = rect.Y;
            expandedRect.Width = expandedRect.Width + size.Left + size.Right;
            expandedRect.Height = expandedRect.Height + size.Top + size.Bottom;

            return expandedRect;
        }

        public static Rect ExpandCentered(this Rect rect, Thickness size)
        {
            // Moves the origin left and up by Left and Top, then adds both sides to the size, so
            // the rect grows on every side: (10,10,100,50) with Thickness 5 becomes (5,5,110,60).
            var expandedRect = new Rect();

            expandedRect.X = rect.X - size.Left;
            expandedRect.Y = rect.Y - size.Top;
            expandedRect.Width = rect.Width + size.Right + size.Left;
            expandedRect.Height = rect.Height + size.Bottom + size.Top;

            return expandedRect;
        }

        public static Rect ExpandCentered(this Rect rect, double size)
        {
            // Thickness(size) uses the same value for all four sides.
            return rect.ExpandCentered(new Thickness(size));
        }

        // Convert rect from DPI-dependent units to DPI-independent unit - inch
        public static Rect DotsToInches(this Rect rc)
        {
            return DotsToInches(rc, UnitConvert.DefaultDpi);
        }

        public static Rect DotsToInches(this Rect rc, double dpi)
        {
            return DotsToInches(rc, dpi, dpi);
        }

        public static Rect DotsToInches(this Rect rc, double horizontalDpi, double verticalDpi)
        {
            // A negative dpi would produce a negative Width or Height, which Rect rejects with
            // ArgumentException.
            return new Rect
            {
                Y = rc.Y.DotsToInches(verticalDpi),
                X = rc.X.DotsToInches(horizontalDpi),
                Height = rc.Height.DotsToInches(verticalDpi),
                Width = rc.Width.DotsToInches(horizontalDpi)
            };
        }

        // Convert rect from DPI-dependent units to DPI-independent unit - mm
        public static Rect DotsToMM(this Rect rc)
        {
            return DotsToMM(rc, UnitConvert.DefaultDpi);
        }

        public static Rect DotsToMM(this Rect rc, double dpi)
        {
            return DotsToMM(rc, dpi, dpi);
        }

        public static Rect DotsToMM(this Rect rc, double horizontalDpi, double verticalDpi)
        {
            return new Rect
            {
                Y = rc.Y.DotsToMM(verticalDpi),
                X = rc.X.DotsToMM(horizontalDpi),
                Height = rc.Height.DotsToMM(verticalDpi),
                Width = rc.Width.DotsToMM(horizontalDpi)
            };
        }

        // Convert rect from DPI-independent units to DPI-dependent unit - inch
        public static Rect InchesToDots(this Rect rc)
        {
            return InchesToDots(rc, UnitConvert.DefaultDpi);
        }

        public static Rect InchesToDots(this Rect rc, double dpi)
        {
            return InchesToDots(rc, dpi, dpi);
        }

        public static Rect InchesToDots(this Rect rc, double horizontalDpi, double verticalDpi)
        {
            return new Rect
            {
                Y = rc.Y.InchesToDots(verticalDpi),
                X = rc.X.InchesToDots(horizontalDpi),
                Height = rc.Height.InchesToDots(verticalDpi),
                Width = rc.Width.InchesToDots(horizontalDpi)
            };
        }

        // Convert rect from DPI-independent units to DPI-dependent unit - mm
        public static Rect MMToDots(this Rect rc)
        {
            return MMToDots(rc, UnitConvert.DefaultDpi);
        }

        public static Rect MMToDots(this Rect rc, double dpi)
        {
            return MMToDots(rc, dpi, dpi);
        }

        public static Rect MMToDots(this Rect rc, double horizontalDpi, double verticalDpi)
        {
            return new Rect
            {
                Y = rc.Y.MMToDots(verticalDpi),
                X = rc.X.MMToDots(horizontalDpi),
                Height = rc.Height.MMToDots(verticalDpi),
                Width = rc.Width.MMToDots(horizontalDpi)
            };
        }

        public static Rect InchesToLogicalUnits(this Rect rc)
        {
            // Scales all four values by 96 per inch; no dpi is involved because the input is
            // already in inches.
            return new Rect { Y = rc.Y.InchesToLogicalUnits(), X = rc.X.InchesToLogicalUnits(), Height = rc.Height.InchesToLogicalUnits(), Width = rc.Width.InchesToLogicalUnits() };
        }

        public static bool IsNaN(this Rect rect)
        {
            // Rect.Empty holds infinities, not NaN, so it is not reported here.
            return double.IsNaN(rect.Left) || double.IsNaN(rect.Top) || double.IsNaN(rect.Width) || double.IsNaN(rect.Height);
        }

        public static bool IsLeft(this Rect rect, Rect rect2)
        {
            bool result = false;

            // Strict comparison of left edges without tolerance: equal Left values make IsLeft
            // false in both directions.
            if (rect.Left < rect2.Left)
            {
                result = true;
            }

            return result;
        }

        public static bool IsAbove(this Rect rect, Rect rect2)
        {
            bool result = false;

            // A smaller Top counts as above, matching coordinates where Y grows downward; equal
            // tops give false.
            if (rect.Top < rect2.Top)
            {
                result = true;
            }

            return result;
        }

        public static double MiddleY(this Rect rect)
        {
            // Top plus half the height: Top 10 and Height 50 give 35.
            return (rect.Height / 2) + rect.Top;
        }

        public static double MiddleX(this Rect rect)
        {
            return (rect.Width / 2) + rect.Left;
        }
    }
}
