/*
 * Base mesh element, flagged without plate by default; subclasses supply centroid and edge test.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public abstract class AbstractMeshElement : IMeshElement
{
    public bool IsWithoutPlate { get; set; } = true;

    public abstract IDoublePoint2D Centroid { get; }

    public abstract bool HasEdge(IMeshEdge edge);
}
