/*
 * Surface entity that clears the without-plate flag on each mesh element it is given.
 */
using RaldeLix.Model;

namespace RaldeLix.Mesh;

public class Plate : SurfaceEntity
{
    public Plate()
    {
        
    }

    public override void PopulateMeshElement(IMeshElement meshElement)
    {
        meshElement.IsWithoutPlate = false;
    }
}
