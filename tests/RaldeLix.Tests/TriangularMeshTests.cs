/*
 * Checks that a hand-built triangular mesh flags the triangles whose centroid lies in a zone
 * without plate, and that cleanup drops nodes and edges that no triangle uses.
 */
using RaldeLix.Mesh;
using RaldeLix.Model;

namespace RaldeLix.Tests;

public class TriangularMeshTests
{
    [Fact]
    public void TrianglesAreFlaggedByCentroidAndUnusedNodesAndEdgesDropped()
    {
        MeshNode a = new(0, 0), b = new(2, 0), c = new(2, 2), d = new(0, 2), far = new(5, 5);
        var mesh = new TriangularMesh();
        mesh.Nodes.AddRange([a, b, c, d, far]);
        mesh.Edges.AddRange([new MeshEdge(a, b), new MeshEdge(b, c), new MeshEdge(c, a), new MeshEdge(c, d),
            new MeshEdge(d, a), new MeshEdge(c, far)]);
        var lower = new TriangularMeshElement(a, b, c);
        var upper = new TriangularMeshElement(a, c, d);
        mesh.Triangles.AddRange([lower, upper]);

        mesh.PopulateMesh([new Plate { Geometry = MesherTests.Rectangle(0, 0, 2, 2) }, new ZoneWithoutPlate { Geometry = MesherTests.Rectangle(0, 1, 1, 1) }]);
        mesh.CleanNodesAndEdges();

        // The upper triangle's centroid (2/3, 4/3) falls in the zone covering X 0 to 1 and Y 1 to
        // 2; the lower triangle's centroid (4/3, 2/3) does not.
        Assert.False(lower.IsWithoutPlate);
        Assert.True(upper.IsWithoutPlate);
        // Only the edge to far belongs to no triangle, so five edges remain and far is removed.
        Assert.Equal(5, mesh.Edges.Count);
        Assert.Equal([a, b, c, d], mesh.Nodes);
    }
}
