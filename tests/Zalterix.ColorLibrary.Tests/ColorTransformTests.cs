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
        public void StatusTDensitiesOfAYellowSpectrum()
        {
            // A yellow ink: 10 % reflectance from 400 to 490 nm, 80 % above.
            var yellow = new Remission { Values = Enumerable.Range(0, 31).Select(i => i < 10 ? 0.1 : 0.8).ToArray() };

            CMYK d = ColorTransform.RemissionToCMYK(yellow, FilterType.STATUS_T_FILTER);

            // The red channel only sees the 80 %: -log10(0.8) = 0.097; the blue channel nearly
            // only the 10 % (density 1).
            Assert.Equal(0.097, d.C, 2);
            Assert.InRange(d.Y, 0.9, 1.0);
            Assert.Equal(d.Y, d.MainDensity);
            Assert.Equal(FilterType.STATUS_T_FILTER, d.Filter);
        }

        [Fact]
        public void FlatSpectrumHasTheSameDensityInEveryChannel()
        {
            CMYK d = ColorTransform.RemissionToCMYK(Flat(0.25), FilterType.STATUS_E_FILTER);

            // -log10(0.25) = 0.602
            foreach (double channel in new[] { d.C, d.M, d.Y, d.K })
            {
                Assert.Equal(0.602, channel, 3);
            }
        }
    }
}
