/*
 * Shows spectrodensitometer check records read from the database in a grid, either one row per
 * serial number (the record with the highest Id) or, when built with a serial number, every loaded
 * record with that device's columns trimmed. LoadDeviceData is the central refresh: it fetches
 * records, rebuilds rows, colours due dates, marks the connected device's row and fills the
 * eight-colour result panel for the selection. The constructor leaves the grid empty, so rows
 * appear only once LoadDeviceData is called. Button, grid and device-connection handlers call
 * LoadDeviceData again after each database write and call updateControls after selection or
 * connection changes. Every method reads a row back through the DeviceCalibration object stored in
 * DEVCAL_COLUMN, and m_isLoading keeps SelectionChanged quiet while rows are being rebuilt.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Zalterix.Object;
using static Zalterix.Devices.TDService;
using telraLor.Strings;

namespace telraLor
{
    public partial class SpectroCheckDlg : Form
    {
        #region Constants

        // Column indices for the device grid
        private const int CONNECT_COLUMN = 0;
        /// <summary>
        /// These indices follow the order in which the designer adds the columns (Column6, Column1,
        /// Column5, Column8, Column2, Column3, Column4, Column9, Column10, Column7), so
        /// CONNECT_COLUMN and RESULT_COLUMN are the two image columns; reordering columns in the
        /// designer requires changing these values.
        /// </summary>
        private const int SN_COLUMN = 1;
        private const int GROUP_COLUMN = 2;
        private const int NAME_COLUMN = 3;
        private const int DATECHECKED_COLUMN = 4;
        private const int RESULT_COLUMN = 5;
        private const int USER_COLUMN = 6;
        private const int NEXTCHECK_COLUMN = 7;
        private const int NEXTSERVICE_COLUMN = 8;
        /// <summary>
        /// This cell holds the DeviceCalibration instance itself rather than text, and every method
        /// that needs a row's record casts this cell's Value back to DeviceCalibration.
        /// </summary>
        private const int DEVCAL_COLUMN = 9;

        // ImageList indices
        private const int USB_IMAGE = 0;
        /// <summary>
        /// Positions in connectImageList, whose images the designer keys in USB, Wi‑Fi, empty
        /// order.
        /// </summary>
        private const int WIFI_IMAGE = 1;
        private const int NONE_IMAGE = 2;

        #endregion

        #region Variables

        /// <summary>
        /// Bold variant of the grid's default cell font, applied to the row of the currently
        /// connected device.
        /// </summary>
        private Font m_boldFont;
        /// <summary>
        /// Null selects the one-row-per-device view; a non-null value selects the history view for
        /// that serial number.
        /// </summary>
        private string m_serialNumber;
        /// <summary>
        /// True for the duration of LoadDeviceData so that selection changes caused by clearing and
        /// adding rows do not trigger detail reloads part-way through the rebuild.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Every record from the last successful load, older checks included; showDetailsForDevice
        /// searches this list instead of the grid.
        /// </summary>
        private List<DeviceCalibration> m_allDeviceCalibrationList;

        #endregion

        /// <summary>
        /// Matches the ConnectionChanged handler signature so the handler can be marshalled onto
        /// the UI thread with Invoke.
        /// </summary>
        private delegate void TDServiceMessageReceivedCallback(object sender, EventArgs e);

        public SpectroCheckDlg(string serialNumber = null)
        {
            InitializeComponent();

            m_boldFont = new Font(deviceGridView.DefaultCellStyle.Font, FontStyle.Bold);            
            m_serialNumber = serialNumber;

            // The grid is still empty here, so the results panel is hidden and the placeholder
            // label is shown until a row is selected.
            clearResultDetails();

            // Clean up when the dialog closes
            this.FormClosing += SpectroCheckDlg_FormClosing;

            // Set up button event handlers
            checkNowButton.Click += CheckNowButton_Click;
            detailsButton.Click += DetailsButton_Click;
            removeButton.Click += RemoveButton_Click;
            // Set up message handlers
            deviceGridView.SelectionChanged += DeviceGridView_SelectionChanged;
            deviceGridView.CellDoubleClick += DeviceGridView_CellDoubleClick;
            // This is a static service event, so the handler is removed again in
            // SpectroCheckDlg_FormClosing; without that, the service would keep calling into this
            // form after it closes.
            GlobalTDService.ConnectionChanged += GlobalTDService_ConnectionChanged;

            // If the calling code wants to show the SpectroCheck history for a particular device, then adjust
            if (!string.IsNullOrEmpty(m_serialNumber)) adjustForDeviceHistory(m_serialNumber);

            // With no rows loaded, no record is selected, so the check, details and remove buttons
            // start disabled and the select link depends only on whether a device is connected.
            updateControls();
        }

        #region Device Event Handlers

        /// <summary>
        /// Returns every stored record, or null after showing an error; when the connected device
        /// has no stored record, an unsaved in-memory record for it is appended so that it gets a
        /// row and can be checked.
        /// </summary>
        private DeviceCalibration[] selectDevCalsFromDb()
        {
            Cursor = Cursors.WaitCursor;

            // add wait dialog
            WaitDlg dlg = new WaitDlg();
            // The wait dialog is owned by this form only when the form is already visible, since
            // LoadDeviceData may run before the dialog is shown.
            if (Visible)
                dlg.Show(this);
            else
                dlg.Show();
            dlg.Message = "Loading device calibrations...";

            // This database call blocks the UI thread; the wait dialog and wait cursor are the
            // only feedback while it runs.
            DeviceCalibration[] results = ChromaDatabase.GlobalChromaDatabase.SelectAllSpectroCheck();

            dlg.Close();

            Cursor = Cursors.Default;

            if (results == null)
            {
                // Falls back to the generic database error text when LastError is empty.
                string error = string.IsNullOrEmpty(ChromaDatabase.GlobalChromaDatabase.LastError) ? ChromaDatabase.ERROR_MESSAGE : ChromaDatabase.GlobalChromaDatabase.LastError;
                MessageBox.Show(error);
            }
            else if (GlobalTDService.IsSpectroDensConnected) // May need to add a phony list item, because these are normally only added when we check now
            {
                List<DeviceCalibration> devCals = results.ToList();
                // See if the currently connected device is already in the list
                int index = devCals.FindIndex((DeviceCalibration dc) => { return dc.SerialNumber == GlobalTDService.SerialNumber; });
                if (index == -1)
                {
                    // device was not in the list.
                    DeviceCalibration devCal = new DeviceCalibration();
                    devCal.SerialNumber = GlobalTDService.SerialNumber;
                    // The placeholder is stamped with the current time as its calibration date,
                    // and its SpectroCheckResults is left unset, which addNewResultsFromDevice
                    // later relies on to decide whether the record is new.
                    devCal.LastCalibrationDate = DateTime.Now;
                    devCal.FirmwareVersion = GlobalTDService.GetFirmwareVersion().ToString();
                    string nextServiceDate = GlobalTDService.GetProperty("NextServiceDate");
                    // If the device property is missing or unparsable, TryParse leaves
                    // nextServDate at default(DateTime), which is what gets stored.
                    DateTime.TryParse(nextServiceDate, out DateTime nextServDate);
                    devCal.NextServiceDate = nextServDate;
                    devCals.Add(devCal);
                    results = devCals.ToArray();
                }
            }

            return results;
        }

        private void GlobalTDService_ConnectionChanged(object sender, EventArgs e)
        {
            // ConnectionChanged can be raised after the form has been disposed, so the handler
            // exits early rather than touching destroyed controls.
            if (this == null)
                return;
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                // Invoke runs this same handler synchronously on the UI thread, where
                // InvokeRequired is false and the else branch does the work.
                TDServiceMessageReceivedCallback d = new TDServiceMessageReceivedCallback(GlobalTDService_ConnectionChanged);
                Invoke(d, new object[] { sender, e });
            }
            else
            {
                try
                {
                    // Re-marks every row for the new connection state and returns the connected
                    // row's index, or -1 when no row matches.
                    int index = refreshDevConnectStatus();
                    if (index != -1)
                    {
                        // Selecting the row raises SelectionChanged, which reloads the result
                        // panel for that device.
                        deviceGridView.Rows[index].Selected = true;
                        deviceGridView.FirstDisplayedScrollingRowIndex = index;
                    }

                    updateControls();
                }
                catch (Exception ex)
                {
                    // Any exception raised while updating the grid is shown to the user instead of
                    // escaping the event.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void DeviceGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            // Skipped during LoadDeviceData, which loads details itself once all rows exist.
            if (m_isLoading) return;
            loadResultDetails(selectedDevCal());
            updateControls();
        }

        #endregion

        #region Button Event Handlers

        private void DeviceGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report RowIndex -1 and are ignored by this range check.
            if (e.RowIndex >= 0 && e.RowIndex < deviceGridView.RowCount)
            {
                DeviceCalibration devCal = deviceGridView[DEVCAL_COLUMN, e.RowIndex].Value as DeviceCalibration;
                if (devCal != null)
                {
                    showDetailsForDevice(devCal.SerialNumber);
                }
            }
        }

        /// <summary>
        /// In history view every row belongs to one device, so the serial column is hidden and the
        /// serial is shown as the title instead; the grid and results panel are then stretched down
        /// to the bottom edge of the now-hidden details button to fill the freed space.
        /// </summary>
        private void adjustForDeviceHistory(string serialNumber)
        {
            listTitle.Text = serialNumber;
            deviceGridView.Columns[SN_COLUMN].Visible = false;
            detailsButton.Hide();
            removeButton.Hide();
            checkNowButton.Hide();

            deviceGridView.Height = detailsButton.Bottom - deviceGridView.Top;
            resultsPanel.Height = detailsButton.Bottom - resultsPanel.Top;
        }

        /// <summary>
        /// updateControls enables this button only for an admin user with a selected record whose
        /// Id is above zero, so unsaved placeholder rows cannot reach this handler through the
        /// button.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            DeviceCalibration devCal = selectedDevCal();
            if (devCal != null)
            {
                DialogResult result;
                result = MessageBox.Show(MessageBoxStrings.RemoveDevice, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    if (ChromaDatabase.GlobalChromaDatabase.DeleteDeviceCalibration(devCal.SerialNumber))
                    {
                        // A successful delete is followed by a full reload, so the grid and
                        // m_allDeviceCalibrationList reflect the database rather than being edited
                        // in place.
                        LoadDeviceData();
                    }
                    else
                    {
                        MessageBox.Show(MessageBoxStrings.ErrorRemovingDevice + "\n\n" + ChromaDatabase.GlobalChromaDatabase.LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Cursor = Cursors.Default;
                }
            }
        }

        private void DetailsButton_Click(object sender, EventArgs e)
        {
            DeviceCalibration devCal = selectedDevCal();
            showDetailsForDevice(devCal.SerialNumber);
        }

        /// <summary>
        /// Passes every loaded record for the serial number to the details dialog; if the user
        /// confirms while a grid row is selected, the edited name and group are written to the
        /// newest record, saved, and the grid is reloaded.
        /// </summary>
        private void showDetailsForDevice(string serialNum)
        {
            SpectroCheckDetailsDlg dlg = new SpectroCheckDetailsDlg();
            List<DeviceCalibration> allResults = m_allDeviceCalibrationList.FindAll(d => d.SerialNumber == serialNum);
            // sort latest dates to the top of the list
            allResults = allResults.OrderByDescending(d => d.Id).ToList();
            dlg.LoadDeviceData(allResults.ToArray());
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Save any changes made to the device name or group
                if (deviceGridView.SelectedRows.Count > 0)
                {
                    DeviceCalibration devCal = allResults[0];
                    devCal.DeviceName = dlg.DeviceName;
                    devCal.GroupName = dlg.GroupName;
                    Cursor = Cursors.WaitCursor;

                    // Show wait dialog
                    WaitDlg wait = new WaitDlg();
                    wait.Show(this);
                    wait.Message = "Saving...";

                    // SaveSpectroCheck returns -1 on failure, in which case LastError is shown and
                    // the grid is not reloaded.
                    int id = ChromaDatabase.GlobalChromaDatabase.SaveSpectroCheck(devCal);

                    wait.Hide();
                    Cursor = Cursors.Default;

                    if (id != -1)
                    {
                        LoadDeviceData();
                    }
                    else
                    {
                        MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                    }
                }
            }
        }

        private void SpectroCheckDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregister for device connection messages.
            GlobalTDService.ConnectionChanged -= GlobalTDService_ConnectionChanged;
        }

        #endregion

        #region Button Event Handlers

        /// <summary>
        /// Runs the check wizard and, if it ends with OK, reads serial number, firmware version and
        /// next service date from the connected device and stores the results on the selected row's
        /// record; the button is enabled only when the selected row is the connected device.
        /// </summary>
        private void CheckNowButton_Click(object sender, EventArgs e)
        {
            SpectroCheckWizardDlg dlg = new SpectroCheckWizardDlg();
            DeviceCalibration devCal = selectedDevCal();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                string serialNum = GlobalTDService.SerialNumber;
                float firmwareVers = GlobalTDService.GetFirmwareVersion();
                string nextServiceDateStr = GlobalTDService.GetProperty("NextServiceDate");

                // An unparsable next-service property leaves nextServDate at default(DateTime).
                DateTime.TryParse(nextServiceDateStr, out DateTime nextServDate);
                addNewResultsFromDevice(dlg.SpectroCheckResults, devCal.GroupName, devCal.DeviceName, nextServDate, serialNum, firmwareVers);
            }
        }

        #endregion

        /// <summary>
        /// Adds the global interval to the last check date; for example, a check made 10 days ago
        /// with a 30-day interval gives a due date 20 days from now. A record that has never been
        /// checked yields InvalidDateTime, which callers render as empty.
        /// </summary>
        private DateTime calcNextSpectroCheckDate(DeviceCalibration devCal)
        {
            if (!DeviceCalibration.IsDateTimeValid(devCal.SpectroCheckDate))
                return DeviceCalibration.InvalidDateTime;

            int intervalDays = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false).SpectroCheckIntervalDays;
            return devCal.SpectroCheckDate.AddDays(intervalDays);
        }

        /// <summary>
        /// Walks records from highest to lowest Id and keeps only the first one seen for each
        /// serial number; for example, Ids 3 (A), 7 (B) and 9 (A) become 9 (A) and 7 (B).
        /// </summary>
        private List<DeviceCalibration> findLatestSpectroCheckForEachDevice(List<DeviceCalibration> devCals)
        {
            List<DeviceCalibration> newList = new List<DeviceCalibration>();

            // Sort the list by the id (descending) 
            List<DeviceCalibration> sorts = devCals.OrderByDescending(p => p.Id).ToList();

            foreach (DeviceCalibration devCal in sorts)
            {
                // See if there's already an entry for this serial number
                DeviceCalibration found = newList.Find(d => d.SerialNumber == devCal.SerialNumber);
                if (found == null) // not there, so add it
                    newList.Add(devCal);
            }

            return newList;
        }

        /// <summary>
        /// Public entry point that fully rebuilds the grid and detail panel from the database; the
        /// owner calls it to populate the dialog, and the handlers here call it after each save or
        /// delete.
        /// </summary>
        public void LoadDeviceData()
        {
            DeviceCalibration[] results = selectDevCalsFromDb();

            // On a failed query the grid keeps its previous rows and m_allDeviceCalibrationList is
            // not replaced.
            if (results == null)
                return;

            m_isLoading = true;

            deviceGridView.Rows.Clear();
            clearResultDetails();

            m_allDeviceCalibrationList = results.ToList();

            // We only want the most recent SpectroCheck for each device
            List<DeviceCalibration> resultsList = (m_serialNumber == null) ? findLatestSpectroCheckForEachDevice(m_allDeviceCalibrationList) : m_allDeviceCalibrationList;

            foreach (DeviceCalibration devCal in resultsList)
            {
                // The connect image cell is left null here and filled by refreshDevConnectStatus
                // once all rows exist.
                Object[] row = new Object[deviceGridView.ColumnCount];

                row[SN_COLUMN] = devCal.SerialNumber;
                // "g" gives the culture's short date and time, and "d" below gives the short date
                // only.
                row[DATECHECKED_COLUMN] = DeviceCalibration.IsDateTimeValid(devCal.SpectroCheckDate) ? devCal.SpectroCheckDate.ToString("g") : "Never";
                row[RESULT_COLUMN] = CalcResultImage(devCal, "Overall");
                row[USER_COLUMN] = devCal.SpectroCheckUserName;
                row[GROUP_COLUMN] = devCal.GroupName;
                row[NAME_COLUMN] = devCal.DeviceName;
                row[NEXTSERVICE_COLUMN] = DeviceCalibration.IsDateTimeValid(devCal.NextServiceDate) ? devCal.NextServiceDate.ToString("d") : string.Empty;
                DateTime nextCheck = calcNextSpectroCheckDate(devCal);
                row[NEXTCHECK_COLUMN] = DeviceCalibration.IsDateTimeValid(nextCheck) ? nextCheck.ToString("d") : string.Empty;
                row[DEVCAL_COLUMN] = devCal;

                deviceGridView.Rows.Add(row);

                // Runs right after the add because it styles cells of the row that was just
                // appended as the last row.
                refreshDateColors(deviceGridView.RowCount - 1);
            }

            int index = refreshDevConnectStatus();
            if (index != -1)
            {
                // m_isLoading is still true, so this selection does not trigger SelectionChanged
                // work; details are loaded explicitly just below.
                deviceGridView.FirstDisplayedScrollingRowIndex = index;
                deviceGridView.Rows[index].Selected = true;
                deviceGridView.Refresh();
            }

            // If no row ended up selected, selectedDevCal returns null and the panel is reset to
            // its empty state.
            loadResultDetails(selectedDevCal());

            updateControls();

            m_isLoading = false;
        }

        /// <summary>
        /// Colours a row's next-service and next-check cells red when now is on or after the date
        /// and black otherwise, with the selected colour matched; a cell whose date is invalid
        /// keeps its existing style.
        /// </summary>
        private void refreshDateColors(int rowIndex)
        {
            DeviceCalibration devCal = deviceGridView[DEVCAL_COLUMN, rowIndex].Value as DeviceCalibration;
            DateTime nextCheck = calcNextSpectroCheckDate(devCal);

            if (DeviceCalibration.IsDateTimeValid(devCal.NextServiceDate))
            {
                if (DateTime.Now.CompareTo(devCal.NextServiceDate) >= 0)
                {
                    deviceGridView[NEXTSERVICE_COLUMN, rowIndex].Style.ForeColor = Color.Red;
                    deviceGridView[NEXTSERVICE_COLUMN, rowIndex].Style.SelectionForeColor = Color.Red;
                }
                else
                {
                    deviceGridView[NEXTSERVICE_COLUMN, rowIndex].Style.ForeColor = Color.Black;
                    deviceGridView[NEXTSERVICE_COLUMN, rowIndex].Style.SelectionForeColor = Color.Black;
                }
            }
            if (DeviceCalibration.IsDateTimeValid(nextCheck))
            {
                if (DateTime.Now.CompareTo(nextCheck) >= 0)
                {
                    deviceGridView[NEXTCHECK_COLUMN, rowIndex].Style.ForeColor = Color.Red;
                    deviceGridView[NEXTCHECK_COLUMN, rowIndex].Style.SelectionForeColor = Color.Red;
                }
                else
                {
                    deviceGridView[NEXTCHECK_COLUMN, rowIndex].Style.ForeColor = Color.Black;
                    deviceGridView[NEXTCHECK_COLUMN, rowIndex].Style.SelectionForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Marks rows whose serial number matches the connected device in bold with a Wi‑Fi or USB
        /// icon and resets every other row; if several rows match, each is marked and the last
        /// one's index is returned.
        /// </summary>
        private int refreshDevConnectStatus()
        {
            int connectRow = -1;

            for (int row = 0; row < deviceGridView.RowCount; row++)
            {
                DeviceCalibration devCal = deviceGridView[DEVCAL_COLUMN, row].Value as DeviceCalibration;
                if (isDeviceConnected(devCal))
                {
                    connectRow = row;
                    deviceGridView.Rows[row].DefaultCellStyle.Font = m_boldFont;
                    deviceGridView[CONNECT_COLUMN, row].Value = GlobalTDService.IsWiFiConnected ? connectImageList.Images[WIFI_IMAGE] : connectImageList.Images[USB_IMAGE];
                }
                else
                {
                    deviceGridView.Rows[row].DefaultCellStyle.Font = deviceGridView.DefaultCellStyle.Font;
                    deviceGridView[CONNECT_COLUMN, row].Value = connectImageList.Images[NONE_IMAGE];
                }
            }

            deviceGridView.Refresh();
            return connectRow;
        }

        /// <summary>
        /// Applies freshly measured results to the selected row's record and saves it; nothing
        /// happens when no row is selected.
        /// </summary>
        private void addNewResultsFromDevice(string results, string groupName, string devName, DateTime nextServiceDate, string serialNum, float firmwareVers)
        {
            int selectedRow = -1;
            if (deviceGridView.SelectedRows.Count > 0)
                selectedRow = deviceGridView.SelectedRows[0].Index;

            if (selectedRow != -1)
            {
                DeviceCalibration devCal = deviceGridView[DEVCAL_COLUMN, selectedRow].Value as DeviceCalibration;

                if (!string.IsNullOrEmpty(devCal.SpectroCheckResults)) // not a new entry
                    devCal.Id = 0; // ensure that we are adding a new entry to the database instead of replacing the existing one

                // Stores the local clock time with an Unspecified kind, so the saved value carries
                // no Local marker.
                devCal.SpectroCheckDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                // These assignments change the instance held by the grid row and
                // m_allDeviceCalibrationList before the save; if the save fails, the in-memory
                // record stays changed until the next LoadDeviceData.
                devCal.SpectroCheckUserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                // The raw results string from the wizard is converted to CSV before storage, and
                // GetSpectroCheckResult later reads per-colour results from this stored form.
                devCal.SpectroCheckResults = DeviceCalibration.FormatDeviceResultsToCSV(results);
                devCal.GroupName = groupName;
                devCal.DeviceName = devName;
                devCal.NextServiceDate = nextServiceDate;
                devCal.SerialNumber = serialNum;
                devCal.FirmwareVersion = firmwareVers.ToString();

                Cursor = Cursors.WaitCursor;

                // Show wait dialog
                WaitDlg wait = new WaitDlg();
                wait.Show(this);
                wait.Message = "Saving results...";

                int id = ChromaDatabase.GlobalChromaDatabase.SaveSpectroCheck(devCal);

                wait.Hide();
                Cursor = Cursors.Default;

                if (id != -1)
                {
                    LoadDeviceData();
                }
                else
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
            }
        }

        /// <summary>
        /// Resets the panel to its no-selection state: a generic heading, the placeholder label in
        /// place of the results panel, and blank icons.
        /// </summary>
        private void clearResultDetails()
        {
            resultsLabel.Text = MasterLocalizationList.Results;

            noResultsLabel.Show();
            resultsPanel.Hide();

            resultIcon1.Image = Properties.Resources.empty;
            resultIcon2.Image = Properties.Resources.empty;
            resultIcon3.Image = Properties.Resources.empty;
            resultIcon4.Image = Properties.Resources.empty;
            resultIcon5.Image = Properties.Resources.empty;
            resultIcon6.Image = Properties.Resources.empty;
            resultIcon7.Image = Properties.Resources.empty;
            resultIcon8.Image = Properties.Resources.empty;
            overallResultIcon.Image = Properties.Resources.empty;
        }

        /// <summary>
        /// Fills eight fixed colour slots in a fixed order; each slot's label text also serves as
        /// the key passed to GetSpectroCheckResult, so changing a label's text changes which result
        /// is looked up. A record whose overall result is None shows the placeholder label instead
        /// of the panel.
        /// </summary>
        private void loadResultDetails(DeviceCalibration devCal)
        {
            if (devCal != null)
            {
                resultsLabel.Text = MasterLocalizationList.ResultsFor + " " + devCal.SerialNumber;

                if (devCal.GetSpectroCheckResult("Overall") == DeviceCalibration.SpectroCheckResultType.None)
                {
                    noResultsLabel.Show();
                    resultsPanel.Hide();
                }
                else
                {
                    noResultsLabel.Hide();
                    resultsPanel.Show();

                    swatch1.BackColor = DeviceCalibration.SC_COLOR_WHITE;
                    colorName1.Text = "White";
                    resultIcon1.Image = CalcResultImage(devCal, colorName1.Text);

                    swatch2.BackColor = DeviceCalibration.SC_COLOR_PALE_GRAY;
                    colorName2.Text = "Pale_Gray";
                    resultIcon2.Image = CalcResultImage(devCal, colorName2.Text); 
                    
                    swatch3.BackColor = DeviceCalibration.SC_COLOR_MID_GRAY;
                    colorName3.Text = "Mid_Grey";
                    resultIcon3.Image = CalcResultImage(devCal, colorName3.Text);
                   
                    swatch4.BackColor = DeviceCalibration.SC_COLOR_DARK_GRAY;
                    colorName4.Text = "Dark_Gray";
                    resultIcon4.Image = CalcResultImage(devCal, colorName4.Text);

                    swatch5.BackColor = DeviceCalibration.SC_COLOR_DEEP_PINK;
                    colorName5.Text = "Deep_Pink";
                    resultIcon5.Image = CalcResultImage(devCal, colorName5.Text);
                    
                    swatch6.BackColor = DeviceCalibration.SC_COLOR_GREEN;
                    colorName6.Text = "Green";
                    resultIcon6.Image = CalcResultImage(devCal, colorName6.Text);
                    
                    swatch7.BackColor = DeviceCalibration.SC_COLOR_CYAN;
                    colorName7.Text = "Cyan";
                    resultIcon7.Image = CalcResultImage(devCal, colorName7.Text);

                    swatch8.BackColor = DeviceCalibration.SC_COLOR_UV_WHITE;
                    colorName8.Text = "UV_White";
                    resultIcon8.Image = CalcResultImage(devCal, colorName8.Text);
                   
                    overallResultIcon.Image = CalcResultImage(devCal, "Overall");
                }
            }
            else
            {
                clearResultDetails();
            }
        }

        /// <summary>
        /// Public and static so other code can reuse the same result-to-icon mapping; any result
        /// type other than Pass, Warning or Fail, including None, maps to the empty image.
        /// </summary>
        public static Image CalcResultImage(DeviceCalibration devCal, string resultPrefix)
        {
            switch (devCal.GetSpectroCheckResult(resultPrefix))
            {
                case DeviceCalibration.SpectroCheckResultType.Pass:
                    return Properties.Resources.pass;
                case DeviceCalibration.SpectroCheckResultType.Warning:
                    return Properties.Resources.warning;
                case DeviceCalibration.SpectroCheckResultType.Fail:
                    return Properties.Resources.fail;
                default: // No results
                    return Properties.Resources.empty;
            }
        }

        private void updateControls()
        {
            // The check stays disabled unless the selected record belongs to the connected device.
            checkNowButton.Enabled = false;

            DeviceCalibration devCal = selectedDevCal();
            if (devCal != null)
                checkNowButton.Enabled = isDeviceConnected(devCal);

            // Removal needs an admin user and a selected record with a positive Id.
            removeButton.Enabled = ((ChromaDatabase.GlobalChromaDatabase.User.IsAdmin()) && (devCal != null) && (devCal.Id > 0));
            // The link is offered only while a device is connected and the selection is not that
            // device, giving a quick way to jump to its row.
            selectLink.Enabled = (GlobalTDService.IsSpectroDensConnected && !checkNowButton.Enabled);
            detailsButton.Enabled = (devCal != null);
        }

        /// <summary>
        /// Returns the record of the first selected row, or null when nothing is selected; the
        /// designer sets MultiSelect to false, so at most one row is selected.
        /// </summary>
        private DeviceCalibration selectedDevCal()
        {
            int selectedRow = -1;
            if (deviceGridView.SelectedRows.Count > 0)
                selectedRow = deviceGridView.SelectedRows[0].Index;

            if (selectedRow != -1)
                return deviceGridView[DEVCAL_COLUMN, selectedRow].Value as DeviceCalibration;
            else
                return null;
        }

        /// <summary>
        /// A record counts as connected only when a device is connected and the two serial numbers
        /// are equal; a null record or no connection gives false.
        /// </summary>
        private bool isDeviceConnected(DeviceCalibration devCal)
        {
            bool connected = false;

            if (GlobalTDService.IsSpectroDensConnected)
            {
                if (devCal != null)
                {
                    if (devCal.SerialNumber == GlobalTDService.SerialNumber)
                        connected = true;
                }
            }

            return connected;
        }

        private void selectLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Selects the connected device row in the grid (does a scroll-into-view)
            if (GlobalTDService.IsSpectroDensConnected)
            {
                String serialNum = GlobalTDService.SerialNumber;
                for (int row = 0; row < deviceGridView.Rows.Count; row++)
                {
                    // Compares the visible serial-number text and stops at the first match;
                    // selecting that row raises SelectionChanged, which reloads the details and
                    // updates the controls.
                    if (deviceGridView[SN_COLUMN, row].Value as string == serialNum)
                    {
                        deviceGridView.Rows[row].Selected = true;
                        deviceGridView.FirstDisplayedScrollingRowIndex = row;
                        break;
                    }
                }
            }
        }
    }
}
