/*
 * Read-only view of the minimum and maximum X and Y extents.
 */
namespace RaldeLix.Common;

public interface IBounds
{
    double XMin { get; }
    double XMax { get; }
    double YMin { get; }
    double YMax { get; }
}
