/*
 * Collects spectral readings of a colorant set from several instrument types, lists them in a
 * grid, and shows their average color, each reading's delta E against that average and a Lab
 * graph. The Omni, TDService and Konica handlers each move onto the UI thread and pass a 31-value
 * Ref31 array to addRef31FromDevice, which adds a grid row and reruns the refresh methods.
 * deleteMeasurement removes a row and reruns the same refreshes. Both set m_isLoading while rows
 * and selection change so MeasList_SelectionChanged stays idle, and both raise MeasurementsChanged
 * at the end. The running average lives in m_avgRef31 and m_avgLabCh, which the refresh methods
 * share.
 */
using Zalterix.CommonControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Devices;
using Zalterix.Extensions.ColorLib;
using Zalterix.DradeVio;
using Zalterix.Object;
using telraLor.Properties;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;

namespace telraLor.Common.SmartInk
{
    public class ColorantSetMeasurePanel : UserControl
    {
        #region Private Properties
        /// <summary>
        /// Color conditions are fixed here rather than configurable: D50 and the 1931 observer are
        /// used for every Ref31 to LabCh conversion, and M0 is the condition used when reading
        /// Ref31 from 0/45 devices and checking instruments.
        /// </summary>
        private Zalterix.ColorLibrary.IlluminantType Illuminant { get { return Zalterix.ColorLibrary.IlluminantType.D50; } }
        private Zalterix.ColorLibrary.ObserverType Observer { get { return Zalterix.ColorLibrary.ObserverType.CIE_1931; } }
        private Zalterix.ColorLibrary.MeasurementConditionType MeasurementCondition { get { return Zalterix.ColorLibrary.MeasurementConditionType.M0; } }

        private Zalterix.ColorLibrary.DeltaEFormulaType DeltaEFormula { get { return Zalterix.ColorLibrary.DeltaEFormulaType.CIE1994; } }
        /// <summary>
        /// Weighting factors passed to every DeltaE call, all 1; each read builds a new array.
        /// </summary>
        private double[] DeltaEFormula_LCHFactors { get { return new double[] { 1, 1, 1 }; } }

        #endregion

        #region Public Members
        /// <summary>
        /// Raised after each add or delete, once the grid, average, graphs and swatches have all
        /// been refreshed.
        /// </summary>
        public event EventHandler MeasurementsChanged;

        public int MeasurementCount { get { return measList.RowCount; } }

        /// <summary>
        /// Returns the field itself, not a copy, so callers see the buffer that refreshAverageLabCh
        /// rewrites on every add or delete.
        /// </summary>
        public double[] AvgRef31 { get { return m_avgRef31; } }
        #endregion

        #region Constructor
        public ColorantSetMeasurePanel()
        {
            InitializeComponent();

            // Register for Omni device events
            Program.OmniRegistry.MeasurementReceived += this.OmniRegistryOnMeasurementReceived;
            // The Omni subscription is removed here through a lambda, while the spectro
            // subscriptions below are removed in the OnHandleDestroyed override.
            this.HandleDestroyed += (sender, args) => Program.OmniRegistry.MeasurementReceived -= this.OmniRegistryOnMeasurementReceived;

            // Register for spectro device events
            TDService.GlobalTDService.RemissionReceived += GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.InvalidMode += GlobalTDService_InvalidMode;
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += GlobalKonicaSpectro_OnMeasure;

            // Register for list events
            measList.SelectionChanged += MeasList_SelectionChanged;
            measList.CellPainting += MeasList_CellPainting;

            // Register for control events
            deleteMeasButton.Click += DeleteMeasButton_Click;
            deltaLabGraph1.DeleteItemFromRightClick += DeltaLabGraph1_DeleteItemFromRightClick;

            // Runs once with an empty grid, so the delete button starts disabled.
            updateControls();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unregister from spectro device events
            TDService.GlobalTDService.RemissionReceived -= GlobalTDService_RemissionReceived;
            TDService.GlobalTDService.InvalidMode -= GlobalTDService_InvalidMode;
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure -= GlobalKonicaSpectro_OnMeasure;
            base.OnHandleDestroyed(e);
        }
        #endregion

        #region List Paint

        private void MeasList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Don't draw the borders of the cells a la Windows Vista
            e.Handled = true;
            e.Paint(e.ClipBounds, e.PaintParts);
            // Both points sit on the cell's bottom pixel row, so the line underlines each cell.
            Point topLeft = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            Point topRight = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, topLeft, topRight);
        }

        #endregion

        #region Omni Handlers
        private void OmniRegistryOnMeasurementReceived(object sender, System.Collections.ObjectModel.ReadOnlyDictionary<MeasurementType, double[]> e)
        {
            // Readings that arrive while the panel is hidden are dropped, not queued.
            if (!this.Visible)
            {
                return;
            }
            else if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the same method again, so the
                // visibility check is repeated there.
                Invoke((Action)(() => OmniRegistryOnMeasurementReceived(sender, e)));
            }
            else
            {
                try
                {
                    var sourceDevice = sender as IDevice;
                    if (sourceDevice == null) return;

                    // Devices that the instrument settings have not enabled are ignored.
                    if (!InstrumentUtils.OmniInstrumentEnabled(sourceDevice)) return;

                    // Cases are tried in order; device types matching neither case are ignored.
                    switch (sourceDevice)
                    {
                        case DatacolorPSeries pSeries:
                            if (!InstrumentUtils.OmniColorEnsure(pSeries, e)) return;
                            // Once OmniColorEnsure accepts the data, the array under the
                            // dictionary's first key is taken as the Ref31.
                            addRef31FromDevice(e[e.Keys.First()], false);
                            break;
                        case IZeroFortyFiveDevice zeroFortyFive:
                            {
                                double[] aRef31 = null;
                                // TryGetRef31 picks the data for the M0 condition; when it returns
                                // false the reading is dropped without a message.
                                if (ColorLibExtensions.TryGetRef31(zeroFortyFive, e, MeasurementCondition, out aRef31))
                                {
                                    addRef31FromDevice(aRef31, false);
                                }
                            }
                            break;
                    }
                }
                catch (Exception te)
                {
                    // Any exception from these checks or from adding the row is shown to the user
                    // instead of being passed back to the registry.
                    MessageBox.Show(te.Message, telraLor.Strings.MasterLocalizationList.MeasurementError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region List, Average, Measurement handlers
        /// <summary>
        /// Order matters: the average must be recomputed before the delta Es that use it, and a row
        /// must be selected before refreshSwatches, which reads SelectedRows[0] whenever two or
        /// more rows remain.
        /// </summary>
        void deleteMeasurement(int deleteIndex)
        {
            // RemoveAt can change the selection and fire SelectionChanged; this flag keeps that
            // handler from redrawing graphs against a stale average.
            m_isLoading = true;

            // Remove the measurement
            measList.Rows.RemoveAt(deleteIndex);

            refreshAverageLabCh();
            refreshDeltaEs();

            // Make sure one item is selected
            if (measList.RowCount > 0)
            {
                // After any delete the selection returns to the first row, not to the row next to
                // the deleted one.
                measList.Rows[0].Selected = true;
            }
            // Renumbers the remaining rows, for example deleting row 2 of 3 turns the old "3" into
            // "2".
            refreshMeasurementNumbers();

            refreshLabGraphs();
            refreshMeasurementCount();
            refreshSwatches();

            m_isLoading = false;
            updateControls();

            if (MeasurementsChanged != null)
            {
                MeasurementsChanged(this, new EventArgs());
            }
        }

        void DeltaLabGraph1_DeleteItemFromRightClick(object sender, EventArgs e)
        {
            deleteMeasurement(deltaLabGraph1.DeleteItemIndex);
        }

        void MeasList_SelectionChanged(object sender, EventArgs e)
        {
            // Ignored while rows are being added or removed, since those paths refresh the graphs
            // themselves.
            if (m_isLoading) return;

            refreshLabGraphs();
            updateControls();
        }

        private void refreshMeasurementCount()
        {
            // Math.Max keeps the count from going negative; three rows show the localized label
            // followed by " [3]".
            measurementsLabel.Text = string.Format(telraLor.Strings.MasterLocalizationList.Measurements + @" [{0:D}]", Math.Max(0, measList.RowCount));
        }

        /// <summary>
        /// Mean swatch colors and widths need to be updated
        /// </summary>
        private void refreshSwatches()
        {
            double[] avgLabCh = m_avgLabCh;
            averagePanel.BackColor = Zalterix.Object.ColorLib.LabToColor(avgLabCh);
            // Label text turns white on dark swatches: an average L* of 35 gives white text, 55
            // gives black.
            averageLabel.ForeColor = avgLabCh[0] > 40 ? Color.Black : Color.White;

            // With two or more rows the average and the selected reading are shown side by side;
            // otherwise the average swatch widens to fill both slots and the reading swatch is
            // hidden.
            if (measList.RowCount >= 2)
            {
                averageLabel.Text = telraLor.Strings.MasterLocalizationList.Average;
                averagePanel.Width = measurementPanel.Width;
                averagePanel.BorderStyle = BorderStyle.None;
                measurementPanel.Show();

                // Needs a selected row; both add and delete select one before calling here.
                int selectedIndex = measList.SelectedRows[0].Index;
                double[] labCh = measList[MeasurementList_LabCh_Column, selectedIndex].Value as double[];
                measurementPanel.BackColor = Zalterix.Object.ColorLib.LabToColor(labCh);
                measurementLabel.ForeColor = labCh[0] > 40 ? Color.Black : Color.White;

                // The caption uses the 1-based row position, matching the number column.
                measurementLabel.Text = telraLor.Strings.MasterLocalizationList.Measurement + @" " + (selectedIndex + 1);
            }
            else
            {
                averageLabel.Text = string.Empty;
                averagePanel.Width = (measurementPanel.Right - averagePanel.Left);
                averagePanel.BorderStyle = BorderStyle.FixedSingle;
                measurementPanel.Hide();
            }
        }

        /// <summary>
        /// Averages the Ref31's of all the
        /// recorded measurements
        /// </summary>
        private void refreshAverageLabCh()
        {
            // Clear m_avgRef31
            for (int i = 0; i < m_avgRef31.Length; i++)
                m_avgRef31[i] = 0;
            // Add the Ref31's from all the measurements
            for (int i = 0; i < measList.RowCount; i++)
            {
                // The sums are built in place in m_avgRef31, which was zeroed above.
                double[] ref31 = measList[MeasurementList_Ref31_Column, i].Value as double[];
                JobUtils2.AddRef31(ref m_avgRef31, ref31);
            }

            // With one row the sum is already that row; with zero rows m_avgRef31 stays all zeros
            // and is still converted. For two rows reading 0.4 and 0.6 in a band, the sum 1.0
            // becomes 0.5.
            if (measList.RowCount > 1)
                JobUtils2.DivideRef31(ref m_avgRef31, measList.RowCount);

            m_avgLabCh = Zalterix.Object.ColorLib.Ref31ToLabCh(m_avgRef31, this.Illuminant, this.Observer);
        }

        void DeleteMeasButton_Click(object sender, EventArgs e)
        {
            // Relies on a selected row; updateControls enables this button only when one exists.
            deleteMeasurement(measList.SelectedRows[0].Index);
        }

        /// <summary>
        /// Enable or disable controls based on the current state
        /// </summary>
        private void updateControls()
        {
            // MultiSelect is off in the designer, so at most one row can be selected.
            deleteMeasButton.Enabled = measList.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Refreshes the LabCh and DeltaE graphs with the current settings
        /// </summary>
        private void refreshLabGraphs()
        {
            double[] aLabCh = m_avgLabCh;
            double[] measLabs = getLabsFromMeasList();
            // With an empty grid the graph is given the first three values of the average as its
            // only point.
            if (measLabs.Length == 0)
            {
                measLabs = new double[] { aLabCh[0], aLabCh[1], aLabCh[2] };
            }
            // Falls back to index 0 when nothing is selected.
            int selectedIndex = measList.SelectedRows.Count > 0 ? measList.SelectedRows[0].Index : 0;

            deltaLabGraph1.Size = deltaLabGraph1.Size;
            deltaLabGraph1.LoadData(aLabCh, measLabs, selectedIndex, true);
        }

        /// <summary>
        /// Returns the L*, a*, b* of every measurement in the list
        /// </summary>
        /// <returns></returns>
        private double[] getLabsFromMeasList()
        {
            // Three slots per row, laid out as L, a, b; two rows give six values, with row 1's L*
            // at index 3.
            double[] labs = new double[Math.Max(0, 3 * this.measList.RowCount)];
            for (int i = 0; i < this.measList.RowCount; i++)
            {
                // Get the L*, a*, b*
                double[] labCh = measList[MeasurementList_LabCh_Column, i].Value as double[];

                // Add them to the array
                labs[i * 3] = labCh[0];
                labs[i * 3 + 1] = labCh[1];
                labs[i * 3 + 2] = labCh[2];
            }
            return labs;
        }

        /// <summary>
        /// Calculates the delta E of each measurement
        /// against the average
        /// </summary>
        private void refreshDeltaEs()
        {
            // Nothing to compare when the grid is empty.
            if (measList.RowCount < 1) return;

            double[] aLabCh = m_avgLabCh;
            double[] factors = this.DeltaEFormula_LCHFactors;
            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormula = this.DeltaEFormula;
            // Loop through each measurement in the list
            for (int dex = 0; dex < measList.RowCount; ++dex)
            {
                double delta = Zalterix.Object.ColorLib.DeltaE(aLabCh, measList[MeasurementList_LabCh_Column, dex].Value as double[], deltaEFormula, factors);

                // Stored as text with two decimals, so 1.236 shows as "1.24".
                measList[MeasurementList_dE_Column, dex].Value = Math.Round(delta, 2).ToString("F2");
            }
        }

        /// <summary>
        /// Make sure each measurement has the correct measurement number for its index
        /// </summary>
        private void refreshMeasurementNumbers()
        {
            for (int dex = 0; dex < measList.RowCount; ++dex)
            {
                measList[MeasurementList_Num_Column, dex].Value = (dex + 1).ToString();
            }
        }

        #endregion

        #region Instrument Handlers & Features

        /// <summary>
        /// Builds one grid row from a Ref31, keeping the rounded L, a and b text for display and
        /// the full LabCh and Ref31 arrays for later averaging and graphing, then refreshes
        /// everything that depends on the set of rows.
        /// </summary>
        private void addRef31FromDevice(double[] ref31, bool checkInstrumentAgreementAndCalibration = true)
        {
            bool isCalibrated = false;
            // Only callers that keep the default true run the instrument agreement and calibration
            // check; the Omni and Konica paths pass false and skip it.
            if (checkInstrumentAgreementAndCalibration && !InstrumentUtils.CheckInstrumentAgreementAndCalibration(Illuminant, Observer, MeasurementCondition, out isCalibrated)) return;
            if (isCalibrated) return;

            m_isLoading = true;

            double[] aLabCh = Zalterix.Object.ColorLib.Ref31ToLabCh(ref31, this.Illuminant, this.Observer);
            object[] row = new Object[measList.Columns.Count];
            // The new row's number is the count before adding plus one, e.g. "4" when three rows
            // exist.
            row[MeasurementList_Num_Column] = (measList.RowCount + 1).ToString();
            row[MeasurementList_L_Column] = Math.Round(aLabCh[0], 1).ToString("F1");
            row[MeasurementList_a_Column] = Math.Round(aLabCh[1], 1).ToString("F1");
            row[MeasurementList_b_Column] = Math.Round(aLabCh[2], 1).ToString("F1");
            row[MeasurementList_dE_Column] = string.Empty;
            row[MeasurementList_LabCh_Column] = aLabCh;
            row[MeasurementList_Ref31_Column] = ref31;
            measList.Rows.Add(row);

            refreshAverageLabCh();
            // The new reading becomes the selected row, so the swatch and graph highlight it.
            measList.Rows[measList.RowCount - 1].Selected = true;
            refreshDeltaEs();
            refreshSwatches();
            refreshLabGraphs();
            refreshMeasurementCount();
            updateControls();

            m_isLoading = false;

            if (MeasurementsChanged != null)
            {
                MeasurementsChanged(this, new EventArgs());
            }
        }

        private void GlobalTDService_RemissionReceived(object sender, EventArgs e)
        {
            // Reading is ignored when the panel is disposed or hidden.
            if (this == null || this.IsDisposed || !this.Visible) return;
            // When the panel sits on a form that is not the active form, the reading is ignored,
            // so only the panel in the focused window takes it.
            if (this.TopLevelControl is Form && !this.TopLevelControl.Equals(Form.ActiveForm)) return;
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Reads the Ref31 from the shared service on the UI thread, and keeps the
                    // default instrument and calibration check.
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
            if (this == null || this.IsDisposed || !this.Visible) return;
            if (this.TopLevelControl is Form && !this.TopLevelControl.Equals(Form.ActiveForm)) return;
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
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
            string message = TDService.GlobalTDService.Device;
            // A DeltaMode other than "0" takes priority over the measurement-mode message.
            if (TDService.GlobalTDService.DeltaMode != "0")
            {
                message += " " + telraLor.Strings.MasterLocalizationList.IsSetToDeltaMode;
                message += "\n\n" + telraLor.Strings.MasterLocalizationList.SetDeltaModeToOff;
            }
            else
            {
                // A MeasurementMode that starts with "Error:" is shown on its own as a device
                // error, and the mode list is skipped.
                if (TDService.GlobalTDService.MeasurementMode.StartsWith(@"Error:"))
                {
                    MessageBox.Show(TDService.GlobalTDService.MeasurementMode, telraLor.Strings.MessageBoxStrings.DeviceError);
                    return;
                }

                message += " " + telraLor.Strings.MasterLocalizationList.HasItsMeasurementModeSetTo;
                message += TDService.GlobalTDService.MeasurementMode;
                message += "'\n\n" + telraLor.Strings.MasterLocalizationList.PleaseSelectOneOfTheFollowingModes;
                // The accepted modes are listed one per line after the first.
                message += " CIE L*a*b*" +
                            "\n" + telraLor.Strings.MasterLocalizationList.CIEColorCircle +
                            "\n" + "CIE XYZ" +
                            "\n" + telraLor.Strings.MasterLocalizationList.RemissionCurve +
                            "\n" + "CIE L*C*h*ab" +
                            "\n" + "CIE L*u*v*" +
                            "\n" + "CIE L*C*h*uv" +
                            "\n" + "CIE xyY" +
                            "\n" + "DIN Lab99" +
                            "\n" + "Scan";
            }

            MessageBox.Show(message, telraLor.Strings.MessageBoxStrings.InvalidDeviceMode);
        }

        /// <summary>
        /// Handler for KM-SA Measurements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ref31"></param>
        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            // Same visibility and active-form checks as the TDService handlers.
            if (this == null || this.IsDisposed || !this.Visible) return;
            if (this.TopLevelControl is Form && !this.TopLevelControl.Equals(Form.ActiveForm)) return;
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Konica readings skip the instrument agreement and calibration check.
                    addRef31FromDevice(ref31, false);
                });
            }
            else
            {
                addRef31FromDevice(ref31, false);
            }
        }
        #endregion

        #region Control variables

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private DeltaLabGraph deltaLabGraph1;
        private Panel averagePanel;
        private Label averageLabel;
        private Panel measurementPanel;
        private Label measurementLabel;
        private Button deleteMeasButton;
        private Label measurementsLabel;
        private DataGridView measList;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Ref31;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn SampleNumber;
        private Label label13;
        #endregion

        #region Column Constants
        /// <summary>
        /// Indices into each row's values, in the order addRef31FromDevice fills them; the LabCh
        /// and Ref31 columns hold arrays, not text.
        /// </summary>
        private const int MeasurementList_Num_Column = 0;
        private const int MeasurementList_L_Column = 1;
        private const int MeasurementList_a_Column = 2;
        private const int MeasurementList_b_Column = 3;
        private const int MeasurementList_dE_Column = 4;
        private const int MeasurementList_LabCh_Column = 5;
        private const int MeasurementList_Ref31_Column = 6;

        #endregion

        /// <summary>
        /// Set while rows are added or removed so MeasList_SelectionChanged does nothing.
        /// </summary>
        bool m_isLoading = false;
        /// <summary>
        /// Running sum, then average, of all Ref31 arrays; 31 values per reading.
        /// </summary>
        double[] m_avgRef31 = new double[31];
        /// <summary>
        /// LabCh of the average, recomputed from m_avgRef31 on every add or delete and read by the
        /// swatch, delta E and graph refreshes.
        /// </summary>
        double[] m_avgLabCh = new double[5];

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorantSetMeasurePanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.deltaLabGraph1 = new Zalterix.CommonControls.DeltaLabGraph();
            this.averagePanel = new System.Windows.Forms.Panel();
            this.averageLabel = new System.Windows.Forms.Label();
            this.measurementPanel = new System.Windows.Forms.Panel();
            this.measurementLabel = new System.Windows.Forms.Label();
            this.deleteMeasButton = new System.Windows.Forms.Button();
            this.measurementsLabel = new System.Windows.Forms.Label();
            this.measList = new System.Windows.Forms.DataGridView();
            this.SampleNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ref31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.averagePanel.SuspendLayout();
            this.measurementPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.panel1.Controls.Add(this.deltaLabGraph1);
            this.panel1.Name = "panel1";
            // 
            // deltaLabGraph1
            // 
            resources.ApplyResources(this.deltaLabGraph1, "deltaLabGraph1");
            this.deltaLabGraph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaLabGraph1.DeleteItemIndex = 0;
            this.deltaLabGraph1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaLabGraph1.GraphBackColor = System.Drawing.Color.White;
            this.deltaLabGraph1.HeaderLabel = null;
            this.deltaLabGraph1.Name = "deltaLabGraph1";
            this.deltaLabGraph1.RefColor = null;
            this.deltaLabGraph1.SelectedColorObject = null;
            this.deltaLabGraph1.Title = "";
            this.deltaLabGraph1.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // averagePanel
            // 
            resources.ApplyResources(this.averagePanel, "averagePanel");
            this.averagePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.averagePanel.Controls.Add(this.averageLabel);
            this.averagePanel.ForeColor = System.Drawing.Color.White;
            this.averagePanel.Name = "averagePanel";
            // 
            // averageLabel
            // 
            resources.ApplyResources(this.averageLabel, "averageLabel");
            this.averageLabel.BackColor = System.Drawing.Color.Transparent;
            this.averageLabel.ForeColor = System.Drawing.Color.Black;
            this.averageLabel.Name = "averageLabel";
            // 
            // measurementPanel
            // 
            resources.ApplyResources(this.measurementPanel, "measurementPanel");
            this.measurementPanel.AllowDrop = true;
            this.measurementPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.measurementPanel.Controls.Add(this.measurementLabel);
            this.measurementPanel.Name = "measurementPanel";
            // 
            // measurementLabel
            // 
            resources.ApplyResources(this.measurementLabel, "measurementLabel");
            this.measurementLabel.ForeColor = System.Drawing.Color.Black;
            this.measurementLabel.Name = "measurementLabel";
            // 
            // deleteMeasButton
            // 
            resources.ApplyResources(this.deleteMeasButton, "deleteMeasButton");
            this.deleteMeasButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteMeasButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.deleteMeasButton.FlatAppearance.BorderSize = 0;
            this.deleteMeasButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            this.deleteMeasButton.Name = "deleteMeasButton";
            this.deleteMeasButton.UseVisualStyleBackColor = true;
            // 
            // measurementsLabel
            // 
            resources.ApplyResources(this.measurementsLabel, "measurementsLabel");
            this.measurementsLabel.BackColor = System.Drawing.Color.Transparent;
            this.measurementsLabel.ForeColor = System.Drawing.Color.Black;
            this.measurementsLabel.Name = "measurementsLabel";
            // 
            // measList
            // 
            resources.ApplyResources(this.measList, "measList");
            this.measList.AllowUserToAddRows = false;
            this.measList.AllowUserToDeleteRows = false;
            this.measList.AllowUserToResizeColumns = false;
            this.measList.AllowUserToResizeRows = false;
            this.measList.BackgroundColor = System.Drawing.Color.White;
            this.measList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.measList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.measList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.measList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.measList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.measList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SampleNumber,
            this.Column3,
            this.Column5,
            this.Column4,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Ref31,
            this.Column6});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.measList.DefaultCellStyle = dataGridViewCellStyle2;
            this.measList.EnableHeadersVisualStyles = false;
            this.measList.GridColor = System.Drawing.Color.White;
            this.measList.MultiSelect = false;
            this.measList.Name = "measList";
            this.measList.RowHeadersVisible = false;
            this.measList.RowTemplate.Height = 32;
            this.measList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // SampleNumber
            // 
            this.SampleNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.SampleNumber, "SampleNumber");
            this.SampleNumber.Name = "SampleNumber";
            this.SampleNumber.ReadOnly = true;
            this.SampleNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SampleNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // Ref31
            // 
            resources.ApplyResources(this.Ref31, "Ref31");
            this.Ref31.Name = "Ref31";
            this.Ref31.ReadOnly = true;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // ColorantSetMeasurePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.averagePanel);
            this.Controls.Add(this.measurementPanel);
            this.Controls.Add(this.deleteMeasButton);
            this.Controls.Add(this.measurementsLabel);
            this.Controls.Add(this.measList);
            this.Controls.Add(this.label13);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "ColorantSetMeasurePanel";
            this.panel1.ResumeLayout(false);
            this.averagePanel.ResumeLayout(false);
            this.averagePanel.PerformLayout();
            this.measurementPanel.ResumeLayout(false);
            this.measurementPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
