using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.ColorLibrary;

namespace GarsaLor
{
    /// <summary>
    /// Ink check: how the colour of a printed ink changes when it is printed with more or less
    /// ink, and which density brings it closest to its reference.
    /// </summary>
    public static class Perifarbe
    {
        // The curve covers this much density either side of the measured density.
        private const double DensityRange = 0.5;
        // Ink film factors tried: 0.1 to 3 times the measured film.
        private const double MinFactor = 0.1;
        private const double MaxFactor = 3.0;
        private const double FactorStep = 0.01;
        // Below this the sample's optical density over the paper counts as no ink at all.
        private const double MinInkDensity = 0.01;

        /// <summary>
        /// Builds the density / delta E curve of the sample. A thicker or thinner ink film is
        /// modelled by scaling the ink's optical density over the paper, log(R / Rpaper), at every
        /// wavelength. The measured point, the best (lowest delta E) point and the curve within
        /// DensityRange of the measured density are returned. maxDE is the tolerance the callers
        /// colour the result with; the curve itself does not depend on it.
        /// </summary>
        public static DDEResult CalcDensityDeltaECurve(double[] paperRef31, double[] sampleRef31, double[] refLab,
            IlluminantType illum, ObserverType obs, DeltaEFormulaType deForm, double[] deFormLCH, FilterType filter, double maxDE)
        {
            DDEResult result = new DDEResult();
            Lab reference = new Lab(refLab[0], refLab[1], refLab[2]);

            int wavelength;
            double[] sampleLab = toLab(sampleRef31, illum, obs);
            result.MeasD = density(sampleRef31, filter, out wavelength);
            result.MeasDE = deltaE(reference, sampleLab, deForm, deFormLCH);
            result.BestD = result.MeasD;
            result.BestDE = result.MeasDE;
            result.BestLab = sampleLab;
            result.BestWL = wavelength;

            if (paperRef31 == null || paperRef31.Length < sampleRef31.Length)
            {
                result.Error = "No substrate measurement";
                return result;
            }

            double inkDensity = 0;
            for (int k = 0; k < sampleRef31.Length; k++)
            {
                inkDensity = Math.Max(inkDensity, -Math.Log10(clamp(sampleRef31[k]) / clamp(paperRef31[k])));
            }
            if (inkDensity < MinInkDensity)
            {
                result.Error = "The sample does not differ from the substrate";
                return result;
            }

            List<DDEPoint> curve = new List<DDEPoint>();
            int steps = (int)Math.Round((MaxFactor - MinFactor) / FactorStep);
            for (int i = 0; i <= steps; i++)
            {
                double factor = MinFactor + i * FactorStep;
                double[] film = scaleInkFilm(sampleRef31, paperRef31, factor);
                double d = density(film, filter, out wavelength);
                if (Math.Abs(d - result.MeasD) > DensityRange)
                {
                    continue;
                }

                double[] lab = toLab(film, illum, obs);
                double de = deltaE(reference, lab, deForm, deFormLCH);
                curve.Add(new DDEPoint(d, de));
                if (de < result.BestDE)
                {
                    result.BestDE = de;
                    result.BestD = d;
                    result.BestLab = lab;
                    result.BestWL = wavelength;
                }
            }

            result.Curve = curve.OrderBy(p => p.D).ToArray();
            result.AdjD = result.BestD - result.MeasD;
            return result;
        }

        private static double[] scaleInkFilm(double[] sample, double[] paper, double factor)
        {
            double[] film = new double[sample.Length];
            for (int k = 0; k < sample.Length; k++)
            {
                double rp = clamp(paper[k]);
                film[k] = rp * Math.Pow(clamp(sample[k]) / rp, factor);
            }
            return film;
        }

        private static double clamp(double r)
        {
            return double.IsNaN(r) ? 1e-6 : Math.Min(1.5, Math.Max(1e-6, r));
        }

        private static double[] toLab(double[] ref31, IlluminantType illum, ObserverType obs)
        {
            Lab lab = ColorTransform.RemissionToLab(new Remission { Values = ref31.Select(clamp).ToArray() }, illum, obs);
            return new double[] { lab.L, lab.a, lab.b };
        }

        /// <summary>
        /// The ink's density: without a status filter the peak of the spectral density, with the
        /// wavelength of that peak; with a filter the filter's main channel, and wavelength 0.
        /// </summary>
        private static double density(double[] ref31, FilterType filter, out int wavelength)
        {
            Remission remission = new Remission { Values = ref31.Select(clamp).ToArray() };
            wavelength = 0;
            if (filter == FilterType.NONE_FILTER || filter == FilterType.Unknown)
            {
                double[] d = ColorTransform.RemissionToGraphD(remission).Values;
                int peak = 0;
                for (int k = 1; k < d.Length; k++)
                {
                    if (d[k] > d[peak])
                    {
                        peak = k;
                    }
                }
                wavelength = (int)Remission.WaveLengths[peak];
                return d[peak];
            }
            return ColorTransform.RemissionToCMYK(remission, filter).MainDensity;
        }

        private static double deltaE(Lab reference, double[] lab, DeltaEFormulaType deForm, double[] factors)
        {
            Lab sample = new Lab(lab[0], lab[1], lab[2]);
            if (deForm == DeltaEFormulaType.CMC && factors != null && factors.Length >= 2)
            {
                return sample.DeltaE(reference, deForm, factors[0], factors[1]);
            }
            if (deForm == DeltaEFormulaType.CIE2000 && factors != null && factors.Length >= 3)
            {
                return sample.DeltaE2000(reference, factors[0], factors[1], factors[2]);
            }
            return sample.DeltaE(reference, deForm);
        }
    }
}
