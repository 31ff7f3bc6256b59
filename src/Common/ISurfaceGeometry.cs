namespace RaldeLix.Common;

/// <summary>
/// Surface geometry, discretized into an outline for the mesher.
/// </summary>
public interface ISurfaceGeometry : ITsGeometry, IDiscretizable
{
}
