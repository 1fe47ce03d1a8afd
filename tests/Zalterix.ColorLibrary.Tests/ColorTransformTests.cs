using System.Linq;
using Xunit;

namespace Zalterix.ColorLibrary.Tests
{
    public class ColorTransformTests
    {
        private static Remission Flat(double reflectance) =>
            new Remission { Values = Enumerable.Repeat(reflectance, 31).ToArray() };

        [Fact]
        public void FlatHalfReflectanceIsNeutralGreyUnderD50TwoDegree()
        {
            Lab lab = ColorTransform.RemissionToLab(Flat(0.5), IlluminantType.D50, ObserverType.CIE_1931);

            // Y = 50 of a white Y of 100: L* = 116 * 0.5^(1/3) - 16 = 76.07.
            Assert.Equal(76.07, lab.L, 2);
            Assert.Equal(0, lab.a, 1);
            Assert.Equal(0, lab.b, 1);
        }

        [Fact]
        public void LabToXYZAndBackGivesTheSameLab()
        {
            var lab = new Lab(42.5, 18.3, -33.9) { Illuminant = IlluminantType.D65, Observer = ObserverType.CIE_1964 };

            Lab back = ColorTransform.XYZToLab(ColorTransform.LabToXYZ(lab));

            Assert.Equal(lab.L, back.L, 9);
            Assert.Equal(lab.a, back.a, 9);
            Assert.Equal(lab.b, back.b, 9);
            Assert.Equal(IlluminantType.D65, back.Illuminant);
            Assert.Equal(ObserverType.CIE_1964, back.Observer);
        }

        [Fact]
        public void StatusTAndEDensitiesOfACyanSpectrum()
        {
            // A cyan ink: 30 % reflectance from 400 to 440 nm, 60 % from 450 to 550, 5 % above.
            var cyan = new Remission { Values = Enumerable.Range(0, 31).Select(i => i < 5 ? 0.3 : i < 16 ? 0.6 : 0.05).ToArray() };

            CMYK t = ColorTransform.RemissionToCMYK(cyan, FilterType.STATUS_T_FILTER);
            CMYK e = ColorTransform.RemissionToCMYK(cyan, FilterType.STATUS_E_FILTER);

            // By hand from the tables: red sees only the 5 %, -log10(0.05) = 1.301 in both.
            // Green (T and E alike, 480..620 nm): weights 448.08 at 60 %, 76.25 at 5 % of 524.33,
            // -log10(272.66 / 524.33) = 0.284. Blue, T: 204.99 at 30 %, 504.17 at 60 % of 709.16,
            // -log10(364.00 / 709.16) = 0.290; E: 285.01 at 30 %, 238.86 at 60 % of 523.87,
            // -log10(228.82 / 523.87) = 0.360.
            Assert.Equal(new[] { 1.301, 0.284, 0.290 }, new[] { t.C, t.M, t.Y }.Select(d => System.Math.Round(d, 3)));
            Assert.Equal(new[] { 1.301, 0.284, 0.360 }, new[] { e.C, e.M, e.Y }.Select(d => System.Math.Round(d, 3)));
            Assert.Equal(t.C, t.MainDensity);
            Assert.Equal(FilterType.STATUS_T_FILTER, t.Filter);
        }

        [Fact]
        public void FlatHalfSpectrumHasDensity0301InEveryChannelOfEveryStatus()
        {
            foreach (FilterType status in new[] { FilterType.STATUS_A_FILTER, FilterType.STATUS_E_FILTER, FilterType.STATUS_I_FILTER,
                FilterType.STATUS_T_FILTER, FilterType.STATUS_M_FILTER, FilterType.DIN16536, FilterType.DIN16536_NB })
            {
                CMYK d = ColorTransform.RemissionToCMYK(Flat(0.5), status);

                // -log10(0.5) = 0.301
                foreach (double channel in new[] { d.C, d.M, d.Y, d.K })
                {
                    Assert.Equal(0.301, channel, 3);
                }
            }
        }
    }
}
