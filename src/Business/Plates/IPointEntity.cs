/*
 * Contract for an entity at a single point; Mesh.PopulateMesh passes it every mesh node whose
 * coordinates match XYMeshPoint within 1e-6.
 */
using RaldeLix.Common;
using RaldeLix.Mesh;
using RaldeLix.Model;

namespace Business.Plates
{
    public interface IPointEntity : IEntity
    {
        IPunctualGeometry PointGeometry { get; set; }

        IDoublePoint2D XYMeshPoint { get; }

        void PopulateMeshNode(IMeshNode meshNode);

    }
}
