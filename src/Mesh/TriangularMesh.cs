/*
 * Triangle mesh whose edge membership test scans the triangles in order, so one query can cost
 * time proportional to the triangle count.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public class TriangularMesh : Mesh
{

    public List<TriangularMeshElement> Triangles { get; } = [];

    public override IMeshElement GetElement(int i)
    {
        return Triangles[i];
    }

    public override int GetElementCount()
    {
        return Triangles.Count;
    }

    public override bool HasEdgeInAnyElement(IMeshEdge edge)
    {
        // Stops at the first triangle that has a side with the edge's coordinates.
        foreach (var triangle in Triangles)
        {
            if (triangle.HasEdge(edge)) return true;
        }
        return false;
    }
}
