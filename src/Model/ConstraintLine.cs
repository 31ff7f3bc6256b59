/*
 * Lineic entity whose mesh edges receive no extra data.
 */
using RaldeLix.Mesh;

namespace RaldeLix.Model;

public class ConstraintLine : LineicEntity, IConstraintLine
{
    public override void PopulateMeshEdge(IMeshEdge meshEdge)
    {
    }
}
