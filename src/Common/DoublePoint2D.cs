/*
 * Mutable 2D point whose X and Y start from the constructor arguments.
 */
namespace RaldeLix.Common;

public class DoublePoint2D(double x, double y) : IDoublePoint2D
{
    public double X { get; set; } = x;
    public double Y { get; set; } = y;
}
