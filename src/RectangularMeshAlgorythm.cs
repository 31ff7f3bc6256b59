using RaldeLix.Mesh;
using RaldeLix.Model;

namespace RaldeLix;

public class RectangularMeshAlgorythm : IMeshAlgorythm<RectangularMesh, IMeshContext>
{
    /// <summary>
    /// Grid lines are every distinct X and Y of the input nodes, plus intermediate lines so that no
    /// gap exceeds the maximum step. The rectangles are then generated and populated, and those
    /// without plate are dropped.
    /// </summary>
    public RectangularMesh Compute(IMesher<IMeshContext> mesher)
    {
        var squareMesh = new RectangularMesh();

        //Prends les coordonnées X et Y de la liste de noeuds d'entrés et les ajoute à la liste squareMesh
        foreach (IMeshNode inputNode in mesher.InputNodeList)
        {
            squareMesh.AddDistinctXCoord(inputNode.X);
            squareMesh.AddDistinctYCoord(inputNode.Y);
        }

        //Tri des valeurs dans les listes de squareMesh par ordre croissant
        squareMesh.SortCoords();

        //Noeuds du maillage qui seront additionnés au reste
        var meshAddedNodesX = new List<double>();
        var meshAddedNodesY = new List<double>();

        double defaultStepX = mesher.Context.CalculationOption.MaximumStepX;
        double defaultStepY = mesher.Context.CalculationOption.MaximumStepY;

        var refinedMeshlist = mesher.EntitiesToMesh.OfType<RefinedMesh>().ToList();

        //Boucle sur les coordonnées X du maillage pour déterminer les nouveaux noeuds
        for (int i = 1; i < squareMesh.XCoords.Count; i++) // Only inner coords
        {
            double xValue = squareMesh.XCoords[i - 1];
            double nextXValue = squareMesh.XCoords[i];

            //Temporary solution for the refined mesh
            double stepX = defaultStepX;
            refinedMeshlist.ForEach(e =>
            {
                if (e.Geometry.GeometryContainX(xValue) && e.Geometry.GeometryContainX(nextXValue))
                {
                    stepX /= e.Ratio;
                }
            });

            // A gap of 2.5 with step 1 gives 3 parts, adding lines 0.833 and 1.667 above the lower
            // value. A gap no larger than the step adds none.
            int subdivision = GeometryExtensions.CountSubdivisions(nextXValue - xValue, stepX);

            // j stops short of both ends, so existing coordinates are not added again.
            for (int j = 1; j < subdivision; j++)
            {
                meshAddedNodesX.Add(((j / (double)subdivision) * (nextXValue - xValue))  + xValue);
            }
        }

        //Boucle sur les coordonnées Y du maillage pour déterminer les nouveaux noeuds
        for (int i = 1; i < squareMesh.YCoords.Count; i++) // Only inner coords
        {
            double yValue = squareMesh.YCoords[i - 1];
            double nextYValue = squareMesh.YCoords[i];

            double stepY = defaultStepY;
            refinedMeshlist.ForEach(e =>
            {
                if (e.Geometry.GeometryContainY(yValue) && e.Geometry.GeometryContainY(nextYValue))
                {
                    stepY /= e.Ratio;
                }
            });

            int subdivision = GeometryExtensions.CountSubdivisions(nextYValue - yValue, stepY);

            for (int j = 1; j < subdivision; j++)
            {
                
                meshAddedNodesY.Add(((j / (double)subdivision) * (nextYValue - yValue))  + yValue);
            }
        }

        //Ajoute les noeuds à la liste squareMesh
        foreach (double xCoord in meshAddedNodesX)
        {
            squareMesh.AddDistinctXCoord(xCoord);
        }
        foreach (double yCoord in meshAddedNodesY)
        {
            squareMesh.AddDistinctYCoord(yCoord);
        }

        //Génère les sous éléments de la boucle à partir des coordonnées X et Y précédemments additionnées
        squareMesh.Bounds = mesher.Bounds;

        squareMesh.Generate();

        // The removal below relies on IsWithoutPlate as it stands after population.
        squareMesh.PopulateMesh(mesher.EntitiesToMesh); //Ajout des entités au maillage

        // Remove elements in the zones without plate, we don't want to calculate them
        var elementsToRemove = squareMesh.Rectangles.Where(e => e.IsWithoutPlate).ToList();
        squareMesh.Rectangles.RemoveAll(
           rect => elementsToRemove.Contains(rect));

        // This refresh runs after the removal and before the cleanup.
        squareMesh.RefreshElementEdgesDictionnary();

        squareMesh.CleanNodesAndEdges();

        return squareMesh;
    }
}
