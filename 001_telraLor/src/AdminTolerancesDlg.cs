/*
 * Edits a GlobalTolerance through a dialog of numeric dials, lock checkboxes and one combo box.
 * Assigning Tolerances spreads a tolerance set into the controls, rounding and clamping each
 * number to its dial. Reading Tolerances builds a set from whatever the controls hold at that
 * moment. Defaults stores a second set that the restore button copies back into the controls. The
 * OK and Cancel buttons close the dialog with the matching DialogResult, so a caller typically
 * reads Tolerances after OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    public partial class AdminTolerancesDlg : Form
    {
        public GlobalTolerance Tolerances
        {
            get
            {
                // Each read makes a new object, so changing the returned set never touches the
                // dialog. Each decimal dial value is cast to double.
                GlobalTolerance tol = new GlobalTolerance();
                tol.ProcessSolidsDeltaE = (double)processSolidsDEDial.Value;
                tol.ProcessSolidsDeltaD = (double)processSolidsDDDial.Value;
                tol.SpotSolidsDeltaE = (double)spotSolidsDEDial.Value;
                tol.SpotSolidsDeltaD = (double)spotSolidsDDDial.Value;
                tol.SolidsLocked = solidsLock.Checked;
                tol.TintsDeltaTVI_25 = (double)tintsTVI25Dial.Value;
                tol.TintsDeltaTVI_50 = (double)tintsTVI50Dial.Value;
                tol.TintsDeltaTVI_75 = (double)tintsTVI75Dial.Value;
                tol.TintsTVI_MTS_25 = (double)tintMTSDial.Value;
                tol.TintsLocked = tintsLock.Checked;
                tol.OverprintsDeltaE = (double)overprintsDEDial.Value;
                tol.OverprintsDeltaTrap = (double)overprintsTrapDial.Value;
                tol.OverprintsLocked = overprintsLock.Checked;
                tol.GrayBalDeltaE = (double)graysDEDial.Value;
                tol.GrayBalanceLocked = grayBalLock.Checked;
                tol.G7_CMYAvgDCH = (double)g7_cmy_avg_dCh.Value;
                tol.G7_CMYMaxDCH = (double)g7_cmy_max_dCh.Value;
                tol.G7_CMYAvgDL = (double)g7_cmy_avg_dL.Value;
                tol.G7_CMYMaxDL = (double)g7_cmy_max_dL.Value;
                tol.G7_KAvgDL = (double)g7_k_avg_dL.Value;
                tol.G7_KMaxDL = (double)g7_k_max_dL.Value;
                tol.G7Locked = g7Lock.Checked;
                tol.SubstrateDeltaE = (double)substrateDEDial.Value;
                tol.SubstrateDeltaL = (double)substrateDLDial.Value;
                tol.SubstrateDeltaA = (double)substrateDADial.Value;
                tol.SubstrateDeltaB = (double)substrateDBDial.Value;
                tol.SubstrateLocked = substrateLock.Checked;
                // Only index 0 counts as delta E; index 1, or -1 when nothing is selected, gives
                // false.
                tol.SubstrateUseDeltaE = subDeltaTypeComboBox.SelectedIndex == kMenuItem_DeltaE;
                tol.WarningThreshold = (double)warningThresholdDial.Value;
                tol.WarningThresholdLocked = warningThresholdLock.Checked;
                tol.WarningThresholdOn = warningThresholdOn.Checked;
                tol.ColorStandardsDeltaE = (double)colorStandardsDEDial.Value;
                tol.ColorStandardsDeltaELocked = colorStandardsLock.Checked;
                return tol;
            }
            set
            {
                // Every number passes through setDialValue, so out-of-range values are clamped
                // rather than making NumericUpDown throw.
                this.setDialValue(this.processSolidsDEDial, value.ProcessSolidsDeltaE);
                this.setDialValue(this.processSolidsDDDial, value.ProcessSolidsDeltaD);
                this.setDialValue(this.spotSolidsDEDial, value.SpotSolidsDeltaE);
                this.setDialValue(this.spotSolidsDDDial, value.SpotSolidsDeltaD);
                solidsLock.Checked = value.SolidsLocked;
                this.setDialValue(this.tintsTVI25Dial, value.TintsDeltaTVI_25);
                this.setDialValue(this.tintsTVI50Dial, value.TintsDeltaTVI_50);
                this.setDialValue(this.tintsTVI75Dial, value.TintsDeltaTVI_75);
                this.setDialValue(this.tintMTSDial, value.TintsTVI_MTS_25);
                tintsLock.Checked = value.TintsLocked;
                this.setDialValue(overprintsDEDial, value.OverprintsDeltaE);
                this.setDialValue(overprintsTrapDial, value.OverprintsDeltaTrap);
                overprintsLock.Checked = value.OverprintsLocked;
                this.setDialValue(this.graysDEDial, value.GrayBalDeltaE);
                this.grayBalLock.Checked = value.GrayBalanceLocked;
                this.setDialValue(this.g7_cmy_avg_dCh, value.G7_CMYAvgDCH);
                this.setDialValue(this.g7_cmy_max_dCh, value.G7_CMYMaxDCH);
                this.setDialValue(this.g7_cmy_avg_dL, value.G7_CMYAvgDL);
                this.setDialValue(this.g7_cmy_max_dL, value.G7_CMYMaxDL);
                this.setDialValue(this.g7_k_avg_dL, value.G7_KAvgDL);
                this.setDialValue(this.g7_k_max_dL, value.G7_KMaxDL);
                g7Lock.Checked = value.G7Locked;
                this.setDialValue(substrateDEDial, value.SubstrateDeltaE);
                this.setDialValue(substrateDLDial, value.SubstrateDeltaL);
                this.setDialValue(substrateDADial, value.SubstrateDeltaA);
                this.setDialValue(substrateDBDial, value.SubstrateDeltaB);
                substrateLock.Checked = value.SubstrateLocked;
                // Maps the flag back to one of the combo box's two items.
                subDeltaTypeComboBox.SelectedIndex = value.SubstrateUseDeltaE ? kMenuItem_DeltaE : kMenuItem_DeltaLab;
                this.setDialValue(warningThresholdDial, value.WarningThreshold);
                warningThresholdLock.Checked = value.WarningThresholdLocked;
                // Setting Checked raises CheckedChanged only when the state actually changes, and
                // that handler enables or disables the threshold dial.
                warningThresholdOn.Checked = value.WarningThresholdOn;
                this.setDialValue(colorStandardsDEDial, value.ColorStandardsDeltaE);
                colorStandardsLock.Checked = value.ColorStandardsDeltaELocked;
            }
        }

        /// <summary>
        /// Write-only; the set is kept by reference and is used only by restoreButton_Click.
        /// </summary>
        public GlobalTolerance Defaults
        {
            set
            {
                this.m_defaults = value;
            }
        }

        /// <summary>
        /// Indices of the two items that the designer loads into subDeltaTypeComboBox, in that
        /// order.
        /// </summary>
        const int kMenuItem_DeltaE = 0;
        const int kMenuItem_DeltaLab = 1;

        GlobalTolerance m_defaults;
        Zalterix.CommonControls.Tabber m_tabber;

        public AdminTolerancesDlg()
        {
            this.InitializeComponent();
            // The Tabber is given the form after InitializeComponent, so every control already
            // exists by then.
            this.m_tabber = new Zalterix.CommonControls.Tabber(this);
        }

        private void setDialValue(NumericUpDown dial, double value)
        {
            // Rounds to the dial's decimal places, then clamps to its range. For example, a dial
            // with two places and Maximum 4 turns 5.127 into 5.13 and then 4. A dial with no
            // decimal places and the default range of 0 to 100 turns 12.6 into 13 and -3 into 0.
            // Math.Round on a double rounds midpoints to even, so 2.5 becomes 2.
            dial.Value = Math.Max(dial.Minimum, Math.Min(dial.Maximum, (decimal)Math.Round(value, dial.DecimalPlaces)));
        }

        private void restoreButton_Click(object sender, EventArgs e)
        {
            // Without defaults the click does nothing. With them, the click overwrites every
            // control, lock checkboxes included.
            if(this.m_defaults != null)
                this.Tolerances = this.m_defaults;
        }

        private void AdminTolerancesDlg_Load(object sender, EventArgs e)
        {

        }

        private void overprintsLock_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void warningThresholdOn_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the threshold dial editable only while the warning threshold is switched on.
            if (this.warningThresholdOn.Checked)
                this.warningThresholdDial.Enabled = true;
            else if (!this.warningThresholdOn.Checked)
                this.warningThresholdDial.Enabled = false;
        }
    }
}
