using RaldeLix.Common;

namespace RaldeLix.Model
{
    /// <summary>
    /// Geometry represented by two 3d points
    /// </summary>
    /// <seealso cref="RaldeLix.Common.ITsGeometry"/>
    public interface ISegment : IGeometry1D, ILineicGeometry, IDiscretizable
    {
        /// <summary>
        /// Point P1
        /// </summary>
        /// <value>
        /// The p1.
        /// </value>
        IPoint3D P1 { get; set; }
        /// <summary>
        /// Point P2
        /// </summary>
        /// <value>
        /// The p2.
        /// </value>
        IPoint3D P2 { get; set; }
    }
}
