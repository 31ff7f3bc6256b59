/*
 * Groups consecutive 1D grid coordinates into zones of equal step at construction, then maps a
 * position to a running element or node index by walking those zones in order. Zones are built
 * once from the list the constructor receives.
 */
using System;
using System.Collections.Generic;
using RaldeLix.Common;
using UnitsNet;

namespace RaldeLix.Mesh;

public class Mesh1D
{
    private readonly List<double> coordinates;

    public Mesh1D(List<double> coordinates)
    {
        this.coordinates = coordinates;
        Zones = GenerateZones();
    }

    public List<Element1D> Zones { get; }

    /// <summary>
    /// Each run of intervals whose step matches the run's first step within 1e-8 becomes one
    /// Element1D: length = step × count, start = the run's first coordinate, both rounded to 6
    /// decimals. Example: 0, 1, 2, 4, 6 gives a zone at 0 of length 2 with 2 elements and a zone at
    /// 2 of length 4 with 2 elements. Fewer than two coordinates give no zones.
    /// </summary>
    private List<Element1D> GenerateZones()
    {
        var zones = new List<Element1D>();

        if (coordinates.Count < 2)
        {
            return zones;
        }

        var previousPas = 0.0D;
        var previousZoneStart = 0.0D;
        var elementCount = 0;

        for (var i = 0; i < coordinates.Count - 1; i++)
        {
            if (i == 0)
            {
                previousPas = coordinates[i + 1] -
                              coordinates[i];
                previousZoneStart = coordinates[i];
                elementCount = 1;
            }
            else
            {
                // delta between next point an current point of the grid
                var pasevalue = coordinates[i + 1] - coordinates[i];
                if (pasevalue.IsAlmostEqualTo(previousPas))
                {
                    elementCount++;
                }
                else
                {
                    zones.Add(new Element1D(
                        Length.FromMeters(Math.Round(previousPas * elementCount, 6)),
                        Length.FromMeters(Math.Round(previousZoneStart, 6)),
                        elementCount));
                    previousPas = pasevalue;
                    previousZoneStart = coordinates[i];
                    elementCount = 1;
                }
            }
        }

        // Adds the last run, which the loop never closes.
        zones.Add(new Element1D(
            Length.FromMeters(Math.Round(previousPas * elementCount, 6)),
            Length.FromMeters(Math.Round(previousZoneStart, 6)),
            elementCount));
        return zones;
    }

    /// <summary>
    /// Sums Subdivison of every zone before the first zone whose inclusive range holds x, so a
    /// shared boundary falls in the earlier zone; an x outside every zone returns the sum over all
    /// zones.
    /// </summary>
    public int GetElementIndex(Length x, bool isStartPoint)
    {
        var index = 0;
        for (var i = 0; i < Zones.Count; i++)
            if (x >= Zones[i].XMin && x <= Zones[i].XMax)
            {
                index += Zones[i].GetNodeIndex(x);
                if (isStartPoint) index++;
                break;
            }
            else
            {
                index += Zones[i].Subdivison;
            }

        return index;
    }

    public int GetNodeIndex(Length x)
    {
        var index = 0;
        for (var i = 0; i < Zones.Count; i++)
            if (x >= Zones[i].XMin && x <= Zones[i].XMax)
            {
                index += Zones[i].GetNodeIndex(x);
                break;
            }
            else
            {
                index += Zones[i].Subdivison;
            }

        // Always one more than the summed index, even when x lies in no zone.
        return index + 1;
    }
}
