using RaldeLix.Common;

namespace RaldeLix.Model
{
    /// <summary>
    /// Geometry represented by one or a series of 3d coordinates
    /// </summary>
    /// <seealso cref="RaldeLix.Common.ITsGeometry"/>
    public interface IGeometry1D: ITsGeometry
    {
        /// <summary>
        /// Array of Coordinates in order
        /// Index {0} = Point 1
        /// Index {1} = Point 2
        /// Index {2} = Point 3
        /// Index {...} = Point N
        /// </summary>
        /// <value>
        /// The positions.
        /// </value>
        IPoint3D[] Positions { get; set; }
    }
}
