using System;

namespace Zalterix.ColorLibrary
{
    /// <summary>
    /// Dot area of a tint from densities measured relative to paper (Murray-Davies).
    /// </summary>
    public static class DotPercentage
    {
        /// <summary>
        /// Dot area in percent: (1 - 10^-Dtint) / (1 - 10^-Dsolid) * 100.
        /// </summary>
        public static double Percentage(double solidDensity, double tintDensity)
        {
            return (1.0 - Math.Pow(10.0, -tintDensity)) / (1.0 - Math.Pow(10.0, -solidDensity)) * 100.0;
        }
    }
}
