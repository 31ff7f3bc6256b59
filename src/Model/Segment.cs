/*
 * Two-point line geometry that maps P1 and P2 onto the first two Positions slots and discretizes
 * into two nodes joined by one edge.
 */
using RaldeLix.Common;

namespace RaldeLix.Model;

/// <summary>
/// Line geometry from point 01 to 02.
/// </summary>
public class Segment : Geometry1D, ISegment
{
    public Segment()
    {
        // Both slots start empty, so P1 and P2 are null and IsDiscretizable is false until both
        // are set.
        Positions = new IPoint3D[2];
    }

    /// <summary>
    /// start point
    /// </summary>
    public IPoint3D P1 { get => Positions[0]; set { Positions[0] = value; } }

    /// <summary>
    /// end point
    /// </summary>
    public IPoint3D P2 { get => Positions[1]; set { Positions[1] = value; } }

    /// <inheritdoc/>
    public IDiscretized Discretize()
    {
        var discretized = new Discretized(this);

        // Only X and Y are kept; Z is dropped.
        var p1 = new DoublePoint2D(P1.X, P1.Y);
        var p2 = new DoublePoint2D(P2.X, P2.Y);

        discretized.AddNode(p1);
        discretized.AddNode(p2);
        discretized.AddEdge(new Edge(p1, p2));
        return discretized;
    }

    /// <inheritdoc/>
    public bool IsDiscretizable()
    {
        return P1 != null && P2 != null;
    }
}
