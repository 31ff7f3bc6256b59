/*
 * Base lineic entity; LineicGeometry casts Geometry, so reading it throws an InvalidCastException
 * when the geometry is not lineic.
 */
using RaldeLix.Common;
using RaldeLix.Mesh;

namespace RaldeLix.Model;

public abstract class LineicEntity : Entity, ILineicEntity
{
    /// <summary>
    /// Geometry of the entity.
    /// </summary>
    public ILineicGeometry LineicGeometry { get => (ILineicGeometry)Geometry; set => Geometry = value; }

    public abstract void PopulateMeshEdge(IMeshEdge meshEdge);
}
