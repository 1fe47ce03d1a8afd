/*
 * Shows a read-only grid of the job's color bar patches whose PatchType is BAL, with reference
 * Lab/LCh values and ∆E tolerance, and fills in measured values from one scan or from the average
 * of the production scans. InitFromJob stores the job, sets column visibility and the header label
 * positions, then adds one row per BAL patch that has a tolerance; LoadFromScan then rewrites the
 * measured cells of every row. Each row knows its patch only through the 1-based number text in
 * the patch column, which findPatchIndexFromRow parses back. Split, multivalue and ∆E graph cells
 * are drawn by SolidsTablePanel helpers, and CalcStatus turns the stored ∆E pairs into a fail,
 * warning, pass or none status.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using PelvaNix;
using Zalterix.Object;

namespace telraLor
{
    public partial class GraysTablePanel : UserControl
    {
        /// <summary>
        /// Indices into the grid's sixteen columns in the order the designer adds them (Column2 is
        /// index 0, Column15 is index 15); reordering columns in the designer means updating these,
        /// and addRowFromPatch fills its row array by these positions.
        /// </summary>
        private const int PATCH_COLUMN = 0;
        private const int NAME_COLUMN = 1;
        private const int SPLIT_COLUMN = 2;
        private const int REF_LAB_COLUMN = 3;
        private const int REF_LCH_COLUMN = 4;
        private const int MEA_LAB_COLUMN = 5;
        private const int MEA_LCH_COLUMN = 6;
        private const int MAX_DE_COLUMN = 7;
        private const int DE_COLUMN = 8;
        private const int DL_COLUMN = 9;
        private const int DA_COLUMN = 10;
        private const int DB_COLUMN = 11;
        private const int DC_COLUMN = 12;
        private const int Dh_COLUMN = 13;
        private const int DH_COLUMN = 14;
        /// <summary>
        /// Hidden data column holding the text "true" or "false", read by cell painting to blank
        /// reference cells of Pantone rows.
        /// </summary>
        private const int IS_PANTONE_COLUMN = 15;

        /// <summary>
        /// Leaves m_viewType at Normal, so every Normal-view column rule in updateColumnVisibility
        /// applies.
        /// </summary>
        public GraysTablePanel()
        {
            init();
        }

        /// <summary>
        /// init runs updateColumnVisibility while m_viewType is still Normal, so the type-specific
        /// branches below repeat the layout work once the type is known.
        /// </summary>
        public GraysTablePanel(ViewType type)
        {
            init();
            m_viewType = type;

            // Dashboard drops the header labels entirely and moves the grid up to the panel's top,
            // filling the panel's height.
            if (type == ViewType.Dashboard)
            {
                patchHeaderLabel.Hide();
                meaHeaderLabel.Hide();
                refHeaderLabel.Hide();
                deltaHeaderLabel.Hide();

                dataGridView1.Location = new Point(0, 0);
                dataGridView1.Height = Height;

                // With the Dashboard type set, the ref, mea and component delta columns are
                // hidden.
                updateColumnVisibility();
            }
            else if (type == ViewType.Report)
            {
                this.AutoScroll = false;

                // Report view renders at a 28 point font for a large printed table.
                this.Font = new Font(dataGridView1.Font.FontFamily, 28);
                // The cells take the panel's type, as the framework's grid does when its font changes
                // (Mono's keeps its cell styles' own font).
                dataGridView1.DefaultCellStyle.Font = dataGridView1.ColumnHeadersDefaultCellStyle.Font = this.Font;
                // Header labels are 60 px tall and the grid starts directly under them.
                patchHeaderLabel.Height = refHeaderLabel.Height = meaHeaderLabel.Height = deltaHeaderLabel.Height = 60;
                dataGridView1.Top = patchHeaderLabel.Bottom;
                // The layout docks the grid below the panel's top padding: the padding follows the labels.
                Padding = new Padding(0, patchHeaderLabel.Bottom, 0, 0);
                // The grid takes the panel height left below the labels.
                dataGridView1.Height = Bottom - dataGridView1.Top;
                dataGridView1.RowTemplate.Height = dataGridView1.ColumnHeadersHeight = 54;
                // Index 8 is the ∆E graph column; its 80 px is tripled by the loop below to 240
                // px.
                dataGridView1.Columns[8].Width = 80;
                
                // Only fixed-width columns (mode None) are tripled; the Fill name column, the
                // header-sized patch column and the last column, whose mode is not set to None,
                // keep their widths.
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
					if (dataGridView1.Columns[i].AutoSizeMode == DataGridViewAutoSizeColumnMode.None)
					{
						dataGridView1.Columns[i].Width *= 3;
					}	
                }

                // Mono fits a header-sized column to its empty heading as the grid widens, fills the
                // Name column with the rest and keeps that fill once the column is set back: the
                // report keeps the patch column's width.
                dataGridView1.Columns[PATCH_COLUMN].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Here the scale shrinks the patch, ref and mea header labels to three quarters;
                // updateColumnVisibility applies a scale to column widths only outside Report
                // view.
                double scale = 0.75;
                
                // In Report view this sets the patch column to three times its base width (150 or
                // 300 px), sizes the grid to the panel width and anchors it right.
                updateColumnVisibility(scale);

                patchHeaderLabel.BackColor = dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
                patchHeaderLabel.ForeColor = dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
                // For example a 200 px label becomes 150 px; the cast truncates fractions.
                patchHeaderLabel.Width = (int)(scale * patchHeaderLabel.Width);
                
                // Labels are chained left to right, each starting at the previous one's Right, so
                // they must be set in this order.
                refHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                refHeaderLabel.Width = (int)(scale * refHeaderLabel.Width);
                refHeaderLabel.Left = patchHeaderLabel.Right;
                refHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;

                meaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                meaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                meaHeaderLabel.Width = (int)(scale * meaHeaderLabel.Width);
                meaHeaderLabel.Left = refHeaderLabel.Right;

                deltaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                deltaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                deltaHeaderLabel.Left = meaHeaderLabel.Right;
                // The delta label runs to the grid's right edge but is hidden in Report view,
                // since the component delta columns are not shown there.
                deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;
                deltaHeaderLabel.Hide();
            }
        }

        /// <summary>
        /// When true, cell painting leaves the reference Lab/LCh cells blank on rows whose hidden
        /// flag column reads "true".
        /// </summary>
        public bool PantoneColorsHidden { get; set; }

        /// <summary>
        /// InitializeComponent must run first because every control used afterwards is created
        /// there; the name width is captured last as the baseline for the ColumnWidthChanged
        /// difference.
        /// </summary>
        private void init()
        {
            InitializeComponent();
            updateColumnVisibility();
            // Copies the panel background's RGB with alpha forced to 255, so the grid's background
            // is always opaque.
            dataGridView1.BackgroundColor = Color.FromArgb(255, this.BackColor);
            dataGridView1.CellPainting += dataGridView1_CellPainting;
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            dataGridView1.ColumnWidthChanged += dataGridView1_ColumnWidthChanged;

            m_nameColumnWidth = dataGridView1.Columns[NAME_COLUMN].Width;
            deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;

            BackColorChanged += new EventHandler(GraysTablePanel_BackColorChanged);
        }

        /// <summary>
        /// The Name column fills the leftover width, so any grid resize changes it; the patch label
        /// grows by the same amount and the labels to its right shift with it. Example: name 100 →
        /// 130 px gives diff 30, the patch label widens 30 px, ref, mea and delta labels move 30 px
        /// right and the delta label is trimmed to end at the grid's right edge.
        /// </summary>
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Index == NAME_COLUMN)
            {
                int diff = e.Column.Width - m_nameColumnWidth;
                // Stores the new width so the next event measures its change from here.
                m_nameColumnWidth = dataGridView1.Columns[NAME_COLUMN].Width;

                patchHeaderLabel.Width += diff;
                refHeaderLabel.Left = patchHeaderLabel.Right;
                meaHeaderLabel.Left = refHeaderLabel.Right;
                deltaHeaderLabel.Left = meaHeaderLabel.Right;
                deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;
            }
            
        }

        private void GraysTablePanel_BackColorChanged(object sender, EventArgs e)
        {
            dataGridView1.BackgroundColor = Color.FromArgb(255, this.BackColor);
        }

        /// <summary>
        /// Returns the first selected row's index, or -1 when nothing is selected.
        /// </summary>
        public int SelectedRow
        {
            get
            {
                if (dataGridView1.SelectedRows.Count > 0)
                    return dataGridView1.SelectedRows[0].Index;
                else
                    return -1;
            }
            // Programmatic selection sets m_isLoading so the grid's selection event is not
            // forwarded; a value outside the rows is ignored and the current selection stays.
            set
            {
                m_isLoading = true;
                if (value >= 0 && value < dataGridView1.RowCount)
                    dataGridView1.Rows[value].Selected = true;
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Converts between color bar patch index and grid row through the patch number text, since
        /// rows hold only BAL patches and row index differs from patch index.
        /// </summary>
        public int SelectedPatchIndex
        {
            get
            {
                if (dataGridView1.SelectedRows.Count > 0)
                    return findPatchIndexFromRow(dataGridView1.SelectedRows[0].Index);
                else
                    return -1;
            }
            // A patch index with no row gives -1 from findRowFromPatchIndex, so nothing is
            // selected.
            set
            {
                m_isLoading = true;
                int row = findRowFromPatchIndex(value);
                if (row >= 0 && row < dataGridView1.RowCount)
                {
                    dataGridView1.Rows[row].Selected = true;
                }
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Raised only for selection changes not caused by the SelectedRow or SelectedPatchIndex
        /// setters.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Skips forwarding while a setter is changing the selection.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            if (SelectionChanged != null)
                SelectionChanged.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The header row (index -1) keeps default painting, as do columns not listed in the
        /// switch, because e.Handled stays false for them.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.RowIndex < dataGridView1.RowCount))
                return;

            switch (e.ColumnIndex)
            {
                case SPLIT_COLUMN:
                    SolidsTablePanel.DrawSplitPatchCell(e);
                    break;
                case REF_LAB_COLUMN:
                case REF_LCH_COLUMN:
                    //if the Pantone colors are hidden, the reference cells of Pantone rows stay blank
                    if (PantoneColorsHidden && (string)dataGridView1[IS_PANTONE_COLUMN, e.RowIndex].Value == "true")
                    {
                        // Painting only the background, then marking the cell handled, leaves it
                        // without text.
                        e.PaintBackground(e.ClipBounds, true);
                        e.Handled = true;
                    }
                    else
                    {
                        SolidsTablePanel.DrawMultivalueCell(e);
                    }
                    break;
                case MEA_LAB_COLUMN:
                case MEA_LCH_COLUMN:
                    SolidsTablePanel.DrawMultivalueCell(e);
                    break;
                // The ∆E cell holds a two-element array that the graph painter draws; the view
                // type is passed along with it.
                case DE_COLUMN:
                    SolidsTablePanel.DrawDeltaEGraphCell(m_viewType,e);
                    break;
            }
        }

        /// <summary>
        /// Adds nothing when the index is out of range or no tolerance is found, so a BAL patch can
        /// end up without a row. Cell values have mixed types: the split column holds Color[2], the
        /// ∆E column holds double[2] and the others hold strings; the cast code in the load methods
        /// and CalcStatus relies on these types.
        /// </summary>
        private void addRowFromPatch(PelvaNix.Job job, int patchIndex)
        {
            if (patchIndex < 0 || !(patchIndex < job.ColorBar.PatchCount))
                return;

            PelvaNix.Patch patch = job.ColorBar.Patches[patchIndex];

            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, patch);

            if (tol == null)
                return;

            //Ref Lab
            double refL = Math.Round(tol.Lab.L,2);
            double refA = Math.Round(tol.Lab.a,2);
            double refB = Math.Round(tol.Lab.b,2);

            //Ref Lch
            double refHue = 0;
            double refC = 0;
            // The LCh text uses L, then element 3 and element 4 of the LabToLabCh result, taken as
            // hue and chroma.
            double[] refLabCh = Zalterix.Object.ColorLib.LabToLabCh(refL, refA, refB);
            refHue = Math.Round(refLabCh[3],2);
            refC = Math.Round(refLabCh[4],2);

            //DeltaE
            double deltaE = Math.Round(tol.DeltaE,2);

            // One slot per grid column; measured and delta cells start blank until a scan is
            // loaded.
            object[] rowData = new object[dataGridView1.ColumnCount];
            // Stored 1-based as text: patch index 4 becomes "5", which findPatchIndexFromRow turns
            // back into 4.
            rowData[PATCH_COLUMN] = (patchIndex + 1).ToString(); //patch number
            rowData[NAME_COLUMN] = patch.Label; //name
            rowData[IS_PANTONE_COLUMN] = ((string.IsNullOrEmpty(tol.PantoneLiveColorID)) ? "false" : "true"); //is pantone 
            // Element 0 is the reference color from the patch RGB; element 1 is a white
            // placeholder later replaced by the measured color.
            rowData[SPLIT_COLUMN] = new Color[] { Color.FromArgb(patch.RGB[0], patch.RGB[1], patch.RGB[2]), Color.White }; //split color
            rowData[3] = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB); //ref lab
            rowData[4] = string.Format("{0:F2} {1:F2} {2:F2}", refL, refHue, refC); //ref lch			
            rowData[5] = ""; //mea lab
            rowData[6] = ""; //mea lch
            rowData[DL_COLUMN] = ""; //delta L
            rowData[DA_COLUMN] = ""; //delta a
            rowData[DB_COLUMN] = ""; //delta b
            rowData[DC_COLUMN] = ""; //delta C
            rowData[Dh_COLUMN] = ""; //delta h
            rowData[DH_COLUMN] = ""; //delta H
            // Element 0 is the measured ∆E (0 until a scan loads), element 1 the tolerance;
            // CalcStatus compares the two.
            rowData[DE_COLUMN] = new double[] { 0, deltaE }; //deltaE
            rowData[MAX_DE_COLUMN] = string.Format("{0:F2}", deltaE); //max deltaE
            dataGridView1.Rows.Add(rowData);
        }

        /// <summary>
        /// Reads m_job, m_InLab and m_viewType, so it is rerun from the constructor, InitFromJob
        /// and the ShowLCH setter. Lab mode shows the ref/mea Lab columns with ∆L, ∆a, ∆b; LCh mode
        /// swaps in the LCh columns with ∆L and the ∆C, ∆h, ∆H columns. When the job disallows gray
        /// balance ∆E, every measurement column is hidden.
        /// </summary>
        private void updateColumnVisibility(double scale = 1)
        {
            // With no job yet, ∆E columns are allowed.
            bool greyDeltaEAllowed = m_job != null ? m_job.AllowGrayBalanceDE : true;

            // Vision jobs get a 100 px patch column, others 50 px.
            int iWidth = m_job != null && m_job.IsVisionJob ? 100 : 50;

            dataGridView1.Columns[PATCH_COLUMN].Width = m_viewType == ViewType.Report ? 3 * iWidth : iWidth;
            dataGridView1.Columns[REF_LAB_COLUMN].Visible = greyDeltaEAllowed && m_InLab && !(m_viewType == ViewType.Dashboard);
            dataGridView1.Columns[MEA_LAB_COLUMN].Visible = greyDeltaEAllowed && m_InLab && !(m_viewType == ViewType.Dashboard);
            dataGridView1.Columns[REF_LCH_COLUMN].Visible = greyDeltaEAllowed && !m_InLab && !(m_viewType == ViewType.Dashboard);
            dataGridView1.Columns[MEA_LCH_COLUMN].Visible = greyDeltaEAllowed && !m_InLab && !(m_viewType == ViewType.Dashboard);
            dataGridView1.Columns[MAX_DE_COLUMN].Visible = greyDeltaEAllowed && (m_viewType != ViewType.Report);
            dataGridView1.Columns[DE_COLUMN].Visible = greyDeltaEAllowed;
            dataGridView1.Columns[DE_COLUMN].HeaderText = m_viewType == ViewType.Report ? "∆E/Max" : "∆E";
            dataGridView1.Columns[DL_COLUMN].Visible = greyDeltaEAllowed && (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report);
            dataGridView1.Columns[DA_COLUMN].Visible = greyDeltaEAllowed && m_InLab && (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report);
            dataGridView1.Columns[DB_COLUMN].Visible = greyDeltaEAllowed && m_InLab && (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report);
            dataGridView1.Columns[DC_COLUMN].Visible = greyDeltaEAllowed && !m_InLab && (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report);
            dataGridView1.Columns[Dh_COLUMN].Visible = greyDeltaEAllowed && !m_InLab && (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report);
            dataGridView1.Columns[DH_COLUMN].Visible = greyDeltaEAllowed && !m_InLab && (m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report);

            if (m_viewType == ViewType.Report)
            {
                // The report grid matches the panel width and grows with it through the right
                // anchor.
                dataGridView1.Width = this.Width;
                dataGridView1.Anchor |= AnchorStyles.Right;
            }
            else
            {
                // The 120 px is reserved for the Fill name column, which the sum skips. Example:
                // scale 1 and visible fixed columns of 50, 40 and 100 px give 120 + 190 + 2 = 312
                // px of grid width.
                int idealWidth = 120;
                int sumWidth = idealWidth;

                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    // Widths are multiplied in place, so the default scale of 1 leaves them as
                    // they are; hidden columns are scaled too.
                    dataGridView1.Columns[i].Width = (int)(scale * dataGridView1.Columns[i].Width);

                    if (dataGridView1.Columns[i].Visible && dataGridView1.Columns[i].AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                        sumWidth += dataGridView1.Columns[i].Width;
                }

                dataGridView1.Width = sumWidth + 2;
            }
            // The layout above can change the name column's width, so the baseline for
            // ColumnWidthChanged is refreshed.
            m_nameColumnWidth = dataGridView1.Columns[NAME_COLUMN].Width;
        }

        /// <summary>
        /// Must run before LoadFromScan, which only updates existing rows, and before CalcStatus,
        /// which reads m_job when a measured row passes. Clears all rows first, so repeated calls
        /// rebuild the table.
        /// </summary>
        public void InitFromJob(PelvaNix.Job job)
        {
            m_job = job;
            dataGridView1.RowCount = 0;

            if (!(m_viewType == ViewType.Report))
            {
                // The header names the job's ∆E formula, e.g. "∆E " followed by the formula's
                // ToString text; Report view keeps "∆E/Max".
                string deltaEString = "∆E " + job.G7DeltaEFormula.ToString();
                dataGridView1.Columns[DE_COLUMN].HeaderText = deltaEString;
            }
            
            updateColumnVisibility();

            // A header label shows only if at least one column of its group is visible.
            bool refVisibility = dataGridView1.Columns[REF_LAB_COLUMN].Visible || dataGridView1.Columns[REF_LCH_COLUMN].Visible;
            bool meaVisibility = dataGridView1.Columns[MEA_LAB_COLUMN].Visible || dataGridView1.Columns[MEA_LCH_COLUMN].Visible;

            refHeaderLabel.Visible = refVisibility;
            meaHeaderLabel.Visible = meaVisibility;

            // The patch label covers the patch, name and split columns plus the offset between the
            // grid's left edge and the label's.
            patchHeaderLabel.Width = dataGridView1.Columns[PATCH_COLUMN].Width + dataGridView1.Columns[NAME_COLUMN].Width
                                   + dataGridView1.Columns[SPLIT_COLUMN].Width + dataGridView1.Left - patchHeaderLabel.Left;
            if (refVisibility & meaVisibility)
            {
                refHeaderLabel.Left = patchHeaderLabel.Right;
                refHeaderLabel.Width = dataGridView1.Columns[REF_LAB_COLUMN].Width;
                meaHeaderLabel.Left = refHeaderLabel.Right;
                meaHeaderLabel.Width = dataGridView1.Columns[MEA_LAB_COLUMN].Width;
                deltaHeaderLabel.Left = meaHeaderLabel.Right;
            }
            else
            {
                // Without both groups the delta label starts 1 px to the right of the patch label.
                deltaHeaderLabel.Left = patchHeaderLabel.Right + 1;
            }
            deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;
                
            for (int i = 0; i < job.ColorBar.PatchCount; i++)
            {
                if (job.ColorBar.Patches[i].PatchType == PelvaNix.PatchType.BAL)
                {
                    addRowFromPatch(job, i);
                }
            }

            // Fits the grid to its rows: for example a 40 px header and 5 rows of 32 px give 40 +
            // 160 + 2 = 202 px.
            dataGridView1.Height = dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * dataGridView1.RowTemplate.Height + 2;
        }

        /// <summary>
        /// Linear scan over the rows; returns -1 when no row carries that patch number.
        /// </summary>
        private int findRowFromPatchIndex(int patchIndex)
        {
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (findPatchIndexFromRow(i) == patchIndex)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 when the patch cell text is not an integer, including a null value.
        /// </summary>
        private int findPatchIndexFromRow(int rowIndex)
        {
            //rows have same order but patchtypes were filtered
            string name = (string)dataGridView1[PATCH_COLUMN, rowIndex].Value;

            int patchIndex = 0;
            if (int.TryParse(name, out patchIndex))
                return patchIndex - 1;
            else
                return -1;
        }

        private int findInkIndexFromRow(int rowIndex)
        {
            return findPatchIndexFromRow(rowIndex);
        }

        /// <summary>
        /// Returns without changing the row if the row, scan or patch index is out of range or no
        /// tolerance exists. Reference cells are rewritten in both branches; the measured branch
        /// runs only when the scan covers the patch and it isn't empty, otherwise measured cells
        /// are blanked and the measured ∆E reset to 0.
        /// </summary>
        private void loadRowFromScannedPatch(PelvaNix.Job job, int scanIndex, int rowIndex)
        {
            if(rowIndex < 0 || !(rowIndex < dataGridView1.RowCount))
                return;

            if (scanIndex < 0 || !(scanIndex < job.ScanCount))
                return;

            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || !(patchIndex < job.ColorBar.PatchCount))
                return;


            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, job.ColorBar.Patches[patchIndex]);

            if (tol == null)
                return;

            //Ref Lab
            double refL = Math.Round(tol.Lab.L, 2);
            double refA = Math.Round(tol.Lab.a, 2);
            double refB = Math.Round(tol.Lab.b, 2);

            //Ref Lch
            double refHue, refC;
            double[] refLabCh = Zalterix.Object.ColorLib.LabToLabCh(refL, refA, refB);
            refHue = Math.Round(refLabCh[3], 2);
            refC = Math.Round(refLabCh[4], 2);

            double deltaE = Math.Round(tol.DeltaE, 2);

            //Mea Lab
            double meaL, meaA, meaB;

            //Mea Lch
            double meaHue, meaC;

            double[] meaLCh;
            double[] deltaLabChH;

            if (patchIndex < job.Scans[scanIndex].PatchCount && !job.Scans[scanIndex].isEmptyPatch(patchIndex))
            {
                PelvaNix.Ref31 mea = (PelvaNix.Ref31)job.Scans[scanIndex].Ref31s[patchIndex];
                // Measured Lab is computed from the scan's Ref31 values under the job's illuminant
                // and observer, then rounded to two decimals before any further use.
                Zalterix.ColorLibrary.Lab scanLab = PelvaNix.ColorLib.Ref31ToLab(mea.Values, job.Illuminant, job.Observer);

                meaL = Math.Round(scanLab.L, 2);
                meaA = Math.Round(scanLab.a, 2);
                meaB = Math.Round(scanLab.b, 2);
                meaLCh = Zalterix.Object.ColorLib.LabToLabCh(meaL, meaA, meaB);
                meaHue = Math.Round(meaLCh[3], 2);
                meaC = Math.Round(meaLCh[4], 2);

                deltaLabChH = Zalterix.Object.ColorLib.CalcDeltaLabChH(refLabCh, meaLCh);
                
                //deltaE
                double[] meaLab =  { meaL, meaA, meaB };
                double[] refLab =  { refL, refA, refB };
                // ∆E comes from the rounded reference and measured Lab with the job's formula and
                // LCh factors, then is rounded to two decimals.
                double deltaEnew = Math.Round(PelvaNix.ColorLib.DeltaE(refLab, meaLab, job.G7DeltaEFormula, job.G7DeltaEFormulaLCHFactors),2);

                //update split color
                Color[] patchSplitColor = (Color[]) dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                // Only the measured half of the split cell changes; element 0 keeps the reference
                // color.
                patchSplitColor[MEA_SPLIT_INDEX] = PelvaNix.ColorLib.LabToColor(scanLab);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = patchSplitColor;

                dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
                dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refHue, refC);
                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", meaL, meaA, meaB);
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", meaL, meaHue, meaC);

                double[] aDeltaE = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                aDeltaE[0] = deltaEnew;
                dataGridView1[DE_COLUMN, rowIndex].Value = aDeltaE;

                // Elements 0 to 4 of the CalcDeltaLabChH result each get a sign from the reference
                // and measured values passed beside them; element 5 is written unsigned.
                dataGridView1[DL_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[0], refL, meaL);
                dataGridView1[DA_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[1], refA, meaA);
                dataGridView1[DB_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[2], refB, meaB);
                dataGridView1[DC_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[3], refHue, meaHue);
                dataGridView1[Dh_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[4], refC, meaC);
                dataGridView1[DH_COLUMN, rowIndex].Value = deltaLabChH[5].ToString("F2");
            }
            else
            {
                //update split color
                Color[] patchSplitColor = (Color[]) dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                patchSplitColor[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = patchSplitColor;


                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = "";
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = "";
                dataGridView1[DL_COLUMN, rowIndex].Value = "";
                dataGridView1[DA_COLUMN, rowIndex].Value = "";
                dataGridView1[DB_COLUMN, rowIndex].Value = "";
                dataGridView1[DC_COLUMN, rowIndex].Value = "";
                dataGridView1[Dh_COLUMN, rowIndex].Value = "";
                dataGridView1[DH_COLUMN, rowIndex].Value = "";

                dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
                dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refHue, refC);

                double[] aDeltaE = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                // The tolerance in element 1 is kept; only the measured ∆E is reset.
                aDeltaE[0] = 0; // clear
                dataGridView1[DE_COLUMN, rowIndex].Value = aDeltaE;
            }
        }

        /// <summary>
        /// The sign comes only from comparing refVal and meaVal, not from val. Example: ref 50.00,
        /// mea 52.30, val 2.3 gives "+2.30"; swapping ref and mea gives "-2.30"; equal values give
        /// "2.30".
        /// </summary>
        private string AddPlusMinus(double val, double refVal, double meaVal)
        {
            if (refVal - meaVal > 0) return "-" + string.Format("{0:F2}", val);
            else if (refVal - meaVal < 0) return "+" + string.Format("{0:F2}", val);
            else return string.Format("{0:F2}", val);
        }

        /// <summary>
        /// When averageProdScans is true, scanIndex is ignored and each row averages over newJob's
        /// production scan indexes instead. Refresh repaints the custom-drawn cells with the new
        /// values.
        /// </summary>
        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex, bool averageProdScans = false)
        {
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (averageProdScans)
                    loadRowFromAverageProdScannedPatch(job, newJob, i);
                else
                    loadRowFromScannedPatch(job, scanIndex, i);
            }
            Refresh();
        }

        /// <summary>
        /// Sums the rounded L, a, b and rounded ∆E of each production scan that holds the patch,
        /// then divides by the count. Example: L of 50.00 and 51.00 averages to 50.50; ∆E of 1.20
        /// and 1.80 averages to 1.50. The averaged ∆E is the mean of per-scan values, not a ∆E of
        /// the mean Lab.
        /// </summary>
        private void loadRowFromAverageProdScannedPatch(PelvaNix.Job job, Zalterix.Object.Job newJob, int rowIndex)
        {
            // The returned indexes are used directly into job.Scans.
            int[] indArr = newJob.GetProductionScanIndexes();

            if (rowIndex < 0 || !(rowIndex < dataGridView1.RowCount))
                return;

            if (indArr.Length < 0)
                return;

            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || !(patchIndex < job.ColorBar.PatchCount))
                return;


            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, job.ColorBar.Patches[patchIndex]);

            if (tol == null)
                return;

            //Ref Lab
            double refL = Math.Round(tol.Lab.L, 2);
            double refA = Math.Round(tol.Lab.a, 2);
            double refB = Math.Round(tol.Lab.b, 2);

            //Ref Lch
            double refHue, refC;
            double[] refLabCh = Zalterix.Object.ColorLib.LabToLabCh(refL, refA, refB);
            refHue = Math.Round(refLabCh[3], 2);
            refC = Math.Round(refLabCh[4], 2);

            double deltaE = Math.Round(tol.DeltaE, 2);

            double iAvMeaL = 0;
            double iAvMeaA = 0;
            double iAvMeaB = 0;
            
            double iAvDeltaE = 0;
            double iPatchCount = 0;
            Zalterix.ColorLibrary.DeltaEFormulaType deltaType = job.G7DeltaEFormula;
            double[] lchFactors = job.G7DeltaEFormulaLCHFactors;
            bool bFoundInvalidPatch = false;
            foreach (int iScanIndex in indArr)
            {
                if (patchIndex < job.Scans[iScanIndex].PatchCount && !job.Scans[iScanIndex].isEmptyPatch(patchIndex))
                {
                    PelvaNix.Ref31 mea = (PelvaNix.Ref31)job.Scans[iScanIndex].Ref31s[patchIndex];
                    Zalterix.ColorLibrary.Lab scanLab = PelvaNix.ColorLib.Ref31ToLab(mea.Values, job.Illuminant, job.Observer);

                    double meaL = Math.Round(scanLab.L, 2);
                    iAvMeaL += meaL;

                    double meaA = Math.Round(scanLab.a, 2);
                    iAvMeaA += meaA;

                    double meaB = Math.Round(scanLab.b, 2);
                    iAvMeaB += meaB;
                    
                    //deltaE
                    double deltaEnew;
                    double[] meaLab = { meaL, meaA, meaB };
                    // Each per-scan ∆E uses the job's formula and LCh factors against the
                    // reference LabCh array.
                    deltaEnew = Zalterix.Object.ColorLib.DeltaE(refLabCh, meaLab, deltaType, lchFactors);
                    iAvDeltaE += Math.Round(deltaEnew, 2);

                    iPatchCount++;
                }
                else
                    bFoundInvalidPatch = true;
            }

            // With no production scans the loop never runs, so neither this branch nor the
            // clearing branch below fires and the row keeps its previous values.
            if (iPatchCount > 0)
            {
                double fAvMeaL = iAvMeaL / iPatchCount;
                double fAvMeaA = iAvMeaA / iPatchCount;
                double fAvMeaB = iAvMeaB / iPatchCount;
                double fAvDeltaE = iAvDeltaE / iPatchCount;

                double[] meaLCh;
                double[] deltaLabChH;
                double meaHue, meaC;

                //Mea Lch
                meaLCh = Zalterix.Object.ColorLib.LabToLabCh(fAvMeaL, fAvMeaA, fAvMeaB);
                meaHue = Math.Round(meaLCh[3], 2);
                meaC = Math.Round(meaLCh[4], 2);

                deltaLabChH = Zalterix.Object.ColorLib.CalcDeltaLabChH(refLabCh, meaLCh);

                //update split color
                Color[] patchSplitColor = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                patchSplitColor[MEA_SPLIT_INDEX] = PelvaNix.ColorLib.LabToColor(new double[]{fAvMeaL, fAvMeaA, fAvMeaB}); //average measurement
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = patchSplitColor;
                dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
                dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refHue, refC);
                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", fAvMeaL, fAvMeaA, fAvMeaB);
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", fAvMeaL, meaHue, meaC);

                double[] aDeltaE = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                aDeltaE[0] = fAvDeltaE;
                dataGridView1[DE_COLUMN, rowIndex].Value = aDeltaE;

                dataGridView1[DL_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[0], refL, fAvMeaL);
                dataGridView1[DA_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[1], refA, fAvMeaA);
                dataGridView1[DB_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[2], refB, fAvMeaB);
                dataGridView1[DC_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[3], refHue, meaHue);
                dataGridView1[Dh_COLUMN, rowIndex].Value = AddPlusMinus(deltaLabChH[4], refC, meaC);
                dataGridView1[DH_COLUMN, rowIndex].Value = deltaLabChH[5].ToString("F2");
            }

            // If no production scan has the patch, the row goes back to blank measured cells, a
            // white measured half and a ∆E of 0.
            if (bFoundInvalidPatch && iPatchCount == 0)
            {
                //update split color
                Color[] patchSplitColor = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                // Clearing mirrors the empty-patch branch of loadRowFromScannedPatch.
                patchSplitColor[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = patchSplitColor;

                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = "";
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = "";
                dataGridView1[DL_COLUMN, rowIndex].Value = "";
                dataGridView1[DA_COLUMN, rowIndex].Value = "";
                dataGridView1[DB_COLUMN, rowIndex].Value = "";
                dataGridView1[DC_COLUMN, rowIndex].Value = "";
                dataGridView1[Dh_COLUMN, rowIndex].Value = "";
                dataGridView1[DH_COLUMN, rowIndex].Value = "";

                dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
                dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refHue, refC);

                double[] aDeltaE = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                aDeltaE[0] = 0; // clear
                dataGridView1[DE_COLUMN, rowIndex].Value = aDeltaE;
            }
        }

        /// <summary>
        /// Rows whose patch index appears in ignorePatches with the DeltaE metric are skipped, as
        /// are rows with empty measured Lab text; that cell is filled in both Lab and LCh modes.
        /// The first row over tolerance returns fail at once. Example of the warning test:
        /// threshold 80 and tolerance 3.00 warn when ∆E exceeds 2.40. Any warning gives warning,
        /// else any pass gives pass, else none.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            if (dataGridView1.RowCount == 0)
                return TriStatus.none;

            int iWarnCount = 0;
            int iPassCount = 0;

            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                int patchIndex = findPatchIndexFromRow(i);
                if(ignorePatches.FindIndex(p => p.Index == patchIndex && p.Metric == PatchAlertMetricType.DeltaE) != -1)
                {
                    continue;
                }

                string meaLabText = (string)dataGridView1[MEA_LAB_COLUMN, i].Value;
                if (meaLabText.Length > 0)
                {
                    double[] deltaE = (double[])dataGridView1[DE_COLUMN, i].Value;
                    if (deltaE[0] > deltaE[1])
                        return TriStatus.fail;
                    else
                    {
                        iPassCount++;
                        if (m_job.EnableWarningThreshold)
                        {
                            if (deltaE[0] > m_job.SpecWarningThreshold / 100d * deltaE[1])
                                iWarnCount++;
                        }
                    }
                }
            }
            if (iWarnCount > 0)
                return TriStatus.warning;
            else if (iPassCount > 0)
                return TriStatus.pass;
            return TriStatus.none;
        }

        /// <summary>
        /// Toggles between Lab and LCh columns.
        /// </summary>
        public void btnLabToLch_Click(object sender, EventArgs e)
        {
            ShowLCH = !ShowLCH;
        }

        /// <summary>
        /// Setting reruns updateColumnVisibility; the header labels are placed again only by
        /// InitFromJob.
        /// </summary>
        public bool ShowLCH
        {
            get
            {
                return !m_InLab;
            }
            set
            {
                m_InLab = !value;
                updateColumnVisibility();
            }
        }


        /// <summary>
        /// Sums the area above the grid, the header and all rows; example: grid top 30, header 40,
        /// 5 rows of 32 give 230 px, without the 2 px InitFromJob adds to the grid height.
        /// </summary>
        public int FilledHeight //height of the data inside the control, not all the control's height
        {
            get
            {
                int captionHeight = dataGridView1.Top - 0;
                int height = captionHeight + dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * dataGridView1.RowTemplate.Height;
                return height;
            }
        }

        /// <summary>
        /// Element positions in the split cell's Color[2]: 0 is the reference color, 1 the measured
        /// color.
        /// </summary>
        static int REF_SPLIT_INDEX = 0;
        static int MEA_SPLIT_INDEX = 1;


        /// <summary>
        /// True shows Lab columns, false LCh columns.
        /// </summary>
        bool m_InLab = true;
        ViewType m_viewType = ViewType.Normal;

        /// <summary>
        /// Last name column width seen, so ColumnWidthChanged can shift the header labels by the
        /// change.
        /// </summary>
        int m_nameColumnWidth = 100;

        /// <summary>
        /// Set only while a selection setter runs, so its selection change is not forwarded.
        /// </summary>
        bool m_isLoading = false;

        /// <summary>
        /// Null until InitFromJob; updateColumnVisibility treats null as ∆E allowed and not a
        /// vision job.
        /// </summary>
        private PelvaNix.Job m_job;
    }


}
