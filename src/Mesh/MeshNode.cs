/*
 * Mesh node: a mutable 2D point that also satisfies IMeshNode.
 */
using RaldeLix.Common;

namespace RaldeLix.Mesh;

public class MeshNode(double x, double y) : DoublePoint2D(x, y), IMeshNode;
