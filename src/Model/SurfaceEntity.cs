/*
 * Base surface entity; SurfaceGeometry casts Geometry, so reading it throws an
 * InvalidCastException when the geometry is not a surface.
 */
using RaldeLix.Common;
using RaldeLix.Mesh;

namespace RaldeLix.Model;

public abstract class SurfaceEntity : Entity, ISurfaceEntity
{
    /// <summary>
    /// Geometry.
    /// </summary>
    public ISurfaceGeometry SurfaceGeometry { get => (ISurfaceGeometry)Geometry; set => Geometry = value; }

    public abstract void PopulateMeshElement(IMeshElement meshElement);
}
