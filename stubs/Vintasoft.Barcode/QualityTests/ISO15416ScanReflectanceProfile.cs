// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing;
using ZXing.Common;

namespace Vintasoft.Barcode.QualityTests
{
    /// <summary>
    /// The ISO/IEC 15416 parameters of a scan reflectance profile: reflectances in percent,
    /// modulation, defects and decodability as fractions, and the grade of each.
    /// </summary>
    public class ISO15416ScanReflectanceProfile
    {
        public double MinReflectance { get; private set; }
        public double MaxReflectance { get; private set; }
        public double GlobalThreshold { get; private set; }
        public double SymbolContrast { get; private set; }
        public double MinEdgeContrast { get; private set; }
        public double Modulation { get; private set; }
        public double Decodability { get; private set; }
        public double Defects { get; private set; }
        public ISO15416QualityGrade MinReflectanceGrade { get; private set; }
        public ISO15416QualityGrade MinEdgeContrastGrade { get; private set; }
        public ISO15416QualityGrade SymbolContrastGrade { get; private set; }
        public ISO15416QualityGrade ModulationGrade { get; private set; }
        public ISO15416QualityGrade DecodabilityGrade { get; private set; }
        public ISO15416QualityGrade DecodeGrade { get; private set; }
        public ISO15416QualityGrade DefectsGrade { get; private set; }

        private struct Element
        {
            public int Start, End;
            public bool Dark;
        }

        /// <summary>Measures one profile (reflectance in percent along the scan line).</summary>
        internal static ISO15416ScanReflectanceProfile Measure(double[] p, BarcodeFormat format, string value)
        {
            ISO15416ScanReflectanceProfile profile = new ISO15416ScanReflectanceProfile();
            if (p.Length == 0)
            {
                profile.grade(false);
                return profile;
            }
            double rmin = p.Min(), rmax = p.Max(), sc = rmax - rmin, gt = rmin + sc / 2;
            profile.MinReflectance = rmin;
            profile.MaxReflectance = rmax;
            profile.SymbolContrast = sc;
            profile.GlobalThreshold = gt;

            // elements: runs of samples on one side of the global threshold
            List<Element> elements = new List<Element>();
            List<double> edges = new List<double>();
            for (int i = 0; i < p.Length; i++)
            {
                bool dark = p[i] < gt;
                if (i == 0 || dark != elements[elements.Count - 1].Dark)
                {
                    if (i > 0)
                    {
                        edges.Add(i - 1 + (gt - p[i - 1]) / (p[i] - p[i - 1]));
                    }
                    elements.Add(new Element { Start = i, End = i, Dark = dark });
                }
                else
                {
                    Element e = elements[elements.Count - 1];
                    e.End = i;
                    elements[elements.Count - 1] = e;
                }
            }

            double ecmin = elements.Count > 1 ? double.MaxValue : 0, ernmax = 0;
            for (int i = 0; i < elements.Count; i++)
            {
                if (i > 0)
                {
                    ecmin = Math.Min(ecmin, Math.Abs(extreme(p, elements[i]) - extreme(p, elements[i - 1])));
                }
                ernmax = Math.Max(ernmax, nonUniformity(p, elements[i]));
            }
            profile.MinEdgeContrast = ecmin;
            profile.Modulation = sc > 0 ? ecmin / sc : 0;
            profile.Defects = sc > 0 ? ernmax / sc : 0;

            // the outer elements (quiet zones) have no width of their own
            List<double> widths = new List<double>();
            for (int i = 1; i < edges.Count; i++)
            {
                widths.Add(edges[i] - edges[i - 1]);
            }
            profile.Decodability = ZXingSymbologies.IsTwoWidth(format) ? twoWidthDecodability(widths) : moduleDecodability(widths);

            profile.grade(decodes(p, gt, format, value));
            return profile;
        }

        /// <summary>The parameters averaged over several profiles; each grade is the mean of the profiles' grades.</summary>
        internal static ISO15416ScanReflectanceProfile Average(List<ISO15416ScanReflectanceProfile> profiles)
        {
            return new ISO15416ScanReflectanceProfile
            {
                MinReflectance = profiles.Average(x => x.MinReflectance),
                MaxReflectance = profiles.Average(x => x.MaxReflectance),
                GlobalThreshold = profiles.Average(x => x.GlobalThreshold),
                SymbolContrast = profiles.Average(x => x.SymbolContrast),
                MinEdgeContrast = profiles.Average(x => x.MinEdgeContrast),
                Modulation = profiles.Average(x => x.Modulation),
                Decodability = profiles.Average(x => x.Decodability),
                Defects = profiles.Average(x => x.Defects),
                MinReflectanceGrade = meanGrade(profiles.Select(x => x.MinReflectanceGrade)),
                MinEdgeContrastGrade = meanGrade(profiles.Select(x => x.MinEdgeContrastGrade)),
                SymbolContrastGrade = meanGrade(profiles.Select(x => x.SymbolContrastGrade)),
                ModulationGrade = meanGrade(profiles.Select(x => x.ModulationGrade)),
                DecodabilityGrade = meanGrade(profiles.Select(x => x.DecodabilityGrade)),
                DecodeGrade = meanGrade(profiles.Select(x => x.DecodeGrade)),
                DefectsGrade = meanGrade(profiles.Select(x => x.DefectsGrade)),
            };
        }

        private void grade(bool decoded)
        {
            MinReflectanceGrade = MinReflectance <= 0.5 * MaxReflectance && MaxReflectance > 0 ? ISO15416QualityGrade.A : ISO15416QualityGrade.F;
            SymbolContrastGrade = atLeast(SymbolContrast, 70, 55, 40, 20);
            MinEdgeContrastGrade = MinEdgeContrast >= 15 ? ISO15416QualityGrade.A : ISO15416QualityGrade.F;
            ModulationGrade = atLeast(Modulation, 0.70, 0.60, 0.50, 0.40);
            DecodabilityGrade = atLeast(Decodability, 0.62, 0.50, 0.37, 0.25);
            DefectsGrade = Defects <= 0.15 ? ISO15416QualityGrade.A : Defects <= 0.20 ? ISO15416QualityGrade.B
                : Defects <= 0.25 ? ISO15416QualityGrade.C : Defects <= 0.30 ? ISO15416QualityGrade.D : ISO15416QualityGrade.F;
            DecodeGrade = decoded ? ISO15416QualityGrade.A : ISO15416QualityGrade.F;
        }

        private static ISO15416QualityGrade atLeast(double v, double a, double b, double c, double d)
        {
            return v >= a ? ISO15416QualityGrade.A : v >= b ? ISO15416QualityGrade.B : v >= c ? ISO15416QualityGrade.C
                : v >= d ? ISO15416QualityGrade.D : ISO15416QualityGrade.F;
        }

        private static ISO15416QualityGrade meanGrade(IEnumerable<ISO15416QualityGrade> grades)
        {
            double mean = grades.Average(g => g == ISO15416QualityGrade.F ? 0 : 4 - (int)g);
            return mean >= 3.5 ? ISO15416QualityGrade.A : mean >= 2.5 ? ISO15416QualityGrade.B : mean >= 1.5 ? ISO15416QualityGrade.C
                : mean >= 0.5 ? ISO15416QualityGrade.D : ISO15416QualityGrade.F;
        }

        private static double extreme(double[] p, Element e)
        {
            double v = p[e.Start];
            for (int i = e.Start; i <= e.End; i++)
            {
                v = e.Dark ? Math.Min(v, p[i]) : Math.Max(v, p[i]);
            }
            return v;
        }

        /// <summary>Highest peak minus lowest valley inside an element (0 where it has no inner valley or peak).</summary>
        private static double nonUniformity(double[] p, Element e)
        {
            double ext = extreme(p, e), ern = 0;
            for (int k = e.Start + 1; k < e.End; k++)
            {
                double later = e.Dark ? double.MaxValue : double.MinValue;
                for (int j = k + 1; j <= e.End; j++)
                {
                    later = e.Dark ? Math.Min(later, p[j]) : Math.Max(later, p[j]);
                }
                bool inner = e.Dark
                    ? p[k] > p[k - 1] && p[k] >= p[k + 1] && later < p[k]
                    : p[k] < p[k - 1] && p[k] <= p[k + 1] && later > p[k];
                if (inner)
                {
                    ern = Math.Max(ern, Math.Abs(p[k] - ext));
                }
            }
            return ern;
        }

        /// <summary>Narrow/wide symbologies: how far the worst element lies from its class towards the narrow/wide boundary.</summary>
        private static double twoWidthDecodability(List<double> widths)
        {
            if (widths.Count < 2)
            {
                return 0;
            }
            double boundary = (widths.Min() + widths.Max()) / 2;
            List<double> narrow = widths.Where(w => w < boundary).ToList(), wide = widths.Where(w => w >= boundary).ToList();
            if (narrow.Count == 0 || wide.Count == 0)
            {
                return 0;
            }
            double n = narrow.Average(), w2 = wide.Average(), margin = (w2 - n) / 2;
            double worst = widths.Max(w => w < boundary ? Math.Abs(w - n) : Math.Abs(w - w2));
            return Math.Max(0, Math.Min(1, 1 - worst / margin));
        }

        /// <summary>Symbologies of 1 to 4 modules per element: how far the worst element lies from a whole number of modules.</summary>
        private static double moduleDecodability(List<double> widths)
        {
            if (widths.Count < 2)
            {
                return 0;
            }
            double module = widths.Min();
            for (int i = 0; i < 5; i++)
            {
                double total = widths.Sum(w => Math.Max(1, Math.Round(w / module)));
                module = widths.Sum() / total;
            }
            double worst = widths.Max(w => Math.Abs(w / module - Math.Max(1, Math.Round(w / module))));
            return Math.Max(0, Math.Min(1, 1 - 2 * worst));
        }

        /// <summary>Whether the profile, cut at the global threshold, decodes to the barcode's value.</summary>
        private static bool decodes(double[] p, double gt, BarcodeFormat format, string value)
        {
            int pad = p.Length / 5 + 10;
            BitArray line = new BitArray(p.Length + 2 * pad);
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i] < gt)
                {
                    line[pad + i] = true;
                }
            }
            int left, right;
            return ZXingSymbologies.DecodeRow(ZXingSymbologies.CreateRowReader(format), 0, line, out left, out right) == value;
        }
    }
}
