/*
 * Mesh edge that also exposes a centroid point.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public interface IMeshEdge : IEdge
{
    IDoublePoint2D Centroid { get; }
}
