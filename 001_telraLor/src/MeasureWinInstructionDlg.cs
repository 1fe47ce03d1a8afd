/*
 * Shows an instruction dialog whose check box records in the user settings whether to suppress a
 * dialog on later runs, and whose Continue button closes it with an OK result.
 */
using System;
using System.Windows.Forms;


namespace telraLor
{
    public partial class MeasureWinInstructionDlg : Form
    {
         #region Constructor
        public MeasureWinInstructionDlg()
        {
            InitializeComponent();
           
            // Each new instance starts unchecked and resets the stored preference to false.
            doNotShowCheckBox.Checked = false;
            telraLor.Properties.Settings.UserSettings.DoNotShowGettingStartedDlg = false;


        }
        #endregion
        #region Event Handlers
        private void doNotShowCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle writes the flag and saves the settings straight away.
            if(doNotShowCheckBox.Checked)
            telraLor.Properties.Settings.UserSettings.DoNotShowGettingStartedDlg = true;
            else
                telraLor.Properties.Settings.UserSettings.DoNotShowGettingStartedDlg = false;
            telraLor.Properties.Settings.UserSettings.Save();
        }
        private void continueButton_Click(object sender, EventArgs e)
        {
           
            DialogResult = DialogResult.OK;
        }
        #endregion

    }
}
