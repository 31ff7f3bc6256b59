/*
 * Tests how Mesh1D groups consecutive equal steps into zones and maps lengths to indices, and how
 * Element1D locates nodes and sub-part centres.
 */
using RaldeLix.Mesh;
using UnitsNet;

namespace RaldeLix.Tests;

public class Mesh1DTests
{
    [Fact]
    public void EqualStepsAreGroupedAndLengthsLocated()
    {
        var mesh = new Mesh1D([0, 1, 2, 3, 3.5, 4, 6]);

        // Steps 1, 1, 1 form one zone of length 3 from 0, steps 0.5, 0.5 form one of length 1, and
        // the last step of 2 stands alone.
        Assert.Equal([(0d, 3d, 3), (3d, 1d, 2), (4d, 2d, 1)],
            mesh.Zones.Select(z => (z.XMin.Meters, z.Length.Meters, z.Subdivison)));
        // Node indices start at 1: 3.5 is the fifth coordinate and 6 the seventh.
        Assert.Equal(5, mesh.GetNodeIndex(Length.FromMeters(3.5)));
        // At a node, true picks the element after it (5) and false the element before it (4).
        Assert.Equal(5, mesh.GetElementIndex(Length.FromMeters(3.5), true));
        Assert.Equal(4, mesh.GetElementIndex(Length.FromMeters(3.5), false));
        Assert.Equal(7, mesh.GetNodeIndex(Length.FromMeters(6)));
    }

    [Fact]
    public void FewerThanTwoCoordinatesGiveNoZone()
    {
        Assert.Empty(new Mesh1D([]).Zones);
        Assert.Empty(new Mesh1D([2]).Zones);
    }

    [Fact]
    public void ElementLocatesNearestNodeAndSubPartCentre()
    {
        var element = new Element1D(Length.FromMeters(2), Length.FromMeters(0), 4);

        // With four sub-parts of 0.5, the node nearest 1.2 is the one at 1.0, which is index 2
        // counting from 0.
        Assert.Equal(2, element.GetNodeIndex(Length.FromMeters(1.2)));
        Assert.Equal(0.75, element.GetElementXCenter(1)!.Value.Meters, 9);
    }
}
