/*
 * Builds a mesh context for a 3 by 2 section, adds one entity of each kind (plate, zone without
 * plate, constraint line, imposed point, refined zone), runs the rectangular mesher and prints the
 * grid coordinates and the node, edge and rectangle counts.
 */
using RaldeLix;
using RaldeLix.Mesh;
using RaldeLix.Model;

// Unrolled perimeter of a 3 by 2 rectangle: X runs from 0 to 10, Y across it.
var context = new MeshContext { Length = 3, Width = 2 };

context.MeshableEntities.Add(new Plate { Geometry = new Rectangle2D(10, 4) { Position = new Point3D(0, 0, 0) } });
context.MeshableEntities.Add(new ZoneWithoutPlate { Geometry = new Rectangle2D(1, 1) { Position = new Point3D(1, 1, 0) } });
context.MeshableEntities.Add(new ConstraintLine { Geometry = new Segment { P1 = new Point3D(0, 3.5, 0), P2 = new Point3D(10, 3.5, 0) } });
context.MeshableEntities.Add(new ImposedCalculationPoint { PointGeometry = new Point3D(6.4, 1.7, 0) });
context.MeshableEntities.Add(new RefinedMesh { Geometry = new Rectangle2D(2, 2) { Position = new Point3D(4, 1, 0) }, Ratio = 2 });

// The null-forgiving operator assumes the input is meshable, because ComputeRectangularMesh
// returns null otherwise.
var mesh = new Mesher(context).ComputeRectangularMesh()!;

Console.WriteLine($"XCoords: {string.Join(", ", mesh.XCoords)}");
Console.WriteLine($"YCoords: {string.Join(", ", mesh.YCoords)}");
Console.WriteLine($"Nodes: {mesh.Nodes.Count}, edges: {mesh.Edges.Count}, rectangles: {mesh.Rectangles.Count}");
