/*
 * Mesh cell with a centroid, a without-plate flag and an edge membership test.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public interface IMeshElement
{
    bool IsWithoutPlate { get; set; }
    IDoublePoint2D Centroid { get; }

    bool HasEdge(IMeshEdge edge);
}
