using System;
using System.Linq;
using DaldaVex.ColorUtilities;

namespace Zalterix.ColorLibrary.Spectral
{
    using Math = System.Math;

    /// <summary>
    /// Spectral products (relative weights at 400..700 nm, 10 nm steps) of the density
    /// channels. The visual channel is illuminant A times the 2 degree luminous efficiency, as in
    /// ISO 5-3, read from the A/2 degree weighting table. The red, green and blue channels of each
    /// status are modelled as bands of the status's peak wavelength and bandwidth.
    /// </summary>
    internal static class DensityResponse
    {
        internal static readonly double[] Visual =
            ME.A.O2.Nm400To700By10.Select(row => Math.Max(0, row.ElementAt(1))).ToArray();

        /// <summary>
        /// Weights of the red (cyan density), green (magenta density) and blue (yellow density)
        /// channels.
        /// </summary>
        internal static double[][] Channels(FilterType filter)
        {
            switch (filter)
            {
                case FilterType.STATUS_A_FILTER:
                    return Bands(610, 545, 440, 40);
                case FilterType.STATUS_E_FILTER:
                    return Bands(620, 540, 430, 40);
                case FilterType.STATUS_I_FILTER:
                    return Bands(625, 535, 430, 20);
                case FilterType.STATUS_M_FILTER:
                    return Bands(650, 550, 450, 40);
                case FilterType.DIN16536:
                    return Bands(620, 530, 450, 50);
                case FilterType.DIN16536_NB:
                    return Bands(620, 530, 450, 20);
                default:
                    return Bands(610, 540, 440, 60);
            }
        }

        private static double[][] Bands(double red, double green, double blue, double fullWidthHalfMax) =>
            new[] { Band(red, fullWidthHalfMax), Band(green, fullWidthHalfMax), Band(blue, fullWidthHalfMax) };

        private static double[] Band(double peak, double fullWidthHalfMax)
        {
            double sigma = fullWidthHalfMax / 2.3548;
            return Remission.WaveLengths
                .Select(wl => Math.Exp(-0.5 * Math.Pow((wl - peak) / sigma, 2)))
                .ToArray();
        }
    }
}
