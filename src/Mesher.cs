using RaldeLix.Common;
using RaldeLix.Mesh;
using RaldeLix.Model;

namespace RaldeLix;

/// <summary>
/// Collects entity nodes and edges, adds grid nodes, splits edges at nodes, then passes itself to
/// the rectangular algorithm, which reads the lists built by PrepareMeshing.
/// </summary>
public class Mesher : IMesher<IMeshContext>
{

    /// <summary>
    /// Decimals for the x and y coords of nodes and the minimum difference with other nodes coords of the same edge
    /// </summary>
    public const int COORD_DECIMALS = 6;


    private readonly IMeshAlgorythm<RectangularMesh, IMeshContext> rectangularMeshAlgorythm;


    /// <summary>
    /// Holds the entities used by the last PrepareMeshing; the algorithm later passes them to
    /// PopulateMesh.
    /// </summary>
    public List<IEntity> EntitiesToMesh { get; private set; } = [];

    /// <summary>
    /// Construct a new mesher with the specified context.
    /// </summary>
    /// <param name="context"></param>
    public Mesher(IMeshContext context)
    {
        InputNodeList = [];
        InputEdgeList = [];
        rectangularMeshAlgorythm = new RectangularMeshAlgorythm();
        IsPrepared = false;
        IsRefined = false;
        Context = context;
        Bounds = new();
    }

    #region Interface

    public IMeshContext Context { get; }

    public List<IMeshNode> InputNodeList { get; }

    public List<IMeshEdge> InputEdgeList { get; }

    public bool IsCompatibleWithRectangularMesh { get; private set; }

    public bool IsPrepared { get; private set; }

    /// <summary>
    /// At least three input nodes are needed; below that ComputeRectangularMesh returns null.
    /// </summary>
    public bool IsMeshable => InputNodeList != null && InputNodeList.Count > 2;

    public bool IsRefined { get; private set; }

    public Bounds Bounds { get; private set; }

    /// <summary>
    /// Clears all previous state, so each call rebuilds from scratch. A null list means
    /// Context.MeshableEntities; an empty list meshes nothing.
    /// </summary>
    public void PrepareMeshing(List<IEntity>? entitiesToMesh = null)
    {
        Bounds = new();
        InputNodeList.Clear();
        InputEdgeList.Clear();
        IsCompatibleWithRectangularMesh = true;
        IsRefined = false;

        //Liste des entités du maillage
        EntitiesToMesh.Clear();
        if (entitiesToMesh == null)
        {
            EntitiesToMesh.AddRange(Context.MeshableEntities);
        }
        else
        {
            EntitiesToMesh.AddRange(entitiesToMesh);
        }

        //Génère les listes temporaires des noeuds d'entrés qui contiendront tous les noeuds et segments du maillage dans le but de le classifier dans les arbres IX et IY.
        GenerateEntitiesInputNodesEdgeBounds(EntitiesToMesh);

        if (EntitiesToMesh.Any(e => e is RefinedMesh))
            IsRefined = true;

        //Génère les noeuds imposés du maillage
        AddSquareMeshImposedNodes();

        // Order matters. Entity nodes and Bounds come first because the grid spans Bounds and
        // skips points near entity geometry. Splitting runs last so edges also break at the grid
        // nodes.
        DivideSegments(InputNodeList, InputEdgeList);

        IsPrepared = true;
    }

    /// <summary>
    /// Preparation only runs here on the first call. Later changes to the context entities are not
    /// seen until PrepareMeshing is called again.
    /// </summary>
    public RectangularMesh? ComputeRectangularMesh()
    {
        if (!IsPrepared)
        {
            PrepareMeshing();
        }

        if (IsMeshable)
        {
            return rectangularMeshAlgorythm.Compute(this);
        }
        return null;
    }

    #endregion

    /// <summary>
    /// Adds nodes to the mesh to make a square-like mesh while ensuring uniform segment lengths.
    /// </summary>
    /// <remarks>
    /// Only nodes that are not too close to an existing node or edge will be added to the mesh.
    /// </remarks>
    private void AddSquareMeshImposedNodes()
    {
        // Candidates are collected apart from InputNodeList, so the clearance test compares only
        // against entity nodes and edges, not against other grid nodes.
        var AddedNodes = new List<MeshNode>();

        // Calculate approximate subdivisions based on MaximumX and MaximumY
        double stepX = Context.CalculationOption.MaximumStepX;
        double stepY = Context.CalculationOption.MaximumStepY;

        // The clearance is a fifth of the mean step. Steps 1 and 0.5 give 0.75, so grid points
        // closer than 0.15 to an entity node or edge are skipped.
        double approximateStep = (stepX + stepY) / 2;

        // Generate aligned coordinates for potential nodes
        var alignedXCoords = GenerateAlignedCoordinatesForScreens(Bounds.XMin, Bounds.XMax, stepX);
        var alignedYCoords = GenerateAlignedCoordinates(Bounds.YMin, Bounds.YMax, stepY);

        //Ajoute tous les noeuds se trouvant à l'intersection des coords et de la bounding box du maillage
        //sauf à proximité des noeuds et segments existants
        foreach (double x in alignedXCoords)
        {
            foreach (double y in alignedYCoords)
            {
                // Rounding matches the rounding applied to entity nodes, so later coordinate
                // comparisons line up.
                var currentNode = new MeshNode(Math.Round(x, COORD_DECIMALS), Math.Round(y, COORD_DECIMALS));
                bool isTooClose = false;
                foreach (IMeshNode existingNode in InputNodeList)
                {
                    if (existingNode.DistanceFrom(currentNode) < approximateStep / 5)
                    {
                        isTooClose = true;
                        break;
                    }
                }
                if (!isTooClose)
                {
                    foreach (IMeshEdge existingEdge in InputEdgeList)
                    {
                        if (existingEdge.DistanceFrom(currentNode) < approximateStep / 5)
                        {
                            isTooClose = true;
                            break;
                        }
                    }
                }
                if (!isTooClose)
                    AddedNodes.Add(currentNode);
            }
        }

        InputNodeList.AddRange(AddedNodes);
    }

    /// <summary>
    /// X lines are laid out side by side along the unrolled perimeter, so every side boundary is a
    /// grid line. Length 3, Width 2 and step 1 give 0 to 3, 3 to 5, 5 to 8 and 8 to 10 at unit
    /// spacing. min and max only filter the result.
    /// </summary>
    private List<double> GenerateAlignedCoordinatesForScreens(double min, double max, double step)
    {
        var aligned = new List<double>();

        double screenHeight = Context.Length;
        double screenWidth = Context.Width;

        aligned.AddRange(GenerateAlignedCoordinatesForSegment(0, screenHeight, step));
        aligned.AddRange(GenerateAlignedCoordinatesForSegment(screenHeight, screenHeight + screenWidth, step));
        aligned.AddRange(GenerateAlignedCoordinatesForSegment(screenHeight + screenWidth, 2 * screenHeight + screenWidth, step));
        aligned.AddRange(GenerateAlignedCoordinatesForSegment(2 * screenHeight + screenWidth, (2 * screenHeight) + (2 * screenWidth), step));

        // Distinct removes the shared side ends, 3 and 5 in the example above, which both
        // neighbouring sides produce.
        return aligned.Where(c => c >= min && c <= max).Distinct().OrderBy(c => c).ToList();
    }

    /// <summary>
    /// Generates evenly spaced coordinates from the start to the end of a segment, based on a maximum step size.
    /// </summary>
    /// <param name="segmentMin"></param>
    /// <param name="segmentMax"></param>
    /// <param name="step"></param>
    /// <returns></returns>
    private static List<double> GenerateAlignedCoordinatesForSegment(double segmentMin, double segmentMax, double step)
    {
        // Both ends are included, giving subdivision + 1 values. Thickness 2.5 with step 1 gives
        // 0, 0.833, 1.667 and 2.5. An empty or reversed segment yields nothing.
        var aligned = new List<double>();
        var thickness = segmentMax - segmentMin;
        if (thickness <= 0)
            return aligned;

        int subdivision = GeometryExtensions.CountSubdivisions(thickness, step);
        double subdivisionThickness = thickness / subdivision;

        // Generate coordinates
        for (int i = 0; i <= subdivision; i++)
        {
            double coord = segmentMin + i * subdivisionThickness;
            aligned.Add(coord);
        }

        return aligned;
    }

    /// <summary>
    /// Generates aligned coordinates within a min and max boundary, based on a maximum step size.
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="step"></param>
    /// <returns></returns>
    private static List<double> GenerateAlignedCoordinates(double min, double max, double step)
    {
        var aligned = new List<double>();

        double thickness = max - min;
        if (thickness <= 0) return aligned;

        int subdivision = GeometryExtensions.CountSubdivisions(thickness, step);
        double subdivisionThickness = thickness / subdivision;

        // Generate coordinates
        for (int i = 0; i <= subdivision; i++)
        {
            double coord = min + i * subdivisionThickness;
            if (coord >= min && coord <= max)
            {
                aligned.Add(coord);
            }
        }

        return aligned;
    }

    /// <summary>
    /// Retrieves the nodes, edges and bounds of all the entities to mesh.
    /// </summary>
    /// <param name="entitiesToMesh"></param>
    private void GenerateEntitiesInputNodesEdgeBounds(List<IEntity> entitiesToMesh)
    {
        // Point geometries add one node. Discretizable ones add their nodes, then their edges, and
        // other geometries are ignored. A node within 1e-6 of an existing one is merged, and new
        // nodes are stored rounded to COORD_DECIMALS.
        foreach (var entity in entitiesToMesh)
        {
            #region Punctual entities

            if (entity.Geometry is IPunctualGeometry punctualGeometry)
            {
                double x = punctualGeometry.X;
                double y = punctualGeometry.Y;
                Bounds.ExpandTo(x, y);

                bool alreadyExist = false;
                foreach (IMeshNode existingNode in InputNodeList)
                {
                    // the node is added to the list if it does not already exist
                    if (existingNode.AreCoordsEquals(x, y, 1e-6))
                    {
                        alreadyExist = true;
                        break;
                    }
                }

                if (!alreadyExist)
                {
                    InputNodeList.Add(new MeshNode(Math.Round(x, COORD_DECIMALS), Math.Round(y, COORD_DECIMALS)));
                }

                // Skips the checks below, so a punctual geometry is never also handled as
                // discretizable.
                continue;
            }

            #endregion

            #region Surface and lineic entities

            if (entity.Geometry is IDiscretizable discretizableEntity)
            {
                // Incomplete geometries are skipped entirely and do not widen Bounds.
                if (!discretizableEntity.IsDiscretizable())
                    continue;

                IDiscretized discretizedGeometry = discretizableEntity.Discretize();

                for (int i = 0; i < discretizedGeometry.NodeCount; ++i)
                {
                    var nodeX = discretizedGeometry.GetX(i);
                    var nodeY = discretizedGeometry.GetY(i);

                    Bounds.ExpandTo(nodeX, nodeY);

                    bool alreadyExist = false;
                    foreach (IMeshNode existingNode in InputNodeList)
                    {
                        // the node is added to the list if it does not already exist
                        if (existingNode.AreCoordsEquals(nodeX, nodeY, 1e-6))
                        {
                            alreadyExist = true;
                            break;
                        }
                    }

                    if (!alreadyExist)
                    {
                        InputNodeList.Add(new MeshNode(Math.Round(nodeX, COORD_DECIMALS), Math.Round(nodeY, COORD_DECIMALS)));
                    }
                }

                // Edges run after all nodes of this geometry are added, and reuse the node
                // instances found in InputNodeList, so edges meeting at a point share its node.
                for (int i = 0; i < discretizedGeometry.EdgeCount; ++i)
                {
                    double nodeX1 = discretizedGeometry.GetX(discretizedGeometry.GetNode1Index(i));
                    double nodeY1 = discretizedGeometry.GetY(discretizedGeometry.GetNode1Index(i));

                    Bounds.ExpandTo(nodeX1, nodeY1);

                    //Node 1
                    IMeshNode? currentNode1 = null;
                    foreach (IMeshNode existingNode in InputNodeList)
                    {
                        if (existingNode.AreCoordsEquals(nodeX1, nodeY1, 1e-6))
                        {
                            currentNode1 = existingNode;
                            break;
                        }
                    }

                    //Node 2
                    double nodeX2 = discretizedGeometry.GetX(discretizedGeometry.GetNode2Index(i));
                    double nodeY2 = discretizedGeometry.GetY(discretizedGeometry.GetNode2Index(i));

                    Bounds.ExpandTo(nodeX2, nodeY2);

                    IMeshNode? currentNode2 = null;
                    foreach (IMeshNode existingNode in InputNodeList)
                    {
                        if (existingNode.AreCoordsEquals(nodeX2, nodeY2, 1e-6))
                        {
                            currentNode2 = existingNode;
                            break;
                        }
                    }

                    //Edge
                    bool alreadyExist = false;
                    var newEdge = new MeshEdge(currentNode1, currentNode2);
                    foreach (IMeshEdge existingEdge in InputEdgeList)
                    {
                        if (existingEdge.IsSameEdge(newEdge))
                        {
                            alreadyExist = true;
                        }
                    }

                    if (!alreadyExist)
                    {
                        InputEdgeList.Add(newEdge);
                    }

                    // Any edge that is neither horizontal nor vertical marks the input as
                    // incompatible; preparation still carries on.
                    if (nodeX1 != nodeX2 && nodeY1 != nodeY2)
                    {
                        IsCompatibleWithRectangularMesh = false;
                    }
                }
            }

            #endregion
        }
    }

    /// <summary>
    /// Divides existing segments in the mesh when nodes are detected on the edge.
    /// </summary>
    /// <param name="inputNodeList"></param>
    /// <param name="inputEdgeList"></param>
    private static void DivideSegments(List<IMeshNode> inputNodeList, List<IMeshEdge> inputEdgeList)
    {
        for (int i = 0; i < inputNodeList.Count; i++)
            DivideSegmentTouching(inputNodeList[i], inputEdgeList);
    }

    /// <summary>
    /// Divides edges that are touched by a given node.
    /// </summary>
    /// <param name="node"></param>
    /// <param name="inputEdgeList"></param>
    private static void DivideSegmentTouching(IMeshNode node, List<IMeshEdge> inputEdgeList)
    {
        for (int i = 0; i < inputEdgeList.Count; i++)
        {
            // A node within 0.005 of an edge but not at either end splits it. This tolerance is
            // far wider than the 1e-6 used for the end match.
            if (inputEdgeList[i].IsPointOnEdge(node, 0.005) &&
                (!inputEdgeList[i].Node1.AreCoordsEquals(node, 1e-6)) && (!inputEdgeList[i].Node2.AreCoordsEquals(node, 1e-6)))
            {
                var startNode = inputEdgeList[i].Node1;
                var endNode = inputEdgeList[i].Node2;

                inputEdgeList.Remove(inputEdgeList[i]);

                AddIfNotExists(inputEdgeList, startNode, node);
                AddIfNotExists(inputEdgeList, node, endNode);

                // Removal shifts later edges down and the pieces are appended, so the index is
                // retried. The pieces end at this node, so it never splits them again.
                i--;
            }
        }
    }

    /// <summary>
    /// Adds an edge to the input edge list if an edge between the specified nodes does not already exist.
    /// </summary>
    /// <param name="inputEdgeList"></param>
    /// <param name="node1"></param>
    /// <param name="node2"></param>
    private static void AddIfNotExists(List<IMeshEdge> inputEdgeList, IDoublePoint2D node1, IDoublePoint2D node2)
    {
        bool alreadyExist = false;

        var nodeEdge = new MeshEdge(node1, node2);
        foreach (IMeshEdge existingEdge in inputEdgeList)
        {
            if (existingEdge.IsSameEdge(nodeEdge))
            {
                alreadyExist = true;
            }
        }

        if (!alreadyExist)
        {
            inputEdgeList.Add(new MeshEdge(node1, node2));
        }
    }
}
