using RaldeLix.Model;

namespace RaldeLix;

public interface IMeshContext
{
    /// <summary>
    /// Largeur du maillage bord à bord par rapport à Y.
    /// </summary>
    double Width { get; set; }

    /// <summary>
    /// Longueur du maillage bord à bord par rapport à X.
    /// </summary>
    double Length { get; set; }

    /// <summary>
    /// Z dans le sens gravitaire du maillage.
    /// </summary>
    double BaseZ { get; set; }

    /// <summary>
    /// Z de surface du maillage.
    /// </summary>
    double TopZ { get; set; }

    /// <summary>
    /// Largeur totale de maillage.
    /// </summary>
    /// <returns></returns>
    double TotalMeshWidth => (Width * 2) + (Length * 2);

    /// <summary>
    /// Paramètres de calcul
    /// </summary>
    ICalculationOption CalculationOption { get; set; }

    /// <summary>
    /// Entités qui sont descendantes de l'interface <see cref="IEntity"/> et qui sont <see cref="IEntity.IsToMesh"/>.
    /// </summary>
    List<IEntity> MeshableEntities { get; set; }
}
