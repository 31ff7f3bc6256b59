/*
 * Straight segment between two points with distance, containment and sameness tests; distances are
 * measured to the finite segment, not to its infinite line.
 */
namespace RaldeLix.Common;

public class Edge(IDoublePoint2D node1, IDoublePoint2D node2) : IEdge
{
    public IDoublePoint2D Node1 { get; } = node1;
    public IDoublePoint2D Node2 { get; } = node2;

    public bool IsPointOnEdge(IDoublePoint2D point, double precision = 0.005)
    {
        return DistanceFrom(point) < precision;
    }
    public double DistanceFrom(IDoublePoint2D point)
    {
        return Math.Sqrt(PtSegDistSq(Node1.X, Node1.Y, Node2.X, Node2.Y, point.X, point.Y));
    }

    /// <summary>
    /// After Node1 is moved to the origin, a point projecting before Node1 keeps its squared
    /// distance to Node1. One projecting past Node2 has px and py flipped toward Node2 and keeps
    /// that squared distance. Otherwise the squared projection is subtracted, leaving the
    /// perpendicular part. Example: Node1 (0,0), Node2 (4,0) and point (1,3) give projlenSq =
    /// 144/16 = 9 and a result of 9 + 9 - 9 = 9, so the distance is 3. A zero-length segment stops
    /// at the first check, which avoids the division.
    /// </summary>
    private double PtSegDistSq(double x1, double y1, double x2, double y2, double px, double py)
    {
        /*
         * https://stackoverflow.com/questions/111545/distance-from-a-point-to-a-line-segment
         */
        x2 -= x1;
        y2 -= y1;

        px -= x1;
        py -= y1;
        double dotprod = px * x2 + py * y2, projlenSq;
        if (dotprod <= 0.0)
        {
            projlenSq = 0.0;
        }
        else
        {
            px = x2 - px;
            py = y2 - py;
            dotprod = px * x2 + py * y2;
            if (dotprod <= 0.0)
            {
                projlenSq = 0.0;
            }
            else
            {
                projlenSq = dotprod * dotprod / (x2 * x2 + y2 * y2);
            }
        }

        var lenSq = px * px + py * py - projlenSq;
        if (lenSq < 0)
        {
            lenSq = 0;
        }

        return lenSq;
    }

    /// <summary>
    /// Matches in either direction using the 1e-6 tolerance of AreCoordsEquals.
    /// </summary>
    public bool IsSameEdge(IEdge edge)
    {
        if (edge.Node1.AreCoordsEquals(Node1) && edge.Node2.AreCoordsEquals(Node2)) return true;
        if (edge.Node1.AreCoordsEquals(Node2) && edge.Node2.AreCoordsEquals(Node1)) return true;
        return false;
    }

    public bool IsSameEdge(IDoublePoint2D node1, IDoublePoint2D node2)
    {
        if (Node1.AreCoordsEquals(node1) && Node2.AreCoordsEquals(node2)) return true;
        if (Node1.AreCoordsEquals(node2) && Node2.AreCoordsEquals(node1)) return true;
        return false;
    }

    /// <summary>
    /// Distance to a segment is convex, so having both endpoints within precision puts the whole
    /// other edge within precision.
    /// </summary>
    public bool IsEdgeInside(IEdge edge, double precision = 0.005)
    {
        return IsPointOnEdge(edge.Node1, precision) && IsPointOnEdge(edge.Node2, precision);
    }
}
