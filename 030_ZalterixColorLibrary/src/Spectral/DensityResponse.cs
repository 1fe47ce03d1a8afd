using System;
using System.Linq;

namespace Zalterix.ColorLibrary.Spectral
{
    using Math = System.Math;

    /// <summary>
    /// Spectral products (relative weights at 400..700 nm, 10 nm steps) of the density
    /// channels: the ISO visual response and the red, green and blue channels of Status A, E, M
    /// and T, from their published tables (ISO 5-3). Statuses with no published table at hand
    /// (I, DIN 16536 and its narrow band) keep their model: bands of the status's peak wavelength
    /// and bandwidth.
    /// </summary>
    internal static class DensityResponse
    {
        internal static readonly double[] Visual =
        {
            0.01, 0.02, 0.08, 0.28, 0.65, 1.23, 2.22, 3.82, 6.58, 10.99, 18.88, 32.58, 50.35, 66.83, 80.35, 90.57,
            97.5, 100, 97.5, 90.36, 79.8, 67.14, 53.83, 39.17, 27.1, 17.3, 10.3, 5.61, 3.09, 1.54, 0.8,
        };

        private static readonly double[][] StatusA =
        {
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
                0, 0, 0, 0, 0.37, 43.45, 100, 74.3, 40.18, 19.32, 7.94, 3.56, 1.46, 0.6, 0.24,
            },
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0.04, 6.64, 60.53, 100, 80.54, 44.06,
                16.63, 4.06, 0.58, 0.04, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            },
            new[]
            {
                0, 0, 4, 65.92, 100, 81.66, 41.69, 10.96, 0.79, 0.04, 0, 0, 0, 0, 0, 0,
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            },
        };

        private static readonly double[][] StatusE =
        {
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
                0.01, 0.06, 0.45, 29.99, 100, 84.92, 54.95, 25, 10, 5, 1.5, 0.5, 0.3, 0.15, 0.05,
            },
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0.01, 1, 5, 27.99, 68.08, 92.04, 100, 87.9, 66.07,
                41.98, 21.98, 8.99, 2.5, 0.7, 0.09, 0.01, 0, 0, 0, 0, 0, 0, 0, 0,
            },
            new[]
            {
                13, 29.99, 59.98, 82.04, 100, 90.99, 76.03, 46.99, 17.99, 6, 0.8, 0.05, 0.01, 0, 0, 0,
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            },
        };

        private static readonly double[][] StatusM =
        {
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
                0, 0, 0, 0, 0, 0, 0.13, 30.13, 100, 79.25, 37.84, 17.86, 7.5, 3.1, 1.26,
            },
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0.01, 0.16, 1.43, 6.37, 18.71, 42.27, 74.47, 100, 98.86,
                65.77, 28.71, 8.22, 1.49, 0.17, 0.01, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            },
            new[]
            {
                0, 0.13, 12.91, 42.85, 74.3, 100, 90.16, 55.34, 22.03, 5.53, 0.98, 0.07, 0, 0, 0, 0,
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            },
        };

        private static readonly double[][] StatusT =
        {
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
                0, 0.06, 0.45, 29.99, 100, 84.92, 54.95, 25, 10, 5, 1.5, 0.5, 0.3, 0.15, 0.05,
            },
            new[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, 1, 5, 27.99, 68.08, 92.04, 100, 87.9, 66.07,
                41.98, 21.98, 8.99, 2.5, 0.7, 0.09, 0.01, 0, 0, 0, 0, 0, 0, 0, 0,
            },
            new[]
            {
                6, 16.98, 39.99, 59.98, 82.04, 93.97, 100, 97.05, 84.92, 65.01, 39.99, 17.99, 5, 0.2, 0.04, 0,
                0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            },
        };

        /// <summary>
        /// Weights of the red (cyan density), green (magenta density) and blue (yellow density)
        /// channels.
        /// </summary>
        internal static double[][] Channels(FilterType filter)
        {
            switch (filter)
            {
                case FilterType.STATUS_A_FILTER:
                    return StatusA;
                case FilterType.STATUS_E_FILTER:
                    return StatusE;
                case FilterType.STATUS_I_FILTER:
                    return Bands(625, 535, 430, 20);
                case FilterType.STATUS_M_FILTER:
                    return StatusM;
                case FilterType.DIN16536:
                    return Bands(620, 530, 450, 50);
                case FilterType.DIN16536_NB:
                    return Bands(620, 530, 450, 20);
                default:
                    return StatusT;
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
