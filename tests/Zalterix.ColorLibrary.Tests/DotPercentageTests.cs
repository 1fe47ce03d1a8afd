using System;
using Xunit;

namespace Zalterix.ColorLibrary.Tests
{
    public class DotPercentageTests
    {
        [Fact]
        public void MurrayDaviesDotAreaFromSolidAndTintDensity()
        {
            // Solid reflects 10 % (D 1.0), tint 50 %: (1 - 0.5) / (1 - 0.1) = 55.56 %.
            double dot = DotPercentage.Percentage(1.0, -Math.Log10(0.5));

            Assert.Equal(55.56, dot, 2);
        }
    }
}
