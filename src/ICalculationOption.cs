/*
 * Exposes settable maximum step sizes along X and Y.
 */
namespace RaldeLix
{
    public interface ICalculationOption
    {
        double MaximumStepX { get; set; }

        double MaximumStepY { get; set; }

    }
}
