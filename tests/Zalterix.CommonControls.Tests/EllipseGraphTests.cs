using Xunit;
using Zalterix.ColorLibrary;

namespace Zalterix.CommonControls.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run): the graph measures its margins with the control's graphics.
    /// </summary>
    public class EllipseGraphTests
    {
        [Fact]
        public void PlacesASampleInsideOrOutsideTheToleranceEllipse()
        {
            // Standard L* 50, a* 20, b* 10 with its chroma and hue; CIE76 tolerance 2.
            double[] std = { 50, 20, 10, 22.36, 26.57 };
            double[] inside = { 50.5, 21, 10.5, 23.46, 26.57 };
            double[] outside = { 50, 23, 12, 25.94, 27.55 };

            using (var graph = new EllipseGraph { Size = new System.Drawing.Size(220, 220), ShowPassFail = true })
            {
                graph.LoadData(std, inside, 2.0, DeltaEFormulaType.CIE1976, null);
                Assert.True(graph.LastMeasurementIsInTolerance);

                graph.LoadData(std, outside, 2.0, DeltaEFormulaType.CIE1976, null);
                Assert.False(graph.LastMeasurementIsInTolerance);
            }
        }
    }
}
