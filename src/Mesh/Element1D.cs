/*
 * Describes a one-dimensional span from XMin over Length, split into Subdivison equal parts, and
 * maps positions to node indices and part centers.
 */
using UnitsNet;

namespace RaldeLix.Mesh;

public class Element1D
{
    public Element1D(Length length,Length xMin, int subdivison)
    {
        Length = length;
        XMin = xMin;
        Subdivison = subdivison;
    }

    public Length Length { get; }

    public Length XCenter => XMin + (Length / 2); 

    public Length XMin { get; }

    public Length XMax => XMin + Length;

    public int Subdivison { get; }

    /// <summary>
    /// Get the element index use to the table containing the results
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    public int GetNodeIndex(Length x)
    {
        // Scales the offset from XMin to the part count, then rounds: Length 10 m, XMin 0, 5 parts
        // and x 4.1 m give 2.05, so the index is 2.
        return (int)Math.Round((Subdivison) * (x.Meters - XMin.Meters) / Length.Meters);
    }

    public Length? GetElementXCenter(int o)
    {
        // Each part is one step wide, so part o is centered at XMin + step * (o + 0.5); with
        // Length 10 m, 5 parts and o 1 this gives 3 m.
        var step = Length.Meters / Subdivison;

        double min = XMin.Meters + step * o;
        double max = XMin.Meters + step * (o + 1);

        return Length.FromMeters((min + max) / 2);
    }
}
