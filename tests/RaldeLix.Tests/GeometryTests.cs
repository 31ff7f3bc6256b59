/*
 * Tests the geometry helpers: point distance, rotation and polygon containment, tolerant
 * coordinate comparison, edge distance and matching, bounds growth, discretization of rectangles
 * and segments, subdivision counting and Point3D rounding.
 */
using RaldeLix.Common;
using RaldeLix.Model;

namespace RaldeLix.Tests;

public class GeometryTests
{
    /// <summary>
    /// Closed outline of a 2 by 2 square whose first vertex is repeated at the end.
    /// </summary>
    private static readonly List<IDoublePoint2D> Square =
        [new DoublePoint2D(0, 0), new DoublePoint2D(2, 0), new DoublePoint2D(2, 2), new DoublePoint2D(0, 2), new DoublePoint2D(0, 0)];

    [Fact]
    public void PointHelpersMeasureRotateAndLocate()
    {
        var origin = new DoublePoint2D(0, 0);

        Assert.Equal(5, new DoublePoint2D(3, 4).DistanceFrom(origin));
        // Rotating (1,0) by +π/2 about the origin gives (0,-1), so a positive angle turns
        // clockwise here.
        Assert.True(new DoublePoint2D(1, 0).Rotate(origin, Math.PI / 2).AreCoordsEquals(0, -1));
        Assert.True(new DoublePoint2D(1, 1).IsInPolygon(Square));
        // (1,2) lies on the top side, so boundary points count as inside.
        Assert.True(new DoublePoint2D(1, 2).IsInPolygon(Square));
        Assert.False(new DoublePoint2D(3, 1).IsInPolygon(Square));
        // The same square traversed backwards still contains (1,0) on its bottom side, so the
        // winding order does not matter.
        Assert.True(new DoublePoint2D(1, 0).IsInPolygon(Enumerable.Reverse(Square)));
        Assert.True(new DoublePoint2D(1, 1).IsOnLineSegment(origin, new DoublePoint2D(2, 2)));
        // (3,3) is on the segment's line but beyond its end, so it is rejected.
        Assert.False(new DoublePoint2D(3, 3).IsOnLineSegment(origin, new DoublePoint2D(2, 2)));
    }

    [Fact]
    public void CoordinatesCompareWithinToleranceAndNaNOnlyMatchesNaN()
    {
        var point = new DoublePoint2D(1, double.NaN);

        // A 1e-7 offset is within tolerance but the 0.001 offset below is not, and NaN matches
        // only NaN.
        Assert.True(point.AreCoordsEquals(new DoublePoint2D(1 + 1e-7, double.NaN)));
        Assert.False(point.AreCoordsEquals(new DoublePoint2D(1, 0)));
        Assert.False(point.AreCoordsEquals(new DoublePoint2D(1.001, double.NaN)));
        Assert.True(point.AreCoordsEquals(1, double.NaN));
        Assert.False(point.AreCoordsEquals(1, 0));
    }

    [Fact]
    public void EdgeMeasuresDistanceToSegmentAndMatchesEitherDirection()
    {
        var edge = new Edge(new DoublePoint2D(0, 0), new DoublePoint2D(4, 0));

        // (1,2) projects inside the segment, so the result is the perpendicular distance 2.
        Assert.Equal(2, edge.DistanceFrom(new DoublePoint2D(1, 2)), 9);
        // (7,4) projects past the end (4,0), so the distance is to that endpoint: sqrt(3² + 4²) =
        // 5.
        Assert.Equal(5, edge.DistanceFrom(new DoublePoint2D(7, 4)), 9);
        Assert.True(edge.IsSameEdge(new Edge(new DoublePoint2D(4, 0), new DoublePoint2D(0, 0))));
        Assert.False(edge.IsSameEdge(new DoublePoint2D(0, 0), new DoublePoint2D(4, 1)));
        // A 0.001 offset in Y still counts as lying inside the edge, while an edge that runs past
        // x = 4 does not.
        Assert.True(edge.IsEdgeInside(new Edge(new DoublePoint2D(1, 0.001), new DoublePoint2D(3, 0))));
        Assert.False(edge.IsEdgeInside(new Edge(new DoublePoint2D(1, 0), new DoublePoint2D(5, 0))));
    }

    [Fact]
    public void BoundsExpandFromFirstPoint()
    {
        var bounds = new Bounds();

        bounds.ExpandTo(3, -1);
        bounds.ExpandX(5);
        bounds.ExpandY(2);

        // XMin ends at 3 and not 0, so the first point sets the bounds instead of being merged
        // with a zero default.
        Assert.Equal((3d, 5d, -1d, 2d), (bounds.XMin, bounds.XMax, bounds.YMin, bounds.YMax));
    }

    [Fact]
    public void RectangleAndSegmentDiscretizeOnlyWhenComplete()
    {
        var rectangle = new Rectangle2D(2, 1);
        var segment = new Segment { P1 = new Point3D(0, 0, 0) };
        // The rectangle has no Position and the segment has no P2, so neither can be discretized
        // yet.
        Assert.False(rectangle.IsDiscretizable());
        Assert.False(segment.IsDiscretizable());

        rectangle.Position = new Point3D(1, 1, 0);
        segment.P2 = new Point3D(3, 4, 0);
        var outline = rectangle.Discretize();
        var line = segment.Discretize();

        // Four edges here need five nodes, one more than the rectangle has corners.
        Assert.Equal((5, 4), (outline.NodeCount, outline.EdgeCount));
        // Position (1,1) is the lower-left corner; width 2 takes X to 3 and length 1 takes Y to 2.
        Assert.Equal((1d, 3d, 1d, 2d), (outline.GetBounds().XMin, outline.GetBounds().XMax, outline.GetBounds().YMin, outline.GetBounds().YMax));
        // Edge 1 joins node 1 to node 2, so edges are numbered along the outline.
        Assert.Equal((1, 2), (outline.GetNode1Index(1), outline.GetNode2Index(1)));
        Assert.True(outline.IsPointPolygonInside(new DoublePoint2D(2, 1.5)));
        Assert.Same(rectangle, outline.DiscretizableParent);
        Assert.Equal((2, 1), (line.NodeCount, line.EdgeCount));
        // Node 1 of the discretized segment is P2, at (3,4).
        Assert.Equal((3d, 4d), (line.GetX(1), line.GetY(1)));
    }

    [Fact]
    public void GeometryContainsCoordinatesWithinItsDiscretizedRange()
    {
        var rectangle = new Rectangle2D(2, 1) { Position = new Point3D(1, 1, 0) };

        // Both ranges are inclusive: X from 1 to 3 and Y from 1 to 2.
        Assert.True(rectangle.GeometryContainX(3));
        Assert.False(rectangle.GeometryContainX(3.1));
        Assert.True(rectangle.GeometryContainY(1));
        Assert.False(rectangle.GeometryContainY(2.5));
        // A point geometry contains no X coordinate, not even its own.
        Assert.False(new Point3D(1, 1, 0).GeometryContainX(1));
    }

    [Fact]
    public void SubdivisionsRoundUpButIgnoreFloatNoise()
    {
        // 2.5 over a step of 1 rounds up to 3, 3.0000000001 counts as exactly 3 rather than 4, and
        // a zero length needs no subdivision.
        Assert.Equal(3, GeometryExtensions.CountSubdivisions(2.5, 1));
        Assert.Equal(3, GeometryExtensions.CountSubdivisions(3.0000000001, 1));
        Assert.Equal(0, GeometryExtensions.CountSubdivisions(0, 1));
    }

    [Fact]
    public void Point3DStoresCoordinatesRoundedToSixDecimals()
    {
        var point = new Point3D(1.23456789, -2.0000004, 0.5);

        // Coordinates are rounded to six decimals on construction, so -2.0000004 becomes -2.
        Assert.Equal((1.234568, -2d, 0.5), (point.X, point.Y, point.Z));
    }
}
