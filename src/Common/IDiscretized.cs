/*
 * Read-only view of a discretization: rounded node coordinates by index, edge endpoint indices,
 * edges, bounds, an inside test and its source.
 */
namespace RaldeLix.Common;

public interface IDiscretized
{
    IDiscretizable DiscretizableParent { get; }
    double GetX(int index);
    double GetY(int index);
    int NodeCount { get; }
    int GetNode1Index(int index);
    int GetNode2Index(int index);
    int EdgeCount { get; }
    bool IsPointPolygonInside(IDoublePoint2D point);
    IEdge GetEdge(int i);
    IBounds GetBounds();
}
