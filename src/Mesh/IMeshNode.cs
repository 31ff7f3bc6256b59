/*
 * Mesh node contract that adds nothing beyond IDoublePoint2D.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public interface IMeshNode : IDoublePoint2D
{
}
