/*
 * Three-node cell whose centroid is the average of its settable vertices; MeshRatio starts at -1
 * until something assigns it.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public class TriangularMeshElement(IMeshNode node1, IMeshNode node2, IMeshNode node3) : AbstractMeshElement
{
    public IMeshNode Node1 { get; set; } = node1;
    public IMeshNode Node2 { get; set; } = node2;
    public IMeshNode Node3 { get; set; } = node3;
    public double MeshRatio { get; set; } = -1;
    public override IDoublePoint2D Centroid => new DoublePoint2D((Node1.X + Node2.X + Node3.X) / 3, (Node1.Y + Node2.Y + Node3.Y) / 3);
    public override bool HasEdge(IMeshEdge edge)
    {
        // Checks all three sides in either direction with a 1e-6 coordinate tolerance.
        return edge.IsSameEdge(Node1, Node2) || edge.IsSameEdge(Node2, Node3) || edge.IsSameEdge(Node1, Node3);
    }
}
