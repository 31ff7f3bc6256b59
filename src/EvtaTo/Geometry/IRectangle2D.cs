using RaldeLix.Common;
using RaldeLix.Model;

namespace EvtaTo.Geometry
{
    /// <summary>
    /// Geometric structure Rectangle 2D described by its lower left corner, its length and width.
    /// </summary>
    /// <seealso cref="RaldeLix.Common.ISurfaceGeometry"/>
    public interface IRectangle2D : ISurfaceGeometry
    {
        /// <summary>
        /// Lower left coordinate
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        IPoint3D Position { get; set; }

        /// <summary>
        /// Body width
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        UnitsNet.Length? Width { get; set; }

        /// <summary>
        /// Body length
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        UnitsNet.Length? Length { get; set; }
    }
}
