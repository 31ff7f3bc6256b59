/*
 * Base mesh that holds node and edge lists, while subclasses supply the elements and the edge
 * membership test. CleanNodesAndEdges drops edges used by no element and nodes left off every kept
 * edge. PopulateMesh sorts entities into surfaces, surfaces without plate, lineic entities and
 * point entities, then hands each one the elements, edges or nodes lying on its geometry. Both
 * methods need the subclass's elements to be built first.
 */
using RaldeLix.Common;
using RaldeLix.Model;

namespace RaldeLix.Mesh;

public abstract class Mesh : IMesh
{
    public List<IMeshNode> Nodes { get; } = [];
    public List<IMeshEdge> Edges { get; } = [];
    public Bounds Bounds { get; set; }

    public abstract int GetElementCount();

    public abstract IMeshElement GetElement(int i);

    public abstract bool HasEdgeInAnyElement(IMeshEdge edge);

    /// <summary>
    /// Nodes survive only as endpoints of kept edges, and endpoints that aren't IMeshNode are never
    /// kept; the sets compare by Equals, which for MeshNode means the same instance.
    /// </summary>
    public void CleanNodesAndEdges()
    {
        // Mark the nodes and edges to keep
        var edgesToKeep = new HashSet<IMeshEdge>();
        var nodesToKeep = new HashSet<IMeshNode>();
        foreach (var edge in Edges)
        {
            if (HasEdgeInAnyElement(edge))
            {
                edgesToKeep.Add(edge);
                if (edge.Node1 is IMeshNode node1) nodesToKeep.Add(node1);
                if (edge.Node2 is IMeshNode node2) nodesToKeep.Add(node2);
            }
        }

        Edges.RemoveAll(edge => !edgesToKeep.Contains(edge));
        Nodes.RemoveAll(node => !nodesToKeep.Contains(node));
    }

    public void PopulateMesh(List<IEntity> entitiesToMesh)
    {
        var discretizedList = new Dictionary<IEntity, IDiscretized>();

        var surfaceEntities = new List<ISurfaceEntity>();
        var surfaceWithoutPlates = new List<ISurfaceEntity>();
        var lineicEntities = new List<ILineicEntity>();
        var punctualEntities = new List<Business.Plates.IPointEntity>();

        // Entities whose geometry isn't IDiscretizable at all pass this check; an entity that
        // implements several entity interfaces goes into several lists.
        foreach (var entityToMesh in entitiesToMesh)
        {
            // Incomplete geometries are skipped, as in Mesher.PrepareMeshing.
            if (entityToMesh.Geometry is IDiscretizable discretizable && !discretizable.IsDiscretizable()) continue;

            if (entityToMesh is ISurfaceEntity surfaceEntity)
            {
                if (entityToMesh is IZoneWithoutPlate) surfaceWithoutPlates.Add(surfaceEntity);
                else surfaceEntities.Add(surfaceEntity);

                if (entityToMesh.Geometry is IDiscretizable surfaceDiscretizable)
                    discretizedList.Add(entityToMesh, surfaceDiscretizable.Discretize());
            }
            if (entityToMesh is ILineicEntity lineicEntity)
            {
                lineicEntities.Add(lineicEntity);

                if (entityToMesh.Geometry is IDiscretizable lineicDiscretizable)
                    discretizedList.Add(entityToMesh, lineicDiscretizable.Discretize());
            }
            if (entityToMesh is Business.Plates.IPointEntity pointEntity)
            {
                punctualEntities.Add(pointEntity);
            }
        }

        // Populate with surfaces
        foreach (var surface in surfaceEntities)
            for (int i = 0; i < GetElementCount(); i++)
            {
                var meshElement = GetElement(i);
                // An element belongs to a surface when its centroid is inside the discretized
                // polygon or on its border; every surface needs an IDiscretizable geometry,
                // otherwise this lookup throws KeyNotFoundException.
                if (discretizedList[surface].IsPointPolygonInside(meshElement.Centroid))
                    surface.PopulateMeshElement(meshElement);
            }

        // Populate with surfaces without plate
        foreach (var badSurface in surfaceWithoutPlates)
            for (int i = 0; i < GetElementCount(); i++)
            {
                var meshElement = GetElement(i);
                // Runs after every ordinary surface, so for an element covered by both kinds this
                // PopulateMeshElement call comes last.
                if (discretizedList[badSurface].IsPointPolygonInside(meshElement.Centroid))
                    badSurface.PopulateMeshElement(meshElement);
            }

        // Populate with lineic entities
        foreach (var lineicEntity in lineicEntities)
            foreach (var edge in Edges)
            {
                // Every lineic segment holding both endpoints of the mesh edge within 0.005
                // triggers a call, so one edge can be populated more than once.
                var lineicDiscretized = discretizedList[lineicEntity];
                for (int i = 0; i < lineicDiscretized.EdgeCount; i++)
                {
                    if (lineicDiscretized.GetEdge(i).IsEdgeInside(edge))
                        lineicEntity.PopulateMeshEdge(edge);
                }
            }

        // Populate with punctual entities
        foreach (var punctual in punctualEntities)
            foreach (var node in Nodes)
            {
                // Matching uses a 1e-6 tolerance, so every node at that position is populated, not
                // only the first one.
                if (node.AreCoordsEquals(punctual.XYMeshPoint))
                    punctual.PopulateMeshNode(node);
            }
    }
}
