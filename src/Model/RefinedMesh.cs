/*
 * Surface zone whose Ratio divides the mesh step inside its extent.
 */
using RaldeLix.Mesh;

namespace RaldeLix.Model;

public class RefinedMesh : SurfaceEntity, IRefinedMesh
{
    #region Interface

    public double Ratio { get; set; }

    #endregion

    public override void PopulateMeshElement(IMeshElement meshElement)
    {
    }
}
