/*
 * Geometry described by a single mutable X, Y, Z position.
 */
namespace RaldeLix.Common;

public interface IPunctualGeometry : ITsGeometry
{
    double X { get; set; }
    double Y { get; set; }
    double Z { get; set; }
}
