/*
 * Axis-aligned rectangle anchored at Position, with Width along X and Length along Y, that
 * discretizes into a closed outline.
 */
using RaldeLix.Common;
using EvtaTo.Geometry;
using UnitsNet;

namespace RaldeLix.Model;

public class Rectangle2D : IRectangle2D
{
    public Rectangle2D() 
    {
    }

    /// <inheritdoc/>
    public IPoint3D Position { get; set; }

    /// <inheritdoc/>
    public Length? Width { get; set; }

    /// <inheritdoc/>
    public Length? Length { get; set; }

    /// <summary>
    /// Takes both sizes in meters and leaves Position unset, so IsDiscretizable stays false until
    /// Position is assigned.
    /// </summary>
    public Rectangle2D(double width, double length)
    {
        Width = UnitsNet.Length.FromMeters(width);
        Length = UnitsNet.Length.FromMeters(length);
    }

    /// <inheritdoc/>
    public IDiscretized Discretize()
    {
        var positionPoint = new DoublePoint2D(Position.X, Position.Y);

        // Closed ring with the start point repeated last: Position (1, 2), Width 3 and Length 4
        // give (1,2), (4,2), (4,6), (1,6), (1,2); Z is dropped.
        var points = new List<IDoublePoint2D>
        {
            new DoublePoint2D(positionPoint.X, positionPoint.Y),
            new DoublePoint2D(positionPoint.X + Width.Value.Meters, positionPoint.Y),
            new DoublePoint2D(positionPoint.X + Width.Value.Meters, positionPoint.Y + Length.Value.Meters),
            new DoublePoint2D(positionPoint.X, positionPoint.Y + Length.Value.Meters),
            new DoublePoint2D(positionPoint.X, positionPoint.Y),
        };

        var polygon = new Discretized(this);

        for (var i = 0; i < points.Count; i++)
        {
            polygon.AddNode(points[i]);

            // Each point after the first is linked to the one before it, so five points give four
            // edges.
            if (i > 0)
            {
                polygon.AddEdge(new Edge(points[i - 1], points[i]));
            }
        }

        return polygon;
    }

    /// <inheritdoc/>

    public bool IsDiscretizable()
    {
        return Position != null && Width != null && Length != null;
    }
}
