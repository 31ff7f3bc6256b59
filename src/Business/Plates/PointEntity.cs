using RaldeLix.Common;
using RaldeLix.Mesh;
using RaldeLix.Model;

namespace Business.Plates;

public abstract class PointEntity : Entity, IPointEntity
{
    public abstract void PopulateMeshNode(IMeshNode meshNode);

    /// <summary>
    /// Point géométrique
    /// </summary>
    public IPunctualGeometry PointGeometry { get => (IPunctualGeometry)Geometry; set => Geometry = value; }

    /// <summary>
    /// Points pour la discrétisation maillage
    /// </summary>
    public IDoublePoint2D XYMeshPoint => new DoublePoint2D(PointGeometry.X, PointGeometry.Y);
}
