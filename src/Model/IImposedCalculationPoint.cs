using Business.Plates;

namespace RaldeLix.Model;

/// <summary>
/// Point entity at which a mesh node is imposed.
/// </summary>
public interface IImposedCalculationPoint : IPointEntity
{
}
