/*
 * Four-node grid cell whose centroid is the midpoint of the diagonal corners Node1 and Node3, and
 * whose edge test compares coordinates.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public class RectangularMeshElement(IMeshNode node1, IMeshNode node2, IMeshNode node3, IMeshNode node4)
    : AbstractMeshElement
{
    public IMeshNode Node1 { get; } = node1;
    public IMeshNode Node2 { get; } = node2;
    public IMeshNode Node3 { get; } = node3;
    public IMeshNode Node4 { get; } = node4;

    public override IDoublePoint2D Centroid => new DoublePoint2D((Node1.X + Node3.X) / 2, (Node1.Y + Node3.Y) / 2);

    /// <summary>
    /// Matches coordinates within 1e-6 in either direction, unlike the instance-based side map of
    /// RectangularMesh.
    /// </summary>
    public override bool HasEdge(IMeshEdge edge)
    {
        return edge.IsSameEdge(Node1, Node2) || edge.IsSameEdge(Node2, Node3) || edge.IsSameEdge(Node3, Node4) ||
               edge.IsSameEdge(Node4, Node1);
    }
}
