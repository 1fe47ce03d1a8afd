using System;
using System.Linq;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls.LabToSpectral;
using Zalterix.Object;

namespace Zalterix.CommonControls.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run).
    /// </summary>
    public class LabToSpectralDlgTests
    {
        [Fact]
        public void ShowsTheGeneratedSpectrumsDeltaEFromTheTarget()
        {
            double[] generated = Enumerable.Range(0, 31).Select(i => 0.1 + 0.7 * i / 30.0).ToArray();
            double[] generatedLab = ColorLib.Ref31ToLab(generated, IlluminantType.D50, ObserverType.CIE_1931);
            double[] target = { generatedLab[0] + 1.5, generatedLab[1] - 2.0, generatedLab[2] };

            using (var dlg = new LabToSpectralDlg())
            {
                dlg.DeltaEFormula = DeltaEFormulaType.CIE1976;
                dlg.SetTargetLab("target", target, IlluminantType.D50, ObserverType.CIE_1931);
                dlg.SetAfterRef31(generated);

                var afterValues = dlg.Controls.Find("afterValuesLabel", true).Single();
                Assert.Contains("ΔE 2.50", afterValues.Text);
                Assert.Same(generated, dlg.GeneratedRef31);
            }
        }
    }
}
