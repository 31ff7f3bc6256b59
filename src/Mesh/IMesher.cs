using System.Collections.Generic;
using RaldeLix.Common;
using RaldeLix.Model;

namespace RaldeLix.Mesh
{
    /// <summary>
    /// Mesher interface
    /// </summary>
    public interface IMesher<T>
    {
        /// <summary>
        /// Gets a value indicating whether this instance is compatible with rectangular mesh.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is compatible with rectangular mesh; otherwise, <c>false</c>.
        /// </value>
        bool IsCompatibleWithRectangularMesh { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is prepared.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is prepared; otherwise, <c>false</c>.
        /// </value>
        bool IsPrepared { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can be meshed
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is meshable; otherwise, <c>false</c>.
        /// </value>
        bool IsMeshable { get; }

        List<IMeshNode> InputNodeList { get; }

        List<IMeshEdge> InputEdgeList { get; }

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        /// <value>
        /// The bounds.
        /// </value>
        Bounds Bounds { get; }

        T Context { get; }

        bool IsRefined { get; }

        List<IEntity> EntitiesToMesh { get; }

        /// <summary>
        /// Computes the rectangular mesh.
        /// </summary>
        /// <returns>a <see cref="RectangularMesh"/> object.</returns>
        RectangularMesh ComputeRectangularMesh();

        /// <summary>
        /// Prepare the mesh before the compute
        /// Transform the Shading Entities in a Mesher internal structure
        /// </summary>
        void PrepareMeshing(List<IEntity>? entitiesToMesh = null);
    }
}
