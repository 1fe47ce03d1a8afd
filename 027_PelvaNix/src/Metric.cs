/*
 * Measures a result can be judged by; None is zero.
 */
namespace PelvaNix
{
    public enum Metric
    {
        None = 0,
        DeltaE = 1,
        DotArea = 2,
        DeltaD = 3,
    }
}
