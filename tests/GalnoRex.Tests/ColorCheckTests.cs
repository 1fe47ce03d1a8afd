using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalterix.ColorLibrary;

namespace GalnoRex.Tests
{
    public class ColorCheckTests
    {
        private static Remission Flat(double reflectance) =>
            new Remission { Values = Enumerable.Repeat(reflectance, 31).ToArray() };

        private static Remission Ink(int firstBand, int lastBand) =>
            new Remission { Values = Enumerable.Range(0, 31).Select(i => i >= firstBand && i <= lastBand ? 0.05 : 0.8).ToArray() };

        /// <summary>Corrections for a grey patch of the given reflectance aimed at a 45 % grey.</summary>
        private static List<double> Corrections(double greyReflectance)
        {
            Remission grey = Flat(greyReflectance);
            Lab measured = ColorTransform.RemissionToLab(grey, IlluminantType.D50, ObserverType.CIE_1931);
            Lab target = ColorTransform.RemissionToLab(Flat(0.45), IlluminantType.D50, ObserverType.CIE_1931);
            var illObs = new IlluminantObserver(IlluminantType.D50, ObserverType.CIE_1931);

            return ColorCheck.calcG7DensCorrections(measured, target, FilterType.STATUS_T_FILTER, illObs, grey,
                Ink(20, 30), Ink(10, 19), Ink(0, 9), Flat(0.9));
        }

        [Fact]
        public void GreyOnTargetNeedsNoCorrection()
        {
            Assert.All(Corrections(0.45), c => Assert.Equal(0, c, 6));
        }

        [Fact]
        public void TooLightGreyGetsMoreOfEveryInk()
        {
            Assert.All(Corrections(0.5), c => Assert.True(c > 0.01, c.ToString()));
        }
    }
}
