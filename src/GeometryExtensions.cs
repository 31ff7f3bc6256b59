using RaldeLix.Common;

namespace RaldeLix;

public static class GeometryExtensions
{
    /// <summary>
    /// Determine if a geometry contains a x coordinate.
    /// </summary>
    /// <param name="geometry"></param>
    /// <param name="xValue"></param>
    /// <returns>true if a geometry contains a x coordinate; otherwise, false</returns>
    public static bool GeometryContainX(this ITsGeometry geometry, double xValue)
    {
        // Geometries that cannot be discretized are never reported as containing the value;
        // otherwise the test is against the X range of the discretized nodes, bounds included.
        if (geometry is IDiscretizable discretizableGeometry)
        {
            var discretizedGeometry = discretizableGeometry.Discretize();

            // The bounds start inverted so the first node sets both. With no nodes min stays above
            // max and the result is false.
            double min = double.MaxValue;
            double max = double.MinValue;

            //Recherche min et max du géométrie                        
            for (int i = 0; i < discretizedGeometry.NodeCount; ++i)
            {
                if (discretizedGeometry.GetX(i) < min)
                {
                    min = discretizedGeometry.GetX(i);
                }

                if (discretizedGeometry.GetX(i) > max)
                {
                    max = discretizedGeometry.GetX(i);
                }
            }

            return xValue >= min && xValue <= max;
        }
        return false;
    }

    /// <summary>
    /// Determine if a geometry contains a y coordinate.
    /// </summary>
    /// <param name="geometry"></param>
    /// <param name="yValue"></param>
    /// <returns>true if a geometry contains a y coordinate; otherwise, false</returns>
    public static bool GeometryContainY(this ITsGeometry geometry, double yValue)
    {
        // This is the same inclusive range test as GeometryContainX, on the Y values of the nodes.
        if (geometry is IDiscretizable discretizableGeometry)
        {
            var discGeometry = discretizableGeometry.Discretize();

            double min = double.MaxValue;
            double max = double.MinValue;

            //Recherche min et max du géométrie                        
            for (int i = 0; i < discGeometry.NodeCount; ++i)
            {
                if (discGeometry.GetY(i) < min)
                {
                    min = discGeometry.GetY(i);
                }

                if (discGeometry.GetY(i) > max)
                {
                    max = discGeometry.GetY(i);
                }
            }

            return yValue >= min && yValue <= max;
        }
        return false;
    }

    /// <summary>
    /// Returns the number of equal parts needed so that no part is longer than maximalStep.
    /// Thickness 2.5 with step 1 gives ceil(2.5) = 3, and thickness 0 gives 0.
    /// </summary>
    public static int CountSubdivisions(double thickness, double maximalStep)
    {
        // Rounding to 5 decimals before and after the division stops float noise from adding a
        // part: 3.0000000001 / 1 gives 3, not 4.
        thickness = Math.Round(thickness, 5);
        double subDivisionFloat = thickness / maximalStep;
        subDivisionFloat = Math.Round(subDivisionFloat, 5);
        return (int)Math.Ceiling(subDivisionFloat);
    }
}
