using System.IO;
using System.Linq;
using Xunit;
using Zalterix.CommonControls.ExportTVICurves;
using Zalterix.Object;

namespace Zalterix.CommonControls.Tests
{
    public class TviCurveFileTests
    {
        private static TviCurveSet CurveSet()
        {
            return new TviCurveSet
            {
                Name = "press1",
                Curves = new[]
                {
                    new ColorTVI("C", new double[] { 0, 25, 50, 75, 100 }, new double[] { 0, 9.5, 14.2, 10.1, 0 }),
                    new ColorTVI("M", new double[] { 0, 25, 50, 75, 100 }, new double[] { 0, 11, 17.3, 12.4, 0 }),
                },
            };
        }

        private static void AssertSameCurves(ColorTVI[] expected, ColorTVI[] actual)
        {
            Assert.Equal(expected.Select(c => c.Name), actual.Select(c => c.Name));
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i].GetXValues(), actual[i].GetXValues().Select(x => System.Math.Round(x, 3)));
                Assert.Equal(expected[i].GetYValues(), actual[i].GetYValues().Select(y => System.Math.Round(y, 3)));
            }
        }

        [Fact]
        public void IsoExportIsReadBackAsTheSameCurves()
        {
            var path = Path.Combine(Path.GetTempPath(), "tvi-" + Path.GetRandomFileName() + ".ted");
            try
            {
                new ISOCurvesFile(CurveSet()).Save(path);

                TviCurveSet read = TviImportUtils.GetCurveSetFromFile(path);

                AssertSameCurves(CurveSet().Curves, read.Curves);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AnHpCurveFileWithAHeaderLineAndDoubledSpacesGivesOnlyItsPoints()
        {
            var dir = Path.Combine(Path.GetTempPath(), "tvi-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, "press1-C.txt");
            try
            {
                File.WriteAllText(path, "Input Output\n0.0000 0.0000\n0.2500  0.3100\n1.0000 1.0000\n");

                TviCurveSet read = TviImportUtils.ImportCurveSetFromLUTFiles(new[] { path });

                AssertSameCurves(new[] { new ColorTVI("C", new double[] { 0, 25, 100 }, new double[] { 0, 31, 100 }) }, read.Curves);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HarmonyExportIsReadBackAsTheSameCurves()
        {
            var path = Path.Combine(Path.GetTempPath(), "tvi-" + Path.GetRandomFileName() + ".hmy");
            try
            {
                new HarmonyCurvesFile(CurveSet()).Save(path);

                TviCurveSet read = TviImportUtils.GetCurveSetFromFile(path);

                AssertSameCurves(CurveSet().Curves, read.Curves);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AHarmonyFileHoldsFractionsTimes100000LikeTheOtherFormatsHoldPercents()
        {
            var path = Path.Combine(Path.GetTempPath(), "tvi-" + Path.GetRandomFileName() + ".hmy");
            try
            {
                File.WriteAllText(path, "Curve1 Color = Cyan\nCurve1 = 0 0 50000 64200 100000 100000\n");

                TviCurveSet read = TviImportUtils.GetCurveSetFromFile(path);

                AssertSameCurves(new[] { new ColorTVI("C", new double[] { 0, 50, 100 }, new double[] { 0, 64.2, 100 }) }, read.Curves);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
