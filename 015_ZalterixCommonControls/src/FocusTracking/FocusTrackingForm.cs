using System;
using System.Windows.Forms;

namespace Zalterix.CommonControls.FocusTracking
{
    /// <summary>
    /// A form that tells FocusTrackingRegistry when it is shown or activated, and leaves the
    /// registry when it closes.
    /// </summary>
    public class FocusTrackingForm : Form
    {
        /// <summary>True while this form is the one that device readings go to.</summary>
        protected bool IsLastFocused() => FocusTrackingRegistry.IsLastFocused(this);

        protected override void OnLoad(EventArgs e)
        {
            FocusTrackingRegistry.SetFocused(this);
            base.OnLoad(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            FocusTrackingRegistry.SetFocused(this);
            base.OnActivated(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            FocusTrackingRegistry.Remove(this);
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            FocusTrackingRegistry.Remove(this);
            base.Dispose(disposing);
        }
    }
}
