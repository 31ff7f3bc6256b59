/*
 * Holds the mesh step limits along X and Y, each defaulting to 1.
 */
namespace RaldeLix;

internal class CalculationOption : ICalculationOption
{
    public double MaximumStepX { get; set; } = 1;
    public double MaximumStepY { get; set; } = 1;
}
