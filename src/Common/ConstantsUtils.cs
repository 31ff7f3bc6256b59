/*
 * Holds the default absolute tolerance that the double comparison helpers use.
 */
namespace RaldeLix.Common;

public static class ConstantsUtils
{
    public const double Epsilon = 1e-8;
}
