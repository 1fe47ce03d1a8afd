/*
 * Collects anilox measurements for one volume and units pair in a modal dialog. Readings come from
 * three device sources: TDService remission events, Omni registry measurements and Konica spectro
 * measurements. Each arrives as a ref31 array, which addRef31FromDevice turns into a density,
 * using DensityFilter, and a swatch colour, then adds as a grid row. After every add or delete the
 * average density and the button states are recomputed. Callers set Volume and Units, which also
 * record the starting values, then Densities before RGBs, and optionally ExistingLUT, show the
 * dialog, and read the same properties back after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using telraLor.Properties;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls.FocusTracking;
using Zalterix.Devices;
using static Zalterix.Devices.TDService;
using Zalterix.Extensions.ColorLib;
using Zalterix.DradeVio;
using Zalterix.Object;
using telraLor.Strings;
using DaldaVex.OmniConnect.Devices;

namespace telraLor.ChromaAdmin
{
    /// <summary>
    /// Deriving from FocusTrackingForm lets the Omni handler use
    /// FocusTrackingRegistry.IsLastFocused to accept a reading only when this dialog was the last
    /// focused form.
    /// </summary>
    public class AdminAniloxMeasureDlg : FocusTrackingForm
    {
        /// <summary>
        /// Read by addRef31FromDevice for each new reading only, so changing it leaves rows that
        /// are already in the grid as they are; the constructor sets it to Auto.
        /// </summary>
        public FilterType DensityFilter { get; set; }

        public string Notes
        {
            get { return notesBox.Text; }
            set { notesBox.Text = value; }
        }

        /// <summary>
        /// The getter reads the hidden raw double column, not the displayed text, so values keep
        /// full precision: a reading of 1.237 shows as "1.24" but comes back as 1.237.
        /// </summary>
        public double[] Densities
        {
            get
            {
                double[] densities = new double[aniloxGridView.RowCount];

                for (int i = 0; i < aniloxGridView.Rows.Count; i++)
                {
                    densities[i] = (double)aniloxGridView[Column_DensityDbl, i].Value;
                }

                return densities;
            }
            set
            {
                // Replaces every row, and each new swatch cell is left uncoloured, so RGBs must be
                // set after this to restore the colours.
                aniloxGridView.Rows.Clear();

                foreach (double density in value)
                {
                    aniloxGridView.Rows.Add(new object[] {
                        (aniloxGridView.RowCount + 1).ToString(),
                        string.Empty,
                        Math.Round(density, 2).ToString("F2"),
                        density
                    });
                }

                refreshAverageDensity();
                updateControls();
            }
        }

        /// <summary>
        /// Packs three bytes per row in row order: row 0 fills bytes 0 to 2 and row 1 fills bytes 3
        /// to 5, so two rows give six bytes.
        /// </summary>
        public byte[] RGBs
        {
            get
            {
                int index = 0;
                byte[] rgbs = new byte[aniloxGridView.RowCount * 3];

                // Convert the individual anilox measurement RGBs into a single byte array
                for (int i = 0; i < aniloxGridView.Rows.Count; i++)
                {
                    Color cellBackColor = aniloxGridView[Column_Swatch, i].Style.BackColor;

                    rgbs[index++] = cellBackColor.R;
                    rgbs[index++] = cellBackColor.G;
                    rgbs[index++] = cellBackColor.B;
                }

                return rgbs;
            }
            // Writes only to rows that already exist, so Densities must be set first, and value
            // needs at least three bytes per row or indexing throws.
            set
            {
                int index = 0;
                for (int i = 0; i < aniloxGridView.Rows.Count; i++)
                {
                    // Set the individual anilox measurement RGB values from a byte array
                    aniloxGridView[Column_Swatch, i].Style.BackColor = Color.FromArgb(value[index], value[index + 1], value[index + 2]);
                    // Making the selection colour match the swatch keeps the measured colour
                    // visible while its row is selected.
                    aniloxGridView[Column_Swatch, i].Style.SelectionBackColor = aniloxGridView[Column_Swatch, i].Style.BackColor;
                    index += 3;
                }
            }
        }

        /// <summary>
        /// Used only by okButton_Click for the duplicate check; when it is null, that check is
        /// skipped.
        /// </summary>
        public AniloxLookupTable ExistingLUT { private get; set; }

        /// <summary>
        /// A blank or unparsable box yields 0, which keeps OK disabled through updateControls;
        /// otherwise the value is parsed with the current culture and rounded, so "12.346" gives
        /// 12.35.
        /// </summary>
        public double Volume
        {
            get
            {
                if (string.IsNullOrWhiteSpace(aniloxVolumeValue.Text))
                    return 0;
                else
                {
                    double value;
                    if (double.TryParse(aniloxVolumeValue.Text, out value))
                        return Math.Round(value, 2);
                    else
                        return 0;
                }
            }
            set
            {
                aniloxVolumeValue.Text = Math.Round(value, 2).ToString("F2");
                // m_origVolume keeps the value as passed, while okButton_Click compares it with
                // the rounded getter result.
                m_origVolume = value;
            }
        }

        public AniloxVolumeUnits Units
        {
            // Items are offset by one from the enum: index 0 maps to value 1. With no selection,
            // index -1 maps to 0.
            get { return (AniloxVolumeUnits)unitsComboBox.SelectedIndex + 1; }
            set
            {
                unitsComboBox.SelectedIndex = ((int)value) - 1;
                // Remembers the starting units, as Volume does the starting volume.
                m_origUnits = value;
            }
        }

        /// <summary>
        /// These indices follow the order of Columns.AddRange in InitializeComponent: number,
        /// swatch, density text, then raw density.
        /// </summary>
        const int Column_Num = 0;
        const int Column_Swatch = 1;
        const int Column_Density = 2;
        const int Column_DensityDbl = 3;

        public AdminAniloxMeasureDlg()
        {
            InitializeComponent();

            // This runs after InitializeComponent because the combo items must exist before
            // SelectedIndex is set; it also records Bcm as m_origUnits.
            Units = AniloxVolumeUnits.Bcm;
            DensityFilter = FilterType.Auto;

            // The pink background marks the volume as missing; AniloxVolumeValue_TextChanged
            // switches it to white once text is typed.
            aniloxVolumeValue.BackColor = m_emptyBackColor;
            aniloxVolumeValue.Focus();
            avgDensity.Hide();
            avgDensityLabel.Hide();

            Program.OmniRegistry.MeasurementReceived += OmniRegistryOnMeasurementReceived;
            // The Omni subscription is removed when the window handle is destroyed.
            HandleDestroyed += (sender, args) => Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;
            
            // Event handler for the remission event.
            TDService.GlobalTDService.RemissionReceived += GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.InvalidMode += GlobalTDService_InvalidMode;
            // Event coming from the Konica Spectrophotometer when a measurement is available
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;

            // Event handler for key pressed
            aniloxVolumeValue.KeyPress += AniloxVolumeValue_KeyPress;
            aniloxVolumeValue.LostFocus += AniloxVolumeValue_LostFocus;
            aniloxVolumeValue.TextChanged += AniloxVolumeValue_TextChanged;

            // With an empty volume and no rows, this leaves OK disabled at start.
            updateControls();
        }

        private void AniloxVolumeValue_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Runs on every edit, so the background colour and the OK state follow the text as it
            // changes.
            textBox.BackColor = string.IsNullOrWhiteSpace(textBox.Text) ? m_emptyBackColor : Color.White;
            updateControls();
        }

        private void AniloxVolumeValue_LostFocus(object sender, EventArgs e)
        {
            // Reformats the entry to two decimals on leaving the box; unparsable text becomes
            // "0.00" because Volume returns 0 for it.
            if (!string.IsNullOrWhiteSpace(aniloxVolumeValue.Text))
            {
                double value = Volume;
                aniloxVolumeValue.Text = Math.Round(value, 2).ToString("F2");
            }
        }

        private void AniloxVolumeValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the first character of the input language's decimal separator is accepted.
            // Control characters such as backspace pass through.
            char decimalPoint = Application.CurrentInputLanguage.Culture.NumberFormat.NumberDecimalSeparator[0];

            // Allow only digits and the decimal separator in the text box
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != decimalPoint)
            {
                e.Handled = true;
            }
        }

        private void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            // Readings are ignored while this form is disposed or hidden, or while its top-level
            // form is not the active one, so only the foreground dialog takes a measurement.
            if (this == null || IsDisposed || !Visible)
                return;
            if (TopLevelControl is Form && Form.ActiveForm != TopLevelControl)
                return;

            // Device events may arrive off the UI thread, and grid changes must run on it, hence
            // the Invoke.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    // Ref31 is read from the global service when the delegate runs, not captured
                    // from the event.
                    addRef31FromDevice(TDService.GlobalTDService.Ref31);
                });
            }
            else
            {
                addRef31FromDevice(TDService.GlobalTDService.Ref31);
            }
        }

        private void GlobalTDService_InvalidMode(object sender, EventArgs e)
        {
            if (this == null || IsDisposed || !Visible)
                return;
            if (TopLevelControl is Form && Form.ActiveForm != TopLevelControl)
                return;

            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    showWarningIfInvalidMode();
                });
            }
            else
            {
                showWarningIfInvalidMode();
            }
        }

        private void showWarningIfInvalidMode()
        {
            // The message starts with the device name, then either the delta-mode notice or the
            // current mode followed by the accepted modes.
            string invalidMsg = TDService.GlobalTDService.Device;
            // Check to see if they have delta mode on
            if (TDService.GlobalTDService.DeltaMode != "0")
            {
                invalidMsg += " " + Strings.MasterLocalizationList.IsSetToDeltaMode;
                invalidMsg += "\n\n" + Strings.MasterLocalizationList.SetDeltaModeToOff;
            }
            else
            {
                // A mode text starting with "Error:" is shown on its own under the device-error
                // title, and no mode list follows.
                if (TDService.GlobalTDService.MeasurementMode.StartsWith("Error:"))
                {
                    MessageBox.Show(TDService.GlobalTDService.MeasurementMode, MessageBoxStrings.DeviceError);
                    return;
                }

                invalidMsg += " " + Strings.MasterLocalizationList.HasItsMeasurementModeSetTo;
                invalidMsg += TDService.GlobalTDService.MeasurementMode;
                invalidMsg += "'\n\n" + Strings.MasterLocalizationList.PleaseSelectOneOfTheFollowingModes
                            + " CIE L*a*b*\n" + Strings.MasterLocalizationList.CIEColorCircle
                            + "\nCIE XYZ\n" + Strings.MasterLocalizationList.RemissionCurve
                            + "\nCIE L*C*h*ab\nCIE L*u*v*\nCIE L*C*h*uv\nCIE xyY\nDIN Lab99\nScan";
            }

            MessageBox.Show(invalidMsg, MessageBoxStrings.InvalidDeviceMode);
        }

        [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Processing Omni Device reporting errors that occur; catching here")]
        private void OmniRegistryOnMeasurementReceived(object sender, System.Collections.ObjectModel.ReadOnlyDictionary<DaldaVex.OmniConnect.MeasurementType, double[]> e)
        {
            // Unlike the other handlers, this one is gated by the focus registry rather than by
            // Form.ActiveForm.
            if (!FocusTrackingRegistry.IsLastFocused(this))
                return;
            
            if (InvokeRequired)
            {
                // Re-enters on the UI thread and returns, so the body below runs once, on the UI
                // thread.
                Invoke(new Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }
            
            try
            {
                if (sender is not DaldaVex.OmniConnect.Interfaces.IDevice device)
                    return;
                
                if (!InstrumentUtils.OmniInstrumentEnabled(device))
                    return;

                switch (device)
                {
                    // This case is tested first, so a P-series device takes this branch even if it
                    // would also match the next case; it uses the array under the first key.
                    case DatacolorPSeries pseriesDevice:
                        if (!InstrumentUtils.OmniColorEnsure(pseriesDevice, e))
                            return;

                        addRef31FromDevice(e[e.Keys.First()]);
                        break;

                    case DaldaVex.OmniConnect.Interfaces.IZeroFortyFiveDevice zeroFortyFiveDevice:
                        double[] remission = null;
                        // Asks for M0 condition data; if none can be extracted, the reading is
                        // dropped. Device types that match neither case are ignored.
                        if (!zeroFortyFiveDevice.TryGetRef31(e, MeasurementConditionType.M0, out remission))
                            return;
                        
                        addRef31FromDevice(remission);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while handling the reading is reported to the user instead of
                // propagating back to the registry's event.
                MessageBox.Show(ex.Message, MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            // Same guards as the TDService handler; here the ref31 array comes with the event
            // itself.
            if (this == null || IsDisposed || !Visible)
                return;
            if (TopLevelControl is Form && Form.ActiveForm != TopLevelControl)
                return;

            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    addRef31FromDevice(ref31);
                });
            }
            else
            {
                addRef31FromDevice(ref31);
            }
        }

        private void addRef31FromDevice(double[] ref31)
        {
            // Every device path ends here, so all rows are built the same way.
            double density = ColorLib.Ref31ToDensity(ref31, DensityFilter);

            aniloxGridView.Rows.Add(new object[] { 
                (aniloxGridView.RowCount + 1).ToString(),
                string.Empty,
                Math.Round(density, 2).ToString("F2"),
                density
            });
            aniloxGridView[Column_Swatch, aniloxGridView.RowCount - 1].Style.BackColor = ColorLib.Ref31ToColor(ref31);
            aniloxGridView[Column_Swatch, aniloxGridView.RowCount - 1].Style.SelectionBackColor = aniloxGridView[Column_Swatch, aniloxGridView.RowCount - 1].Style.BackColor;

            // Selecting the new row also enables delButton on the next updateControls, and
            // scrolling keeps the latest reading in view.
            int newRowIdx = aniloxGridView.RowCount - 1;
            aniloxGridView.Rows[newRowIdx].Selected = true;
            aniloxGridView.FirstDisplayedScrollingRowIndex = newRowIdx;

            refreshAverageDensity();
            updateControls();
        }

        private void refreshAverageDensity()
        {
            double[] densities = Densities;
            double average = 0;

            for (int i = 0; i < densities.Length; i++)
            {
                average += densities[i];
            }
            // With one row the sum already equals the average. For 1.20, 1.31 and 1.25 the sum is
            // 3.76, divided by 3 gives 1.2533, shown as "1.25".
            if (densities.Length > 1)
                average /= densities.Length;

            // With no rows the old text is left in place but hidden by the lines below.
            if (densities.Length != 0)
                avgDensity.Text = Math.Round(average, 2).ToString("F2");

            avgDensity.Visible = (densities.Length != 0);
            avgDensityLabel.Visible = (densities.Length != 0);
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and FullRowSelect is on, and the button is enabled only with a
            // selection, so exactly one row is selected here.
            int rowIndex = aniloxGridView.SelectedRows[0].Index; // Is guaranteed to only contain one element

            aniloxGridView.Rows.RemoveAt(rowIndex);

            // The row that moved into the deleted slot is selected. Deleting the last of three
            // rows gives index 2 ≥ 2, so index 1 is selected. An empty grid gives -1, so nothing
            // is selected.
            if (rowIndex >= aniloxGridView.RowCount)
                rowIndex = aniloxGridView.RowCount - 1;

            if (rowIndex >= 0)
                aniloxGridView.Rows[rowIndex].Selected = true;

            refreshMeasurementNumbers();
            refreshAverageDensity();
            updateControls();
        }

        private void refreshMeasurementNumbers()
        {
            // Rows are renumbered from 1 after a delete so the numbers have no gaps.
            for (int i = 0; i < aniloxGridView.Rows.Count; i++)
            {
                aniloxGridView[Column_Num, i].Value = (i + 1).ToString();
            }
        }

        private void updateControls()
        {
            // Called after every change to the volume or the rows, so both buttons follow the
            // current state.
            okButton.Enabled = (Volume > 0) && (aniloxGridView.RowCount > 0);
            delButton.Enabled = (aniloxGridView.SelectedRows.Count > 0);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The check runs only when the volume or the units have changed, so re-saving an
            // existing entry does not collide with itself.
            if (ExistingLUT != null && (Volume != m_origVolume || Units != m_origUnits))
            {
                double newVolume = Volume;
                AniloxVolumeUnits newUnits = Units;

                // Compares exact doubles; Volume is already rounded to two decimals. If the caller
                // never set Volume, m_origVolume stays 0, so any positive volume counts as changed
                // and the check runs.
                if (Array.FindIndex(ExistingLUT.Entries, delegate(AniloxLookupTableEntry entry) { return (entry.Volume == newVolume) && (entry.Units == newUnits); } ) != -1)
                {
                    MessageBox.Show(this, "Volume already exists.");
                    // None keeps the dialog open (okButton has no DialogResult of its own).
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // Setting this closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Background for an empty volume box, set in the constructor and in
        /// AniloxVolumeValue_TextChanged.
        /// </summary>
        private Color m_emptyBackColor = Color.FromArgb(255, 190, 190);

        /// <summary>
        /// These hold the values given to the Volume and Units setters; okButton_Click compares
        /// against them.
        /// </summary>
        private double m_origVolume = 0;
        private AniloxVolumeUnits m_origUnits;

        private IContainer components = null;

        private DataGridView aniloxGridView;
        private Button delButton;
        private Label avgDensityLabel;
        private Button okButton;
        private Button cancelButton;
        private Label avgDensity;
        private Label label1;
        private ComboBox unitsComboBox;
        private Label label2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private TextBox notesBox;
        private Label notesLabel;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn Column3;
        private TextBox aniloxVolumeValue;

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose when it exists;
            // base.Dispose always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources supplies localized text and layout. The grid is read-only, disallows user
        /// adds and deletes and selects single whole rows, which delButton_Click relies on. Its
        /// column order matches the Column_ constants. Enter triggers okButton_Click through
        /// AcceptButton, and Escape closes with Cancel through cancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdminAniloxMeasureDlg));
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle numberCellStyle = new DataGridViewCellStyle();
            aniloxGridView = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            delButton = new Button();
            avgDensityLabel = new Label();
            okButton = new Button();
            cancelButton = new Button();
            avgDensity = new Label();
            label1 = new Label();
            unitsComboBox = new ComboBox();
            label2 = new Label();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            notesBox = new TextBox();
            notesLabel = new Label();
            aniloxVolumeValue = new TextBox();
            ((ISupportInitialize)aniloxGridView).BeginInit();
            SuspendLayout();
            // 
            // aniloxGridView
            // 
            resources.ApplyResources(aniloxGridView, "aniloxGridView");
            aniloxGridView.AllowUserToAddRows = false;
            aniloxGridView.AllowUserToDeleteRows = false;
            aniloxGridView.AllowUserToResizeRows = false;
            aniloxGridView.BackgroundColor = Color.White;
            aniloxGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.White;
            headerCellStyle.Font = new Font("Segoe UI", 9F);
            headerCellStyle.ForeColor = Color.Black;
            headerCellStyle.Padding = new Padding(8, 0, 0, 0);
            headerCellStyle.SelectionBackColor = Color.White;
            headerCellStyle.SelectionForeColor = Color.Black;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            aniloxGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            aniloxGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            aniloxGridView.Columns.AddRange(new DataGridViewColumn[] {
                Column1,
                Column2,
                dataGridViewTextBoxColumn6,
                Column3});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.White;
            defaultCellStyle.Font = new Font("Segoe UI", 9F);
            defaultCellStyle.ForeColor = Color.FromArgb(28, 28, 28);
            defaultCellStyle.Padding = new Padding(8, 0, 0, 0);
            defaultCellStyle.SelectionBackColor = Color.FromArgb(204, 232, 255);
            defaultCellStyle.SelectionForeColor = Color.FromArgb(28, 28, 28);
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            aniloxGridView.DefaultCellStyle = defaultCellStyle;
            aniloxGridView.EnableHeadersVisualStyles = false;
            aniloxGridView.GridColor = Color.LightGray;
            aniloxGridView.MultiSelect = false;
            aniloxGridView.Name = "aniloxGridView";
            aniloxGridView.ReadOnly = true;
            aniloxGridView.RowHeadersVisible = false;
            aniloxGridView.RowTemplate.Height = 32;
            aniloxGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column1
            // 
            Column1.DataPropertyName = "Number";
            numberCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column1.DefaultCellStyle = numberCellStyle;
            resources.ApplyResources(Column1, "Column1");
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(Column2, "Column2");
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn6.DataPropertyName = "Density";
            resources.ApplyResources(dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            resources.ApplyResources(Column3, "Column3");
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            // 
            // delButton
            // 
            resources.ApplyResources(delButton, "delButton");
            delButton.BackColor = Color.FromArgb(250, 250, 250);
            delButton.Cursor = Cursors.Hand;
            delButton.FlatAppearance.BorderColor = Color.DarkGray;
            delButton.FlatAppearance.BorderSize = 0;
            delButton.Image = Resources.delete_icon_18x18;
            delButton.Name = "delButton";
            delButton.UseVisualStyleBackColor = false;
            delButton.Click += delButton_Click;
            // 
            // avgDensityLabel
            // 
            resources.ApplyResources(avgDensityLabel, "avgDensityLabel");
            avgDensityLabel.AutoEllipsis = true;
            avgDensityLabel.ForeColor = Color.FromArgb(28, 28, 28);
            avgDensityLabel.Name = "avgDensityLabel";
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.BackColor = SystemColors.Highlight;
            okButton.Cursor = Cursors.Hand;
            // OK has no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): okButton_Click sets OK once the volume is accepted.
            okButton.FlatAppearance.BorderColor = Color.Silver;
            okButton.FlatAppearance.BorderSize = 0;
            okButton.ForeColor = Color.White;
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = false;
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Cursor = Cursors.Hand;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.FlatAppearance.BorderColor = Color.Silver;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // avgDensity
            // 
            resources.ApplyResources(avgDensity, "avgDensity");
            avgDensity.AutoEllipsis = true;
            avgDensity.ForeColor = Color.FromArgb(28, 28, 28);
            avgDensity.Name = "avgDensity";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.AutoEllipsis = true;
            label1.ForeColor = Color.FromArgb(28, 28, 28);
            label1.Name = "label1";
            // 
            // unitsComboBox
            // 
            resources.ApplyResources(unitsComboBox, "unitsComboBox");
            unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            unitsComboBox.FormattingEnabled = true;
            unitsComboBox.Items.AddRange(new object[] {
                resources.GetString("unitsComboBox.Items"),
                resources.GetString("unitsComboBox.Items1")});
            unitsComboBox.Name = "unitsComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.AutoEllipsis = true;
            label2.ForeColor = Color.FromArgb(28, 28, 28);
            label2.Name = "label2";
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "Number";
            resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.DataPropertyName = "Density";
            resources.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // notesBox
            // 
            resources.ApplyResources(notesBox, "notesBox");
            notesBox.Name = "notesBox";
            // 
            // notesLabel
            // 
            resources.ApplyResources(notesLabel, "notesLabel");
            notesLabel.Name = "notesLabel";
            // 
            // aniloxVolumeValue
            // 
            resources.ApplyResources(aniloxVolumeValue, "aniloxVolumeValue");
            aniloxVolumeValue.ForeColor = Color.FromArgb(28, 28, 28);
            aniloxVolumeValue.Name = "aniloxVolumeValue";
            // 
            // AdminAniloxMeasureDlg
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(250, 250, 250);
            CancelButton = cancelButton;
            Controls.Add(aniloxVolumeValue);
            Controls.Add(notesBox);
            Controls.Add(notesLabel);
            Controls.Add(label2);
            Controls.Add(unitsComboBox);
            Controls.Add(label1);
            Controls.Add(avgDensity);
            Controls.Add(aniloxGridView);
            Controls.Add(delButton);
            Controls.Add(avgDensityLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            ForeColor = Color.FromArgb(28, 28, 28);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AdminAniloxMeasureDlg";
            ((ISupportInitialize)aniloxGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
