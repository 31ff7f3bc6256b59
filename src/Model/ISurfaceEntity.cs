using RaldeLix.Common;
using RaldeLix.Mesh;

namespace RaldeLix.Model
{
    /// <summary>
    /// A context that contains information on a surface entity.
    /// </summary>
    /// <seealso cref="IEntity"/>
    /// <seealso cref="ISurfaceGeometry"/>
    public interface ISurfaceEntity : IEntity
    {
        /// <summary>
        /// Gets the geometry context.
        /// </summary>
        /// <value>
        /// The geometry context.
        /// </value>
        ISurfaceGeometry SurfaceGeometry { get; set; }

        /// <summary>
        /// Populates the mesh element.
        /// </summary>
        /// <param name="meshElement">The mesh element.</param>
        void PopulateMeshElement(IMeshElement meshElement);

    }
}
