namespace RaldeLix.Model;

/// <summary>
/// Surface entity whose mesh elements are removed from the mesh.
/// </summary>
public interface IZoneWithoutPlate : ISurfaceEntity
{
}
