/*
 * Mesh contract: node and edge lists, bounds, pruning of unused parts, and handing mesh parts to
 * entities.
 */
using RaldeLix.Common;
using RaldeLix.Model;

namespace RaldeLix.Mesh;

public interface IMesh
{
    List<IMeshNode> Nodes { get; }
    List<IMeshEdge> Edges { get; }
    Bounds Bounds { get; }
    void CleanNodesAndEdges();
    void PopulateMesh(List<IEntity> entitiesToMesh);
}
