namespace RaldeLix.Common;

/// <summary>
/// 3D point, usable as the geometry of a punctual entity.
/// </summary>
public interface IPoint3D : IPunctualGeometry
{
}
