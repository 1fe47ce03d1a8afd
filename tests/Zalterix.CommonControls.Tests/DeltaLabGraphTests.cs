using System.Linq;
using Xunit;
using Zalterix.ColorLibrary;

namespace Zalterix.CommonControls.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run).
    /// </summary>
    public class DeltaLabGraphTests
    {
        private static string[] BarLabels(DeltaLabGraph graph)
        {
            return new[] { "maxL1", "topMidL1", "tgtL1", "botMidL1", "minL1" }
                .Select(name => graph.Controls.Find(name, true).Single().Text)
                .ToArray();
        }

        [Fact]
        public void TheLightBarSpansTheMeasurementInStepsOfFour()
        {
            double[] reference = { 50, 20, 10, 22.36, 26.57 };
            using (var graph = new DeltaLabGraph())
            {
                // CIE76 with tolerance 2: the bar must reach 1.1 × 52 = 57.2, so +7.2 rounds up to +8.
                graph.LoadData(reference, new double[] { 52, 21, 10, 23.26, 25.46 }, 2.0, DeltaEFormulaType.CIE1976, null, false);
                Assert.Equal(new[] { "+8", "+4", "0", "-4", "-8" }, BarLabels(graph));

                // A darker sample needs only twice the tolerance above the target: +4.
                graph.LoadData(reference, new double[] { 45, 21, 10, 23.26, 25.46 }, 2.0, DeltaEFormulaType.CIE1976, null, false);
                Assert.Equal(new[] { "+4", "+2", "0", "-2", "-4" }, BarLabels(graph));
            }
        }
    }
}
