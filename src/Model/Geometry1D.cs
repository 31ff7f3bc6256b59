/*
 * Geometry defined by an array of 3D positions.
 */
using RaldeLix.Common;

namespace RaldeLix.Model;

public class Geometry1D : IGeometry1D
{
    /// <inheritdoc/>
    public IPoint3D[] Positions { get; set; }
}
