/*
 * Tests the rectangular mesher end to end on a 3 by 2 section unrolled into a 10 by 4 plate, which
 * by default produces a unit grid. Each test adds one kind of entity (zone without plate,
 * constraint line, imposed point, refined mesh) and checks how it changes the grid coordinates and
 * the node, edge and rectangle counts. Other tests cover the explicit preparation step and its
 * flags, the rejection of slanted or too-small input, the skipping of incomplete geometries, the
 * spacing along each side, and Transpose.
 */
using RaldeLix.Common;
using RaldeLix.Mesh;
using RaldeLix.Model;

namespace RaldeLix.Tests;

public class MesherTests
{
    /// <summary>
    /// Takes the lower-left corner, then the X extent and the Y extent. It is internal because the
    /// triangular mesh tests reuse it.
    /// </summary>
    internal static Rectangle2D Rectangle(double x, double y, double width, double length) =>
        new(width, length) { Position = new Point3D(x, y, 0) };

    private static Segment Line(double x1, double y1, double x2, double y2) =>
        new() { P1 = new Point3D(x1, y1, 0), P2 = new Point3D(x2, y2, 0) };

    /// <summary>Length 3, Width 2, default steps, a plate over the whole unrolled perimeter.</summary>
    private static MeshContext PlateContext(params IEntity[] others)
    {
        var context = new MeshContext { Length = 3, Width = 2 };
        context.MeshableEntities.Add(new Plate { Geometry = Rectangle(0, 0, 10, 4) });
        context.MeshableEntities.AddRange(others);
        return context;
    }

    /// <summary>
    /// Evenly spaced expected coordinates, for example Range(0, 1, 5) gives 0, 1, 2, 3, 4.
    /// </summary>
    private static double[] Range(double start, double step, int count) =>
        Enumerable.Range(0, count).Select(i => start + i * step).ToArray();

    /// <summary>
    /// Records every node that the mesher hands to the point through PopulateMeshNode.
    /// </summary>
    private class RecordingPoint : ImposedCalculationPoint
    {
        public List<IMeshNode> Nodes { get; } = [];
        public override void PopulateMeshNode(IMeshNode meshNode) => Nodes.Add(meshNode);
    }

    [Fact]
    public void PlateIsMeshedIntoUnitGrid()
    {
        var mesh = new Mesher(PlateContext()).ComputeRectangularMesh()!;

        Assert.Equal(Range(0, 1, 11), mesh.XCoords);
        Assert.Equal(Range(0, 1, 5), mesh.YCoords);
        // 11 by 5 grid lines give 55 nodes, 10 by 4 cells give 40 rectangles, and 10 × 5
        // horizontal edges plus 11 × 4 vertical edges give 94.
        Assert.Equal(55, mesh.Nodes.Count);
        Assert.Equal(94, mesh.Edges.Count);
        Assert.Equal(40, mesh.Rectangles.Count);
        Assert.Equal((0d, 10d, 0d, 4d), (mesh.Bounds.XMin, mesh.Bounds.XMax, mesh.Bounds.YMin, mesh.Bounds.YMax));
    }

    [Fact]
    public void ZoneWithoutPlateDropsItsRectanglesAndUnusedNodesAndEdges()
    {
        var mesh = new Mesher(PlateContext(new ZoneWithoutPlate { Geometry = Rectangle(4, 1, 2, 2) })).ComputeRectangularMesh()!;

        // The 2 by 2 zone at (4,1) removes four cells, leaving 36. Only its centre node (5,2)
        // loses all its rectangles, so that node and its four edges are dropped.
        Assert.Equal(36, mesh.Rectangles.Count);
        Assert.Equal(54, mesh.Nodes.Count);
        Assert.Equal(90, mesh.Edges.Count);
        Assert.DoesNotContain(mesh.Nodes, n => n.AreCoordsEquals(5, 2));
        // (4.5,1.5) is the centroid of the removed cell from (4,1) to (5,2).
        Assert.DoesNotContain(mesh.Rectangles, r => r.Centroid.AreCoordsEquals(4.5, 1.5));
    }

    [Fact]
    public void ConstraintLineGetsMeshLineAndSplitsInputEdges()
    {
        var mesher = new Mesher(PlateContext(new ConstraintLine { Geometry = Line(0, 2.5, 10, 2.5) }));
        var mesh = mesher.ComputeRectangularMesh()!;

        // The line at y = 2.5 adds a grid line between 2 and 3 and leaves the others where they
        // were.
        Assert.Equal([0, 1, 2, 2.5, 3, 4], mesh.YCoords);
        // Each unit column has one edge lying on the line, 10 in all.
        Assert.Equal(10, mesh.Edges.Count(e => e.Node1.Y == 2.5 && e.Node2.Y == 2.5));
        // The plate's side edges are split where the line meets them, so the whole side from (0,0)
        // to (0,4) is no longer an input edge.
        Assert.Contains(mesher.InputEdgeList, e => e.IsSameEdge(new DoublePoint2D(0, 0), new DoublePoint2D(0, 2.5)));
        Assert.Contains(mesher.InputEdgeList, e => e.IsSameEdge(new DoublePoint2D(10, 2.5), new DoublePoint2D(10, 4)));
        Assert.DoesNotContain(mesher.InputEdgeList, e => e.IsSameEdge(new DoublePoint2D(0, 0), new DoublePoint2D(0, 4)));
    }

    [Fact]
    public void ImposedCalculationPointGetsNodeHandedToIt()
    {
        var point = new RecordingPoint { PointGeometry = new Point3D(6.4, 1.7, 0) };

        var mesh = new Mesher(PlateContext(point)).ComputeRectangularMesh()!;

        // The point's coordinates become grid lines, and the one node at (6.4,1.7) is handed to
        // the point exactly once.
        Assert.Contains(6.4, mesh.XCoords);
        Assert.Contains(1.7, mesh.YCoords);
        var node = Assert.Single(point.Nodes);
        Assert.Contains(node, mesh.Nodes);
        Assert.True(node.AreCoordsEquals(6.4, 1.7));
    }

    [Fact]
    public void RefinedMeshDividesStepInsideItsOutlineOnly()
    {
        var mesh = new Mesher(PlateContext(new RefinedMesh { Geometry = Rectangle(4, 1, 2, 2), Ratio = 2 })).ComputeRectangularMesh()!;

        // Ratio 2 halves the unit step only inside the zone, for X from 4 to 6 and Y from 1 to 3.
        // This gives 13 by 7 lines, hence 91 nodes, and 12 by 6 cells, hence 72 rectangles.
        Assert.Equal([0, 1, 2, 3, 4, 4.5, 5, 5.5, 6, 7, 8, 9, 10], mesh.XCoords);
        Assert.Equal([0, 1, 1.5, 2, 2.5, 3, 4], mesh.YCoords);
        Assert.Equal(91, mesh.Nodes.Count);
        Assert.Equal(72, mesh.Rectangles.Count);
    }

    [Fact]
    public void IntervalIsDividedOnlyByTheRatiosOfTheZonesContainingIt()
    {
        var mesh = new Mesher(PlateContext(
            new RefinedMesh { Geometry = Rectangle(1, 0, 1, 1), Ratio = 2 },
            new RefinedMesh { Geometry = Rectangle(7, 2, 1, 1), Ratio = 4 })).ComputeRectangularMesh()!;

        // Each zone refines only its own ranges. Ratio 2 halves X from 1 to 2 and Y from 0 to 1,
        // and ratio 4 quarters X from 7 to 8 and Y from 2 to 3.
        Assert.Equal([0, 1, 1.5, 2, 3, 4, 5, 6, 7, 7.25, 7.5, 7.75, 8, 9, 10], mesh.XCoords);
        Assert.Equal([0, 0.5, 1, 2, 2.25, 2.5, 2.75, 3, 4], mesh.YCoords);
    }

    [Fact]
    public void PrepareMeshingFillsInputsBeforeCompute()
    {
        var mesher = new Mesher(PlateContext(new RefinedMesh { Geometry = Rectangle(4, 1, 2, 2), Ratio = 2 }));
        // The constructor computes nothing; PrepareMeshing fills the input lists, the bounds and
        // the flags.
        Assert.False(mesher.IsPrepared);

        mesher.PrepareMeshing();

        Assert.True(mesher.IsPrepared);
        Assert.True(mesher.IsRefined);
        Assert.True(mesher.IsCompatibleWithRectangularMesh);
        Assert.True(mesher.IsMeshable);
        Assert.Equal((0d, 10d, 0d, 4d), (mesher.Bounds.XMin, mesher.Bounds.XMax, mesher.Bounds.YMin, mesher.Bounds.YMax));
        // The refined zone's outline corners and edges also become input nodes and edges.
        Assert.Contains(mesher.InputNodeList, n => n.AreCoordsEquals(4, 1));
        Assert.Contains(mesher.InputEdgeList, e => e.IsSameEdge(new DoublePoint2D(4, 1), new DoublePoint2D(6, 1)));
        Assert.Equal(91, mesher.ComputeRectangularMesh()!.Nodes.Count);
    }

    [Fact]
    public void PrepareMeshingWithListMeshesThatListOnly()
    {
        var mesher = new Mesher(PlateContext());

        // Meshing an explicit list uses only those entities. The context's 10 by 4 plate is
        // ignored, which leaves a 3 by 2 unit grid with 6 rectangles.
        mesher.PrepareMeshing([new Plate { Geometry = Rectangle(0, 0, 3, 2) }]);
        var mesh = mesher.ComputeRectangularMesh()!;

        Assert.False(mesher.IsRefined);
        Assert.Equal((0d, 3d, 0d, 2d), (mesh.Bounds.XMin, mesh.Bounds.XMax, mesh.Bounds.YMin, mesh.Bounds.YMax));
        Assert.Equal(6, mesh.Rectangles.Count);
    }

    [Fact]
    public void SlantedEdgeIsNotCompatibleWithRectangularMesh()
    {
        // A diagonal from (0,0) to (2,1) cannot run along grid lines.
        var mesher = new Mesher(PlateContext(new ConstraintLine { Geometry = Line(0, 0, 2, 1) }));

        mesher.PrepareMeshing();

        Assert.False(mesher.IsCompatibleWithRectangularMesh);
    }

    [Fact]
    public void FewerThanThreeInputNodesIsNotMeshable()
    {
        var context = new MeshContext { Length = 3, Width = 2 };
        context.MeshableEntities.Add(new ImposedCalculationPoint { PointGeometry = new Point3D(1.5, 1, 0) });
        var mesher = new Mesher(context);

        // A single imposed point gives one input node; with fewer than three the mesher returns
        // null instead of a mesh.
        Assert.Null(mesher.ComputeRectangularMesh());
        Assert.False(mesher.IsMeshable);
        Assert.Single(mesher.InputNodeList);
    }

    [Fact]
    public void IncompleteGeometriesAreSkipped()
    {
        // The rectangle without a Position and the segment without P2 add no input, so the result
        // matches the plain plate grid.
        var mesher = new Mesher(PlateContext(
            new Plate { Geometry = new Rectangle2D(1, 1) },
            new ConstraintLine { Geometry = new Segment { P1 = new Point3D(1, 3.5, 0) } }));

        var mesh = mesher.ComputeRectangularMesh()!;

        Assert.DoesNotContain(mesher.InputNodeList, n => n.AreCoordsEquals(1, 3.5));
        Assert.Equal(55, mesh.Nodes.Count);
        Assert.Equal(40, mesh.Rectangles.Count);
    }

    [Fact]
    public void GridLinesFollowEachUnrolledSide()
    {
        var context = new MeshContext { Length = 2.5, Width = 2 };
        context.MeshableEntities.Add(new Plate { Geometry = Rectangle(0, 0, 9, 2) });

        var mesh = new Mesher(context).ComputeRectangularMesh()!;

        // Each side is divided on its own. The 2.5 sides take three steps, shown rounded to six
        // decimals, and the 2 sides take two steps of 1.
        Assert.Equal([0, 0.833333, 1.666667, 2.5, 3.5, 4.5, 5.333333, 6.166667, 7, 8, 9], mesh.XCoords);
    }

    [Fact]
    public void GridNodesNearEntityEdgeAreSkipped()
    {
        var mesh = new Mesher(PlateContext(new ConstraintLine { Geometry = Line(0, 2.1, 10, 2.1) })).ComputeRectangularMesh()!;

        // The grid line at 2 is too close to the constraint line at 2.1 and is skipped. The 1.1
        // gap from 1 to 2.1 then needs two steps, which adds 1.55.
        Assert.Equal([0, 1, 1.55, 2.1, 3, 4], mesh.YCoords);
    }

    [Fact]
    public void TransposeMirrorsYAndBounds()
    {
        var context = new MeshContext { Length = 3, Width = 2 };
        context.CalculationOption.MaximumStepX = 1.5;
        context.CalculationOption.MaximumStepY = 0.75;
        context.MeshableEntities.Add(new Plate { Geometry = Rectangle(0, 0, 4, 2) });
        context.MeshableEntities.Add(new Plate { Geometry = Rectangle(5, 1, 3, 2) });
        var mesh = new Mesher(context).ComputeRectangularMesh()!;
        var xs = mesh.Nodes.Select(n => n.X).ToList();
        var ys = mesh.Nodes.Select(n => n.Y).ToList();
        var yCoords = mesh.YCoords.ToList();

        // Transpose(10) maps each Y to 10 - Y and leaves X unchanged, so the plates' Y range from
        // 0 to 3 becomes 7 to 10.
        mesh.Transpose(10);

        Assert.Equal(xs, mesh.Nodes.Select(n => n.X));
        Assert.Equal(ys.Select(y => 10 - y), mesh.Nodes.Select(n => n.Y));
        Assert.Equal(yCoords.Select(y => 10 - y), mesh.YCoords);
        Assert.Equal((0d, 8d, 7d, 10d), (mesh.Bounds.XMin, mesh.Bounds.XMax, mesh.Bounds.YMin, mesh.Bounds.YMax));
    }
}
