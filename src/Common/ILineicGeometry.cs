namespace RaldeLix.Common;

/// <summary>
/// Lineic geometry.
/// </summary>
public interface ILineicGeometry : ITsGeometry
{
}
