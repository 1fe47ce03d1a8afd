using Xunit;

namespace Zalterix.ColorLibrary.Tests
{
    public class DeltaETests
    {
        // Pairs 1, 7, 17 and 25 of Sharma, Wu and Dalal (2005), Color Res. Appl. 30(1), table 1.
        [Theory]
        [InlineData(50.0000, 2.6772, -79.7751, 50.0000, 0.0000, -82.7485, 2.0425)]
        [InlineData(50.0000, 0.0000, 0.0000, 50.0000, -1.0000, 2.0000, 2.3669)]
        [InlineData(50.0000, 2.5000, 0.0000, 73.0000, 25.0000, -18.0000, 27.1492)]
        [InlineData(60.2574, -34.0099, 36.2677, 60.4626, -34.1751, 39.4387, 1.2644)]
        public void CIEDE2000MatchesThePublishedTestData(double l1, double a1, double b1, double l2, double a2, double b2, double expected)
        {
            var reference = new Lab(l1, a1, b1);
            var sample = new Lab(l2, a2, b2);

            Assert.Equal(expected, sample.DeltaE(reference, DeltaEFormulaType.CIE2000), 4);
        }

        [Fact]
        public void CIE1976IsTheEuclideanDistance()
        {
            Assert.Equal(5.0, new Lab(53, 4, 0).DeltaE(new Lab(50, 0, 0)), 10);
        }

        [Fact]
        public void CMCWeighsLightnessAndChromaByTheReference()
        {
            // Neutral reference at L 50: SL = 0.040975 * 50 / (1 + 0.01765 * 50) = 1.08831,
            // SC = 0.638; with l:c = 2:1, sqrt((1 / (2 * SL))^2 + (1 / SC)^2) = 1.63334.
            double de = new Lab(51, 1, 0).DeltaE(new Lab(50, 0, 0), DeltaEFormulaType.CMC, 2, 1);

            Assert.Equal(1.63334, de, 4);
        }
    }
}
