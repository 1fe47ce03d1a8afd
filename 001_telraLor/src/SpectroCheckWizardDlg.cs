/*
 * Runs a four-step wizard that checks a device against a set of colored patches: step 1 waits for
 * a version "2" device, step 2 sends a temperature, step 3 runs an absolute calibration and a
 * measurement-mode check, and step 4 collects the patch measurements and shows pass/fail icons.
 * Control comes from two sources, the Back/Next/Cancel buttons and the events of the global
 * TDService, which may arrive off the UI thread and are marshalled back before touching controls.
 * selectPanel sets which panel and buttons are visible, and updateControls then sets their enabled
 * state from the shared flags. A measurement takes two events in order: SpectroCheckMeasurement
 * names the patch, then RemissionReceived supplies its data. On Save the caller reads
 * SpectroCheckResults after the dialog returns OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Devices;
using Zalterix.Object;

namespace telraLor
{
    public partial class SpectroCheckWizardDlg : Form
    {
        /// <summary>
        /// Step indexes. selectPanel and updateControls switch on them, and Back/Next move by minus
        /// or plus one, so they must stay consecutive from 0 to 3.
        /// </summary>
        private const int PANEL_STEP1 = 0;
        private const int PANEL_STEP2 = 1;
        private const int PANEL_STEP3 = 2;
        private const int PANEL_STEP4 = 3;
        private int m_panelIndex = 0;
        /// <summary>
        /// True only when the attached device reports version "2". It gates Next on step 1 and
        /// decides whether closing turns measurement off again.
        /// </summary>
        private bool m_spectroCheckIsAttached = false;
        /// <summary>
        /// Set by finishCalibration on success and reset by clearResults. On step 3 it decides
        /// whether the Next button reads Calibrate or Next.
        /// </summary>
        private bool m_calibrationFinished = false;
        /// <summary>
        /// True from a successful StartAbsoluteCalibration until the CalibrationFinished event.
        /// While set, both Back and Next are disabled on step 3.
        /// </summary>
        private bool m_calibrationInProgress = false;
        /// <summary>
        /// Gates the Save button on step 4. It is refreshed after every processed measurement.
        /// </summary>
        private bool m_spectroCheckDataComplete = false;
        /// <summary>
        /// Raw result string from the service. It stays empty until showResults runs and is emptied
        /// again by clearResults.
        /// </summary>
        private string m_spectroCheckResults = string.Empty;
        /// <summary>
        /// Handoff between the two events of one measurement. SpectroCheckMeasurement fills it and
        /// RemissionReceived consumes and empties it.
        /// </summary>
        private string m_lastMeasuredColorName = string.Empty;

        /// <summary>
        /// Read by the caller after the dialog closes. It is empty if the device never reported
        /// complete data or the results were cleared.
        /// </summary>
        public string SpectroCheckResults
        {
            get { return m_spectroCheckResults; }
        }
        #region Setup
        /// <summary>
        /// The order matters. clearResults resets state and hides the result icons, and it also
        /// shows the step 3 panel, so the later selectPanel(PANEL_STEP1) is what fixes the step the
        /// user first sees.
        /// </summary>
        public SpectroCheckWizardDlg()
        {
            InitializeComponent();
            clearResults();
            // Default temperature, inside the dial's 18 to 34 range. The attach check below may
            // replace it with the device's own reading.
            temperatureDial.Value = 22.5M;
            calibrationStatus.Text = Strings.MasterLocalizationList.NotCalibrated;
            calibrationStatus.ForeColor = Color.Red;
            // The Tags set here are the names that the device's measured color names are compared
            // against.
            initSplitPatches();
            m_spectroCheckIsAttached = checkIsSpectroCheck2Attached();
            this.FormClosing += SpectroCheckWizardDlg_FormClosing;
            // These subscriptions go to a global service and would keep this form referenced, so
            // FormClosing removes each one.
            TDService.GlobalTDService.SpectroCheckAttached += GlobalTDService_SpectroCheckAttached;
            TDService.GlobalTDService.SpectroCheckError += GlobalTDService_SpectroCheckError;
            TDService.GlobalTDService.SpectroCheckMeasurement += GlobalTDService_SpectroCheckMeasurement;
            TDService.GlobalTDService.RemissionReceived += GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.CalibrationFinished += GlobalTDService_CalibrationFinished;
            selectPanel(PANEL_STEP1);
            cancelButton.Click += CancelButton_Click;
            nextButton.Click += NextButton_Click;
            backButton.Click += BackButton_Click;
        }
        /// <summary>
        /// Pairs each patch with the color name the device reports and its reference color from
        /// DeviceCalibration. Lookups compare Tags with ==, so a name must match exactly, including
        /// case.
        /// </summary>
        private void initSplitPatches()
        {
            splitPatch1.Tag = "White";
            splitPatch1.RefColor = DeviceCalibration.SC_COLOR_WHITE;
            splitPatch2.Tag = "Pale_Gray";
            splitPatch2.RefColor = DeviceCalibration.SC_COLOR_PALE_GRAY;
            splitPatch3.Tag = "Mid_Grey";
            splitPatch3.RefColor = DeviceCalibration.SC_COLOR_MID_GRAY;
            splitPatch4.Tag = "Dark_Gray";
            splitPatch4.RefColor = DeviceCalibration.SC_COLOR_DARK_GRAY;
            splitPatch5.Tag = "Deep_Pink";
            splitPatch5.RefColor = DeviceCalibration.SC_COLOR_DEEP_PINK;
            splitPatch6.Tag = "Green";
            splitPatch6.RefColor = DeviceCalibration.SC_COLOR_GREEN;
            splitPatch7.Tag = "Cyan";
            splitPatch7.RefColor = DeviceCalibration.SC_COLOR_CYAN;
            splitPatch8.Tag = "UV_White";
            splitPatch8.RefColor = DeviceCalibration.SC_COLOR_UV_WHITE;
        }
        /// <summary>
        /// Returns true only if a device is attached and its version property is exactly "2". On
        /// success it also loads the device temperature into the dial, enables measuring and shows
        /// Connected in green. Otherwise it shows NotConnected in red.
        /// </summary>
        private bool checkIsSpectroCheck2Attached()
        {
            bool isSC2 = false;
            if (TDService.GlobalTDService.SpectroCheckIsAttached)
            {
                string version = TDService.GlobalTDService.GetProperty("SpectroCheckVersion");
                isSC2 = version == "2";
            }
            if (isSC2)
            {
                double temperature;
                string temperatureText = TDService.GlobalTDService.GetProperty("SpectroCheckTemperature");
                if (double.TryParse(temperatureText, out temperature))
                {
                    // Clamps the value to the dial's range, because NumericUpDown rejects values
                    // outside it. For example a reading of 40 becomes 34, and 12.3 becomes 18.
                    temperatureDial.Value = Math.Max(temperatureDial.Minimum, Math.Min(temperatureDial.Maximum, (decimal)temperature));
                }
                // Turns on measuring on the device so that measurement events start to arrive. The
                // returned string is not used.
                string value = TDService.GlobalTDService.SetProperty("SpectroCheckMeasureEnable", "True");
                connectStatus.Text = Strings.MasterLocalizationList.Connected;
                connectStatus.ForeColor = Color.Green;
            }
            else
            {
                connectStatus.Text = Strings.MasterLocalizationList.NotConnected;
                connectStatus.ForeColor = Color.Red;
            }
            return isSC2;
        }
        /// <summary>
        /// Complete only when a device is attached and the property reads "true" in any letter
        /// case. For example "True" gives true and "False" or "1" gives false.
        /// </summary>
        private bool checkIsSpectroCheckDataComplete()
        {
            bool complete = false;
            if (TDService.GlobalTDService.SpectroCheckIsAttached)
            {
                string result = TDService.GlobalTDService.GetProperty("SpectroCheckDataComplete");
                complete = result.ToUpper() == "TRUE";
            }
            return complete;
        }
        /// <summary>
        /// Has the same signature as the service handlers, so each handler can pass itself to
        /// Invoke.
        /// </summary>
        private delegate void TDServiceMessageReceivedCallback(object sender, EventArgs e);
        /// <summary>
        /// Every service handler follows the same pattern. If called off the UI thread it re-runs
        /// itself through Invoke, which blocks until the UI thread has run the else branch.
        /// Exceptions are shown in a message box so they do not reach the service.
        /// </summary>
        private void GlobalTDService_CalibrationFinished(object sender, EventArgs e)
        {
            if (this == null) return;
            // Skips events that arrive after the form is disposed, where Invoke or control access
            // would throw.
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback callback = new TDServiceMessageReceivedCallback(GlobalTDService_CalibrationFinished);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                try
                {
                    finishCalibration();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Second half of a measurement. It applies the Ref31 data to the patch named by the
        /// preceding measurement event and then clears that name, so a remission without a named
        /// patch only refreshes the buttons.
        /// </summary>
        private void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            if (this == null) return;
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback callback = new TDServiceMessageReceivedCallback(GlobalTDService_RemissionReceived);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                try
                {
                    if (!String.IsNullOrEmpty(m_lastMeasuredColorName))
                    {
                        processMeasuredColor(m_lastMeasuredColorName, TDService.GlobalTDService.Ref31);
                        m_lastMeasuredColorName = string.Empty;
                    }
                    updateControls();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Only records which patch was measured. The data is processed when the matching remission
        /// event arrives.
        /// </summary>
        private void GlobalTDService_SpectroCheckMeasurement(object sender, EventArgs e)
        {
            if (this == null) return;
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback callback = new TDServiceMessageReceivedCallback(GlobalTDService_SpectroCheckMeasurement);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                try
                {
                    m_lastMeasuredColorName = TDService.GlobalTDService.SpectroCheckMeasuredData;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Shows the device's error text unless it is empty.
        /// </summary>
        private void GlobalTDService_SpectroCheckError(object sender, EventArgs e)
        {
            if (this == null) return;
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback callback = new TDServiceMessageReceivedCallback(GlobalTDService_SpectroCheckError);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                try
                {
                    string error = TDService.GlobalTDService.SpectroCheckErrorData;
                    if (error != string.Empty)
                    {
                        MessageBox.Show(error);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Fires when a device is attached after the dialog has opened. It re-runs the version
        /// check and refreshes the buttons so Next on step 1 can become enabled.
        /// </summary>
        private void GlobalTDService_SpectroCheckAttached(object sender, EventArgs e)
        {
            if (this == null) return;
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                TDServiceMessageReceivedCallback callback = new TDServiceMessageReceivedCallback(GlobalTDService_SpectroCheckAttached);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                try
                {
                    m_spectroCheckIsAttached = checkIsSpectroCheck2Attached();
                    if (m_spectroCheckIsAttached)
                    {
                        double temperature;
                        string temperatureText = TDService.GlobalTDService.GetProperty("SpectroCheckTemperature");
                        if (double.TryParse(temperatureText, out temperature))
                        {
                            temperatureDial.Value = Math.Max(temperatureDial.Minimum, Math.Min(temperatureDial.Maximum, (decimal)temperature));
                        }
                    }
                    updateControls();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs for Cancel, Save and closing the window alike. It turns measuring off only if this
        /// dialog had found a version 2 device, and it unsubscribes all five handlers.
        /// </summary>
        private void SpectroCheckWizardDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_spectroCheckIsAttached) TDService.GlobalTDService.SetProperty("SpectroCheckMeasureEnable", "False");
            TDService.GlobalTDService.SpectroCheckAttached -= GlobalTDService_SpectroCheckAttached;
            TDService.GlobalTDService.SpectroCheckError -= GlobalTDService_SpectroCheckError;
            TDService.GlobalTDService.SpectroCheckMeasurement -= GlobalTDService_SpectroCheckMeasurement;
            TDService.GlobalTDService.RemissionReceived -= GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.CalibrationFinished -= GlobalTDService_CalibrationFinished;
        }

        #region Result Processing
        /// <summary>
        /// Paints the measured color onto the patch whose Tag equals colorName, and ignores unknown
        /// names. Completeness is still rechecked, and once the device reports complete data the
        /// results are shown and Save is enabled.
        /// </summary>
        private void processMeasuredColor(string colorName, double[] ref31)
        {
            SplitPatch patch = findSplitPatchForColor(colorName);
            if (patch != null)
            {
                patch.MeaColor = Zalterix.Object.ColorLib.Ref31ToColor(ref31);
            }
            m_spectroCheckDataComplete = checkIsSpectroCheckDataComplete();
            if (m_spectroCheckDataComplete) showResults();
            updateControls();
        }
        /// <summary>
        /// Converts the service's result string through FormatDeviceResultsToCSV into a new
        /// DeviceCalibration. It then asks CalcResultImage for one icon per patch color, matched by
        /// Tag, and for the "Overall" key for the summary icon.
        /// </summary>
        private void showResults()
        {
            m_spectroCheckResults = TDService.GlobalTDService.GetProperty("SpectroCheckResult");
            DeviceCalibration calib = new DeviceCalibration();
            calib.SpectroCheckResults = DeviceCalibration.FormatDeviceResultsToCSV(m_spectroCheckResults);
            foreach (Control c in step4Panel.Controls)
            {
                if (c is SplitPatch)
                {
                    string colorName = c.Tag as string;
                    Label img = findResultIconForColor(colorName);
                    if (img != null)
                    {
                        img.Image = SpectroCheckDlg.CalcResultImage(calib, colorName);
                        img.Show();
                    }
                }
            }
            overallLabel.Show();
            overallResultIcon.Image = SpectroCheckDlg.CalcResultImage(calib, "Overall");
            overallResultIcon.Show();
            clearLink.Show();
        }
        #endregion

        #region Setup Logic
        /// <summary>
        /// Starts a new run. It blanks the patches to white, hides every result icon and the clear
        /// link, sends measure-enable False then True when a device is attached, drops the
        /// calibration and returns to step 3.
        /// </summary>
        private void clearResults()
        {
            m_spectroCheckResults = string.Empty;
            m_spectroCheckDataComplete = false;
            m_lastMeasuredColorName = string.Empty;
            foreach (Control c in step4Panel.Controls)
            {
                if (c is SplitPatch)
                {
                    SplitPatch patch = c as SplitPatch;
                    patch.MeaColor = Color.White;
                    string colorName = c.Tag as string;
                    Label img = findResultIconForColor(colorName);
                    if (img != null)
                    {
                        img.Hide();
                    }
                }
            }
            overallResultIcon.Hide();
            overallLabel.Hide();
            clearLink.Hide();
            if (TDService.GlobalTDService.SpectroCheckIsAttached)
            {
                TDService.GlobalTDService.SetProperty("SpectroCheckMeasureEnable", "False");
                TDService.GlobalTDService.SetProperty("SpectroCheckMeasureEnable", "True");
            }
            // Resetting this makes step 3 show Calibrate again, so a fresh calibration is needed
            // before new measurements.
            m_calibrationFinished = false;
            selectPanel(PANEL_STEP3);
            calibrationStatus.Text = Strings.MasterLocalizationList.NotCalibrated;
            calibrationStatus.ForeColor = Color.Red;
        }
        /// <summary>
        /// Returns the first patch whose Tag equals colorName, or null when none does.
        /// </summary>
        private SplitPatch findSplitPatchForColor(string colorName)
        {
            foreach (Control c in step4Panel.Controls)
            {
                if (c is SplitPatch)
                {
                    if (c.Tag as string == colorName)
                        return c as SplitPatch;
                }
            }
            return null;
        }
        /// <summary>
        /// Matches on both the name prefix and the Tag. overallResultIcon begins with "overall", so
        /// it never matches here.
        /// </summary>
        private Label findResultIconForColor(string colorName)
        {
            foreach (Control c in step4Panel.Controls)
            {
                if (c.Name.StartsWith("resultIcon"))
                {
                    if (c.Tag as string == colorName)
                        return c as Label;
                }
            }
            return null;
        }
        /// <summary>
        /// Hides every panel and button first, then shows only those for the requested step. The
        /// Next text is reset each time, so only steps 3 and 4 change it. Enabled states are left
        /// to updateControls.
        /// </summary>
        private void selectPanel(int index)
        {
            m_panelIndex = index;
            step1Panel.Hide();
            step2Panel.Hide();
            step3Panel.Hide();
            step4Panel.Hide();
            cancelButton.Hide();
            backButton.Hide();
            nextButton.Hide();
            nextButton.Text = Strings.MasterLocalizationList.Next;
            switch (m_panelIndex)
            {
                case PANEL_STEP1:
                    step1Panel.Show();
                    cancelButton.Show();
                    nextButton.Show();
                    break;
                case PANEL_STEP2:
                    step2Panel.Show();
                    cancelButton.Show();
                    backButton.Show();
                    nextButton.Show();
                    break;
                case PANEL_STEP3:
                    step3Panel.Show();
                    cancelButton.Show();
                    backButton.Show();
                    nextButton.Show();
                    // Reads Next once calibration has succeeded, so returning to step 3 does not
                    // force a new calibration.
                    nextButton.Text = m_calibrationFinished ? Strings.MasterLocalizationList.Next : Strings.MasterLocalizationList.Calibrate;
                    break;
                case PANEL_STEP4:
                    step4Panel.Show();
                    cancelButton.Show();
                    backButton.Show();
                    nextButton.Show();
                    nextButton.Text = Strings.MasterLocalizationList.Save;
                    break;
            }
            updateControls();
        }
        /// <summary>
        /// Back does nothing on step 1. On steps 2 to 4 it moves one step back.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            if (m_panelIndex >= PANEL_STEP2 && m_panelIndex <= PANEL_STEP4)
            {
                selectPanel(m_panelIndex - 1);
            }
        }

        /// <summary>
        /// What Next does depends on the current step.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            switch (m_panelIndex)
            {
                case PANEL_STEP1:
                    selectPanel(m_panelIndex + 1);
                    break;
                case PANEL_STEP2:
                    // Formats with one decimal using the given culture rather than the user's. For
                    // example 22.5 becomes "22.5".
                    string value = temperatureDial.Value.ToString("F1", PelvaNix.Culture.USCultInfo);
                    TDService.GlobalTDService.SetProperty("SpectroCheckTemperature", value);
                    selectPanel(m_panelIndex + 1);
                    break;
                case PANEL_STEP3:
                    // The button text decides the action. Before calibration it starts one; after
                    // calibration it re-runs the mode check and advances only if that passes.
                    if (nextButton.Text == Strings.MasterLocalizationList.Calibrate) startCalibration();
                    else if (checkDeviceInCorrectMode()) selectPanel(m_panelIndex + 1);
                    break;
                case PANEL_STEP4:
                    // This is the only path to OK, and Next on step 4 is enabled only once the
                    // device reports complete data.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
            }
        }
        #endregion
        
        #region Calibration Logic
        /// <summary>
        /// On failure it shows the service's LastError, or a generic message when that is empty. On
        /// success it shows a wait cursor and disables step 3's buttons until CalibrationFinished
        /// arrives.
        /// </summary>
        private void startCalibration()
        {
            if (!TDService.GlobalTDService.StartAbsoluteCalibration())
            {
                string errMsg = TDService.GlobalTDService.LastError.Length > 0 ? TDService.GlobalTDService.LastError : Strings.MasterLocalizationList.CalibrationStartError;
                MessageBox.Show(errMsg);
            }
            else {
                this.Cursor = Cursors.WaitCursor;
                m_calibrationInProgress = true;
                updateControls();
            }
        }

        /// <summary>
        /// Called on the UI thread by the CalibrationFinished handler. It always clears the wait
        /// state first, so a failed calibration leaves step 3 usable with the Calibrate text
        /// unchanged.
        /// </summary>
        private void finishCalibration()
        {
            this.Cursor = Cursors.Default;
            m_calibrationInProgress = false;
            if (TDService.GlobalTDService.LastCalibrationSuccessful)
            {
                m_calibrationFinished = true;
                calibrationStatus.Text = Strings.MasterLocalizationList.CalibrationSuccess;
                calibrationStatus.ForeColor = Color.Green;
                nextButton.Text = Strings.MasterLocalizationList.Next;            
            }
            else
            {
                string errMsg = TDService.GlobalTDService.LastError;
                if (errMsg.Length == 0) errMsg = Strings.MasterLocalizationList.CalibrationError;
                MessageBox.Show(errMsg);
                updateControls();
                return;
            }

            // Even after a successful calibration, the device must pass the mode check before step
            // 4. If it fails, the dialog stays on step 3 with the Next text, and pressing Next
            // runs the check again.
            if (!checkDeviceInCorrectMode())
            {
                updateControls();
                return;
            }

            // Advances from the current step, normally step 3.
            selectPanel(m_panelIndex + 1);
        }

        /// <summary>
        /// Asks InstrumentUtils whether the instrument agrees with M0 measurement conditions, the
        /// D50 illuminant and the CIE 1931 observer. The out flag for unspecified conditions is not
        /// used, and the wait cursor covers the call.
        /// </summary>
        private bool checkDeviceInCorrectMode()
        {
            this.Cursor = Cursors.WaitCursor;
            bool blnAgreeWithUnspecifiedMeasurementConditions = false;
            bool modeAgreement = InstrumentUtils.CheckInstrumentAgreementWithMeasurementConditions(Zalterix.ColorLibrary.MeasurementConditionType.M0, Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.ObserverType.CIE_1931, false, out blnAgreeWithUnspecifiedMeasurementConditions);
            this.Cursor = Cursors.Default;
            return modeAgreement;
        }

        /// <summary>
        /// Closing triggers FormClosing, which performs the device and event cleanup.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }        
        #endregion

        #region Device GUI Updates
        /// <summary>
        /// Sets only enabled states for the current step; visibility stays as selectPanel left it.
        /// For example, on step 4 Save stays disabled until the device reports its data complete.
        /// </summary>
        private void updateControls()
        {
            switch (m_panelIndex)
            {
                case PANEL_STEP1:
                    nextButton.Enabled = m_spectroCheckIsAttached;
                    break;
                case PANEL_STEP2:
                    nextButton.Enabled = true;
                    backButton.Enabled = true;
                    break;
                case PANEL_STEP3:
                    nextButton.Enabled = !m_calibrationInProgress;
                    backButton.Enabled = !m_calibrationInProgress;
                    break;
                case PANEL_STEP4:
                    nextButton.Enabled = m_spectroCheckDataComplete;
                    backButton.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Discards the current results and returns to step 3 for a new calibration and measurement
        /// run.
        /// </summary>
        private void clearLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            clearResults();
            updateControls();
        }
        #endregion

    }
}
