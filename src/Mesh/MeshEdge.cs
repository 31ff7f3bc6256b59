/*
 * Mesh edge whose centroid is the midpoint of its current endpoints, recomputed on each access.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public class MeshEdge(IDoublePoint2D node1, IDoublePoint2D node2) : Edge(node1, node2), IMeshEdge
{
    public IDoublePoint2D Centroid => new DoublePoint2D((Node1.X + Node2.X) / 2, (Node1.Y + Node2.Y) / 2);
}
