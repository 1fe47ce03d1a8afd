using System;
using System.Linq;
using Xunit;

namespace DaldaVex.ColorUtilities.Tests
{
    public class METests
    {
        [Theory]
        [InlineData("D50", "O2", 96.422, 82.521)]
        [InlineData("C", "O2", 98.074, 118.232)]
        public void LookupGivesTheWhitePointOfARegisteredPair(string illuminant, string observer, double x, double z)
        {
            ME me = ME.Lookup(Illuminant.Create(illuminant), Observer.Create(observer), Spectrum.Nm400To700By10);

            Assert.Equal(x, me.WhitePointX, 3);
            Assert.Equal(100, me.WhitePointY, 3);
            Assert.Equal(z, me.WhitePointZ, 3);
            // The white point is the sum of the table's weights.
            Assert.Equal(x, me.Sum(row => row.ElementAt(0)), 1);
            Assert.Equal(z, me.Sum(row => row.ElementAt(2)), 1);
        }

        [Fact]
        public void LookupOfAnUnregisteredPairThrows()
        {
            Assert.Throws<ArgumentOutOfRangeException>(
                () => ME.Lookup(Illuminant.Create("D75"), Observer.O2, Spectrum.Nm400To700By10));
        }
    }
}
