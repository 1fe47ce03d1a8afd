using System;
using System.Windows.Forms;

namespace Zalterix.CommonControls.FocusTracking
{
    /// <summary>
    /// A panel that tells FocusTrackingRegistry when it is loaded, shown again (its window shown
    /// for the next job) or when focus enters it or one of its children, and leaves the registry
    /// when it is disposed.
    /// </summary>
    public class FocusTrackingUserControl : UserControl
    {
        /// <summary>True while this panel is the one that device readings go to.</summary>
        protected bool IsLastFocused => FocusTrackingRegistry.IsLastFocused(this);

        protected override void OnLoad(EventArgs e)
        {
            FocusTrackingRegistry.SetFocused(this);
            base.OnLoad(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                FocusTrackingRegistry.SetFocused(this);
            base.OnVisibleChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            FocusTrackingRegistry.SetFocused(this);
            base.OnEnter(e);
        }

        protected override void Dispose(bool disposing)
        {
            FocusTrackingRegistry.Remove(this);
            base.Dispose(disposing);
        }
    }
}
