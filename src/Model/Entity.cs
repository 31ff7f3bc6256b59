/*
 * Base entity holding geometry; only subclasses can set IsToMesh.
 */
using RaldeLix.Common;

namespace RaldeLix.Model;

public abstract class Entity : IEntity
{
    /// <inheritdoc/>
    public ITsGeometry Geometry { get; set; }

    /// <inheritdoc/>
    public bool IsToMesh { get; protected set; }
}
