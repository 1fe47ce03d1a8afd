// Stand-in for the measuring-instrument SDK (CMMISDK): colour calculation from a spectrum, which
// needs no instrument. The arithmetic is done by Zalterix.ColorLibrary.
using System;
using System.Linq;
using Zalterix.ColorLibrary;

namespace Dradevio.CMMISDK.API
{
    public static partial class CMMISDK_JIG_API
    {
        /// <summary>
        /// Calculates three colour values from a reflectance spectrum in percent, sampled evenly
        /// from waveLengthStart to waveLengthEnd, for the observer (0 = 2 degree, 1 = 10 degree)
        /// and illuminant (numbered as Dradevio.Illuminant), into dataBuf in the order of the
        /// colour space (numbered as _CMMISDK_ColorSpace): L a b, L C h, Hunter L a b, X Y Z or
        /// Y x y. Answers 195 where the observer, illuminant or spectrum cannot be calculated.
        /// </summary>
        public static int CMMISDK_CalculateColor(int observer, int illuminant, int colorSpace, int waveLengthStart, int waveLengthEnd, double[] spectrum, double[] dataBuf)
        {
            if (spectrum == null || dataBuf == null || dataBuf.Length < 3 || !Enum.IsDefined(typeof(_CMMISDK_ColorSpace), colorSpace))
            {
                return StandIn.InvalidParameter;
            }

            ObserverType observerType;
            switch (observer)
            {
                case 0: observerType = ObserverType.CIE_1931; break;
                case 1: observerType = ObserverType.CIE_1964; break;
                default: return StandIn.CalculateColorFailed;
            }

            IlluminantType illuminantType;
            switch (illuminant)
            {
                case 1: illuminantType = IlluminantType.A; break;
                case 2: illuminantType = IlluminantType.C; break;
                case 3: illuminantType = IlluminantType.D50; break;
                case 4: illuminantType = IlluminantType.D65; break;
                case 7: illuminantType = IlluminantType.F2; break;
                case 9: illuminantType = IlluminantType.F7; break;
                case 12: illuminantType = IlluminantType.F11; break;
                default: return StandIn.CalculateColorFailed;
            }

            // The spectrum must cover 400 to 700 nm, the range of the weighting tables.
            if (spectrum.Length < 2 || waveLengthStart > 400 || waveLengthEnd < 700)
            {
                return StandIn.CalculateColorFailed;
            }

            double pitch = (double)(waveLengthEnd - waveLengthStart) / (spectrum.Length - 1);
            double[] wavelengths = Enumerable.Range(0, spectrum.Length).Select(i => waveLengthStart + pitch * i).ToArray();
            var remission = new Remission(spectrum.Select(v => v / 100).ToArray(), wavelengths);

            XYZ xyz = ColorTransform.RemissionToXYZ(remission, illuminantType, observerType);
            double[] values;
            switch ((_CMMISDK_ColorSpace)colorSpace)
            {
                case _CMMISDK_ColorSpace.COLOR_LAB:
                    Lab lab = ColorTransform.XYZToLab(xyz);
                    values = new[] { lab.L, lab.a, lab.b };
                    break;
                case _CMMISDK_ColorSpace.COLOR_LCH:
                    LChab lch = ColorTransform.LabToLChab(ColorTransform.XYZToLab(xyz));
                    values = new[] { lch.L, lch.C, lch.h };
                    break;
                case _CMMISDK_ColorSpace.COLOR_HLAB:
                    values = HunterLab(xyz, ColorTransform.RemissionToXYZ(PerfectWhite(), illuminantType, observerType));
                    break;
                case _CMMISDK_ColorSpace.COLOR_XYZ:
                    values = new[] { xyz.X, xyz.Y, xyz.Z };
                    break;
                default:
                    xyY yxy = ColorTransform.XYZToxyY(xyz);
                    values = new[] { yxy.Y, yxy.x, yxy.y };
                    break;
            }

            Array.Copy(values, dataBuf, 3);
            return StandIn.Normal;
        }

        private static Remission PerfectWhite()
        {
            return new Remission { Values = Enumerable.Repeat(1.0, 31).ToArray() };
        }

        /// <summary>Hunter L, a, b of a tristimulus value against the white of its conditions.</summary>
        private static double[] HunterLab(XYZ xyz, XYZ white)
        {
            double ka = 175.0 / 198.04 * (white.X + white.Y);
            double kb = 70.0 / 218.11 * (white.Y + white.Z);
            double y = xyz.Y / white.Y;
            double root = Math.Sqrt(y);
            if (root == 0)
            {
                return new double[] { 0, 0, 0 };
            }
            return new[]
            {
                100 * root,
                ka * (xyz.X / white.X - y) / root,
                kb * (y - xyz.Z / white.Z) / root,
            };
        }
    }
}
