using System.Windows.Forms;
using Xunit;
using Zalterix.CommonControls.FocusTracking;

namespace Zalterix.CommonControls.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run).
    /// </summary>
    public class FocusTrackingTests
    {
        [Fact]
        public void TheLastShownFormTakesReadingsUntilItCloses()
        {
            using (var first = new FocusTrackingForm())
            using (var second = new FocusTrackingForm())
            {
                first.Show();
                Application.DoEvents();
                Assert.True(FocusTrackingRegistry.IsLastFocused(first));

                second.Show();
                Application.DoEvents();
                Assert.True(FocusTrackingRegistry.IsLastFocused(second));
                Assert.False(FocusTrackingRegistry.IsLastFocused(first));

                second.Close();
                Application.DoEvents();
                Assert.True(FocusTrackingRegistry.IsLastFocused(first));
                first.Close();
            }
        }
    }
}
