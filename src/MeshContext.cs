/*
 * Settable holder for mesh dimensions, options and entities; the perimeter total repeats the
 * interface formula, and options start with both steps at 1.
 */
using RaldeLix.Model;

namespace RaldeLix;

/// <summary>
/// Context to use in the <see cref="Mesher"/> class.
/// </summary>
public class MeshContext : IMeshContext
{
    #region Interface

    public double Width { get; set; }
    public double Length { get; set; }
    public double BaseZ { get; set; }
    public double TopZ { get; set; }

    public double TotalMeshWidth => (Width * 2) + (Length * 2);

    public ICalculationOption CalculationOption { get; set; } = new CalculationOption();

    public List<IEntity> MeshableEntities { get; set; } = [];

    #endregion

}
