namespace RaldeLix.Model;

/// <summary>
/// Lineic entity along which a mesh line runs.
/// </summary>
public interface IConstraintLine : ILineicEntity
{
}
