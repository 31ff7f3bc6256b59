/*
 * Holds X and Y extents of an axis-aligned box that grows point by point or one axis at a time.
 */
namespace RaldeLix.Common;

public class Bounds : IBounds
{
    /// <summary>
    /// Example: after this constructor, ExpandTo(2, 5) and then ExpandTo(-1, 7) leave X spanning -1
    /// to 2 and Y spanning 5 to 7.
    /// </summary>
    public Bounds()
    {
        // Initialises à l'inverse pour prendre en compte le premier vertex pour l'expansion typique
        XMin = double.MaxValue;
        XMax = double.MinValue;
        YMin = double.MaxValue;
        YMax = double.MinValue;
    }

    public Bounds(double xMin, double xMax, double yMin, double yMax)
    {
        XMin = xMin;
        XMax = xMax;
        YMin = yMin;
        YMax = yMax;
    }

    public double XMin { get; private set; }

    public double XMax { get; private set; }

    public double YMin { get; private set; }

    public double YMax { get; private set; }

    /// <summary>
    /// Only ever widens the box, so a point already inside changes nothing.
    /// </summary>
    public void ExpandTo(double x, double y)
    {
        XMin = Math.Min(XMin, x);
        XMax = Math.Max(XMax, x);
        YMin = Math.Min(YMin, y);
        YMax = Math.Max(YMax, y);
    }

    public void ExpandX(double x)
    {
        XMin = Math.Min(XMin, x);
        XMax = Math.Max(XMax, x);
    }

    public void ExpandY(double y)
    {
        YMin = Math.Min(YMin, y);
        YMax = Math.Max(YMax, y);
    }
}
