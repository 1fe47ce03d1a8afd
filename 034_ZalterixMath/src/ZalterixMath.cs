namespace Zalterix.Math
{
    /// <summary>
    /// Arithmetic helpers for the colour formulas.
    /// </summary>
    public static class ZalterixMath
    {
        /// <summary>
        /// Square root that gives 0 for a negative argument, so a difference of squares that
        /// rounding pushes just below zero yields 0 rather than NaN.
        /// </summary>
        public static double Sqrt(double value)
        {
            return value > 0 ? System.Math.Sqrt(value) : 0.0;
        }
    }
}
