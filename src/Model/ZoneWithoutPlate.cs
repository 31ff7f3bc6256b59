/*
 * Surface entity that marks every mesh element it populates as without plate.
 */
using RaldeLix.Common;
using RaldeLix.Mesh;

namespace RaldeLix.Model;

public class ZoneWithoutPlate : SurfaceEntity, IZoneWithoutPlate
{
    public override void PopulateMeshElement(IMeshElement meshElement)
    {
        meshElement.IsWithoutPlate = true;
    }
}
