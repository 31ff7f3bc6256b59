/*
 * Point entity whose mesh node receives no extra data.
 */
using Business.Plates;
using RaldeLix.Mesh;

namespace RaldeLix.Model;

public class ImposedCalculationPoint : PointEntity, IImposedCalculationPoint
{
    public override void PopulateMeshNode(IMeshNode meshNode)
    {
    }
}
