/*
 * Geometry helpers on IDoublePoint2D: distance, rotation about a centre, point-in-polygon,
 * tolerance equality and point-on-segment tests. Only Rotate builds a new point, and none of the
 * helpers changes its inputs.
 */
namespace RaldeLix.Common;

public static class DoublePoint2DExtension
{
    public static double DistanceFrom(this IDoublePoint2D p, IDoublePoint2D point)
    {
        var dx = p.X - point.X;
        var dy = p.Y - point.Y;
        return Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// Returns a new point; the sign pattern turns clockwise in a Y-up frame, so (1, 0) rotated
    /// about the origin by π/2 gives about (0, -1).
    /// </summary>
    public static IDoublePoint2D Rotate(this IDoublePoint2D point, IDoublePoint2D center, double radianRotation)
    {
        var dx = point.X - center.X;
        var dy = point.Y - center.Y;
        return new DoublePoint2D(dx * Math.Cos(radianRotation) + dy * Math.Sin(radianRotation) + center.X,
            -dx * Math.Sin(radianRotation) + dy * Math.Cos(radianRotation) + center.Y);
    }

    /// <summary>
    /// Even-odd ray test: each edge that crosses the point's horizontal line at an X at or left of
    /// the point flips the result, and starting lastPoint at the final vertex closes the ring. A
    /// vertex hit or a point on a horizontal edge returns true at once, using exact equality.
    /// Last() throws on an empty polygon. Example: for the square (0,0),(2,0),(2,2),(0,2) and the
    /// point (1,1), only the closing edge flips the result, at X 0, so the answer is true.
    /// </summary>
    public static bool IsInPolygon(this IDoublePoint2D point, IEnumerable<IDoublePoint2D> polygon)
    {
        var result = false;
        var lastPoint = polygon.Last();
        foreach (var currentPoint in polygon)
        {
            if (currentPoint.X == point.X && currentPoint.Y == point.Y) return true;

            if (currentPoint.Y == lastPoint.Y && point.Y == lastPoint.Y &&
                Math.Min(lastPoint.X, currentPoint.X) <= point.X && point.X <= Math.Max(lastPoint.X, currentPoint.X)) return true;

            if (currentPoint.Y < point.Y && lastPoint.Y >= point.Y ||
                lastPoint.Y < point.Y && currentPoint.Y >= point.Y)
            {
                if (currentPoint.X + (point.Y - currentPoint.Y) / (lastPoint.Y - currentPoint.Y) *
                    (lastPoint.X - currentPoint.X) <= point.X)
                {
                    result = !result;
                }
            }

            lastPoint = currentPoint;
        }

        return result;
    }

    public static bool AreCoordsEquals(this IDoublePoint2D p1, IDoublePoint2D p2,
        double tolerance = 1e-6)
    {
        // A NaN on one side only fails; NaN on both sides passes because comparisons with NaN are
        // false; a gap exactly equal to the tolerance still counts as equal.
        if (p1 == p2) return true;
        var p1IsXNaN = double.IsNaN(p1.X);
        var p2IsXNaN = double.IsNaN(p2.X);
        var p1IsYNaN = double.IsNaN(p1.Y);
        var p2IsYNaN = double.IsNaN(p2.Y);
        if (p1IsXNaN != p2IsXNaN || p1IsYNaN != p2IsYNaN) return false;
        if (Math.Abs(p1.X - p2.X) > tolerance) return false;
        if (Math.Abs(p1.Y - p2.Y) > tolerance) return false;
        return true;
    }

    /// <summary>
    ///     Check if the point belong to P1P2 segment
    ///     https://www.xjavascript.com/blog/find-if-point-lies-on-a-line-segment/?utm_source=chatgpt.com
    /// </summary>
    public static bool IsOnLineSegment(this IDoublePoint2D DoublePoint2D, IDoublePoint2D P1Segment,
        IDoublePoint2D P2Segment)
    {
        // Example with endpoints (0,0) and (4,0): (1,0) gives 4 - (1 + 3) = 0 and passes, while
        // (1,1) gives about 4 - 4.58 and fails; the endpoints themselves pass.
        var epsilon = 1e-13;

        var su = P1Segment.X;
        var sv = P1Segment.Y;
        var sx = P2Segment.X;
        var sy = P2Segment.Y;
        var tx = DoublePoint2D.X;
        var ty = DoublePoint2D.Y;

        var distPQ = Math.Sqrt((sx - su) * (sx - su) + (sy - sv) * (sy - sv));
        var distPR = Math.Sqrt((tx - su) * (tx - su) + (ty - sv) * (ty - sv));
        var distRQ = Math.Sqrt((sx - tx) * (sx - tx) + (sy - ty) * (sy - ty));

        // Check if the distance using two sub-sections R to P and R to Q adds up to the total distance of P to Q
        // If this can be done R lies on the straight line, since the shortest distance between two points is a straight line
        if ((Math.Abs(distPQ - (distPR + distRQ)) < epsilon))
            return true;

        return false;
    }

    public static bool AreCoordsEquals(this IDoublePoint2D p, double x, double y,
        double tolerance = 1e-6)
    {
        // Unlike the point overload, a gap exactly equal to the tolerance fails here, because this
        // check is strict.
        if (double.IsNaN(p.X) ^ double.IsNaN(x) || double.IsNaN(p.Y) ^ double.IsNaN(y)) return false;

        return (double.IsNaN(p.X) && double.IsNaN(x) || Math.Abs(p.X - x) < tolerance) &&
               (double.IsNaN(p.Y) && double.IsNaN(y) || Math.Abs(p.Y - y) < tolerance);
    }
}
