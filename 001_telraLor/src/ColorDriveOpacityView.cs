using System;
using System.Linq;
using System.Windows.Forms;
using Zalterix.CommonControls;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Implements Color Drive's measured O (Opacity) input field.
    /// </summary>
    public partial class ColorDriveOpacityView : UserControl
    {
        /// <summary>
        /// Handles tab order for the child controls.
        /// </summary>
        private Tabber m_tabber;

        /// <summary>
        /// Occurs when the contents of any combobox in this control changes.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// True while controls are being set from a scan.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorDriveOpacityView"/> class.
        /// </summary>
        public ColorDriveOpacityView()
        {
            InitializeComponent();
            m_tabber = new Tabber(this);
            // The handler is attached after InitializeComponent so that values set by the designer
            // do not raise ValuesChanged.
            opacityDial.ValueChanged += OpacityDial_ValueChanged;
        }

        /// <summary>
        /// Handles value changed events and forwards them to the main window.
        /// </summary>
        /// <param name="sender">The updown numeric control.</param>
        /// <param name="e">Ignored.</param>
        private void OpacityDial_ValueChanged(object sender, EventArgs e)
        {
            // Occurs if the opacity value changed if not loading.

            if (m_isLoading) return;
            if (ValuesChanged != null) ValuesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Initialize the Opacity data entry from the Job and related scan.
        /// </summary>
        /// <param name="job">The Job to initialize from.</param>
        /// <param name="scanIndex">The related Scan</param>
        public void LoadFromScan(Job job, int scanIndex)
        {
            // Always load Opacity, even if noting is found.

            ClearData();
            // ClearData runs first, so an out-of-range scan index leaves the dial at 0, which
            // ValidateData rejects.
            if (scanIndex >= 0 && scanIndex < job.ScanCount)
            {
                // Sets the "is loading" flag while adjusting GUI controls so as not to invoke normal events.

                m_isLoading = true;
                double opacityValue = ColorDriveUtils.OpacityFromScan(job.Scans[scanIndex]);
                // The stored value is clamped into the dial's range because NumericUpDown rejects
                // values outside Minimum to Maximum. A -1 for a scan with no opacity becomes
                // Minimum.
                opacityDial.Value = (decimal)Math.Min(Math.Max((double)opacityDial.Minimum, opacityValue), (double)opacityDial.Maximum);
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Save opacity to job
        /// </summary>
        /// <param name="job">The Job to save.</param>
        /// <param name="scanIndex">The scan whose opacity to add or change.</param>
        /// <returns>True if the opacity changed in the job - false otherwise. </returns>
        public bool SaveToScan(Job job, int scanIndex)
        {
            // Always saves opacity. Note: opacity is saved when scan dialog OK is pressed.
            // Returns "dirty" equal to true if a change in opacity was detected.

            double userOpacity = (double)opacityDial.Value;
            double docOpacity = ColorDriveUtils.OpacityFromScan(job.Scans[scanIndex]);

            // A result of -1 marks a scan with no opacity yet, so one is added rather than
            // changed.
            if (docOpacity == -1)
            {
                // No existing opacity value found - add one.

                ColorDriveUtils.AddOpacityToScan(userOpacity, string.Empty, job.Scans[scanIndex]);
                return true;
            }
            else if (userOpacity != docOpacity)
            {
                ColorDriveUtils.SetOpacityInScan(userOpacity, job.Scans[scanIndex]);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the value for all entries.
        /// </summary>
        public void ClearData()
        {
            m_isLoading = true;
            // Setting 0 under the loading flag resets the dial without raising ValuesChanged.
            opacityDial.Value = 0M;
            m_isLoading = false;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns>True if the opacitycontrol has data - false otherwise</returns>
        public bool ValidateData()
        {
            double result = (double)opacityDial.Value;
            // Zero is treated as no entry, so an opacity of exactly 0 never validates.
            if (result == 0) return false;

            return true;
        }
    }
}
