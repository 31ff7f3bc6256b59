/*
 * 3D point whose coordinates are rounded to six decimals on every set; the stored value is kept
 * when the new one is almost equal to it.
 */
using RaldeLix.Common;

namespace RaldeLix.Model;

/// <summary>
/// 3D point containing X, Y, Z coordinates.
/// </summary>
/// <remarks>Differenciate a <see cref="IGeometry1D.Positions"/> node from a <see cref="ILineicGeometry.PointsGeometry"/> (intermediate) point.</remarks>
public class Point3D : IPoint3D
{
    private double _x;
    private double _y;
    private double _z;

    /// <summary>
    /// Leaves all coordinates at zero.
    /// </summary>
    public Point3D() { }

    public Point3D(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public double X
    {
        get
        {
            return _x;
        }
        set
        {
            // Rounds first, so setting 1.23456789 on a zero coordinate stores 1.234568.
            var valueX = Math.Round(value, 6);

            // A change within ConstantsUtils.Epsilon of the current value is ignored, and the old
            // value stays.
            if (!_x.IsAlmostEqualTo(valueX, ConstantsUtils.Epsilon))
            {
                _x = valueX;
            }

        }
    }
    public double Y
    {
        get
        {
            return _y;
        }
        set
        {
            var valueY = Math.Round(value, 6);

            if (!_y.IsAlmostEqualTo(valueY, ConstantsUtils.Epsilon))
            {
                _y = valueY;
            }
        }
    }

    public double Z
    {
        get
        {
            return _z;
        }
        set
        {
            var valueZ = Math.Round(value, 6);

            if (!_z.IsAlmostEqualTo(valueZ, ConstantsUtils.Epsilon))
            {
                _z = valueZ;
            }
        }
    }
}
