/*
 * Checks conversions between printer dots, millimetres and inches, tolerant double comparison,
 * point equality for hashing, and the geometry of a curved label arc, each against fixed worked
 * numbers.
 */
using System;
using System.Linq;
using System.Windows;
using PrintEngine.Common.Comparers;
using PrintEngine.Common.Extensions;
using PrintEngine.Common.Utilities;
using Xunit;

// Point, Rect and Size come from WindowsBase, which Mono ships; Thickness (PresentationFramework) is not used here.
public class ConversionTests
{
    [Fact]
    public void DefaultsConvertAtPrinterDpiAndPrecision()
    {
        // At the default resolution 300 dots make one inch, which is 25.4 mm; the trailing 10 is
        // the number of decimal places compared.
        Assert.Equal(25.4, 300.0.DotsToMM(), 10);
        Assert.Equal(300.0, 1.0.InchesToDots());
        // 150 dots at 300 per inch give 0.5 inch. The expected text comes from 0.5.ToString(), so
        // it follows the current culture's decimal separator.
        Assert.Equal(0.5.ToString(), 150.0.DotsToInchesString());
        // Values 0.003 apart count as equal under the default tolerance, while 1.01 against 1.001
        // (0.009 apart) compares as greater.
        Assert.True(DoubleExtensions.IsEqual(1.004, 1.001));
        Assert.Equal(1, DoubleExtensions.CompareTo(1.01, 1.001));
        Assert.Equal(2500, 0.25.PartDimensionInTenThousandths());
        Assert.Equal(0.25, 2500.PartDimensionInInches());
    }

    [Fact]
    public void PointRectAndSizeConvertEachAxisAtItsOwnDpi()
    {
        // Each axis uses its own resolution: x 300/300 = 1, y 300/150 = 2, width 600/300 = 2,
        // height 150/150 = 1.
        Assert.Equal(new Rect(1, 2, 2, 1), new Rect(300, 300, 600, 150).DotsToInches(300, 150));
        Assert.Equal(new Point(300, 600), new Point(25.4, 50.8).MMToDots().Round(6));
        Assert.Equal(new Size(600, 150), new Size(2, 0.5).InchesToDots());
    }

    [Fact]
    public void PointComparerHashesEqualPointsAlike()
    {
        var comparer = new PointComparer();
        var a = new Point(0.49999, 0);
        var b = new Point(0.50001, 0);

        Assert.True(comparer.Equals(a, b));
        // Distinct groups items by hash code before it calls Equals, so two points that compare
        // equal must also hash alike to collapse to one.
        Assert.Single(new[] { a, b }.Distinct(comparer));
        Assert.False(comparer.Equals(a, new Point(0.5002, 0)));
    }

    [Fact]
    public void MagnehelicRadiusFitsTheLabelArc()
    {
        double width = 2, height = 0.3, thickness = 0.05;
        double radius = GeometryUtility.GetMagnehelicOuterRadius(0, 0, width, height, thickness);
        double halfAngle = Math.Asin(width / 2 / radius);

        // The outer arc spans the width, and the arc with its thickness spans the height.
        Assert.Equal(height, radius - (radius - thickness) * Math.Cos(halfAngle), 9);
        Assert.Equal(thickness * Math.Cos(halfAngle), GeometryUtility.GetCurvatureHeightInfelicity(width, height, thickness), 6);
        // Taller than half the width: a half circle.
        Assert.Equal(1.0, GeometryUtility.GetMagnehelicOuterRadius(0, 0, width, 1.5, thickness));
        // For a width of 2, a rise of 1/√3 gives a 60° half angle (radius 2/√3, with r − r·cos60°
        // = 1/√3), so the value is 0.2·cos60° = 0.1.
        Assert.Equal(0.1, GeometryUtility.GetCurvatureHeightInfelicityByUserHeight(2, 1 / Math.Sqrt(3), 0.2), 9);
    }
}
