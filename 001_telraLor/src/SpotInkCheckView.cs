using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Ink check of a spot colour in the match module: for the sample (or the average of the
    /// samples) it shows the density, the ΔE to the standard, and how the ΔE would change with more
    /// or less ink. The ink change is modelled on the spectrum: the ink's optical density over the
    /// paper, ln(R/Rpaper), grows in proportion to the density, so each density on the curve gets
    /// its own predicted spectrum and ΔE. The lowest point of the curve is the best density.
    /// </summary>
    public class SpotInkCheckView : UserControl
    {
        private const double CURVE_RANGE = 0.5;   // density change either way
        private const int CURVE_STEPS = 50;

        private readonly SpotMainInkCheckPanel spotMainInkCheckPanel1;
        private double[] m_lastAvgRef31;

        public SpotInkCheckView()
        {
            spotMainInkCheckPanel1 = new SpotMainInkCheckPanel { Dock = DockStyle.Fill };
            Controls.Add(spotMainInkCheckPanel1);
            BackColor = Color.White;
        }

        /// <summary>
        /// Name of the ΔE formula of the last load, null before one.
        /// </summary>
        public string DeltaEFormula { get; set; }

        /// <summary>
        /// ΔE of the (average) sample against the standard in the last load.
        /// </summary>
        public double MeasDeltaE { get; private set; }

        public void ClearData()
        {
            DeltaEFormula = null;
            MeasDeltaE = 0;
            m_lastAvgRef31 = null;
            spotMainInkCheckPanel1.Header = string.Empty;
            spotMainInkCheckPanel1.AvgD = spotMainInkCheckPanel1.BestD = spotMainInkCheckPanel1.BestDE = spotMainInkCheckPanel1.AvgDeltaD = string.Empty;
            spotMainInkCheckPanel1.Graph.LoadData(new List<KeyValuePair<double, double>>(), 0, 0, 0);
        }

        public void LoadInkCheckGraphForCurrentSample(Job job, ColorObject std, ColorObject paper, ColorDrawDown sample, int sampleSetIndex)
        {
            double[] avgLab;
            load(job, std, paper, sample?.Ref31?.Values == null ? new List<double[]>() : new List<double[]> { sample.Ref31.Values }, out avgLab);
        }

        public void LoadInkCheckGraphForAllSamples(Job job, ColorObject std, ColorObject paper, int sampleSetIndex, int stdIndex, out double[] avgLab)
        {
            load(job, std, paper, samplesOf(job, sampleSetIndex, stdIndex, null), out avgLab);
        }

        public void LoadInkCheckGraphForMultipleSamples(Job job, ColorObject std, ColorObject paper, int sampleSetIndex, int stdIndex, int[] sampleIndexes, out double[] avgLab)
        {
            load(job, std, paper, samplesOf(job, sampleSetIndex, stdIndex, sampleIndexes), out avgLab);
        }

        /// <summary>
        /// Nothing is written into the job: the view keeps no anilox data of its own.
        /// </summary>
        public void FillJobWithAniloxInfo(ref Job job)
        {
        }

        private static List<double[]> samplesOf(Job job, int setIndex, int stdIndex, int[] sampleIndexes)
        {
            var list = new List<double[]>();
            if (job?.Sets == null || setIndex < 0 || setIndex >= job.Sets.Length) return list;
            var standards = job.Sets[setIndex].StandardSet;
            if (standards == null || stdIndex < 0 || stdIndex >= standards.Length || standards[stdIndex]?.DrawDownValues == null) return list;
            ColorDrawDown[] samples = standards[stdIndex].DrawDownValues;
            IEnumerable<int> indexes = sampleIndexes ?? Enumerable.Range(0, samples.Length);
            foreach (int i in indexes)
                if (i >= 0 && i < samples.Length && samples[i]?.Ref31?.Values != null)
                    list.Add(samples[i].Ref31.Values);
            return list;
        }

        private void load(Job job, ColorObject std, ColorObject paper, List<double[]> sampleRef31s, out double[] avgLab)
        {
            avgLab = new double[3];
            if (job == null || std == null || sampleRef31s.Count == 0)
            {
                ClearData();
                return;
            }

            IlluminantType illum = job.GetIlluminant();
            ObserverType obs = job.GetObserver();
            DeltaEFormulaType formula = job.GetSpotDeltaEFormula();
            double[] factors = job.GetSpotDeltaEFormulaLCHFactors(formula);
            FilterType filter = job.SpotDensityFilter;
            DeltaEFormula = "∆E " + formula;

            // The spectra are averaged first, as in the chroma-hue view.
            double[] avg = new double[sampleRef31s[0].Length];
            foreach (double[] r in sampleRef31s)
                for (int k = 0; k < avg.Length && k < r.Length; k++)
                    avg[k] += r[k] / sampleRef31s.Count;
            m_lastAvgRef31 = avg;

            double[] stdLab = std.GetLab();
            avgLab = ColorLib.Ref31ToLab(avg, illum, obs);
            MeasDeltaE = Math.Round(ColorLib.DeltaE(stdLab, avgLab, formula, factors), 2);
            double sampleDensity = ColorLib.Ref31ToDensity(avg, filter);
            double stdDensity = std.GetDensity(filter);

            var curve = new List<KeyValuePair<double, double>>();
            double[] paperRef31 = paper?.GetRef31();
            double bestDensity = sampleDensity, bestDE = MeasDeltaE;
            if (paperRef31 != null && sampleDensity > 0)
            {
                for (int step = -CURVE_STEPS; step <= CURVE_STEPS; step++)
                {
                    double density = sampleDensity + CURVE_RANGE * step / CURVE_STEPS;
                    if (density <= 0) continue;
                    double[] predicted = scaleInkFilm(avg, paperRef31, density / sampleDensity);
                    double de = ColorLib.DeltaE(stdLab, ColorLib.Ref31ToLab(predicted, illum, obs), formula, factors);
                    curve.Add(new KeyValuePair<double, double>(Math.Round(density, 3), Math.Round(de, 2)));
                    if (de < bestDE) { bestDE = de; bestDensity = density; }
                }
            }

            spotMainInkCheckPanel1.Header = std.Name;
            spotMainInkCheckPanel1.StdSwatchColor = std.GetColor();
            spotMainInkCheckPanel1.AvgD = sampleDensity.ToString("F2");
            spotMainInkCheckPanel1.AvgDeltaD = (sampleDensity - stdDensity).ToString("+0.00;-0.00;0.00");
            spotMainInkCheckPanel1.BestD = bestDensity.ToString("F2");
            spotMainInkCheckPanel1.BestDE = bestDE.ToString("F2");
            spotMainInkCheckPanel1.Graph.LoadData(curve, std.GetDeltaE(), sampleDensity, MeasDeltaE);
        }

        /// <summary>
        /// The spectrum of the ink printed thicker or thinner by the factor: the ink's optical
        /// density over the paper, ln(R / Rpaper), is multiplied by the factor.
        /// </summary>
        private static double[] scaleInkFilm(double[] sample, double[] paper, double factor)
        {
            double[] result = new double[sample.Length];
            for (int k = 0; k < sample.Length; k++)
            {
                double rp = k < paper.Length ? Math.Max(paper[k], 1e-6) : 1.0;
                double rs = Math.Max(sample[k], 1e-6);
                result[k] = rp * Math.Pow(rs / rp, factor);
            }
            return result;
        }
    }
}
