/*
 * Segment contract; Edge measures distances to the finite segment and uses 0.005 as the default
 * containment tolerance.
 */
namespace RaldeLix.Common;

public interface IEdge
{
    IDoublePoint2D Node1 { get; }
    IDoublePoint2D Node2 { get; }

    double DistanceFrom(IDoublePoint2D point);

    bool IsPointOnEdge(IDoublePoint2D point, double precision = 0.005);

    bool IsSameEdge(IEdge edge);

    bool IsSameEdge(IDoublePoint2D node1, IDoublePoint2D node2);

    bool IsEdgeInside(IEdge edge, double precision = 0.005);
}
