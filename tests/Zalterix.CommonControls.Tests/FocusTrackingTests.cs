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

        [Fact]
        public void APanelWhoseWindowIsShownAgainTakesTheReadings()
        {
            using (var first = new Form())
            using (var second = new Form())
            {
                var panel = new FocusTrackingUserControl();
                first.Controls.Add(panel);
                var other = new FocusTrackingUserControl();
                second.Controls.Add(other);
                first.Show();
                Application.DoEvents();
                first.Hide();
                second.Show();
                Application.DoEvents();
                Assert.True(FocusTrackingRegistry.IsLastFocused(other));

                second.Hide();
                first.Show();
                Application.DoEvents();
                Assert.True(FocusTrackingRegistry.IsLastFocused(panel));
                first.Close();
                second.Close();
            }
        }
    }
}
