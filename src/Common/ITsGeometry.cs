namespace RaldeLix.Common;

/// <summary>
/// Base interface of every geometry held by an entity.
/// </summary>
public interface ITsGeometry
{
}
