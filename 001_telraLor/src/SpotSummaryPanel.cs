/*
 * A WinForms user control that shows one sample set of a job as a grid, with one row per
 * non-substrate standard, plus detail panels for the selected row. The detail panels are
 * density-adjustment figures and hint text, measured versus reference L/a/b/C/h values with
 * deltas, an ink check density-versus-ΔE graph, a ΔLab graph and an anilox selector. InitFromJob
 * builds the rows and stores the job; LoadMeasurement then saves the set index, standard index,
 * paper and average flag, computes each row's measured figures into the ColorData object kept in
 * the hidden last column, and fills the panels and anilox menus. When the row selection changes,
 * the panels reload from that row's ColorData and the row's anilox entry index is copied into the
 * combo box while m_isLoading is set, so the combo's change handler does not write it back to the
 * job. The select column holds the strings "0" and "1", and clicks and HiliteIndex keep at most
 * one "1".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.Object;
using Zalterix.Utility;
using GarsaLor;

namespace telraLor
{
	/// <summary>
	/// This control displays the Summary spot data, including the readings/average, density adjustment arrows, etc.
	/// </summary>
	public class SpotSummaryPanel : System.Windows.Forms.UserControl
	{
		#region Members
		/// <summary>
		/// Column positions in dataGridView1. Rows are built in this order, and column 7
		/// (COLUMN_COLORDATA) holds the row's ColorData object, not display text. Several methods
		/// use the literal 7, so that index must not move.
		/// </summary>
		private const int COLUMN_NAME = 0;
		private const int COLUMN_NUM_MEAS = 1;
		private const int COLUMN_DENSITY = 2;
		private const int COLUMN_DELTAE = 3;
		private const int COLUMN_REF = 4;
		private const int COLUMN_MEA = 5;
		private const int COLUMN_FORCE_SELECT = 6;
		private const int COLUMN_COLORDATA = 7;
		/// <summary>
		/// When this is null, CalcInkCheck returns zeros and an empty curve, and the measured
		/// density and ΔE come from the direct calculation in updateColorDataWithMeasurement.
		/// </summary>
		private Zalterix.Object.ColorObject m_paper; // used to calculate best density
		/// <summary>
		/// Set by InitFromJob. It supplies the illuminant, observer, ΔE formula, tolerances and
		/// measured sets, and it is passed by ref to the anilox panel so the panel can write the
		/// chosen anilox back into it.
		/// </summary>
		private Zalterix.Object.Job m_job;
		/// <summary>
		/// True only while DataGridView1_SelectionChanged copies the row's anilox entry index into
		/// the combo box, so AniloxComboBoxPanel1_AniloxLutEntryIndexChanged returns early for that
		/// programmatic change.
		/// </summary>
		private bool m_isLoading;
		private System.Windows.Forms.Panel adjustmentPanel;
		private System.Windows.Forms.Label densityAdjValue;
		private System.Windows.Forms.Label adjustDLabel;
		private System.Windows.Forms.PictureBox densityAdjustmentArrow;
		private System.Windows.Forms.Label bestMatchLabel;
		private System.Windows.Forms.Label densityLabel;
		private System.Windows.Forms.Label sampleDataLabel;
		private System.Windows.Forms.Label currentDensityValue;
		private System.Windows.Forms.Label deltaELabel;
		private System.Windows.Forms.Label bestDensityValue;
		private System.Windows.Forms.Label bestDEValue;
		private System.Windows.Forms.Label currentDEValue;
		private System.Windows.Forms.Label deltaReasonText;
		private InkCheckDEDensityGraph inkCheckPanel;
		private System.Windows.Forms.Panel labchPanel;
        private SeperatorLine seperatorLine3;
        private SeperatorLine seperatorLine2;
        private System.Windows.Forms.Label L_Label;
        private System.Windows.Forms.Label deltaLabel;
        private System.Windows.Forms.Label measLVal;
        private System.Windows.Forms.Label deltaHValue;
        private System.Windows.Forms.Label refHVal;
        private System.Windows.Forms.Label measAVal;
        private SeperatorLine seperatorLine1;
        private System.Windows.Forms.Label deltaCValue;
        private System.Windows.Forms.Label measLabel;
        private System.Windows.Forms.Label refCVal;
        private System.Windows.Forms.Label measHVal;
        private System.Windows.Forms.Label A_Label;
        private System.Windows.Forms.Label measCVal;
        private System.Windows.Forms.Label deltaBValue;
        private System.Windows.Forms.Label measBVal;
        private System.Windows.Forms.Label refBVal;
        private System.Windows.Forms.Label B_Label;
        private System.Windows.Forms.Label deltaAValue;
        private System.Windows.Forms.Label refAVal;
        private System.Windows.Forms.Label C_Label;
        private System.Windows.Forms.Label deltaLValue;
        private System.Windows.Forms.Label refLVal;
        private System.Windows.Forms.Label H_Label;
        private System.Windows.Forms.Label refLabel;
        private System.Windows.Forms.DataGridView dataGridView1;
		private SpotDeltaLabGraph spotDeltaLabGraph1;
        private System.Windows.Forms.Label noDataLabel;
        /// <summary>
        /// Chooses between the average of all drawdowns and the last drawdown only. It also
        /// switches the "Avg"/"Last measurement" captions.
        /// </summary>
        private bool m_showAvg = false;
        /// <summary>
        /// Both stay -1 until LoadMeasurement sets them; m_standardIndex then follows the grid
        /// selection.
        /// </summary>
        private int m_sampleSetIndex = -1;
        private int m_standardIndex = -1;
        private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Panel dataGridViewBorder;
        private System.Windows.Forms.Panel adjustmentPanelBorder;
        private SeperatorLine seperatorLine4;
        private System.Windows.Forms.Panel labchPanelBorder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.Panel inkCheckBorder;
        private System.Windows.Forms.Panel spotDeltaLabGraphBorder;
        private AniloxComboBoxPanel aniloxComboBoxPanel1;
        #endregion

        #region Properties and Delegates
        /// <summary>
        /// HiliteSelectionChanged is raised after a click in the select column;
        /// ColorSelectionChanged is raised after every row selection change.
        /// </summary>
        public event EventHandler HiliteSelectionChanged;
        public event EventHandler ColorSelectionChanged;

        public InkCheckDEDensityGraph InkCheckPanel
        {
            get
            {
                return inkCheckPanel;
            }
        }

        /// <summary>
        /// Stores the anilox entry index in the selected row's ColorData. The object is changed in
        /// place and assigned back to the cell; nothing happens when no row is selected.
        /// </summary>
        public void SetAniloxInDataGridView(int aniloxLutEntryIndex)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                var selectedRowIndex = dataGridView1.SelectedRows[0].Index;
                var colorData = dataGridView1[7, selectedRowIndex].Value as ColorData;
                colorData.AniloxLUTEntryIndex = aniloxLutEntryIndex;
                dataGridView1[7, selectedRowIndex].Value = colorData;
            }
        }

        /// <summary>
        /// Reads the anilox entry index kept in the selected row's ColorData, or returns -1 when no
        /// row is selected.
        /// </summary>
        private int selectedAniloxLUTEntryIndexFromDataGridView
        {
            get
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    var selectedRowIndex = dataGridView1.SelectedRows[0].Index;
                    var colorData = dataGridView1[7, selectedRowIndex].Value as ColorData;
                    return colorData.AniloxLUTEntryIndex;
                }
                return -1;
            }
        }

        /// <summary>
        /// Comes from the combo box, so it can differ from the value stored in the grid row until
        /// SetAniloxInDataGridView runs.
        /// </summary>
        public int SelectedAniloxLUTEntryIndex
        {
            get
            {
                return aniloxComboBoxPanel1.SelectedAniloxLUTEntryIndex;
            }
        }

        public AniloxLookupTable SelectedAniloxLUT
        {
            get
            {
                return aniloxComboBoxPanel1.SelectedAniloxLut;
            }
        }

        /// <summary>
        /// The grid row index, which matches the position in job.StandardsNoSubstrate because rows
        /// are added in that order and every column is NotSortable.
        /// </summary>
        public int SelectedStandardIndex
        {
            get
            {
                if (dataGridView1.SelectedRows.Count > 0)
                    return dataGridView1.SelectedRows[0].Index;
                else
                    return -1;
            }
        }

		/// <summary>
		/// The getter returns the first row whose select cell holds the string "1", or -1. The
		/// setter writes "1" only into the row equal to value, so -1 or any out-of-range value
		/// clears every row; Refresh then repaints the icons.
		/// </summary>
		public int HiliteIndex
		{
			get 
			{
				// search through the "select" column and find the index that is hilited
				for (int i = 0; i < dataGridView1.RowCount; ++i)
				{
					// Cells whose value is not a string are skipped rather than cast.
					if (dataGridView1[telraLor.SpotSummaryPanel.COLUMN_FORCE_SELECT, i].Value is string)
					{
						bool hilite = (string)dataGridView1[telraLor.SpotSummaryPanel.COLUMN_FORCE_SELECT, i].Value == "1";
						if (hilite)
							return i;
					}
				}
				return -1;
			}
			set 
			{ 
				for (int i = 0; i < dataGridView1.RowCount; ++i)
				{
					dataGridView1[telraLor.SpotSummaryPanel.COLUMN_FORCE_SELECT, i].Value = (i == value ? "1" : "0");
				}
				dataGridView1.Refresh();
			}
		}
        #endregion

        #region Component Stuff and Constructor
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// CellDoubleClick is wired inside InitializeComponent; the other grid and anilox handlers
		/// are attached here, after the controls exist.
		/// </summary>
		public SpotSummaryPanel()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

			dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(DataGridView1_CellPainting);
			dataGridView1.SelectionChanged += new EventHandler(DataGridView1_SelectionChanged);
			dataGridView1.CellClick += new DataGridViewCellEventHandler(DataGridView1_CellClick);

            aniloxComboBoxPanel1.AniloxIdChanged += AniloxComboBoxPanel1_AniloxIdChanged;
            aniloxComboBoxPanel1.AniloxLutEntryIndexChanged += AniloxComboBoxPanel1_AniloxLutEntryIndexChanged;
        }

        /// <summary>
        /// Runs when the user picks an anilox entry. It refreshes the ink check densities for that
        /// entry, stores the entry in the selected row's ColorData, and writes it into the job for
        /// the selected standard of the current sample set.
        /// </summary>
        private void AniloxComboBoxPanel1_AniloxLutEntryIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            InkCheckPanel.RefreshAniloxDensities(aniloxComboBoxPanel1.SelectedAniloxLut, aniloxComboBoxPanel1.SelectedAniloxLUTEntryIndex);
            SetAniloxInDataGridView(aniloxComboBoxPanel1.SelectedAniloxLUTEntryIndex);

            if (dataGridView1.SelectedRows.Count > 0)
            {
                int index = dataGridView1.SelectedRows[0].Index;
                aniloxComboBoxPanel1.UpdateAniloxLutEntryIndexInJob(ref m_job, m_sampleSetIndex, index);
            }
        }

        /// <summary>
        /// A new anilox table reloads the ink check's anilox grid, refreshes its densities with the
        /// two extra arguments set to 0, and records the anilox id in the job.
        /// </summary>
        private void AniloxComboBoxPanel1_AniloxIdChanged(object sender, EventArgs e)
        {
            // update gid density display ui here
            InkCheckPanel.LoadAniloxGridView(aniloxComboBoxPanel1.SelectedAniloxLut);
            InkCheckPanel.RefreshAniloxDensities(aniloxComboBoxPanel1.SelectedAniloxLut, aniloxComboBoxPanel1.SelectedAniloxLUTEntryIndex, 0, 0);
            aniloxComboBoxPanel1.UpdateAniloxIdInJob(ref m_job);
        }

        /// <summary>
        /// Clicks on the header (RowIndex -1) and on other columns are ignored. Clicking a "0" cell
        /// makes it "1" and clears every other row; clicking a "1" cell clears it, so no row is
        /// hilited.
        /// </summary>
        private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == SpotSummaryPanel.COLUMN_FORCE_SELECT && e.RowIndex >= 0)
            {
                // toggle off/on for this row
                if ((string)dataGridView1[SpotSummaryPanel.COLUMN_FORCE_SELECT, e.RowIndex].Value == "0")
                {
                    // turn it ok
                    dataGridView1[SpotSummaryPanel.COLUMN_FORCE_SELECT, e.RowIndex].Value = "1";
                    // toggle off for all other rows
                    for (int i = 0; i < dataGridView1.RowCount; ++i)
                    {
                        if (i != e.RowIndex)
                        {
                            dataGridView1[SpotSummaryPanel.COLUMN_FORCE_SELECT, i].Value = "0";
                        }
                    }
                }
                else
                {
                    // turn it off
                    dataGridView1[SpotSummaryPanel.COLUMN_FORCE_SELECT, e.RowIndex].Value = "0";
                }

                dataGridView1.Refresh();

                // notify the caller that the hilite status has changed
                if (HiliteSelectionChanged != null)
                    HiliteSelectionChanged(this, new EventArgs());
            } 
        }

		/// <summary>
		/// Use this update the panels to fill the whole space that they are in.
		/// </summary>
		public void SetStandardSize()
		{
			// Anchoring to Top|Left stops these borders from stretching with their parents. The
			// graph border takes the LabCh border's width, and both split panels scroll when their
			// content does not fit.
			this.inkCheckBorder.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
            this.spotDeltaLabGraphBorder.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
            this.spotDeltaLabGraphBorder.Width = this.labchPanelBorder.Width;

			this.splitContainer1.Panel1.AutoScroll = true;
			this.splitContainer1.Panel2.AutoScroll = true;

            // update the standard specific panels
			loadPanelsForSelectedStandard();
		}

        /// <summary>
        /// Records the newly selected row as the current standard, reloads the detail panels, syncs
        /// the anilox combo, then notifies listeners.
        /// </summary>
        private void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Mono's DataGridView clears its selection as it is disposed, after the graphs.
            if (Disposing) return;
            if (dataGridView1.SelectedRows.Count > 0)
                m_standardIndex = dataGridView1.SelectedRows[0].Index;
            
            // update the standard specific panels
            loadPanelsForSelectedStandard();

            // The guard wraps only this assignment, so any index-changed event raised by the combo
            // returns early instead of updating the job.
            m_isLoading = true;
            aniloxComboBoxPanel1.SelectedAniloxLUTEntryIndex = selectedAniloxLUTEntryIndexFromDataGridView;
            m_isLoading = false;

            if (ColorSelectionChanged != null)
                ColorSelectionChanged(this, new EventArgs());
        }
        #endregion
        
        #region Load Panels for Selected Standard
        /// <summary>
        /// Reads the selected row's ColorData. Without a selection, without a ColorData object, or
        /// with NumSamples 0, the split container is hidden and noDataLabel is shown; otherwise all
        /// four panels are filled before the container is shown.
        /// </summary>
        private void loadPanelsForSelectedStandard()
        {
            ColorData cData = null;
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int index = dataGridView1.SelectedRows[0].Index;
                if (dataGridView1[SpotSummaryPanel.COLUMN_COLORDATA, index].Value != null && dataGridView1[SpotSummaryPanel.COLUMN_COLORDATA, index].Value is ColorData)
                    cData = dataGridView1[SpotSummaryPanel.COLUMN_COLORDATA, index].Value as ColorData;
            }

            if (cData != null && cData.NumSamples > 0)
            {
                loadAdjustmentPanel(cData);
                loadLabChPanel(cData);
                loadInkCheckPanel(cData);
                loadDeltaLabGraph(cData);
                splitContainer1.Show();
                noDataLabel.Hide();
            }
            else
            {
                splitContainer1.Hide();
                noDataLabel.Show();
            }
        }

        /// <summary>
        /// MeaLabch and RefLabch hold L, a, b, C, h, so indexes 0–2 are the Lab values converted
        /// here. The graph gets both LCh arrays, the tolerance MaxDE, and the job's spot ΔE formula
        /// with its LCH factors; the remaining literals are fixed LoadData options.
        /// </summary>
        private void loadDeltaLabGraph(ColorData cData)
        {
            DeltaEFormulaType spotDeltaEForm = m_job.GetSpotDeltaEFormula();
            double[] cmcRatio = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEForm);

            double[] measLCH = ColorLib.LabToLabCh(cData.MeaLabch[0], cData.MeaLabch[1], cData.MeaLabch[2]);
            double[] stdLCH = ColorLib.LabToLabCh(cData.RefLabch[0], cData.RefLabch[1], cData.RefLabch[2]);

            spotDeltaLabGraph1.EllipsePanel.Dock = DockStyle.Fill;
            spotDeltaLabGraph1.Size             = spotDeltaLabGraph1.Size;
            spotDeltaLabGraph1.LoadData(stdLCH, measLCH, cData.MaxDE, spotDeltaEForm, cmcRatio,
                true, 1, true, null, false, false,
                false, -1, false, null, null);             // Set the values in the sample.
        }

        /// <summary>
        /// SpecialCaseWarning is set when the best ΔE on the ink check curve is larger than the
        /// measured ΔE. The anilox densities then refresh for the row's stored entry index.
        /// </summary>
        private void loadInkCheckPanel(ColorData cData)
        {
			// init the spot inkcheck graph
			inkCheckPanel.SpecialCaseWarning = (cData.ICBestDE > cData.MeaDE);
            inkCheckPanel.ShowWarning = cData.ICShowWarning;
            inkCheckPanel.BestDeltaE = cData.ICBestDE;
			inkCheckPanel.LoadData(cData.ICCurve, cData.MaxDE, cData.MeaD, cData.MeaDE);

            // init the gid density UI
            InkCheckPanel.RefreshAniloxDensities(cData.AniloxLUTEntryIndex);
        }

        /// <summary>
        /// LabToLabCh returns five values: L, a, b, C, h. Both colours are rounded to 2 decimals
        /// before the deltas are taken, so each delta equals the difference of the numbers on
        /// screen.
        /// </summary>
        private void loadLabChPanel(ColorData cData)
        {
            // the LCH measured color
            double[] tempLCH = ColorLib.LabToLabCh(cData.MeaLabch[0], cData.MeaLabch[1], cData.MeaLabch[2]);
            // round to 2 decimal places
            for (int i = 0; i < tempLCH.Length; ++i)
                tempLCH[i] = Math.Round(tempLCH[i], 2);
            // display the color values
            measLVal.Text = tempLCH[0].ToString("F2");
            measAVal.Text = tempLCH[1].ToString("F2");
            measBVal.Text = tempLCH[2].ToString("F2");
            measCVal.Text = tempLCH[3].ToString("F2");
            measHVal.Text = tempLCH[4].ToString("F2");

            // the LCH reference color
            double[] refLCH = ColorLib.LabToLabCh(cData.RefLabch[0], cData.RefLabch[1], cData.RefLabch[2]);
            // round to 2 decimal places
            for (int i = 0; i < refLCH.Length; ++i)
                refLCH[i] = Math.Round(refLCH[i], 2);
            // display the color values
            refLVal.Text = refLCH[0].ToString("F2");
            refAVal.Text = refLCH[1].ToString("F2");
            refBVal.Text = refLCH[2].ToString("F2");
            refCVal.Text = refLCH[3].ToString("F2");
            refHVal.Text = refLCH[4].ToString("F2");

            // calculate the delta values
            double dL = Math.Round((Math.Sqrt(Math.Pow(tempLCH[0] - refLCH[0], 2))), 2);
            double dA = Math.Round((Math.Sqrt(Math.Pow(tempLCH[1] - refLCH[1], 2))), 2);
            double dB = Math.Round((Math.Sqrt(Math.Pow(tempLCH[2] - refLCH[2], 2))), 2);
            double dC = Math.Round((Math.Sqrt(Math.Pow(tempLCH[3] - refLCH[3], 2))), 2);
			// Hue difference taken the short way round the circle. Example: measured h 350 and
			// reference 10 give |diff| 340, and min(20, 340) = 20.
			double dH = Math.Min(360 - Math.Abs(tempLCH[4] - refLCH[4]), Math.Abs(tempLCH[4] - refLCH[4]));

            // display the delta values
            deltaLValue.Text = addPlusMinus(dL, refLCH[0], tempLCH[0]);
            deltaAValue.Text = addPlusMinus(dA, refLCH[1], tempLCH[1]);
            deltaBValue.Text = addPlusMinus(dB, refLCH[2], tempLCH[2]);
            deltaCValue.Text = addPlusMinus(dC, refLCH[3], tempLCH[3]);
            // When the raw gap exceeds 180 the short path crosses 0°, so the arguments are swapped
            // to flip the sign. For measured 350 and reference 10 the call becomes
            // addPlusMinus(20, 350, 10) and gives "-20.00".
            deltaHValue.Text = Math.Abs(tempLCH[4] - refLCH[4]) > 180 ? addPlusMinus(dH, tempLCH[4], refLCH[4]) : addPlusMinus(dH, refLCH[4], tempLCH[4]);

            // shows whether it is AVG or Meas
            measLabel.Text = m_showAvg ? MasterLocalizationList.Avg : MasterLocalizationList.LastMeas;
        }

        /// <summary>
        /// Prefixes "+" when the measured value is above the reference and "-" when it is below,
        /// with no sign when they are equal. deltaVal is formatted as given, so callers pass a
        /// non-negative magnitude.
        /// </summary>
        private string addPlusMinus(double deltaVal, double refVal, double meaVal)
        {
            if (refVal - meaVal > 0)
                return "-" + string.Format("{0:F2}", deltaVal);
            else if (refVal - meaVal < 0)
                return "+" + string.Format("{0:F2}", deltaVal);
            else
                return string.Format("{0:F2}", deltaVal);
        }

        /// <summary>
        /// Measured and best ΔE are shown green when within MaxDE (equal counts as within) and red
        /// otherwise. The adjustment value shows only the magnitude: an ICAdjDensity of -0.12 shows
        /// "0.12" with the decrease text. A value of 0 blanks both labels.
        /// </summary>
        private void loadAdjustmentPanel(ColorData cData)
        {
            // display the numbers
            currentDensityValue.Text = cData.MeaD.ToString("F2");
            currentDEValue.Text = cData.MeaDE.ToString("F2");
            currentDEValue.ForeColor = (cData.MeaDE <= cData.MaxDE) ? Color.LimeGreen : Color.Red;
            bestDEValue.Text = cData.ICBestDE.ToString("F2");
            bestDEValue.ForeColor = (cData.ICBestDE <= cData.MaxDE) ? Color.LimeGreen : Color.Red;
            bestDensityValue.Text = cData.ICBestDensity.ToString("F2");
            densityAdjValue.Text = (cData.ICAdjDensity != 0.0) ? Math.Abs(cData.ICAdjDensity).ToString("F2") : "";

            // display the text for the adjust density
            if (cData.ICAdjDensity != 0.0)
                adjustDLabel.Text = cData.ICAdjDensity > 0 ? MasterLocalizationList.IncreaseDensity : MasterLocalizationList.DecreaseDensity;
            else
                adjustDLabel.Text = "";

            // display the density adjustment arrow
            densityAdjustmentArrow.BackgroundImage = cData.AdjDensityIcon;

            // get the colors to calc the reason text
            DeltaEFormulaType spotDeltaEForm = m_job.GetSpotDeltaEFormula();
            // GetDeltaReasonDescription reads only indexes 0–2 of the stored LabCh arrays, which
            // are the Lab values.
            double[] cmcRatio = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEForm);
            deltaReasonText.Text = GetDeltaReasonDescription(cData.RefLabch, cData.MeaLabch, cData.MaxDE, spotDeltaEForm, cmcRatio);

            // next to the measured values again
            sampleDataLabel.Text = m_showAvg ? MasterLocalizationList.AvgMeasurement : MasterLocalizationList.LastMeas;
        }

        /// <summary>
        /// Every branch sets e.Handled, so the default painting never draws over this code. A
        /// 1-pixel gray bottom line is added to every cell, and header cells after the name column
        /// also get a left line.
        /// </summary>
        private void DataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == SpotSummaryPanel.COLUMN_DENSITY && e.RowIndex >= 0)
            {
                // Selection is read from the grid rather than from the paint arguments; with
                // MultiSelect off, only SelectedRows[0] matters.
                bool selected = dataGridView1.SelectedRows.Count > 0 && (e.RowIndex == dataGridView1.SelectedRows[0].Index);
                // The parts PaintBackground(clip, selected) paints, as SolidsTablePanel.DrawMultivalueCell
                // does: Mono's leaves out the selection background, so this and the Delta E cell stayed white.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | (selected ? DataGridViewPaintParts.SelectionBackground : DataGridViewPaintParts.None));
                string s = e.Value as string;
                // An empty string means the row has no measurement (it is set to "" when
                // NumSamples is 0), so no text or icon is drawn and the cell keeps only its
                // background.
                if (s.Length > 0)
                {
                    Color c = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                    System.Drawing.StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(s, e.CellStyle.Font, new SolidBrush(c), e.CellBounds, format);
                    ColorData cData = dataGridView1[SpotSummaryPanel.COLUMN_COLORDATA, e.RowIndex].Value as ColorData;
                    Rectangle r = e.CellBounds;
                    // A square as tall as the cell, shrunk 7 px on each side and placed 7 px from
                    // the right edge. With the 32-px row height this gives an 18×18 icon at
                    // Right−25.
                    r.Width = r.Height;
                    r.Inflate(-7, -7);
                    r.X = e.CellBounds.Right - r.Width - 7;
                    e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    e.Graphics.DrawImage(cData.AdjDensityIcon, r);
                }
                e.Handled = true;
            }
            else if (e.ColumnIndex == SpotSummaryPanel.COLUMN_DELTAE && e.RowIndex >= 0)
            {
                bool selected = dataGridView1.SelectedRows.Count > 0 && (e.RowIndex == dataGridView1.SelectedRows[0].Index);
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | (selected ? DataGridViewPaintParts.SelectionBackground : DataGridViewPaintParts.None));
                string s = e.Value as string;
                // Same layout as the density cell, but with a 5-px margin and the pass/fail icon.
                // A 32-px row gives a 22×22 icon at Right−27.
                if (s.Length > 0)
                {
                    Color c = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                    System.Drawing.StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(s, e.CellStyle.Font, new SolidBrush(c), e.CellBounds, format);
                    ColorData cData = dataGridView1[SpotSummaryPanel.COLUMN_COLORDATA, e.RowIndex].Value as ColorData;
                    Rectangle r = e.CellBounds;
                    r.Width = r.Height;
                    r.Inflate(-5, -5);
                    r.X = e.CellBounds.Right - r.Width - 5;
                    e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    e.Graphics.DrawImage(cData.StatusIcon, r);
                }
                e.Handled = true;
            }
            else if (e.ColumnIndex == SpotSummaryPanel.COLUMN_FORCE_SELECT)
            {
                // paint the background
                e.PaintBackground(e.ClipBounds, false);
                // get the image to draw
                Image bg = telraLor.Properties.Resources.select;
                // The select image is centred in the cell. Its background is painted unselected so
                // the row highlight does not show in this column; the image is drawn on the header
                // and on rows whose value is "1".
                Rectangle r = new Rectangle(0, 0, bg.Width, bg.Height);
                // center it
                r.X = e.CellBounds.X + e.CellBounds.Width / 2 - r.Width / 2;
                r.Y = e.CellBounds.Y + e.CellBounds.Height / 2 - r.Height / 2;

                if (e.RowIndex == -1) // this is the header
                {
                    e.Graphics.DrawImage(bg, r);
                }
                else if (e.RowIndex >= 0 && (string)e.Value == "1")
                {
                    e.Graphics.DrawImage(bg, r);
                }

                e.Handled = true;
            }
            else
            {
                // All other cells get the standard painting.
                e.Handled = true; // see http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridview.paint(VS.80).aspx
                e.Paint(e.ClipBounds, e.PaintParts);
            }

            // draw the bottom line 
            Point p1 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            Point p2 = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
            // draw the left line (only on the header)
            if (e.RowIndex == -1 && e.ColumnIndex > SpotSummaryPanel.COLUMN_NAME)
            {
                p1 = new Point(e.CellBounds.Left, e.CellBounds.Top);
                p2 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// m_job must be set first because initColorsGridFromJob reads tolerances through m_job,
        /// not through its argument.
        /// </summary>
        public void InitFromJob(Job job)
        {
            m_job = job;
            initColorsGridFromJob(job);
        }

        /// <summary>
        /// The indexes, paper and flag are saved before the grid is recomputed because the
        /// recomputation and the later anilox and refresh calls read them.
        /// </summary>
        public void LoadMeasurement(int sampleSetIndex, int standardIndex, ColorObject paper, bool showAvg)
        {
            m_paper = paper;
            m_showAvg = showAvg;
            m_sampleSetIndex = sampleSetIndex;
            m_standardIndex = standardIndex;
            loadColorsGridWithMeasuredData(sampleSetIndex, standardIndex, showAvg);
            loadPanelsForSelectedStandard();
            loadAnilox(m_job, m_sampleSetIndex, m_standardIndex);
        }
        #endregion

        /// <summary>
        /// Returns -1 when there is no job or no samples. Otherwise it converts each drawdown's
        /// Ref31 to Lab under the job's illuminant and observer, sums the spot ΔE against refLab,
        /// and divides by the count: ΔE values 1.0, 2.0 and 3.0 average to 2.0. With one sample the
        /// division is skipped, which gives the same value.
        /// </summary>
        private double calcAvgDeltaEAmongSamples(double[] refLab, ColorDrawDown[] samples)
        {
            if (m_job == null)
                return -1;

            if (samples.Length < 1)
                return -1;

            double avgDeltaE = 0.0;
            IlluminantType ti = m_job.GetIlluminant();
            ObserverType to = m_job.GetObserver();
            DeltaEFormulaType spotDeltaEType = m_job.GetSpotDeltaEFormula();
            double[] spotDeltaEFactor = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEType);

            foreach (ColorDrawDown dd in samples)
            {
                double[] measLab = ColorLib.Ref31ToLab(dd.Ref31.Values, ti, to);
                double de = ColorLib.DeltaE(refLab, measLab, spotDeltaEType, spotDeltaEFactor);
                avgDeltaE += de;
            }

            if (samples.Length > 1)
                avgDeltaE /= (double)samples.Length;

            return avgDeltaE;
        }

        /// <summary>
        /// Returns early, leaving cData untouched, when the job has no sets. When the standard has
        /// no drawdowns it sets NumSamples to 0 and returns, so loadPanelsForSelectedStandard shows
        /// the no-data label for that row.
        /// </summary>
        private void updateColorDataWithMeasurement(int smplSetIndex, int stdIndex, bool showAvg, ref ColorData cData)
        {
            if (m_job.Sets.Length == 0)
                return;

            // initialize to last sample
            cData.NumSamples = m_job.Sets[smplSetIndex].StandardSet[stdIndex].DrawDownValues.Length;
            
            if (cData.NumSamples == 0)
                return;
            
            ColorObject sObj = null;
            int numSamples;
            // In average mode all drawdowns are merged and counted. Otherwise only the newest
            // drawdown is used: with 4 drawdowns that is index 3, counted as 1.
            if (showAvg)
            {
                sObj = JobUtils2.SamplesToAvgColorObject(m_job, m_job.Sets[smplSetIndex].StandardSet[stdIndex]);
                numSamples = cData.NumSamples;
            }
            else
            {
                sObj = JobUtils2.SampleToColorObject(m_job, m_job.Sets[smplSetIndex].StandardSet[stdIndex].DrawDownValues[cData.NumSamples-1]);
                numSamples = 1;
            }

            // calc the measured density/delta e
            double measD = sObj.GetDensity(m_job.SpotDensityFilter);

            // The measured ΔE is the standard's Lab against the sample's Lab, both under the job's
            // illuminant and observer, using the spot ΔE formula and its LCH factors.
            double[] stdLab = cData.Std.GetLab(m_job.GetIlluminant(), m_job.GetObserver());
            double[] measLab = sObj.GetLab(m_job.GetIlluminant(), m_job.GetObserver());
            DeltaEFormulaType spotDeltaEType = m_job.GetSpotDeltaEFormula();
            double[] cmcRatio = m_job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEType);
            double measDE = ColorLib.DeltaE(stdLab, measLab, spotDeltaEType, cmcRatio);
            
            // calculate inkcheck results
            double adjustD, measD2, bestD, bestDE, measDE2;
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>> curve;
            bool showWarning = false;
            // When a paper is available, the figures stored below come from the ink check result,
            // not from the DeltaE call above.
            CalcInkCheck(m_job, cData.Std, m_paper, sObj.GetRef31(), measD, measDE, numSamples, cData.MaxDE, out adjustD, out bestDE, out bestD, out curve, out measD2, out measDE2, out showWarning);

        	// MeaLabch always comes from the sample's Lab, whether or not a paper is set.
        	cData.MeaLabch = ColorLib.LabToLabCh(measLab[0], measLab[1], measLab[2]);
            cData.MeaD = m_paper == null ? measD : measD2;
            cData.MeaDE = m_paper == null ? measDE : measDE2;
        	cData.ICBestDE = bestDE;
            cData.ICBestDensity = bestD;
            cData.ICAdjDensity = adjustD;
            // A ΔE equal to MaxDE passes; only a larger value gets the fail icon.
            cData.StatusIcon = (cData.MeaDE > cData.MaxDE) ? telraLor.Properties.Resources.fail_20x20 : telraLor.Properties.Resources.pass_20x20;
            cData.AdjDensityIcon = DensityAdjustIcon(cData.MeaDE, cData.MaxDE, cData.ICAdjDensity, cData.ICBestDE);
            cData.ICCurve = curve;
            cData.ICShowWarning = showWarning;

            // The row takes its anilox entry from the first drawdown of the standard.
            if(m_job.Sets[smplSetIndex].StandardSet[stdIndex].DrawDownValues.Length != 0)
                cData.AniloxLUTEntryIndex = m_job.Sets[smplSetIndex].StandardSet[stdIndex].DrawDownValues[0].AniloxLutEntryIndex;
        }

		/// <summary>
		/// Each row index is also used as the standard index within the sample set, so the grid
		/// order must match the set's StandardSet order.
		/// </summary>
		private void loadColorsGridWithMeasuredData(int sampleSetIndex, int standardIndex, bool showAvg)
		{
			dataGridView1.Columns[telraLor.SpotSummaryPanel.COLUMN_MEA].HeaderText = showAvg ? 
				MasterLocalizationList.AvgMeasurement : MasterLocalizationList.LastMeas;
            for (int r = 0; r < dataGridView1.RowCount; ++r)
            {
                ColorData cData = dataGridView1[7, r].Value as ColorData;

                // update the color data object with the current selection info
                updateColorDataWithMeasurement(sampleSetIndex, r, showAvg, ref cData);
                
                // update the grid
                dataGridView1[telraLor.SpotSummaryPanel.COLUMN_NUM_MEAS, r].Value = cData.NumSamples.ToString();
                if (cData.NumSamples > 0)
                {
                    dataGridView1[telraLor.SpotSummaryPanel.COLUMN_DENSITY, r].Value = cData.MeaD.ToString("F2");
                    dataGridView1[telraLor.SpotSummaryPanel.COLUMN_DELTAE, r].Value = cData.MeaDE.ToString("F2");
                    // The measured-colour cell shows the measured colour, or white when there is
                    // none. Its selection colour is then set equal so the highlight does not hide
                    // it.
                    dataGridView1[telraLor.SpotSummaryPanel.COLUMN_MEA, r].Style.BackColor = cData.MeaLabch == null ? System.Drawing.Color.White : ColorLib.LabToColor(cData.MeaLabch);
                }
                else
                {
                    dataGridView1[telraLor.SpotSummaryPanel.COLUMN_DENSITY, r].Value = "";
                    dataGridView1[telraLor.SpotSummaryPanel.COLUMN_DELTAE, r].Value = "";
                    dataGridView1[telraLor.SpotSummaryPanel.COLUMN_MEA, r].Style.BackColor = System.Drawing.Color.White;
                }
                // save it back to the grid
                dataGridView1[telraLor.SpotSummaryPanel.COLUMN_COLORDATA, r].Value = cData;

                // use the same bkg color for when it is selected as when it's not
                dataGridView1[telraLor.SpotSummaryPanel.COLUMN_MEA, r].Style.SelectionBackColor = dataGridView1[telraLor.SpotSummaryPanel.COLUMN_MEA, r].Style.BackColor;
            }
            
            // Selecting a row that is not already selected raises SelectionChanged, which reloads
            // the panels. If the row is already selected no event fires, so the panels are
            // reloaded directly.
            if (standardIndex != -1)
            {
                if (!dataGridView1.Rows[standardIndex].Selected)
                {
                    // Mono's DataGridView keeps the other rows selected although MultiSelect is off.
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[standardIndex].Selected = true;
                }
                else
                    loadPanelsForSelectedStandard();
            }
            else
            {
                loadPanelsForSelectedStandard();
            }
        }

        /// <summary>
        /// Rebuilds the grid with one row per non-substrate standard. The reference Lab comes from
        /// the standard's spectral Ref31 under its own illuminant and observer when present,
        /// otherwise from its Lab under the job's illuminant and observer.
        /// </summary>
        private void initColorsGridFromJob(Job job)
        {
            ColorObject[] stds = job.StandardsNoSubstrate;
            dataGridView1.Rows.Clear();
            // add a row for each non-substrate standard
            for (int i = 0; i < stds.Length; i++)
            {
                ColorData cData = new ColorData();
                Zalterix.Object.ColorObject co = stds[i];
                System.Object[] row = new System.Object[dataGridView1.ColumnCount];
                row[telraLor.SpotSummaryPanel.COLUMN_NAME] = co.Name;
                row[telraLor.SpotSummaryPanel.COLUMN_NUM_MEAS] = "0";
                row[telraLor.SpotSummaryPanel.COLUMN_DENSITY] = "";
                row[telraLor.SpotSummaryPanel.COLUMN_DELTAE] = "";
                row[telraLor.SpotSummaryPanel.COLUMN_REF] = "";
                row[telraLor.SpotSummaryPanel.COLUMN_MEA] = "";
                row[telraLor.SpotSummaryPanel.COLUMN_FORCE_SELECT] = "0";
                double[] tempLab = new double[3];
                if (co.GetRef31() != null)
                    tempLab = ColorLib.Ref31ToLab(co.GetRef31(), co.GetIlluminantType(), co.GetObserverType());
                else
                    tempLab = co.GetLab(job.GetIlluminant(), job.GetObserver());

                double[] stdLab = tempLab;
                cData.RefLabch = ColorLib.LabToLabCh(stdLab[0], stdLab[1], stdLab[2]);
                cData.Std = co;
                // MaxDE is the tolerance ΔE for the standard's colour type, rounded to 2 decimals,
                // so 2.004 becomes 2.0.
                Tolerance tol = m_job.FindToleranceByColorType(co.GetColorType());
                cData.MaxDE = Math.Round(tol.ColorObject.GetDeltaE(), 2);

				// -1 is the same value the panel uses when no anilox entry is selected; a
				// measurement later replaces it with the first drawdown's entry.
				cData.AniloxLUTEntryIndex = -1;

                row[telraLor.SpotSummaryPanel.COLUMN_COLORDATA] = cData;
                // The row gets its values before it is added: under Mono, Rows.Add(values) adds the
                // row (raising SelectionChanged on the first one) before it sets them.
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(dataGridView1, row);
                dataGridView1.Rows.Add(newRow);
                // The reference cell shows the standard's colour, and its selection colour is set
                // equal so the highlight does not cover it.
                dataGridView1[telraLor.SpotSummaryPanel.COLUMN_REF, dataGridView1.RowCount-1].Style.BackColor = co.GetColor();
                dataGridView1[telraLor.SpotSummaryPanel.COLUMN_REF, dataGridView1.RowCount - 1].Style.SelectionBackColor = dataGridView1[telraLor.SpotSummaryPanel.COLUMN_REF, dataGridView1.RowCount - 1].Style.BackColor;
            }
            // select the first row (if there are any) by default
            if (dataGridView1.RowCount > 0)
                dataGridView1.Rows[0].Selected = true;
        }

        #region Static Methods

        /// <summary>
        /// If bestDE is not below measDE, the result is the match indicator when measDE is within
        /// maxDE and the stop image otherwise. If bestDE is below measDE, arrows point the way
        /// adjustD says, green when bestDE is within maxDE and red when not; adjustD 0 gives the
        /// match indicator (green case) or the stop image (red case). Example: measDE 3.0, maxDE
        /// 2.0, bestDE 1.5, adjustD +0.1 gives the green up arrow.
        /// </summary>
        static public Image DensityAdjustIcon(double measDE, double maxDE, double adjustD, double bestDE)
        {
            Image icon = telraLor.Properties.Resources.red_stop_460x460;
            if (bestDE < measDE)
            {
                if (bestDE <= maxDE)
                {
                    if (adjustD < 0)
                        icon = telraLor.Properties.Resources.density_green_arrow_down_44x44;
                    else if (adjustD > 0)
                        icon = telraLor.Properties.Resources.density_green_arrow_up_44x44;
                    else
                        icon = telraLor.Properties.Resources.density_match_indicator_44x44;
                }
                else
                {
                    if (adjustD < 0)
                        icon = telraLor.Properties.Resources.density_red_arrow_down_44x44;
                    else if (adjustD > 0)
                        icon = telraLor.Properties.Resources.density_red_arrow_up_44x44;
                    else
                        icon = telraLor.Properties.Resources.red_stop_460x460;
                }
            }
            else
            {
                if (measDE <= maxDE)
                    icon = telraLor.Properties.Resources.density_match_indicator_44x44;
                else
                    icon = telraLor.Properties.Resources.red_stop_460x460;
            }
            return icon;
        }

        /// <summary>
        /// If any of job, std, paper or sampleRef31 is null, every number comes back 0, the curve
        /// is empty and showWarning is true. Otherwise the outputs are taken from
        /// Perifarbe.CalcDensityDeltaECurve.
        /// </summary>
        static public void CalcInkCheck(Job job, ColorObject std, ColorObject paper, double[] sampleRef31,
			double avgMeasD, double avgMeasDE, int avgCnt, double maxDE,
			out double adjustD, out double bestDE, out double bestD,
			out System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>> curve,
			out double measD, out double measDE, out bool showWarning)
		{
			// The curve is created before the null check so callers always get a non-null list.
			curve = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>>();
			if (job == null || std == null || paper == null || sampleRef31 == null)
			{
				measDE = 0.0;
				bestDE = 0.0;
				adjustD = 0.0;
				measD = 0.0;
				bestD = 0.0;
				showWarning = true;
				return;
			}

			// The curve uses the job's spot ΔE formula, factors, illuminant and observer, with no
			// density filter, and the paper's spectral data as the base.
			DeltaEFormulaType spotDeltaEType = job.GetSpotDeltaEFormula();
			double[] spotDeltaEFactor = job.GetSpotDeltaEFormulaLCHFactors(spotDeltaEType);

			DDEResult result = Perifarbe.CalcDensityDeltaECurve(paper.GetRef31(), sampleRef31, std.GetLab(),
				job.GetIlluminant(), job.GetObserver(), spotDeltaEType, spotDeltaEFactor, FilterType.NONE_FILTER, maxDE);
			// Each curve point is copied as a (density, ΔE) pair.
			foreach (DDEPoint p in result.Curve)
				curve.Add(new System.Collections.Generic.KeyValuePair<double, double>(p.D, p.DE));

			measDE = result.MeasDE;
			bestDE = result.BestDE;
			adjustD = result.AdjD;
			measD = result.MeasD;
			bestD = result.BestD;
			// if no curve could be found, it is shown as a warning label (red)
			showWarning = result.Error != String.Empty;
		}

        // Will formulate the grammar of the sentences in the HINT box
        // in the Spot Summary screen of ChromaQA 5
        static public string GetDeltaReasonDescription(double[] refLab, double[] measLab, double deMax, DeltaEFormulaType deForm, double[] cmcRatio)
        {
            // Calculate the DeltaE using Lab instead of Lch
            double deLab = Math.Round(ColorLib.DeltaE(refLab, measLab, deForm, cmcRatio), 2);

            // Now calculate the Lab delta values
            double dL = Math.Abs(Math.Round(measLab[0], 2) - Math.Round(refLab[0], 2));
            // The Lab components are rounded to 2 decimals before the absolute differences are
            // taken.
            double dA = Math.Abs(Math.Round(measLab[1], 2) - Math.Round(refLab[1], 2));
            double dB = Math.Abs(Math.Round(measLab[2], 2) - Math.Round(refLab[2], 2));

            // Check the DE first
            string deltaReason = "";
            // A ΔE of 0.5 or less gives only the match text. Above that, each Lab axis that
            // differs by more than 0.5 adds an adjective and a direction, joined by "  •  ".
            // Example: reference (50, 10, 20) and measured (51.2, 10.3, 18.6) give "Moderately
            // Light  •  Moderately Blue", and a is skipped.
            if (deLab > 0.5)
            {
                // Allow for DE to split equally each category of where off it is.  Ex: If the
                // deMax is 2.00, then allow each of the LAB values to go up to 0.67
                double maxDL = Math.Round(deMax / 3, 2);
                double maxDA = Math.Round(deMax / 3, 2);
                double maxDB = Math.Round(deMax / 3, 2);

                // Start off with Lightness
                if (dL > 0.5)
                {
                    if (deltaReason.Length > 0)
                        deltaReason += "  •  ";
                    deltaReason += getDeltaAdjective(dL, 0.5) + " ";
                    // Equal values cannot reach this point because dL is above 0.5, so the
                    // comparison always gives a real direction.
                    deltaReason += measLab[0] > refLab[0] ? MasterLocalizationList.Light : MasterLocalizationList.Dark;
                }

                // Now for A
                if (dA > 0.5)
                {
                    if (deltaReason.Length > 0)
                        deltaReason += "  •  ";
                    deltaReason += getDeltaAdjective(dA, 0.5) + " ";
                    deltaReason += measLab[1] > refLab[1] ? MasterLocalizationList.Red : MasterLocalizationList.Green;
                }

                // Now for B
                if (dB > 0.5)
                {
                    if (deltaReason.Length > 0)
                        deltaReason += "  •  ";
                    deltaReason += getDeltaAdjective(dB, 0.5) + " ";
                    deltaReason += measLab[2] > refLab[2] ? MasterLocalizationList.Yellow : MasterLocalizationList.Blue;
                }

                // When the overall ΔE exceeds 0.5 but no single axis does, the text describes the
                // overall ΔE with the "off" wording instead.
                if (deltaReason.Length < 1)
                {
                    if (deltaReason.Length > 0)
                        deltaReason += "  •  ";
                    deltaReason += getDeltaAdjective(deLab, 0.5) + " ";
                    deltaReason += MasterLocalizationList.off;
                }
            }
            else
            {
                if (deltaReason.Length > 0)
                    deltaReason += "  •  ";
                deltaReason += MasterLocalizationList.AMatch;
            }

            return deltaReason;
        }

        /// <summary>
        /// Bands are multiples of maxDelta: more than 3× is Significantly, more than 2× is
        /// Moderately, and anything else is Slightly, including values at or below maxDelta. With
        /// 0.5: 1.6 gives Significantly, 1.2 gives Moderately and 0.7 gives Slightly.
        /// </summary>
        public static string getDeltaAdjective(double delta, double maxDelta)
        {
            // We'll use the max DE to determine the adjective
            string deltaRank = "";

            double val = Math.Abs(delta);
            if (val > 3 * maxDelta)
            {
                deltaRank = MasterLocalizationList.Significantly;
            }
            else if (val > 2 * maxDelta)
            {
                deltaRank = MasterLocalizationList.Moderately;
            }
            else  // val > maxDelta
            {
                deltaRank = MasterLocalizationList.Slightly;
            }

            return deltaRank;
        }

        public event EventHandler LoadDetailsFromSummaryDoubleClick;

        /// <summary>
        /// The clicked row index is passed on unchanged; a header double click gives -1.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;

            LoadDetailsFromSummaryDoubleClick?.Invoke(this, new StandardDoubleClickEventArgs(rowIndex));
        }

        #endregion

#region Anilox

        /// <summary>
        /// The selector is hidden when the database returns no anilox tables. Otherwise it is shown
        /// and its menus are loaded for the set and standard; when stdIndex is -1 the selected grid
        /// row is used instead.
        /// </summary>
        private void loadAnilox(Job job, int setIndex, int stdIndex)
        { 
            var aniloxLookupTables = ChromaDatabase.GlobalChromaDatabase.SelectAniloxLookupTables();

            if (aniloxLookupTables == null || aniloxLookupTables.Length == 0)
            {
                aniloxComboBoxPanel1.Hide();
            }
            else
            {
                aniloxComboBoxPanel1.Show();

                if (stdIndex == -1 && dataGridView1.SelectedRows.Count > 0)
                {
                    stdIndex = dataGridView1.SelectedRows[0].Index;
                }
                aniloxComboBoxPanel1.LoadAniloxMenusFromJob(aniloxLookupTables, job, setIndex, stdIndex);
            }
        }

        /// <summary>
        /// Recomputes every row and reloads the anilox menus from the set index, standard index and
        /// average flag saved by LoadMeasurement.
        /// </summary>
        public void RefreshAniloxInfoFromJob()
        {
            loadColorsGridWithMeasuredData(m_sampleSetIndex, m_standardIndex, m_showAvg);
            loadAnilox(m_job, m_sampleSetIndex, m_standardIndex);
        }


        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Components created by the designer are released only on an explicit dispose;
			// base.Dispose always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotSummaryPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.inkCheckBorder = new System.Windows.Forms.Panel();
            this.inkCheckPanel = new telraLor.InkCheckDEDensityGraph();
            this.aniloxComboBoxPanel1 = new Zalterix.CommonControls.AniloxComboBoxPanel();
            this.adjustmentPanelBorder = new System.Windows.Forms.Panel();
            this.adjustmentPanel = new System.Windows.Forms.Panel();
            this.seperatorLine4 = new telraLor.SeperatorLine();
            this.deltaReasonText = new System.Windows.Forms.Label();
            this.bestMatchLabel = new System.Windows.Forms.Label();
            this.densityLabel = new System.Windows.Forms.Label();
            this.sampleDataLabel = new System.Windows.Forms.Label();
            this.currentDensityValue = new System.Windows.Forms.Label();
            this.deltaELabel = new System.Windows.Forms.Label();
            this.bestDensityValue = new System.Windows.Forms.Label();
            this.bestDEValue = new System.Windows.Forms.Label();
            this.currentDEValue = new System.Windows.Forms.Label();
            this.densityAdjValue = new System.Windows.Forms.Label();
            this.adjustDLabel = new System.Windows.Forms.Label();
            this.densityAdjustmentArrow = new System.Windows.Forms.PictureBox();
            this.spotDeltaLabGraphBorder = new System.Windows.Forms.Panel();
            this.spotDeltaLabGraph1 = new telraLor.SpotDeltaLabGraph();
            this.labchPanelBorder = new System.Windows.Forms.Panel();
            this.labchPanel = new System.Windows.Forms.Panel();
            this.seperatorLine3 = new telraLor.SeperatorLine();
            this.seperatorLine2 = new telraLor.SeperatorLine();
            this.L_Label = new System.Windows.Forms.Label();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.measLVal = new System.Windows.Forms.Label();
            this.deltaHValue = new System.Windows.Forms.Label();
            this.refHVal = new System.Windows.Forms.Label();
            this.measAVal = new System.Windows.Forms.Label();
            this.seperatorLine1 = new telraLor.SeperatorLine();
            this.deltaCValue = new System.Windows.Forms.Label();
            this.measLabel = new System.Windows.Forms.Label();
            this.refCVal = new System.Windows.Forms.Label();
            this.measHVal = new System.Windows.Forms.Label();
            this.A_Label = new System.Windows.Forms.Label();
            this.measCVal = new System.Windows.Forms.Label();
            this.deltaBValue = new System.Windows.Forms.Label();
            this.measBVal = new System.Windows.Forms.Label();
            this.refBVal = new System.Windows.Forms.Label();
            this.B_Label = new System.Windows.Forms.Label();
            this.deltaAValue = new System.Windows.Forms.Label();
            this.refAVal = new System.Windows.Forms.Label();
            this.C_Label = new System.Windows.Forms.Label();
            this.deltaLValue = new System.Windows.Forms.Label();
            this.refLVal = new System.Windows.Forms.Label();
            this.H_Label = new System.Windows.Forms.Label();
            this.refLabel = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noDataLabel = new System.Windows.Forms.Label();
            this.dataGridViewBorder = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.inkCheckBorder.SuspendLayout();
            this.adjustmentPanelBorder.SuspendLayout();
            this.adjustmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityAdjustmentArrow)).BeginInit();
            this.spotDeltaLabGraphBorder.SuspendLayout();
            this.labchPanelBorder.SuspendLayout();
            this.labchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.dataGridViewBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.splitContainer1.Panel1.Controls.Add(this.inkCheckBorder);
            this.splitContainer1.Panel1.Controls.Add(this.adjustmentPanelBorder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.splitContainer1.Panel2.Controls.Add(this.spotDeltaLabGraphBorder);
            this.splitContainer1.Panel2.Controls.Add(this.labchPanelBorder);
            // 
            // inkCheckBorder
            // 
            resources.ApplyResources(this.inkCheckBorder, "inkCheckBorder");
            this.inkCheckBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.inkCheckBorder.Controls.Add(this.inkCheckPanel);
            this.inkCheckBorder.Controls.Add(this.aniloxComboBoxPanel1);
            this.inkCheckBorder.Name = "inkCheckBorder";
            // 
            // inkCheckPanel
            // 
            this.inkCheckPanel.BackColor = System.Drawing.Color.White;
            this.inkCheckPanel.BestDeltaE = 0D;
            this.inkCheckPanel.CannotGraphWarning = "";
            this.inkCheckPanel.CurveMinPoint = 0F;
            resources.ApplyResources(this.inkCheckPanel, "inkCheckPanel");
            this.inkCheckPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.inkCheckPanel.GraphBackColor = System.Drawing.Color.White;
            this.inkCheckPanel.GraphBorderColor = System.Drawing.Color.LightGray;
            this.inkCheckPanel.GraphGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.inkCheckPanel.Name = "inkCheckPanel";
            this.inkCheckPanel.ShowWarning = false;
            this.inkCheckPanel.SpecialCaseWarning = false;
            // 
            // aniloxComboBoxPanel1
            // 
            this.aniloxComboBoxPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.aniloxComboBoxPanel1, "aniloxComboBoxPanel1");
            this.aniloxComboBoxPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.aniloxComboBoxPanel1.Name = "aniloxComboBoxPanel1";
            this.aniloxComboBoxPanel1.SelectedAniloxLUTEntryIndex = -1;
            // 
            // adjustmentPanelBorder
            // 
            this.adjustmentPanelBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.adjustmentPanelBorder.Controls.Add(this.adjustmentPanel);
            resources.ApplyResources(this.adjustmentPanelBorder, "adjustmentPanelBorder");
            this.adjustmentPanelBorder.Name = "adjustmentPanelBorder";
            // 
            // adjustmentPanel
            // 
            this.adjustmentPanel.BackColor = System.Drawing.Color.White;
            this.adjustmentPanel.Controls.Add(this.seperatorLine4);
            this.adjustmentPanel.Controls.Add(this.deltaReasonText);
            this.adjustmentPanel.Controls.Add(this.bestMatchLabel);
            this.adjustmentPanel.Controls.Add(this.densityLabel);
            this.adjustmentPanel.Controls.Add(this.sampleDataLabel);
            this.adjustmentPanel.Controls.Add(this.currentDensityValue);
            this.adjustmentPanel.Controls.Add(this.deltaELabel);
            this.adjustmentPanel.Controls.Add(this.bestDensityValue);
            this.adjustmentPanel.Controls.Add(this.bestDEValue);
            this.adjustmentPanel.Controls.Add(this.currentDEValue);
            this.adjustmentPanel.Controls.Add(this.densityAdjValue);
            this.adjustmentPanel.Controls.Add(this.adjustDLabel);
            this.adjustmentPanel.Controls.Add(this.densityAdjustmentArrow);
            resources.ApplyResources(this.adjustmentPanel, "adjustmentPanel");
            this.adjustmentPanel.Name = "adjustmentPanel";
            // 
            // seperatorLine4
            // 
            resources.ApplyResources(this.seperatorLine4, "seperatorLine4");
            this.seperatorLine4.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine4.IsVertical = false;
            this.seperatorLine4.Name = "seperatorLine4";
            // 
            // deltaReasonText
            // 
            resources.ApplyResources(this.deltaReasonText, "deltaReasonText");
            this.deltaReasonText.AutoEllipsis = true;
            this.deltaReasonText.ForeColor = System.Drawing.Color.Gray;
            this.deltaReasonText.Name = "deltaReasonText";
            // 
            // bestMatchLabel
            // 
            resources.ApplyResources(this.bestMatchLabel, "bestMatchLabel");
            this.bestMatchLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.bestMatchLabel.Name = "bestMatchLabel";
            // 
            // densityLabel
            // 
            resources.ApplyResources(this.densityLabel, "densityLabel");
            this.densityLabel.ForeColor = System.Drawing.Color.Gray;
            this.densityLabel.Name = "densityLabel";
            // 
            // sampleDataLabel
            // 
            resources.ApplyResources(this.sampleDataLabel, "sampleDataLabel");
            this.sampleDataLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sampleDataLabel.Name = "sampleDataLabel";
            // 
            // currentDensityValue
            // 
            resources.ApplyResources(this.currentDensityValue, "currentDensityValue");
            this.currentDensityValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.currentDensityValue.Name = "currentDensityValue";
            // 
            // deltaELabel
            // 
            resources.ApplyResources(this.deltaELabel, "deltaELabel");
            this.deltaELabel.ForeColor = System.Drawing.Color.Gray;
            this.deltaELabel.Name = "deltaELabel";
            // 
            // bestDensityValue
            // 
            resources.ApplyResources(this.bestDensityValue, "bestDensityValue");
            this.bestDensityValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.bestDensityValue.Name = "bestDensityValue";
            // 
            // bestDEValue
            // 
            resources.ApplyResources(this.bestDEValue, "bestDEValue");
            this.bestDEValue.ForeColor = System.Drawing.Color.LimeGreen;
            this.bestDEValue.Name = "bestDEValue";
            // 
            // currentDEValue
            // 
            resources.ApplyResources(this.currentDEValue, "currentDEValue");
            this.currentDEValue.ForeColor = System.Drawing.Color.Red;
            this.currentDEValue.Name = "currentDEValue";
            // 
            // densityAdjValue
            // 
            resources.ApplyResources(this.densityAdjValue, "densityAdjValue");
            this.densityAdjValue.ForeColor = System.Drawing.Color.Black;
            this.densityAdjValue.Name = "densityAdjValue";
            // 
            // adjustDLabel
            // 
            resources.ApplyResources(this.adjustDLabel, "adjustDLabel");
            this.adjustDLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.adjustDLabel.Name = "adjustDLabel";
            // 
            // densityAdjustmentArrow
            // 
            resources.ApplyResources(this.densityAdjustmentArrow, "densityAdjustmentArrow");
            this.densityAdjustmentArrow.BackgroundImage = global::telraLor.Properties.Resources.density_red_arrow_down_44x44;
            this.densityAdjustmentArrow.Name = "densityAdjustmentArrow";
            this.densityAdjustmentArrow.TabStop = false;
            // 
            // spotDeltaLabGraphBorder
            // 
            resources.ApplyResources(this.spotDeltaLabGraphBorder, "spotDeltaLabGraphBorder");
            this.spotDeltaLabGraphBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.spotDeltaLabGraphBorder.Controls.Add(this.spotDeltaLabGraph1);
            this.spotDeltaLabGraphBorder.Name = "spotDeltaLabGraphBorder";
            // 
            // spotDeltaLabGraph1
            // 
            this.spotDeltaLabGraph1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.spotDeltaLabGraph1, "spotDeltaLabGraph1");
            this.spotDeltaLabGraph1.GraphBackColor = System.Drawing.Color.White;
            this.spotDeltaLabGraph1.Name = "spotDeltaLabGraph1";
            this.spotDeltaLabGraph1.SampleIndex = 0;
            this.spotDeltaLabGraph1.SelectedColorObject = null;
            // 
            // labchPanelBorder
            // 
            this.labchPanelBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labchPanelBorder.Controls.Add(this.labchPanel);
            resources.ApplyResources(this.labchPanelBorder, "labchPanelBorder");
            this.labchPanelBorder.Name = "labchPanelBorder";
            // 
            // labchPanel
            // 
            this.labchPanel.BackColor = System.Drawing.Color.White;
            this.labchPanel.Controls.Add(this.seperatorLine3);
            this.labchPanel.Controls.Add(this.seperatorLine2);
            this.labchPanel.Controls.Add(this.L_Label);
            this.labchPanel.Controls.Add(this.deltaLabel);
            this.labchPanel.Controls.Add(this.measLVal);
            this.labchPanel.Controls.Add(this.deltaHValue);
            this.labchPanel.Controls.Add(this.refHVal);
            this.labchPanel.Controls.Add(this.measAVal);
            this.labchPanel.Controls.Add(this.seperatorLine1);
            this.labchPanel.Controls.Add(this.deltaCValue);
            this.labchPanel.Controls.Add(this.measLabel);
            this.labchPanel.Controls.Add(this.refCVal);
            this.labchPanel.Controls.Add(this.measHVal);
            this.labchPanel.Controls.Add(this.A_Label);
            this.labchPanel.Controls.Add(this.measCVal);
            this.labchPanel.Controls.Add(this.deltaBValue);
            this.labchPanel.Controls.Add(this.measBVal);
            this.labchPanel.Controls.Add(this.refBVal);
            this.labchPanel.Controls.Add(this.B_Label);
            this.labchPanel.Controls.Add(this.deltaAValue);
            this.labchPanel.Controls.Add(this.refAVal);
            this.labchPanel.Controls.Add(this.C_Label);
            this.labchPanel.Controls.Add(this.deltaLValue);
            this.labchPanel.Controls.Add(this.refLVal);
            this.labchPanel.Controls.Add(this.H_Label);
            this.labchPanel.Controls.Add(this.refLabel);
            resources.ApplyResources(this.labchPanel, "labchPanel");
            this.labchPanel.Name = "labchPanel";
            // 
            // seperatorLine3
            // 
            resources.ApplyResources(this.seperatorLine3, "seperatorLine3");
            this.seperatorLine3.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine3.IsVertical = false;
            this.seperatorLine3.Name = "seperatorLine3";
            // 
            // seperatorLine2
            // 
            resources.ApplyResources(this.seperatorLine2, "seperatorLine2");
            this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine2.IsVertical = false;
            this.seperatorLine2.Name = "seperatorLine2";
            // 
            // L_Label
            // 
            resources.ApplyResources(this.L_Label, "L_Label");
            this.L_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.L_Label.Name = "L_Label";
            // 
            // deltaLabel
            // 
            resources.ApplyResources(this.deltaLabel, "deltaLabel");
            this.deltaLabel.ForeColor = System.Drawing.Color.Gray;
            this.deltaLabel.Name = "deltaLabel";
            // 
            // measLVal
            // 
            resources.ApplyResources(this.measLVal, "measLVal");
            this.measLVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measLVal.Name = "measLVal";
            // 
            // deltaHValue
            // 
            resources.ApplyResources(this.deltaHValue, "deltaHValue");
            this.deltaHValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaHValue.Name = "deltaHValue";
            // 
            // refHVal
            // 
            resources.ApplyResources(this.refHVal, "refHVal");
            this.refHVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.refHVal.Name = "refHVal";
            // 
            // measAVal
            // 
            resources.ApplyResources(this.measAVal, "measAVal");
            this.measAVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measAVal.Name = "measAVal";
            // 
            // seperatorLine1
            // 
            resources.ApplyResources(this.seperatorLine1, "seperatorLine1");
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine1.IsVertical = false;
            this.seperatorLine1.Name = "seperatorLine1";
            // 
            // deltaCValue
            // 
            resources.ApplyResources(this.deltaCValue, "deltaCValue");
            this.deltaCValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaCValue.Name = "deltaCValue";
            // 
            // measLabel
            // 
            resources.ApplyResources(this.measLabel, "measLabel");
            this.measLabel.ForeColor = System.Drawing.Color.Gray;
            this.measLabel.Name = "measLabel";
            // 
            // refCVal
            // 
            resources.ApplyResources(this.refCVal, "refCVal");
            this.refCVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.refCVal.Name = "refCVal";
            // 
            // measHVal
            // 
            resources.ApplyResources(this.measHVal, "measHVal");
            this.measHVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measHVal.Name = "measHVal";
            // 
            // A_Label
            // 
            resources.ApplyResources(this.A_Label, "A_Label");
            this.A_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.A_Label.Name = "A_Label";
            // 
            // measCVal
            // 
            resources.ApplyResources(this.measCVal, "measCVal");
            this.measCVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measCVal.Name = "measCVal";
            // 
            // deltaBValue
            // 
            resources.ApplyResources(this.deltaBValue, "deltaBValue");
            this.deltaBValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaBValue.Name = "deltaBValue";
            // 
            // measBVal
            // 
            resources.ApplyResources(this.measBVal, "measBVal");
            this.measBVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measBVal.Name = "measBVal";
            // 
            // refBVal
            // 
            resources.ApplyResources(this.refBVal, "refBVal");
            this.refBVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.refBVal.Name = "refBVal";
            // 
            // B_Label
            // 
            resources.ApplyResources(this.B_Label, "B_Label");
            this.B_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.B_Label.Name = "B_Label";
            // 
            // deltaAValue
            // 
            resources.ApplyResources(this.deltaAValue, "deltaAValue");
            this.deltaAValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaAValue.Name = "deltaAValue";
            // 
            // refAVal
            // 
            resources.ApplyResources(this.refAVal, "refAVal");
            this.refAVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.refAVal.Name = "refAVal";
            // 
            // C_Label
            // 
            resources.ApplyResources(this.C_Label, "C_Label");
            this.C_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.C_Label.Name = "C_Label";
            // 
            // deltaLValue
            // 
            resources.ApplyResources(this.deltaLValue, "deltaLValue");
            this.deltaLValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaLValue.Name = "deltaLValue";
            // 
            // refLVal
            // 
            resources.ApplyResources(this.refLVal, "refLVal");
            this.refLVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.refLVal.Name = "refLVal";
            // 
            // H_Label
            // 
            resources.ApplyResources(this.H_Label, "H_Label");
            this.H_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.H_Label.Name = "H_Label";
            // 
            // refLabel
            // 
            resources.ApplyResources(this.refLabel, "refLabel");
            this.refLabel.ForeColor = System.Drawing.Color.Gray;
            this.refLabel.Name = "refLabel";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.Gainsboro;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 32;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDataLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // dataGridViewBorder
            // 
            resources.ApplyResources(this.dataGridViewBorder, "dataGridViewBorder");
            this.dataGridViewBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.dataGridViewBorder.Controls.Add(this.dataGridView1);
            this.dataGridViewBorder.Name = "dataGridViewBorder";
            // 
            // SpotSummaryPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dataGridViewBorder);
            this.Controls.Add(this.noDataLabel);
            resources.ApplyResources(this, "$this");
            this.Name = "SpotSummaryPanel";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.inkCheckBorder.ResumeLayout(false);
            this.adjustmentPanelBorder.ResumeLayout(false);
            this.adjustmentPanel.ResumeLayout(false);
            this.adjustmentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityAdjustmentArrow)).EndInit();
            this.spotDeltaLabGraphBorder.ResumeLayout(false);
            this.labchPanelBorder.ResumeLayout(false);
            this.labchPanel.ResumeLayout(false);
            this.labchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.dataGridViewBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
