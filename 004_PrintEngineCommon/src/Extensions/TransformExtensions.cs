/*
 * Replaces each list element with its transformed point; Point is a struct, so the result must be
 * written back by index.
 */
namespace PrintEngine.Common.Extensions
{
    using System.Windows;
    using System.Windows.Media;

    public static class TransformExtensions
    {
        public static void TransformPoints(this Transform transform, System.Collections.Generic.IList<Point> pts)
        {
            for (int i = 0; i < pts.Count; i++)
            {
                pts[i] = transform.Transform(pts[i]);
            }
        }
    }
}
