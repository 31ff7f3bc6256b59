/*
 * Minimal 2D point with read-write X and Y coordinates.
 */
namespace RaldeLix.Common;

public interface IDoublePoint2D
{
    double X { get; set; }

    double Y { get; set; }
}
