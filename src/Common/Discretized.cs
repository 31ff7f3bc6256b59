/*
 * Stores a geometry's discretization as an ordered node list plus edges, filled by chaining
 * AddNode and AddEdge. Node order also serves as the polygon ring for the inside test, and edge
 * endpoints are mapped back to node positions by searching the node list.
 */
namespace RaldeLix.Common;

public class Discretized : IDiscretized
{
    private readonly List<IDoublePoint2D> nodes;
    private readonly List<Edge> edges;
    public Discretized(IDiscretizable parent)
    {
        DiscretizableParent = parent;
        nodes = [];
        edges = [];
    }

    public IDiscretizable DiscretizableParent { get; }

    /// <summary>
    /// Rounds to three decimals, so 1.23456 gives 1.235; GetNode returns the unrounded point.
    /// </summary>
    public double GetX(int index)
    {
        return Math.Round(nodes[index].X, 3);
    }
    public double GetY(int index)
    {
        return Math.Round(nodes[index].Y, 3);
    }

    public int NodeCount => nodes.Count;

    /// <summary>
    /// Linear search by Equals; for DoublePoint2D, which doesn't override it, the edge must hold
    /// the same instance passed to AddNode, otherwise the result is -1.
    /// </summary>
    public int GetNode1Index(int index)
    {
        return nodes.IndexOf(edges[index].Node1);
    }
    public int GetNode2Index(int index)
    {
        return nodes.IndexOf(edges[index].Node2);    
    }

    public int EdgeCount => edges.Count;

    public Discretized AddNode(IDoublePoint2D node)
    {
        nodes.Add(node);
        return this;
    }

    public Discretized AddEdge(Edge edge)
    {
        edges.Add(edge);
        return this;
    }

    public IDoublePoint2D GetNode(int index)
    {
        return nodes[index];
    }

    public IDoublePoint2D GetFirstNode()
    {
        return nodes[0];
    }

    public bool IsPointPolygonInside(IDoublePoint2D point)
    {
        return point.IsInPolygon(nodes);
    }

    public IEdge GetEdge(int i)
    {
        return edges[i];
    }

    /// <summary>
    /// Computed from the nodes present at the first call and returned unchanged afterwards; with no
    /// nodes, each minimum stays at double.MaxValue and each maximum at double.MinValue.
    /// </summary>
    private IBounds bounds; 
    public IBounds GetBounds()
    {
        if (bounds != null)
            return bounds; 

        var xMin = double.MaxValue;
        var xMax = double.MinValue;
        var yMin = double.MaxValue;
        var yMax = double.MinValue;
        nodes.ForEach(p =>
        {
            xMin = Math.Min(p.X, xMin);
            xMax = Math.Max(p.X, xMax);
            yMin = Math.Min(p.Y, yMin);
            yMax = Math.Max(p.Y, yMax);
        });

        bounds = new Bounds(xMin, xMax, yMin, yMax);

        return bounds;
    }
}
