/*
 * Side-by-side arithmetic on Thickness values and quarter-turn remapping of their sides; every
 * method builds a new Thickness.
 */
namespace PrintEngine.Common.Extensions
{
    using System.Windows;

    public static class ThicknessExtensions
    {
        public static Thickness Expand(this Thickness thickness, Thickness addThickness)
        {
            // Adds side by side, so Thickness(1) expanded by Thickness(2) gives 3 on each side.
            return new Thickness
            {
                Left = thickness.Left + addThickness.Left, 
                Top = thickness.Top + addThickness.Top, 
                Right = thickness.Right + addThickness.Right, 
                Bottom = thickness.Bottom + addThickness.Bottom
            };
        }

        public static Thickness Multiply(this Thickness first, Thickness second)
        {
            return new Thickness
            {
                Left = first.Left * second.Left,
                Right = first.Right * second.Right,
                Top = first.Top * second.Top,
                Bottom = first.Bottom * second.Bottom
            };
        }

        public static Thickness RotateMinus90(this Thickness thickness)
        {
            // Each side takes its clockwise neighbour's value: (Left 1, Top 2, Right 3, Bottom 4)
            // becomes (2, 3, 4, 1); Rotate90 undoes this.
            return new Thickness { Right = thickness.Bottom, Top = thickness.Right, Left = thickness.Top, Bottom = thickness.Left };
        }

        public static Thickness Rotate90(this Thickness thickness)
        {
            // Each side takes its counter-clockwise neighbour's value: (1, 2, 3, 4) becomes (4, 1,
            // 2, 3).
            return new Thickness { Left = thickness.Bottom, Top = thickness.Left, Right = thickness.Top, Bottom = thickness.Right };
        }
    }
}
