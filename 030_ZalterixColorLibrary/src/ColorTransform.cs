using System;
using System.Collections.Generic;
using System.Linq;
using DaldaVex.ColorUtilities;
using Zalterix.ColorLibrary.Spectral;

namespace Zalterix.ColorLibrary
{
    using Math = System.Math;

    /// <summary>
    /// Conversions between reflectance, density and the CIE colour spaces. Tristimulus values
    /// come from the ASTM E308 weighting tables of DaldaVex.ColorUtilities (400..700 nm, 10 nm).
    /// </summary>
    public static class ColorTransform
    {
        private static readonly Dictionary<ME, double[][]> s_rows = new Dictionary<ME, double[][]>();

        #region Reflectance, density

        public static XYZ RemissionToXYZ(Remission remission, IlluminantType illuminant, ObserverType observer)
        {
            double[][] rows = Rows(Table(illuminant, observer));
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < rows.Length; i++)
            {
                double r = remission.Values[i];
                x += r * rows[i][0];
                y += r * rows[i][1];
                z += r * rows[i][2];
            }

            return new XYZ(x, y, z) { Illuminant = illuminant, Observer = observer, IsValid = remission.IsValid };
        }

        public static Lab RemissionToLab(Remission remission, IlluminantType illuminant, ObserverType observer) =>
            XYZToLab(RemissionToXYZ(remission, illuminant, observer));

        public static GraphD RemissionToGraphD(Remission remission) =>
            new GraphD { Values = remission.Values.Select(r => -Math.Log10(r)).ToArray() };

        public static Remission GraphDToRemission(GraphD graphD) =>
            new Remission { Values = graphD.Values.Select(d => Math.Pow(10, -d)).ToArray() };

        /// <summary>
        /// Channel densities under the filter: -log10 of the reflectance weighted by the channel's
        /// spectral product. Without a status filter (spectral density) each chromatic channel is
        /// the peak of the spectral density within its third of the spectrum.
        /// </summary>
        public static CMYK RemissionToCMYK(Remission remission, FilterType filter)
        {
            double k = Density(remission.Values, DensityResponse.Visual);
            CMYK cmyk;
            if (filter == FilterType.NONE_FILTER || filter == FilterType.Unknown || filter == FilterType.BlackSpectral)
            {
                double[] d = RemissionToGraphD(remission).Values;
                cmyk = new CMYK(PeakIn(d, 600, 700), PeakIn(d, 500, 590), PeakIn(d, 400, 490), filter == FilterType.BlackSpectral ? d.Max() : k);
            }
            else
            {
                double[][] channels = DensityResponse.Channels(filter);
                cmyk = new CMYK(Density(remission.Values, channels[0]), Density(remission.Values, channels[1]),
                    Density(remission.Values, channels[2]), k);
            }

            cmyk.Filter = filter;
            cmyk.IsValid = remission.IsValid;
            return cmyk;
        }

        /// <summary>
        /// Densities from a spectral density curve (or the remission where no curve is given),
        /// each channel scaled by the slope's channel where a slope is given.
        /// </summary>
        public static CMYK GraphDToCMYK(GraphD graphD, FilterType filter, CMYK slope, Remission remission)
        {
            CMYK cmyk = RemissionToCMYK(graphD != null ? GraphDToRemission(graphD) : remission, filter);
            if (slope != null)
            {
                cmyk.C *= slope.C;
                cmyk.M *= slope.M;
                cmyk.Y *= slope.Y;
                cmyk.K *= slope.K;
            }

            return cmyk;
        }

        private static double Density(double[] reflectance, double[] weights)
        {
            double sum = 0, weightSum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                sum += reflectance[i] * weights[i];
                weightSum += weights[i];
            }

            return -Math.Log10(sum / weightSum);
        }

        private static double PeakIn(double[] density, double from, double to)
        {
            double max = double.MinValue;
            for (int i = 0; i < density.Length; i++)
            {
                if (Remission.WaveLengths[i] >= from && Remission.WaveLengths[i] <= to)
                {
                    max = Math.Max(max, density[i]);
                }
            }

            return max;
        }

        #endregion

        #region CIE spaces

        public static Lab XYZToLab(XYZ xyz)
        {
            double[] white = WhitePoint(xyz.Illuminant, xyz.Observer);
            double fx = F(xyz.X / white[0]);
            double fy = F(xyz.Y / white[1]);
            double fz = F(xyz.Z / white[2]);
            return new Lab(116 * fy - 16, 500 * (fx - fy), 200 * (fy - fz), xyz) { IsValid = xyz.IsValid };
        }

        public static XYZ LabToXYZ(Lab lab)
        {
            double[] white = WhitePoint(lab.Illuminant, lab.Observer);
            double fy = (lab.L + 16) / 116;
            double fx = fy + lab.a / 500;
            double fz = fy - lab.b / 200;
            return new XYZ(white[0] * FInverse(fx), white[1] * FInverse(fy), white[2] * FInverse(fz), lab) { IsValid = lab.IsValid };
        }

        public static LChab LabToLChab(Lab lab)
        {
            var lch = new LChab { L = lab.L, C = Math.Sqrt(lab.a * lab.a + lab.b * lab.b), h = Lab.HueDegrees(lab.a, lab.b) };
            lch.CopyConditions(lab);
            return lch;
        }

        /// <summary>DIN 6176 (DIN99) with kE = kCH = 1.</summary>
        public static Lab99 LabToLab99(Lab lab)
        {
            double angle = 16 * Math.PI / 180;
            double e = lab.a * Math.Cos(angle) + lab.b * Math.Sin(angle);
            double f = 0.7 * (-lab.a * Math.Sin(angle) + lab.b * Math.Cos(angle));
            double g = Math.Sqrt(e * e + f * f);
            double c99 = Math.Log(1 + 0.045 * g) / 0.045;
            double h = Math.Atan2(f, e);
            var lab99 = new Lab99 { L99 = 105.51 * Math.Log(1 + 0.0158 * lab.L), a99 = c99 * Math.Cos(h), b99 = c99 * Math.Sin(h) };
            lab99.CopyConditions(lab);
            return lab99;
        }

        public static Luv XYZToLuv(XYZ xyz)
        {
            double[] white = WhitePoint(xyz.Illuminant, xyz.Observer);
            double l = 116 * F(xyz.Y / white[1]) - 16;
            double d = xyz.X + 15 * xyz.Y + 3 * xyz.Z;
            double dn = white[0] + 15 * white[1] + 3 * white[2];
            double u = d == 0 ? 0 : 13 * l * (4 * xyz.X / d - 4 * white[0] / dn);
            double v = d == 0 ? 0 : 13 * l * (9 * xyz.Y / d - 9 * white[1] / dn);
            var luv = new Luv { L = l, u = u, v = v };
            luv.CopyConditions(xyz);
            return luv;
        }

        public static LChuv LuvToLChuv(Luv luv)
        {
            var lch = new LChuv { L = luv.L, C = Math.Sqrt(luv.u * luv.u + luv.v * luv.v), h = Lab.HueDegrees(luv.u, luv.v) };
            lch.CopyConditions(luv);
            return lch;
        }

        public static xyY XYZToxyY(XYZ xyz)
        {
            double sum = xyz.X + xyz.Y + xyz.Z;
            var result = new xyY { x = sum == 0 ? 0 : xyz.X / sum, y = sum == 0 ? 0 : xyz.Y / sum, Y = xyz.Y };
            result.CopyConditions(xyz);
            return result;
        }

        /// <summary>
        /// 8-bit sRGB of a Lab value: Bradford adaptation from the Lab's white to D65, the sRGB
        /// matrix and transfer curve, clipped to 0..255.
        /// </summary>
        public static RGB LabTosRGB(Lab lab)
        {
            XYZ tristimulus = LabToXYZ(lab);
            double[] xyz = { tristimulus.X / 100, tristimulus.Y / 100, tristimulus.Z / 100 };
            double[] srcWhite = WhitePoint(lab.Illuminant, lab.Observer).Select(v => v / 100).ToArray();
            double[] dstWhite = { 0.95047, 1.0, 1.08883 };

            double[] src = Multiply(Bradford, srcWhite);
            double[] dst = Multiply(Bradford, dstWhite);
            double[] cone = Multiply(Bradford, xyz);
            for (int i = 0; i < 3; i++)
            {
                cone[i] *= dst[i] / src[i];
            }

            double[] linear = Multiply(XYZToLinearSRGB, Multiply(BradfordInverse, cone));
            int[] rgb = linear.Select(c =>
            {
                double g = c <= 0.0031308 ? 12.92 * c : 1.055 * Math.Pow(c, 1 / 2.4) - 0.055;
                return (int)Math.Round(Math.Min(1, Math.Max(0, g)) * 255);
            }).ToArray();
            return new RGB(rgb[0], rgb[1], rgb[2]);
        }

        private static readonly double[,] Bradford =
            { { 0.8951, 0.2664, -0.1614 }, { -0.7502, 1.7135, 0.0367 }, { 0.0389, -0.0685, 1.0296 } };
        private static readonly double[,] BradfordInverse =
            { { 0.9869929, -0.1470543, 0.1599627 }, { 0.4323053, 0.5183603, 0.0492912 }, { -0.0085287, 0.0400428, 0.9684867 } };
        private static readonly double[,] XYZToLinearSRGB =
            { { 3.2404542, -1.5371385, -0.4985314 }, { -0.9692660, 1.8760108, 0.0415560 }, { 0.0556434, -0.2040259, 1.0572252 } };

        private static double[] Multiply(double[,] m, double[] v) =>
            Enumerable.Range(0, 3).Select(r => m[r, 0] * v[0] + m[r, 1] * v[1] + m[r, 2] * v[2]).ToArray();

        private static double F(double t) =>
            t > 216.0 / 24389 ? Math.Pow(t, 1.0 / 3) : (24389.0 / 27 * t + 16) / 116;

        private static double FInverse(double f) =>
            f * f * f > 216.0 / 24389 ? f * f * f : (116 * f - 16) * 27 / 24389;

        #endregion

        #region Weighting tables (DaldaVex.ColorUtilities)

        /// <summary>
        /// The weighting table of the illuminant and observer; an unset illuminant or observer
        /// means the program's default, D50 and 2 degrees. An illuminant without a table throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static ME Table(IlluminantType illuminant, ObserverType observer)
        {
            Illuminant source;
            switch (illuminant)
            {
                case IlluminantType.Unknown:
                case IlluminantType.D50: source = Illuminant.D50; break;
                case IlluminantType.D65: source = Illuminant.D65; break;
                case IlluminantType.A: source = Illuminant.A; break;
                case IlluminantType.C: source = Illuminant.C; break;
                case IlluminantType.F2: source = Illuminant.F2; break;
                case IlluminantType.F7: source = Illuminant.F7; break;
                case IlluminantType.F11: source = Illuminant.F11; break;
                default: source = Illuminant.Unknown; break;
            }

            return ME.Lookup(source, observer == ObserverType.CIE_1964 ? Observer.O10 : Observer.O2, Spectrum.Nm400To700By10);
        }

        private static double[][] Rows(ME table)
        {
            lock (s_rows)
            {
                if (!s_rows.TryGetValue(table, out double[][] rows))
                {
                    rows = table.Select(row => row.ToArray()).ToArray();
                    s_rows[table] = rows;
                }

                return rows;
            }
        }

        private static double[] WhitePoint(IlluminantType illuminant, ObserverType observer)
        {
            ME table = Table(illuminant, observer);
            return new[] { table.WhitePointX, table.WhitePointY, table.WhitePointZ };
        }

        #endregion
    }
}
