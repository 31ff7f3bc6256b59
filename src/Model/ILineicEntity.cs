using RaldeLix.Common;
using RaldeLix.Mesh;

namespace RaldeLix.Model
{
    /// <summary>
    /// A context that contains information on a lineic entity.
    /// </summary>
    /// <seealso cref="IEntity"/>
    /// <seealso cref="ILineicGeometry"/>
    public interface ILineicEntity : IEntity
    {
        /// <summary>
        /// Gets the geometry context.
        /// </summary>
        /// <value>
        /// The geometry context.
        /// </value>
        ILineicGeometry LineicGeometry { get; set; }

        /// <summary>
        /// Populates the mesh edge.
        /// </summary>
        /// <param name="meshEdge">The mesh edge.</param>
        void PopulateMeshEdge(IMeshEdge meshEdge);

    }
}
