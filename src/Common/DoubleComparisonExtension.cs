/*
 * Tolerance-based double comparisons; a difference exactly equal to epsilon counts as not equal.
 */
namespace RaldeLix.Common;

public static class DoubleComparisonExtension
{
    public static bool IsAlmostEqualTo(this double value, double value2, double epsilon = ConstantsUtils.Epsilon)
    {
        return Math.Abs(value - value2) < epsilon;
    }

    /// <summary>
    /// Example: 1.0 against 1.0 + 5e-9 is true through the tolerance branch.
    /// </summary>
    public static bool IsLessOrAlmostEqualTo(this double value, double value2, double epsilon = ConstantsUtils.Epsilon)
    {
        return value < value2 || Math.Abs(value - value2) < epsilon;
    }
}
