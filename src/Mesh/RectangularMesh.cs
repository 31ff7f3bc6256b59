/*
 * Builds a structured grid mesh from distinct X and Y coordinates collected beforehand, and adding
 * a new coordinate discards any generated mesh. Generate sorts the coordinates and creates one
 * node per coordinate pair, one rectangle per cell, and all horizontal and vertical edges. It also
 * indexes each rectangle by its ordered side node pairs. Transpose then mirrors the Y axis.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public class RectangularMesh : Mesh
{
    private Dictionary<(double x, double y), IMeshNode> nodeLookup;
    /// <summary>
    /// Each rectangle registers its four sides in perimeter order, so a side shared by two
    /// neighbours is stored once in each direction.
    /// </summary>
    private Dictionary<(IMeshNode, IMeshNode), RectangularMeshElement> edgeToElementMap;
    
    /// <summary>
    /// The sets reject exact duplicates only, so 0.1 + 0.2 and 0.3 count as two coordinates.
    /// </summary>
    private readonly HashSet<double> xCoordSet;
    private readonly HashSet<double> yCoordSet;
    private readonly List<double> xCoords;        
    private readonly List<double> yCoords;
    
    public RectangularMesh()
    {
        Rectangles = [];
        xCoordSet = [];
        yCoordSet = [];
        xCoords = [];
        yCoords = [];
    }

    public List<RectangularMeshElement> Rectangles { get; }
        
    public IReadOnlyList<double> XCoords => xCoords;

    public IReadOnlyList<double> YCoords => yCoords;
    
    public void SortCoords()
    {
        xCoords.Sort();
        yCoords.Sort();
    }

    /// <summary>
    /// A duplicate is ignored and leaves the mesh intact; a new value clears the mesh until
    /// Generate runs again.
    /// </summary>
    public void AddDistinctXCoord(double x)
    {
        if (xCoordSet.Add(x))
        {
            xCoords.Add(x);
            ResetMesh();
        }
    }

    public void AddDistinctYCoord(double y)
    {
        if (yCoordSet.Add(y))
        {
            yCoords.Add(y);
            ResetMesh();
        }
    }

    private void ResetMesh()
    {
        Nodes.Clear();
        Edges.Clear();
        Rectangles.Clear();
        nodeLookup = null;
        edgeToElementMap = null;
    }
        
    public void Generate()
    {
        SortCoords();
        ResetMesh();

        nodeLookup = new();
        edgeToElementMap = new();
        
        // Create nodes at the specified coordinates and register them in the lookup
        for (var y = 0; y < yCoords.Count; ++y)
        {
            for (var x = 0; x < xCoords.Count; x++)
            {
                // Row-major order: the node at column x and row y sits at index y × xCoords.Count
                // + x.
                var node = new MeshNode(xCoords[x], yCoords[y]);
                Nodes.Add(node);
                nodeLookup[(xCoords[x], yCoords[y])] = node;
            }
        }

        // Create mesh elements using nodes from the lookup
        for (var i = 0; i < yCoords.Count - 1; i++)
        {
            for (var j = 0; j < xCoords.Count - 1; j++)
            {
                // Corners go (xj, yi), (xj+1, yi), (xj+1, yi+1), (xj, yi+1), so Node1 and Node3
                // are diagonal. Example: 3 X values and 2 Y values give 6 nodes, 2 rectangles, 4
                // horizontal edges and 3 vertical edges.
                var node1 = FindNode(xCoords[j], yCoords[i]);
                var node2 = FindNode(xCoords[j + 1], yCoords[i]);
                var node3 = FindNode(xCoords[j + 1], yCoords[i + 1]);
                var node4 = FindNode(xCoords[j], yCoords[i + 1]);

                var element = new RectangularMeshElement(node1, node2, node3, node4);
                Rectangles.Add(element);
                
                edgeToElementMap[(node1, node2)] = element;
                edgeToElementMap[(node2, node3)] = element;
                edgeToElementMap[(node3, node4)] = element;
                edgeToElementMap[(node4, node1)] = element;
            }
        }

        // Create edges for horizontal lines
        for (var i = 0; i < yCoords.Count; i++)
            for (int j = 0; j < xCoords.Count - 1; j++)
            {
                // Edges reuse node instances from the lookup, which HasEdgeInAnyElement relies on
                // because its map keys compare nodes by instance.
                Edges.Add(new MeshEdge(FindNode(xCoords[j], yCoords[i]), FindNode(xCoords[j + 1], yCoords[i])));
            }

        // Create edges for vertical lines
        for (var y = 0; y < yCoords.Count - 1; y++)
            for (var x = 0; x < xCoords.Count; x++)
            {
                Edges.Add(new MeshEdge(FindNode(xCoords[x], yCoords[y]), FindNode(xCoords[x], yCoords[y + 1])));
            }
    }

    public override bool HasEdgeInAnyElement(IMeshEdge edge)
    {
        // Before Generate no edge counts as used, so CleanNodesAndEdges would remove every edge
        // and node.
        if (edgeToElementMap == null) return false;
        return edgeToElementMap.ContainsKey((edge.Node1 as IMeshNode, edge.Node2 as IMeshNode)) || edgeToElementMap.ContainsKey((edge.Node2 as IMeshNode, edge.Node1 as IMeshNode));
    }

    private IMeshNode FindNode(double x, double y)
    {
        if(nodeLookup != null && nodeLookup.TryGetValue((x, y), out var node))
            return node;
        throw new ArithmeticException("Node not found");
    }

    public override IMeshElement GetElement(int i)
    {
        return Rectangles[i];
    }

    public override int GetElementCount()
    {
        return Rectangles.Count;
    }

    /// <summary>
    /// Mirrors Y about refValue, so a Y range of 2..5 with refValue 10 becomes 5..8. Bounds must
    /// already be assigned, because Generate never sets it. Afterwards the Y coordinates run in
    /// descending order, while the node lookup and the coordinate set still hold the old Y values.
    /// </summary>
    public void Transpose(double refValue)
    {
        Bounds = new(Bounds.XMin, Bounds.XMax, refValue - Bounds.YMax,
            refValue - Bounds.YMin);
        
        for (var i = 0; i < yCoords.Count; i++)
        {
            yCoords[i] =refValue - YCoords[i]; 
        }
        foreach (var node in Nodes)
        {
            node.Y = refValue - node.Y;
        }
    }

    /// <summary>
    /// Rebuilds the side map from the current rectangles; it needs the map that Generate creates.
    /// </summary>
    internal void RefreshElementEdgesDictionnary()
    {
        edgeToElementMap.Clear();
        Rectangles.ForEach(rect =>
        {
            edgeToElementMap[(rect.Node1, rect.Node2)] = rect;
            edgeToElementMap[(rect.Node2, rect.Node3)] = rect;
            edgeToElementMap[(rect.Node3, rect.Node4)] = rect;
            edgeToElementMap[(rect.Node4, rect.Node1)] = rect;
        });
    }
}
