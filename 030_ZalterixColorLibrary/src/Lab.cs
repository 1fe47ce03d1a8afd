using System;

namespace Zalterix.ColorLibrary
{
    using Math = System.Math;

    /// <summary>CIE L*a*b* under the illuminant and observer it carries.</summary>
    public class Lab : IlluminantObserver
    {
        public double L { get; set; }
        public double a { get; set; }
        public double b { get; set; }
        public bool IsValid { get; set; } = true;

        public Lab()
        {
        }

        public Lab(IlluminantObserver conditions)
        {
            CopyConditions(conditions);
        }

        public Lab(double l, double a, double b)
        {
            L = l;
            this.a = a;
            this.b = b;
        }

        public Lab(double l, double a, double b, IlluminantObserver conditions)
            : this(l, a, b)
        {
            CopyConditions(conditions);
        }

        public LChab ToLChab() => ColorTransform.LabToLChab(this);

        /// <summary>CIE 1976 colour difference to the given colour.</summary>
        public double DeltaE(Lab reference) => DeltaE(reference, DeltaEFormulaType.CIE1976);

        /// <summary>
        /// Colour difference to the reference with the formula's unit factors (CMC 1:1, CIE94 and
        /// CIEDE2000 with kL = kC = kH = 1).
        /// </summary>
        public double DeltaE(Lab reference, DeltaEFormulaType formula) => DeltaE(reference, formula, 1, 1, 1);

        /// <summary>CMC with lightness and chroma factors l:c; the other formulas use kL and kC.</summary>
        public double DeltaE(Lab reference, DeltaEFormulaType formula, double factor1, double factor2) =>
            DeltaE(reference, formula, factor1, factor2, 1);

        /// <summary>
        /// Colour difference to the reference. The factors are l:c for CMC and kL:kC:kH for CIE94
        /// and CIEDE2000; CIE76, CIE_UV and CIE_99 take none.
        /// </summary>
        public double DeltaE(Lab reference, DeltaEFormulaType formula, double factor1, double factor2, double factor3)
        {
            switch (formula)
            {
                case DeltaEFormulaType.CMC:
                    return DeltaECMC(reference, factor1, factor2);
                case DeltaEFormulaType.CIE1994:
                    return DeltaE94(reference, factor1, factor2, factor3);
                case DeltaEFormulaType.CIE2000:
                    return DeltaE2000(reference, factor1, factor2, factor3);
                case DeltaEFormulaType.CIE_UV:
                    {
                        Luv l1 = ColorTransform.XYZToLuv(ColorTransform.LabToXYZ(this));
                        Luv l2 = ColorTransform.XYZToLuv(ColorTransform.LabToXYZ(reference));
                        return Euclid(l1.L - l2.L, l1.u - l2.u, l1.v - l2.v);
                    }
                case DeltaEFormulaType.CIE_99:
                    {
                        Lab99 l1 = ColorTransform.LabToLab99(this);
                        Lab99 l2 = ColorTransform.LabToLab99(reference);
                        return Euclid(l1.L99 - l2.L99, l1.a99 - l2.a99, l1.b99 - l2.b99);
                    }
                default:
                    return Euclid(L - reference.L, a - reference.a, b - reference.b);
            }
        }

        /// <summary>CIEDE2000 (CIE 142-2001) with the parametric factors kL, kC, kH.</summary>
        public double DeltaE2000(Lab reference, double kL, double kC, double kH)
        {
            double c1 = Math.Sqrt(reference.a * reference.a + reference.b * reference.b);
            double c2 = Math.Sqrt(a * a + b * b);
            double cMean7 = Math.Pow((c1 + c2) / 2.0, 7);
            double g = 0.5 * (1 - Math.Sqrt(cMean7 / (cMean7 + Math.Pow(25, 7))));
            double a1 = (1 + g) * reference.a;
            double a2 = (1 + g) * a;
            double cp1 = Math.Sqrt(a1 * a1 + reference.b * reference.b);
            double cp2 = Math.Sqrt(a2 * a2 + b * b);
            double hp1 = HueDegrees(a1, reference.b);
            double hp2 = HueDegrees(a2, b);

            double dL = L - reference.L;
            double dC = cp2 - cp1;
            double dh = 0;
            if (cp1 * cp2 != 0)
            {
                dh = hp2 - hp1;
                if (dh > 180) dh -= 360;
                else if (dh < -180) dh += 360;
            }
            double dH = 2 * Math.Sqrt(cp1 * cp2) * Math.Sin(Rad(dh / 2));

            double lMean = (reference.L + L) / 2;
            double cpMean = (cp1 + cp2) / 2;
            double hMean = hp1 + hp2;
            if (cp1 * cp2 != 0)
            {
                if (Math.Abs(hp1 - hp2) <= 180) hMean /= 2;
                else if (hp1 + hp2 < 360) hMean = (hp1 + hp2 + 360) / 2;
                else hMean = (hp1 + hp2 - 360) / 2;
            }

            double t = 1 - 0.17 * Math.Cos(Rad(hMean - 30)) + 0.24 * Math.Cos(Rad(2 * hMean))
                + 0.32 * Math.Cos(Rad(3 * hMean + 6)) - 0.20 * Math.Cos(Rad(4 * hMean - 63));
            double dTheta = 30 * Math.Exp(-Math.Pow((hMean - 275) / 25, 2));
            double cpMean7 = Math.Pow(cpMean, 7);
            double rC = 2 * Math.Sqrt(cpMean7 / (cpMean7 + Math.Pow(25, 7)));
            double lm50 = (lMean - 50) * (lMean - 50);
            double sL = 1 + 0.015 * lm50 / Math.Sqrt(20 + lm50);
            double sC = 1 + 0.045 * cpMean;
            double sH = 1 + 0.015 * cpMean * t;
            double rT = -Math.Sin(Rad(2 * dTheta)) * rC;

            double fL = dL / (kL * sL);
            double fC = dC / (kC * sC);
            double fH = dH / (kH * sH);
            return Math.Sqrt(fL * fL + fC * fC + fH * fH + rT * fC * fH);
        }

        /// <summary>CMC(l:c); the weights follow the reference colour.</summary>
        private double DeltaECMC(Lab reference, double l, double c)
        {
            double c1 = Math.Sqrt(reference.a * reference.a + reference.b * reference.b);
            double c2 = Math.Sqrt(a * a + b * b);
            double h1 = HueDegrees(reference.a, reference.b);
            double dL = L - reference.L;
            double dC = c2 - c1;
            double dH2 = Math.Max(0, (a - reference.a) * (a - reference.a) + (b - reference.b) * (b - reference.b) - dC * dC);

            double sL = reference.L < 16 ? 0.511 : 0.040975 * reference.L / (1 + 0.01765 * reference.L);
            double sC = 0.0638 * c1 / (1 + 0.0131 * c1) + 0.638;
            double c14 = Math.Pow(c1, 4);
            double f = Math.Sqrt(c14 / (c14 + 1900));
            double t = (h1 >= 164 && h1 <= 345)
                ? 0.56 + Math.Abs(0.2 * Math.Cos(Rad(h1 + 168)))
                : 0.36 + Math.Abs(0.4 * Math.Cos(Rad(h1 + 35)));
            double sH = sC * (f * t + 1 - f);

            double fL = dL / (l * sL);
            double fC = dC / (c * sC);
            return Math.Sqrt(fL * fL + fC * fC + dH2 / (sH * sH));
        }

        /// <summary>CIE94 with K1 = 0.045, K2 = 0.015, weighted by the reference chroma.</summary>
        private double DeltaE94(Lab reference, double kL, double kC, double kH)
        {
            double c1 = Math.Sqrt(reference.a * reference.a + reference.b * reference.b);
            double c2 = Math.Sqrt(a * a + b * b);
            double dL = L - reference.L;
            double dC = c2 - c1;
            double dH2 = Math.Max(0, (a - reference.a) * (a - reference.a) + (b - reference.b) * (b - reference.b) - dC * dC);
            double sC = 1 + 0.045 * c1;
            double sH = 1 + 0.015 * c1;
            double fL = dL / kL;
            double fC = dC / (kC * sC);
            return Math.Sqrt(fL * fL + fC * fC + dH2 / (kH * kH * sH * sH));
        }

        internal static double HueDegrees(double x, double y)
        {
            if (x == 0 && y == 0)
            {
                return 0;
            }

            double h = Math.Atan2(y, x) * 180.0 / Math.PI;
            return h < 0 ? h + 360 : h;
        }

        private static double Rad(double degrees) => degrees * Math.PI / 180.0;

        private static double Euclid(double d1, double d2, double d3) => Math.Sqrt(d1 * d1 + d2 * d2 + d3 * d3);
    }
}
