using System;
using System.Linq;
using GarsaLor;
using Zalterix.ColorLibrary;
using Xunit;

namespace GarsaLor.Tests
{
    public class PerifarbeTests
    {
        private static readonly double[] Paper = Enumerable.Repeat(0.9, 31).ToArray();

        // A cyan-like ink: absorbs the long wavelengths.
        private static double[] Ink(double film)
        {
            return Enumerable.Range(0, 31).Select(i => 0.9 * Math.Pow(i < 15 ? 0.8 : 0.1, film)).ToArray();
        }

        private static double[] LabOf(double[] ref31)
        {
            Lab lab = ColorTransform.RemissionToLab(new Remission { Values = ref31 }, IlluminantType.D50, ObserverType.CIE_1931);
            return new[] { lab.L, lab.a, lab.b };
        }

        [Fact]
        public void AThinInkIsToldToGoUpToTheReferenceDensity()
        {
            double[] target = Ink(1.0);

            DDEResult r = Perifarbe.CalcDensityDeltaECurve(Paper, Ink(0.8), LabOf(target), IlluminantType.D50,
                ObserverType.CIE_1931, DeltaEFormulaType.CIE1976, null, FilterType.NONE_FILTER, 2.0);

            Assert.Equal(string.Empty, r.Error);
            Assert.True(r.MeasDE > 2);
            Assert.True(r.BestDE < 0.5);
            Assert.True(r.AdjD > 0);
            Assert.Equal(r.BestD - r.MeasD, r.AdjD, 6);
            Assert.Equal(-Math.Log10(0.9 * 0.1), r.BestD, 1);
            Assert.InRange(r.BestWL, 550, 700);
            Assert.True(r.Curve.Length > 10);
            Assert.Contains(r.Curve, p => p.D < r.MeasD);
        }

        [Fact]
        public void ASampleLikeThePaperGivesNoCurve()
        {
            DDEResult r = Perifarbe.CalcDensityDeltaECurve(Paper, (double[])Paper.Clone(), LabOf(Ink(1.0)), IlluminantType.D50,
                ObserverType.CIE_1931, DeltaEFormulaType.CIE1976, null, FilterType.NONE_FILTER, 2.0);

            Assert.NotEqual(string.Empty, r.Error);
            Assert.Empty(r.Curve);
            Assert.Equal(0, r.AdjD);
            Assert.Equal(r.MeasDE, r.BestDE);
        }
    }
}
