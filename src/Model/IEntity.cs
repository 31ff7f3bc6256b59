using RaldeLix.Common;

namespace RaldeLix.Model
{
    /// <summary>
    /// Represents an entity with a geometry that may be meshed.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Geometry object
        /// </summary>
        ITsGeometry? Geometry { get; set; }

        bool IsToMesh { get; }

    }
}
