using System;
using System.Linq;

namespace Zalterix.ColorLibrary
{
    using Math = System.Math;

    /// <summary>CIE XYZ tristimulus values on the 0..100 scale (Y of the white = 100).</summary>
    public class XYZ : IlluminantObserver
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public bool IsValid { get; set; } = true;

        public XYZ()
        {
        }

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public XYZ(double x, double y, double z, IlluminantObserver conditions)
            : this(x, y, z)
        {
            CopyConditions(conditions);
        }
    }

    /// <summary>CIE 1931 chromaticity x, y with the luminance factor Y.</summary>
    public class xyY : IlluminantObserver
    {
        public double x { get; set; }
        public double y { get; set; }
        public double Y { get; set; }
    }

    /// <summary>Lightness, chroma and hue angle (degrees) of a Lab value.</summary>
    public class LChab : IlluminantObserver
    {
        public double L { get; set; }
        public double C { get; set; }
        public double h { get; set; }
    }

    /// <summary>CIE 1976 L*u*v*.</summary>
    public class Luv : IlluminantObserver
    {
        public double L { get; set; }
        public double u { get; set; }
        public double v { get; set; }
    }

    /// <summary>Lightness, chroma and hue angle (degrees) of a Luv value.</summary>
    public class LChuv : IlluminantObserver
    {
        public double L { get; set; }
        public double C { get; set; }
        public double h { get; set; }
    }

    /// <summary>DIN 6176 DIN99 coordinates.</summary>
    public class Lab99 : IlluminantObserver
    {
        public double L99 { get; set; }
        public double a99 { get; set; }
        public double b99 { get; set; }
    }

    /// <summary>8-bit sRGB.</summary>
    public class RGB
    {
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

        public RGB(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }
    }

    /// <summary>
    /// Densities of the cyan, magenta, yellow and black (visual) channels under one filter.
    /// </summary>
    public class CMYK
    {
        public double C { get; set; }
        public double M { get; set; }
        public double Y { get; set; }
        public double K { get; set; }
        public FilterType Filter { get; set; }
        public bool IsValid { get; set; } = true;

        public CMYK()
        {
        }

        public CMYK(double c, double m, double y, double k)
        {
            C = c;
            M = m;
            Y = y;
            K = k;
        }

        /// <summary>
        /// The density of the ink's own channel: the visual channel for the visual filters and
        /// for Black, the named channel for a single-channel filter, else the highest of the four.
        /// </summary>
        public double MainDensity
        {
            get
            {
                switch (Filter)
                {
                    case FilterType.Visual:
                    case FilterType.DoubleWideVisual_M:
                    case FilterType.Black:
                    case FilterType.BlackSpectral:
                        return K;
                    case FilterType.Cyan:
                        return C;
                    case FilterType.Magenta:
                        return M;
                    case FilterType.Yellow:
                        return Y;
                    default:
                        return Math.Max(Math.Max(C, M), Math.Max(Y, K));
                }
            }
        }

        /// <summary>Channel by channel difference; the filter is the left side's.</summary>
        public static CMYK operator -(CMYK left, CMYK right) =>
            new CMYK(left.C - right.C, left.M - right.M, left.Y - right.Y, left.K - right.K) { Filter = left.Filter };
    }

    /// <summary>
    /// Spectral reflectance (0..1) at 400..700 nm in 10 nm steps (31 values).
    /// </summary>
    public class Remission
    {
        public static readonly double[] WaveLengths =
            Enumerable.Range(0, 31).Select(i => 400.0 + 10 * i).ToArray();

        public double[] Values { get; set; } = new double[31];
        public bool IsValid { get; set; } = true;

        public Remission()
        {
        }

        public Remission(bool isValid)
        {
            IsValid = isValid;
        }

        /// <summary>
        /// Resamples values taken at the given wavelengths to the 31 bands by linear
        /// interpolation; bands outside the given range take the nearest end value.
        /// </summary>
        public Remission(double[] values, double[] wavelengths)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = Interpolate(values, wavelengths, WaveLengths[i]);
            }
        }

        private static double Interpolate(double[] values, double[] wavelengths, double wl)
        {
            int n = Math.Min(values.Length, wavelengths.Length);
            if (wl <= wavelengths[0])
            {
                return values[0];
            }

            for (int k = 1; k < n; k++)
            {
                if (wl <= wavelengths[k])
                {
                    double t = (wl - wavelengths[k - 1]) / (wavelengths[k] - wavelengths[k - 1]);
                    return values[k - 1] + t * (values[k] - values[k - 1]);
                }
            }

            return values[n - 1];
        }
    }

    /// <summary>Spectral density, -log10 of the reflectance, at the 31 bands of a remission.</summary>
    public class GraphD
    {
        public double[] Values { get; set; } = new double[31];

        /// <summary>Wavelength (nm) of the highest density; the shortest one on ties.</summary>
        public int MaxDensityWaveLength()
        {
            int best = 0;
            for (int i = 1; i < Values.Length; i++)
            {
                if (Values[i] > Values[best])
                {
                    best = i;
                }
            }

            return (int)Remission.WaveLengths[best];
        }
    }
}
