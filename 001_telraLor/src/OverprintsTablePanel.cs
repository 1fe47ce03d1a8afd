/*
 * Shows the overprint patches of a job's color bar in a grid. Each row holds the patch's reference
 * color, its measured color, ∆E against its tolerance and its trap percentage, and labels above
 * the grid group the columns. InitFromJob stores the job, sets column visibility and calls
 * LoadPatches, which builds rows with reference values and empty measured fields. LoadFromScan
 * then fills the measured fields of every row, either from one scan or from the average of the
 * production scans. Some cells hold arrays (two colors, a ∆E pair, a trap triple) that the custom
 * painters draw and that the load methods and CalcStatus update or read in place. CalcStatus rolls
 * the rows up into a fail, warning, pass or none result, and selection changes made by code do not
 * raise the public SelectionChanged event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using PelvaNix;

namespace telraLor
{


    public class OverprintsTablePanel : UserControl
    {
        /// <summary>
        /// Indexes into dataGridView1.Columns, matching the order in which InitializeComponent adds
        /// the columns; reordering the columns there without changing these constants would send
        /// every value and painter to the wrong column.
        /// </summary>
        private const int SIDE_COLUMN = 0;
        private const int PATCH_COLUMN = 1;
        private const int NAME_COLUMN = 2;
        private const int SPLIT_COLUMN = 3;
        private const int REF_LAB_COLUMN = 4;
        private const int REF_LCH_COLUMN = 5;
        private const int MEA_LAB_COLUMN = 6;
        private const int MEA_LCH_COLUMN = 7;
        private const int MAX_DE_COLUMN = 8;
        private const int DE_COLUMN = 9;
        private const int DL_COLUMN = 10;
        private const int DA_COLUMN = 11;
        private const int DB_COLUMN = 12;
        private const int DC_COLUMN = 13;
        private const int Dh_COLUMN = 14;
        private const int DH_COLUMN = 15;
        private const int MIN_TRAP_COLUMN = 16;
        private const int MAX_TRAP_COLUMN = 17;
        private const int TRAP_COLUMN = 18;

        /// <summary>
        /// Holds "true" or "false" as strings, set from whether the tolerance has a PantoneLive
        /// color ID; the cell painter compares against "true" to blank the reference columns.
        /// </summary>
        private const int IS_PANTONE_COLUMN = 19;
        /// <summary>
        /// Positions within the two-element Color array stored in the split cell: reference color
        /// first, measured color second.
        /// </summary>
        private static int REF_SPLIT_INDEX = 0;
        private static int MEA_SPLIT_INDEX = 1;

        /// <summary>
        /// Null until InitFromJob or LoadFromScan sets it; while null, updateColumnVisibility
        /// treats ∆E and trap as allowed and hides the side column, and CalcStatus returns none.
        /// </summary>
        private PelvaNix.Job m_job;
        /// <summary>
        /// Passed back to LoadFromScan when LoadPatches restores a loaded scan; the averaging path
        /// takes its production scan indexes from it.
        /// </summary>
        private Zalterix.Object.Job m_newJob;

        /// <summary>
        /// Raised only for selection changes that happen while m_isLoading is false, so selecting a
        /// row through SelectedRow or SelectedPatchIndex does not raise it.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Read by the cell painter each time a reference cell is drawn; setting it does not
        /// repaint the grid by itself.
        /// </summary>
        public bool PantoneColorsHidden
        {
            get; set;
        }

        /// <summary>
        /// Bottom edge of the filled part of the table, for placing controls that follow it.
        /// </summary>
        public int FilledHeight
        {
            get
            {
                // Sums the grid's top, the header height and one template height per row, e.g. top
                // 20, header 30 and 4 rows of 32 give 178; it assumes every row has the template
                // height.
                int resultHeight = dataGridView1.Top + dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * dataGridView1.RowTemplate.Height;
                return resultHeight;
            }
        }

        public OverprintsTablePanel()
        {
            init();
        }

        /// <summary>
        /// Dashboard drops the group labels and lets the grid fill the panel; Report enlarges
        /// fonts, labels, rows and fixed columns, then switches most columns to automatic sizing.
        /// </summary>
        public OverprintsTablePanel(ViewType type)
        { 
            init();
            // Set before updateColumnVisibility runs in either branch, because every visibility
            // rule reads it.
            m_viewType = type; 
            if (type == ViewType.Dashboard)
            {
                patchHeaderLabel.Hide();
                meaHeaderLabel.Hide();
                refHeaderLabel.Hide();
                deltaHeaderLabel.Hide();
                dataGridView1.Location = new Point(0, 0);
                dataGridView1.Height = Height;
                updateColumnVisibility();
            }
            else if (type == ViewType.Report)
            {
                AutoScroll = false;
                
                // Only the size changes to 28 points; the family stays the grid's designer font
                // family.
                var newFont = new Font(dataGridView1.Font.FontFamily, 28f);
                this.Font = newFont;
                // The cells take the panel's type, as the framework's grid does when its font changes
                // (Mono's keeps its cell styles' own font).
                dataGridView1.DefaultCellStyle.Font = dataGridView1.ColumnHeadersDefaultCellStyle.Font = newFont;
                // Label heights are fixed before the grid is placed, since both the grid's top and
                // the panel padding take patchHeaderLabel.Bottom.
                patchHeaderLabel.Height = 60;
                refHeaderLabel.Height = 60;
                meaHeaderLabel.Height = 60;
                deltaHeaderLabel.Height = 60; 

                dataGridView1.Top = patchHeaderLabel.Bottom;
                // The layout docks the grid below the panel's top padding: the padding follows the labels.
                Padding = new Padding(0, patchHeaderLabel.Bottom, 0, 0);
                dataGridView1.Height = Bottom - dataGridView1.Top;
                dataGridView1.RowTemplate.Height = 54;
                dataGridView1.ColumnHeadersHeight = 54;
                dataGridView1.Columns[DE_COLUMN].Width = 80;

                // Triples every column that is visible at this point and cannot be resized;
                // visibility here is still the designer's, since updateColumnVisibility runs only
                // after this loop.
                foreach (DataGridViewColumn c in dataGridView1.Columns)
                {
                    if (c.Visible && c.Resizable != DataGridViewTriState.True)
                        c.Width = c.Width * 3;
                }
                // Runs after the tripling, so the patch column ends with its explicit Report width
                // (three times 50 or 100) instead of a tripled designer width.
                updateColumnVisibility();
                // Columns listed here keep the widths set above; every other column is sized to
                // fit all its cells.
                var manualSized = new[] {
                    NAME_COLUMN, SPLIT_COLUMN, DE_COLUMN, TRAP_COLUMN,
                    REF_LAB_COLUMN, REF_LCH_COLUMN, MEA_LAB_COLUMN, MEA_LCH_COLUMN
                };
                foreach (DataGridViewColumn c in dataGridView1.Columns)
                    if (!manualSized.Contains(c.Index))
                        c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // The trap graph column fits its header but starts at the max-trap column's width.
                dataGridView1.Columns[TRAP_COLUMN].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                dataGridView1.Columns[TRAP_COLUMN].Width = dataGridView1.Columns[MAX_TRAP_COLUMN].Width;
                // The name column is also hidden in Report by updateColumnVisibility; its header
                // text is cleared as well.
                dataGridView1.Columns[NAME_COLUMN].HeaderText = "";

                // The group labels take the grid's header colors, so labels and column headers
                // share one background and text color.
                patchHeaderLabel.BackColor = dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
                patchHeaderLabel.ForeColor = dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
                refHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                refHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                meaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                meaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                deltaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                deltaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;

                // Only the patch, reference and measured labels remain above the grid in Report.
                deltaHeaderLabel.Hide();
            }
        }

        /// <summary>
        /// Shared setup for both constructors; InitializeComponent must come first because every
        /// later line uses controls it creates.
        /// </summary>
        void init()
        {
            InitializeComponent();

            // Copies the panel's back color with alpha forced to 255, so the grid background is
            // always opaque; the BackColorChanged handler repeats this whenever the panel color
            // changes.
            dataGridView1.BackgroundColor = Color.FromArgb(
                255, BackColor);

            dataGridView1.CellPainting += dataGridView1_CellPainting;
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged; ;

            // Stretches the delta label from its designer left edge to the grid's right edge;
            // adjustTopHeaders recomputes it once columns are sized.
            deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;

            this.BackColorChanged += OverprintsTablePanel_BackColorChanged;
        }

        /// <summary>
        /// Lines the four group labels up with the columns they cover, left to right: patch over
        /// side (when shown), patch, name and split; reference over the reference Lab column;
        /// measured over the measured Lab column; delta over everything from there to the grid's
        /// right edge. Call it after any change of column width or visibility.
        /// </summary>
        void adjustTopHeaders()
        {
            patchHeaderLabel.Left = dataGridView1.Left;
            patchHeaderLabel.Width = dataGridView1.Columns[PATCH_COLUMN].Width + dataGridView1.Columns[NAME_COLUMN].Width + dataGridView1.Columns[SPLIT_COLUMN].Width;
            if (dataGridView1.Columns[SIDE_COLUMN].Visible) patchHeaderLabel.Width += dataGridView1.Columns[SIDE_COLUMN].Width;

            refHeaderLabel.Left = patchHeaderLabel.Right;
            refHeaderLabel.Width = dataGridView1.Columns[REF_LAB_COLUMN].Width;

            meaHeaderLabel.Left = refHeaderLabel.Right;
            meaHeaderLabel.Width = dataGridView1.Columns[MEA_LAB_COLUMN].Width;

            deltaHeaderLabel.Left = meaHeaderLabel.Right;
            deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;
        }

        void OverprintsTablePanel_BackColorChanged(object sender, EventArgs e)
        {
            dataGridView1.BackgroundColor = Color.FromArgb(
                255, BackColor);
        }

        public int SelectedRow
        {
            get
            {
                // MultiSelect is off and selection is by full row, so at most one row is selected;
                // -1 means none.
                if (dataGridView1.SelectedRows.Count > 0)
                    return dataGridView1.SelectedRows[0].Index;
                else
                    return -1;
            }
            set
            {
                // m_isLoading brackets the change so dataGridView1_SelectionChanged does not
                // forward it; an out-of-range value selects nothing and keeps the current
                // selection.
                m_isLoading = true;

                if (value >= 0 && value < dataGridView1.RowCount)
                    dataGridView1.Rows[value].Selected = true;
                m_isLoading = false;
            }
        }

        // the indexes here equal the indexes into job.Patches
        public int SelectedPatchIndex
        {
            get
            {
                // Maps the selected row back to a patch index through the 1-based number shown in
                // the patch column.
                if (dataGridView1.SelectedRows.Count > 0)
                    return findPatchIndexFromRow(dataGridView1.SelectedRows[0].Index);
                else
                    return -1;
            }
            set
            {
                m_isLoading = true;

                // Finds the first row showing this patch; a -1 result fails the range check, so
                // nothing is selected.
                int rowIndex = findRowFromPatchIndex(value);
                if (rowIndex >= 0 && rowIndex < dataGridView1.RowCount)
                {
                    dataGridView1.Rows[rowIndex].Selected = true;
                }
                m_isLoading = false;
            }
        }

        void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Drops selection changes made by the SelectedRow and SelectedPatchIndex setters.
            if (m_isLoading) return;

            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Paints a trap cell from its double[3] value (actual, min, max): the rounded actual in
        /// red when outside min..max inclusive and green otherwise, then a bar filled to the actual
        /// percent of its width. Being static, it needs nothing but the event arguments.
        /// </summary>
        public static void DrawTrapPercentGraphCell(DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (row -1) and cells without a value keep the grid's default painting,
            // because Handled stays false.
            if (e.RowIndex < 0) return;
            if (e.Value == null) return;

            e.PaintBackground(e.ClipBounds, true);

            double[] val = (double[])e.Value;
            double trap = val[0];
            double low = val[1];
            double high = val[2];

            // Bounds are inclusive: with min 20 and max 40, a trap of 40 is green and 41 is red.
            Color col = (trap < low || trap > high) ? Color.Red : Color.Green;
            Brush brush = new SolidBrush(col);

            // The text area is sized for "100%" rather than for the actual text, so the bar starts
            // at the same x in every row.
            SizeF pctSize = e.Graphics.MeasureString("100%", e.CellStyle.Font);

            // Draw percent text.
            Rectangle pctRect = e.CellBounds;
            pctRect.Width = (int)Math.Ceiling(pctSize.Width);
            // The text box is at most one font line tall and centered vertically in the cell.
            pctRect.Height = Math.Min(pctRect.Height, e.CellStyle.Font.Height);
            pctRect.Y = pctRect.Y + (e.CellBounds.Height - pctRect.Height) / 2;
            // Drawn as a whole number without a percent sign, e.g. 37.6 shows as 38.
            string pctString = Math.Round(trap, 0).ToString("F0");
            e.Graphics.DrawString(pctString, e.CellStyle.Font, brush, pctRect);

            // The bar slot is one and a half times the "100%" width; it is drawn only when the
            // cell fits both text and bar, otherwise only the number appears.
            int barWidth = (int)(1.5 * pctSize.Width);

            if (e.CellBounds.Width >= barWidth + pctRect.Width)
            {
                // Draw bar graph.
                Rectangle rect = e.CellBounds;
                rect.X += pctRect.Width;
                rect.Width = barWidth;
                // Inflate(-4, -4) trims 4 pixels from every side, so a 60-pixel slot gives a
                // 52-pixel frame.
                rect.Inflate(-4, -4);

                Rectangle barRect = rect;
                int barMaxWidth = barRect.Width;
                // Fill length is trap/100 of the frame, capped at the full frame: 85% of 52 is
                // 44.2, truncated to 44 pixels; 120% fills all 52.
                int barActWidth = (int) Math.Min(barMaxWidth, (trap / 100.0) * barMaxWidth);
                barRect.Width = barActWidth;
                e.Graphics.FillRectangle(brush, barRect);
                e.Graphics.DrawRectangle(new Pen(Color.LightGray), rect);
            }
            // Stops the grid from painting the cell's own content over this drawing.
            e.Handled = true;
        }


        /// <summary>
        /// Routes custom painting by column; columns not named here use the grid's default
        /// painting.
        /// </summary>
        void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Skips header cells and any row index outside the grid.
            if (e.RowIndex < 0 || e.RowIndex >= dataGridView1.RowCount) return;

            if (e.ColumnIndex == SPLIT_COLUMN)
            {
                // The split cell's Color[2] value is drawn by the shared painter in
                // SolidsTablePanel.
                SolidsTablePanel.DrawSplitPatchCell(e);
            }
            else if (e.ColumnIndex == REF_LAB_COLUMN || e.ColumnIndex == REF_LCH_COLUMN)
            {
                // When Pantone colors are hidden, rows flagged "true" get only their background
                // painted, leaving both reference value cells blank; measured values still show.
                if (PantoneColorsHidden && (string)dataGridView1[IS_PANTONE_COLUMN, e.RowIndex].Value == "true")
                {
                    e.PaintBackground(e.ClipBounds, true);
                    e.Handled = true;
                }
                else
                {
                    SolidsTablePanel.DrawMultivalueCell(e);
                }
            }
            else if (e.ColumnIndex == MEA_LAB_COLUMN || e.ColumnIndex == MEA_LCH_COLUMN)
            {
                SolidsTablePanel.DrawMultivalueCell(e);
            }
            else if (e.ColumnIndex == DE_COLUMN)
            {
                // The ∆E cell holds double[2] (measured, maximum), and the view type is passed
                // along to the shared painter.
                SolidsTablePanel.DrawDeltaEGraphCell(m_viewType, e);
            }
            else if (e.ColumnIndex == TRAP_COLUMN)
            {
                DrawTrapPercentGraphCell(e);
            }
        }

        /// <summary>
        /// Appends one row for a color-bar patch with reference values filled in and measured
        /// fields empty. Nothing is added when the index is out of range or the job has no
        /// tolerance for the patch. Each row gets its own arrays, because the load methods later
        /// change them in place.
        /// </summary>
        void addRowFromPatch(PelvaNix.Job job, int patchIndex)
        {
            if (patchIndex < 0 || patchIndex >= job.ColorBar.PatchCount) return;

            PelvaNix.Patch patch = job.ColorBar.Patches[patchIndex];

            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, patch);
            if (tol == null) return;

            object[] o = new object[dataGridView1.ColumnCount];

            // The side image comes from JobUtils2 for this patch and view type; the side column is
            // visible only for vision jobs.
            o[0] = JobUtils2.GetSideImage(job, patchIndex, m_viewType);
            // The only link between row and patch: findPatchIndexFromRow parses this 1-based
            // number back.
            o[1] = (patchIndex + 1).ToString();
            // Report rows show the patch type name; other views show the patch label.
            o[2] = m_viewType == ViewType.Report ? patch.PatchType.ToString() : patch.Label;
            o[IS_PANTONE_COLUMN] = String.IsNullOrEmpty(tol.PantoneLiveColorID) ? "false" : "true";

            // The reference half of the split cell uses the patch's stored RGB; the measured half
            // stays white until a scan is loaded.
            Color ref_color = Color.FromArgb(patch.RGB[0], patch.RGB[1], patch.RGB[2]);
            Color mea_color = Color.White;

            o[3] = new Color[]{ref_color, mea_color};

            // Reference Lab is rounded to 2 decimals before the LCh conversion, so C and h derive
            // from exactly the values displayed.
            double rl = Math.Round(tol.Lab.L, 2);
            double ra = Math.Round(tol.Lab.a, 2);
            double rb = Math.Round(tol.Lab.b, 2);

            double rc, rh;
            {
                // Elements 3 and 4 of the returned array fill the C and h fields.
                double[] inLCH = Zalterix.Object.ColorLib.LabToLabCh(rl, ra, rb);
                rc = Math.Round(inLCH[3], 2);
                rh = Math.Round(inLCH[4], 2);
            }            

            // Min and max trap are rounded to whole percents, matching the {0:F0}% text below.
            double de = Math.Round(tol.DeltaE, 2);
            double mintrap = Math.Round(tol.MinD, 0);
            double maxtrap = Math.Round(tol.MaxD, 0);

            o[4] = String.Format("{0:F2} {1:F2} {2:F2}", rl, ra, rb);

            o[5] = String.Format("{0:F2} {1:F2} {2:F2}", rl, rc, rh);

            // Empty strings mark the row as unmeasured; CalcStatus skips rows whose measured Lab
            // cell is empty.
            o[6] = "";
            o[7] = "";

            o[DL_COLUMN] = "";
            o[DA_COLUMN] = "";
            o[DB_COLUMN] = "";
            o[DC_COLUMN] = "";
            o[Dh_COLUMN] = "";
            o[DH_COLUMN] = "";

            // ∆E cell value: measured ∆E (0 until a scan is loaded) and the tolerance maximum.
            o[9] = new double[] { 0.0, de};
            o[MAX_DE_COLUMN] = String.Format("{0:F2}", de);
            // Trap cell value: actual (0 until loaded), min and max.
            o[TRAP_COLUMN] = new double[] { 0, mintrap, maxtrap };
            
            o[MIN_TRAP_COLUMN] = String.Format("{0:F0}%", mintrap);
            o[MAX_TRAP_COLUMN] = String.Format("{0:F0}%", maxtrap);

            dataGridView1.Rows.Add(o);

            // The grid is resized after each row to header plus rows plus 2 pixels, e.g. header 30
            // and 3 rows of 32 give 128.
            dataGridView1.Height = dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * dataGridView1.RowTemplate.Height + 2;
        }

        /// <summary>
        /// Reapplies column visibility and widths from the job flags, the Lab/LCh toggle and the
        /// view type, then realigns the group labels.
        /// </summary>
        void updateColumnVisibility(double scale = 1d)
        {
            bool allowDE = m_job != null ? m_job.AllowOverprintsDE : true;
            bool allowTrap = m_job != null ? m_job.AllowOverprintsTrap : true;

            // Vision jobs show the side column and a wider patch column: 100 instead of 50,
            // tripled to 300 or 150 in Report.
            dataGridView1.Columns[SIDE_COLUMN].Visible = m_job != null && m_job.IsVisionJob;

            int patchWidth = m_job != null && m_job.IsVisionJob ? 100 : 50;
            dataGridView1.Columns[PATCH_COLUMN].Width =
                m_viewType == ViewType.Report ? 3 * patchWidth : patchWidth;

            // Lab and LCh reference and measured columns exclude each other through m_InLab and
            // are never shown on the dashboard.
            dataGridView1.Columns[REF_LAB_COLUMN].Visible = allowDE && m_InLab && m_viewType != ViewType.Dashboard;
            dataGridView1.Columns[MEA_LAB_COLUMN].Visible = allowDE && m_InLab && m_viewType != ViewType.Dashboard;
            dataGridView1.Columns[REF_LCH_COLUMN].Visible = allowDE && !m_InLab && m_viewType != ViewType.Dashboard;
            dataGridView1.Columns[MEA_LCH_COLUMN].Visible = allowDE && !m_InLab && m_viewType != ViewType.Dashboard;

            // Report merges the maximum into the ∆E header ("∆E/Max") and hides the separate
            // maximum column.
            dataGridView1.Columns[MAX_DE_COLUMN].Visible = allowDE && m_viewType != ViewType.Report;
            dataGridView1.Columns[DE_COLUMN].Visible = allowDE;
            dataGridView1.Columns[DE_COLUMN].HeaderText = m_viewType == ViewType.Report ? "∆E/Max" : "∆E";

            dataGridView1.Columns[MIN_TRAP_COLUMN].Visible = allowTrap;
            dataGridView1.Columns[MAX_TRAP_COLUMN].Visible = allowTrap;
            dataGridView1.Columns[TRAP_COLUMN].Visible = allowTrap;

            // Per-component deltas appear only outside Dashboard and Report: ∆L always, ∆a and ∆b
            // in Lab mode, ∆C, ∆h and ∆H in LCh mode.
            dataGridView1.Columns[DL_COLUMN].Visible = allowDE && m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report;
            dataGridView1.Columns[DA_COLUMN].Visible =  allowDE && m_InLab && m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report;
            dataGridView1.Columns[DB_COLUMN].Visible =  allowDE && m_InLab && m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report;
            dataGridView1.Columns[DC_COLUMN].Visible =  allowDE && !m_InLab && m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report;
            dataGridView1.Columns[Dh_COLUMN].Visible =  allowDE && !m_InLab && m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report;
            dataGridView1.Columns[DH_COLUMN].Visible =  allowDE && !m_InLab && m_viewType != ViewType.Dashboard && m_viewType != ViewType.Report;

            dataGridView1.Columns[NAME_COLUMN].Visible = m_viewType != ViewType.Report;

            // In Report the grid spans the panel width, and the right anchor is added so it
            // follows later resizes.
            if (m_viewType == ViewType.Report)
            {
                dataGridView1.Width = Width;
                dataGridView1.Anchor |= AnchorStyles.Right;
            }

            dataGridView1.Refresh();
            // Realigns the labels, whose positions and widths come from the column widths just
            // set.
            adjustTopHeaders();
        }

        /// <summary>
        /// Clears all rows, stores both jobs, copies the ∆E and trap permissions, updates headers
        /// and visibility, then rebuilds rows for the given press side. Resetting m_scanIndex to -1
        /// makes LoadPatches leave the rows unmeasured; call LoadFromScan afterwards to fill them.
        /// </summary>
        public void InitFromJob(
            PelvaNix.Job job,
            Zalterix.Object.Job newJob,
            Zalterix.Object.PressSideType side,
            bool averageProdScans = false)
        {
            m_job = job;
            m_newJob = newJob;

            m_scanIndex = -1;
            dataGridView1.RowCount = 0;

            // These copies gate CalcStatus; updateColumnVisibility reads the job's flags directly.
            m_allowDE = job.AllowOverprintsDE;
            m_allowTrap = job.AllowOverprintsTrap;

            if (m_viewType != ViewType.Report)
            {
                // Names the formula and adds its factors for CMC and CIE2000, e.g. CMC with
                // factors 2 and 1 gives "∆E CMC 2:1".
                var formulaString = "∆E " + job.ProcessDeltaEFormula.ToString();
                var factors = job.ProcessDeltaEFormulaLCHFactors;
                if (job.ProcessDeltaEFormula == Zalterix.ColorLibrary.DeltaEFormulaType.CMC)
                    formulaString += String.Format(" {0:S}:{1:S}",
                        factors[0].ToString(), factors[1].ToString()); 
                else if (job.ProcessDeltaEFormula == Zalterix.ColorLibrary.DeltaEFormulaType.CIE2000)
                    formulaString += String.Format(" {0:S}:{1:S}:{2:S}",
                        factors[0].ToString(), factors[1].ToString(), factors[2].ToString());

                dataGridView1.Columns[9].HeaderText = formulaString;
            }
            updateColumnVisibility();
            // The reference and measured group labels follow the job's ∆E permission and are
            // hidden on the dashboard.
            refHeaderLabel.Visible = job.AllowOverprintsDE && m_viewType != ViewType.Dashboard;
            meaHeaderLabel.Visible = job.AllowOverprintsDE && m_viewType != ViewType.Dashboard;

            LoadPatches(side, averageProdScans);
        }

        /// <summary>
        /// Linear search for the first row whose patch number matches; -1 when none does.
        /// </summary>
        int findRowFromPatchIndex(int patchIndex)
        {
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (findPatchIndexFromRow(i) == patchIndex)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Parses the 1-based patch number from the patch column and returns it 0-based, e.g. "7"
        /// gives 6; text that is not a number gives -1.
        /// </summary>
        int findPatchIndexFromRow(int rowIndex)
        {
            string patchString = (string)dataGridView1[PATCH_COLUMN, rowIndex].Value;
            int patchIndex = 0;
            if (Int32.TryParse(patchString, out patchIndex))
                return patchIndex - 1;
            else
                return -1;
        }

        /// <summary>
        /// Scan shown by the table, or -1 when none; LoadPatches reloads it after rebuilding rows.
        /// </summary>
        private int m_scanIndex = -1;

        /// <summary>
        /// Fills the measured fields of one existing row from one scan. The row must come from
        /// addRowFromPatch, because the split, ∆E and trap cells are cast to arrays and changed in
        /// place. Out-of-range rows, scans or patch indexes, and patches without a tolerance, leave
        /// the row untouched.
        /// </summary>
        private void loadRowFromScannedPatch(PelvaNix.Job job, int scanIndex, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dataGridView1.RowCount) return;
            if (scanIndex < 0 || scanIndex >= job.ScanCount) return;

            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || patchIndex >= job.ColorBar.PatchCount) return;

            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, job.ColorBar.Patches[patchIndex]);
            if (tol == null)
                return;

            // Reference values are recomputed here rather than read back from the row, with the
            // same rounding as addRowFromPatch.
            double rl = Math.Round(tol.Lab.L, 2);
            double ra = Math.Round(tol.Lab.a, 2);
            double rb = Math.Round(tol.Lab.b, 2);

            double rc, rh;
            double[] rlch = Zalterix.Object.ColorLib.LabToLabCh(rl, ra, rb);
            rc = Math.Round(rlch[3], 2);
            rh = Math.Round(rlch[4], 2);

            double l, a, b, c, h;

            double de = Math.Round(tol.DeltaE, 2);
            double mintrap = Math.Round(tol.MinD, 0);
            double maxtrap = Math.Round(tol.MaxD, 0);
            // A scan with fewer patches than the index, or an empty patch, counts as unmeasured
            // and goes to the else branch.
            if (patchIndex < job.Scans[scanIndex].PatchCount && !job.Scans[scanIndex].isEmptyPatch(patchIndex))
            {
                var patch = (Ref31)job.Scans[scanIndex].Ref31s[patchIndex];
                // Measured Lab comes from the scan's spectral values under the job's illuminant
                // and observer, rounded to 2 decimals like the reference.
                Zalterix.ColorLibrary.Lab col = PelvaNix.ColorLib.Ref31ToLab(patch.Values, job.Illuminant, job.Observer);
                l = Math.Round(col.L, 2);
                a = Math.Round(col.a, 2);
                b = Math.Round(col.b, 2);

                double[] lch = Zalterix.Object.ColorLib.LabToLabCh(l, a, b);
                c = Math.Round(lch[3], 2);
                h = Math.Round(lch[4], 2);

                double[] meL = { l, a, b };
                double[] refL = { rl, ra, rb };
                // ∆E uses the job's process formula and factors on the rounded reference and
                // measured Lab.
                double ide = ColorLib.DeltaE(refL, meL, job.ProcessDeltaEFormula, job.ProcessDeltaEFormulaLCHFactors);

                double actTrap = Math.Round(JobUtils.findPatchTrapPercent(job, scanIndex, patchIndex), 0);
                // A trap result of -1 is shown and checked as 0%.
                if (actTrap == -1) actTrap = 0;

                // Only the measured half of the split cell changes; the reference half is kept.
                var mea_color = (Color[]) dataGridView1[SPLIT_COLUMN, rowIndex].Value; 
                mea_color[MEA_SPLIT_INDEX] = ColorLib.LabToColor(col);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = mea_color;

                dataGridView1[4, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, ra, rb);
                dataGridView1[5, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, rc, rh);
                dataGridView1[6, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", l, a, b);
                dataGridView1[7, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", l, c, h);

                // Elements 0 to 5 of the delta array fill ∆L, ∆a, ∆b, ∆C, ∆h and ∆H in that order.
                double[] dlabchLCHAB = Zalterix.Object.ColorLib.CalcDeltaLabChH(rlch, lch);

                // Only element 0 changes; element 1 keeps the tolerance maximum set when the row
                // was built.
                double[] dEtriple = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                dEtriple[0] = ide;
                dataGridView1[DE_COLUMN, rowIndex].Value = dEtriple;

                dataGridView1[MIN_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", mintrap);
                dataGridView1[MAX_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", maxtrap);

                // All three trap values are rewritten, so min and max follow the current
                // tolerance.
                double[] trap = (double[])dataGridView1[TRAP_COLUMN, rowIndex].Value;
                trap[0] = actTrap;
                trap[1] = mintrap;
                trap[2] = maxtrap;
                dataGridView1[TRAP_COLUMN, rowIndex].Value = trap;

                // Component deltas get their sign from comparing reference and measured values; ∆H
                // is written without a sign.
                dataGridView1[DL_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[0], rl, l);
                dataGridView1[DA_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[1], ra, a);
                dataGridView1[DB_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[2], rb, b);
                dataGridView1[DC_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[3], rc, c);
                dataGridView1[Dh_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[4], rh, h);

                dataGridView1[DH_COLUMN, rowIndex].Value = dlabchLCHAB[5].ToString("F2");
            }
            else
            {
                // Unmeasured: the measured half goes white, measured and delta text is cleared and
                // the ∆E and trap actuals drop to 0, so CalcStatus skips the row.
                var mea_color = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                mea_color[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = mea_color;

                dataGridView1[6, rowIndex].Value = "";
                dataGridView1[7, rowIndex].Value = "";

                dataGridView1[DL_COLUMN, rowIndex].Value = "";
                dataGridView1[DA_COLUMN, rowIndex].Value = "";
                dataGridView1[DB_COLUMN, rowIndex].Value = "";
                dataGridView1[DC_COLUMN, rowIndex].Value = "";
                dataGridView1[Dh_COLUMN, rowIndex].Value = "";
                dataGridView1[DH_COLUMN, rowIndex].Value = "";

                dataGridView1[4, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, ra, rb);
                dataGridView1[5, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, rc, rh);

                double[] dEtriple = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                dEtriple[0] = 0;
                dataGridView1[DE_COLUMN, rowIndex].Value = dEtriple;

                dataGridView1[MIN_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", mintrap);
                dataGridView1[MAX_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", maxtrap);

                double[] trap = (double[])dataGridView1[TRAP_COLUMN, rowIndex].Value;
                trap[0] = 0;
                trap[1] = mintrap;
                trap[2] = maxtrap;
                dataGridView1[TRAP_COLUMN, rowIndex].Value = trap;
            }
        }

        /// <summary>
        /// Prefixes the formatted delta by the direction from reference to measured, not by the
        /// delta's own sign: reference 50.00 and measured 52.30 with a delta of 2.3 give "+2.30", a
        /// lower measured value gives "-", and equal values give no prefix.
        /// </summary>
        string AddPlusMinus(double val, double refVal, double meaVal)
        {
            if (refVal - meaVal > 0)
                return "-" + String.Format("{0:F2}", val);
            else if (refVal - meaVal < 0)
                return "+" + String.Format("{0:F2}", val);
            else return String.Format("{0:F2}", val);
        }


        /// <summary>
        /// Fills every row's measured fields from one scan or, when averageProdScans is set, from
        /// the average of the production scans, then repaints. The scan index is stored so
        /// LoadPatches can reload it; the averaging flag is not stored and must be passed to
        /// LoadPatches again.
        /// </summary>
        public void LoadFromScan(
            PelvaNix.Job job,
            Zalterix.Object.Job newJob,
            int scanIndex,
            bool averageProdScans = false)
        {
            m_job = job;
            m_newJob = newJob;

            m_scanIndex = scanIndex;
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (averageProdScans)
                    loadRowFromAverageOfScannedPatch(job, newJob, i);
                else
                    loadRowFromScannedPatch(job, scanIndex, i);
            }

            Refresh();
        }

        /// <summary>
        /// Averages Lab, trap and ∆E separately across the production scans listed by newJob. The
        /// shown ∆E is therefore the mean of per-scan ∆E values, not the ∆E of the mean Lab: scans
        /// with 1.20 and 2.40 show 1.80.
        /// </summary>
        void loadRowFromAverageOfScannedPatch(PelvaNix.Job job, Zalterix.Object.Job newJob, int rowIndex)
        {
            int[] prodScans = newJob.GetProductionScanIndexes();

            if (rowIndex < 0 || rowIndex >= dataGridView1.RowCount) return;
            
            if(prodScans.Length < 0) return;

            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || patchIndex >= job.ColorBar.PatchCount) return;

            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, job.ColorBar.Patches[patchIndex]);
            if (tol == null)
                return;

            double rl = Math.Round(tol.Lab.L, 2);
            double ra = Math.Round(tol.Lab.a, 2);
            double rb = Math.Round(tol.Lab.b, 2);

            double rc, rh;
            double[] rlch = Zalterix.Object.ColorLib.LabToLabCh(rl, ra, rb);
            rc = Math.Round(rlch[3], 2);
            rh = Math.Round(rlch[4], 2);

            double de = Math.Round(tol.DeltaE, 2);
            double mintrap = Math.Round(tol.MinD, 0);
            double maxtrap = Math.Round(tol.MaxD, 0);
            double l, a, b, c, h;
            double l_average = 0.0, a_average = 0.0, b_average = 0.0;
            double deltaE_average = 0.0, trap_average = 0.0;
            int numOfScans = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType defaultDeltaEFormula = job.ProcessDeltaEFormula;
            double[] defaultDeltaEFormulaLCHFactors = job.ProcessDeltaEFormulaLCHFactors;
            // Set when any production scan lacks this patch; one such scan makes the whole row
            // unmeasured instead of averaging the rest.
            bool isSomePatchEmpty = false;

            foreach (int scanIndex in prodScans)
            {
                if (patchIndex < job.Scans[scanIndex].PatchCount && !job.Scans[scanIndex].isEmptyPatch(patchIndex))
                {
                    var patch = (Ref31)job.Scans[scanIndex].Ref31s[patchIndex];
                    Zalterix.ColorLibrary.Lab col = PelvaNix.ColorLib.Ref31ToLab(patch.Values, job.Illuminant, job.Observer);

                    l = Math.Round(col.L, 2);
                    l_average += l;

                    a = Math.Round(col.a, 2);
                    a_average += a;

                    b = Math.Round(col.b, 2);
                    b_average += b;

                    double actTrap = Math.Round(JobUtils.findPatchTrapPercent(job, scanIndex, patchIndex), 0);
                    if (actTrap == -1) actTrap = 0;
                    trap_average += actTrap;

                    double ide;
                    double[] meL = { l, a, b };
                    ide = Zalterix.Object.ColorLib.DeltaE(rlch, meL, defaultDeltaEFormula, defaultDeltaEFormulaLCHFactors);
                    // Each scan's ∆E is rounded to 2 decimals before it is summed.
                    deltaE_average += Math.Round(ide, 2);

                    numOfScans++;
                }
                else
                    isSomePatchEmpty = true;
            }

            // Averages are written only when at least one scan contributed and none lacked the
            // patch. With no production scans neither this branch nor the one below runs, and the
            // row keeps its previous values.
            if (numOfScans > 0 && !isSomePatchEmpty)
            {
                // The means are not rounded again; the F2 formats below round them for display.
                l = (l_average / numOfScans);
                a = (a_average / numOfScans);
                b = (b_average / numOfScans);
                double actTrap = (trap_average / numOfScans);
                double ide = (deltaE_average / numOfScans);

                double[] lch = Zalterix.Object.ColorLib.LabToLabCh(l, a, b);
                c = Math.Round(lch[3], 2);
                h = Math.Round(lch[4], 2);

                double[] meL = { l, a, b };

                var average_color = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                average_color[MEA_SPLIT_INDEX] = ColorLib.LabToColor(meL);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = average_color;

                dataGridView1[4, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, ra, rb);
                dataGridView1[5, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, rc, rh);
                dataGridView1[6, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", l, a, b);
                dataGridView1[7, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", l, c, h);

                // Deltas compare the reference LCh array with the LCh of the averaged Lab.
                double[] dlabchLCHAB = Zalterix.Object.ColorLib.CalcDeltaLabChH(rlch, lch);

                double[] dEtriple = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                dEtriple[0] = ide;
                dataGridView1[DE_COLUMN, rowIndex].Value = dEtriple;

                dataGridView1[MIN_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", mintrap);
                dataGridView1[MAX_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", maxtrap);

                double[] trap = (double[])dataGridView1[TRAP_COLUMN, rowIndex].Value;
                trap[0] = actTrap;
                trap[1] = mintrap;
                trap[2] = maxtrap;
                dataGridView1[TRAP_COLUMN, rowIndex].Value = trap;

                dataGridView1[DL_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[0], rl, l);
                dataGridView1[DA_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[1], ra, a);
                dataGridView1[DB_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[2], rb, b);
                dataGridView1[DC_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[3], rc, c);
                dataGridView1[Dh_COLUMN, rowIndex].Value = AddPlusMinus(dlabchLCHAB[4], rh, h);

                dataGridView1[DH_COLUMN, rowIndex].Value = dlabchLCHAB[5].ToString("F2");
            }

            // Clears the row the same way as the unmeasured case of loadRowFromScannedPatch.
            if (isSomePatchEmpty)
            {
                var mea_color = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                mea_color[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = mea_color;

                dataGridView1[6, rowIndex].Value = "";
                dataGridView1[7, rowIndex].Value = "";

                dataGridView1[DL_COLUMN, rowIndex].Value = "";
                dataGridView1[DA_COLUMN, rowIndex].Value = "";
                dataGridView1[DB_COLUMN, rowIndex].Value = "";
                dataGridView1[DC_COLUMN, rowIndex].Value = "";
                dataGridView1[Dh_COLUMN, rowIndex].Value = "";
                dataGridView1[DH_COLUMN, rowIndex].Value = "";

                dataGridView1[4, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, ra, rb);
                dataGridView1[5, rowIndex].Value = String.Format("{0:F2} {1:F2} {2:F2}", rl, rc, rh);

                double[] dEtriple = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                dEtriple[0] = 0;
                dataGridView1[DE_COLUMN, rowIndex].Value = dEtriple;

                dataGridView1[MIN_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", mintrap);
                dataGridView1[MAX_TRAP_COLUMN, rowIndex].Value = String.Format("{0:F0}%", maxtrap);

                double[] trap = (double[])dataGridView1[TRAP_COLUMN, rowIndex].Value;
                trap[0] = 0;
                trap[1] = mintrap;
                trap[2] = maxtrap;
                dataGridView1[TRAP_COLUMN, rowIndex].Value = trap;
            }
        }

        /// <summary>
        /// The first row over a limit returns fail at once. Otherwise any warning gives warning,
        /// any performed check gives pass, and none covers no rows, no job, or nothing measured and
        /// allowed. ignorePatches must not be null; each entry excludes one metric for one patch
        /// index.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            if(dataGridView1.RowCount == 0) return TriStatus.none;
            if (m_job == null) return TriStatus.none;

            int numWarning = 0;
            int numChecked = 0;

            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                var patchIndex = this.findPatchIndexFromRow(i);
                // An entry excludes only its own metric, so a patch can skip ∆E yet still be
                // checked for trap.
                var deIgnored = ignorePatches.FindIndex(p => p.Index == patchIndex
                    && p.Metric == PatchAlertMetricType.DeltaE) != -1;
                var trapIgnored = ignorePatches.FindIndex(p => p.Index == patchIndex
                    && p.Metric == PatchAlertMetricType.Trap) != -1;

                string s = (string)dataGridView1[MEA_LAB_COLUMN, i].Value;
                // Rows with an empty measured Lab cell are unmeasured and skipped for both
                // metrics.
                if (s.Length > 0)
                {
                    if (!deIgnored && m_allowDE)
                    {
                        double[] deTriple = (double[])dataGridView1[DE_COLUMN, i].Value;
                        if (deTriple[0] > deTriple[1])
                            return TriStatus.fail;
                        numChecked++;

                        // The ∆E warning zone runs from the threshold percentage of the maximum up
                        // to the maximum: max 3.00 and threshold 80 warn for ∆E above 2.40.
                        if (m_job.EnableWarningThreshold)
                        {
                            if (deTriple[0] > (m_job.SpecWarningThreshold / 100.0) * deTriple[1]
                                && deTriple[0] <= deTriple[1])
                                numWarning++;
                        }
                    }

                    if (!trapIgnored && m_allowTrap)
                    {
                        double[] trap = (double[])dataGridView1[TRAP_COLUMN, i].Value;

                        // Trap fails outside min..max inclusive, the same rule the trap painter
                        // uses for red and green.
                        if (trap[0] < trap[1] || trap[0] > trap[2])
                            return TriStatus.fail;
                        numChecked++;

                        if (m_job.EnableWarningThreshold)
                        {

                            // Trap warns outside a band centered on the middle of the range, its
                            // width the threshold percentage of the range: min 20, max 40 and
                            // threshold 50 give range 20, mid 30 and a band of 25 to 35, so 37
                            // warns.
                            double range = trap[2] - trap[1];
                            double mid = trap[1] + range / 2;
                            double warnScale = (m_job.SpecWarningThreshold / 100.0) * range;
                            double warnMax = mid + warnScale / 2.0;
                            double warnMin = mid - warnScale / 2.0;

                            if (trap[0] < warnMin || trap[0] > warnMax)
                                numWarning++;
                        }
                    }
                }
            }

            if (numWarning > 0)
                return TriStatus.warning;
            else if (numChecked > 0)
                return TriStatus.pass;
            else return TriStatus.none;
        }

        /// <summary>
        /// Flips between the Lab and LCh column sets.
        /// </summary>
        public void btnLabToLch_Click(object sender, EventArgs e)
        {
            ShowLCH = !ShowLCH;
        }

        /// <summary>
        /// True shows the Lab columns with ∆a and ∆b; false shows LCh with ∆C, ∆h and ∆H.
        /// </summary>
        private bool m_InLab = true;
        public bool ShowLCH
        {
            get { return !m_InLab; }
            // Setting reapplies column visibility at once, even when the value is unchanged.
            set
            {
                m_InLab = !value;
                updateColumnVisibility();
            }
        }

        /// <summary>
        /// Rebuilds all rows from m_job, which must already be set. Only overprint patches are
        /// kept; for vision jobs ShouldPlotPatch also filters by press side. Row order follows the
        /// list, which is the order SelectedRow refers to.
        /// </summary>
        public void LoadPatches(Zalterix.Object.PressSideType side, bool averageProdScans = false)
        {
            dataGridView1.RowCount = 0;

            List<int> list = new List<int>();
            if (m_job.IsVisionJob)
            {
                if (side == Zalterix.Object.PressSideType.Split)
                {
                    for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                    {
                        // This keeps the overprint patches (CM, CY and MY) and drops every other
                        // patch type. The same test is repeated in each branch below.
                        if (!(m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CM &&
                            m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CY) ||
                            m_job.ColorBar.Patches[i].PatchType == PelvaNix.PatchType.MY)
                        {
                            // The Split side lists operator-side patches first.
                            if (JobUtils2.ShouldPlotPatch(m_job, i, Zalterix.Object.PressSideType.Operator))
                            {
                                list.Add(i);
                            }
                        }
                    }

                    for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                    {
                        if (!(m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CM &&
                            m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CY) ||
                            m_job.ColorBar.Patches[i].PatchType == PelvaNix.PatchType.MY)
                        {
                            // Gear-side patches follow after all operator-side ones.
                            if (JobUtils2.ShouldPlotPatch(m_job, i, Zalterix.Object.PressSideType.Gear))
                            {
                                list.Add(i);
                            }
                        }
                    }
                }
                else
                {

                    for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                    {
                        if (!(m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CM &&
                            m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CY) ||
                            m_job.ColorBar.Patches[i].PatchType == PelvaNix.PatchType.MY)
                        {
                            if (JobUtils2.ShouldPlotPatch(m_job, i, side))
                            {
                                list.Add(i);
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-vision jobs list every overprint patch, with no side check.
                for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                {
                    if (!(m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CM &&
                        m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.CY) ||
                        m_job.ColorBar.Patches[i].PatchType == PelvaNix.PatchType.MY)
                    {
                        list.Add(i);
                    }
                }
            }

            // addRowFromPatch skips patches without a tolerance, so the row count can be lower
            // than the list count.
            for (int i = 0; i < list.Count; i++)
            {
                addRowFromPatch(m_job, list[i]);
            }

            // restore view
            if (m_scanIndex != -1)
                LoadFromScan(m_job, m_newJob, m_scanIndex, averageProdScans);
        }

        /// <summary>
        /// Sets the group labels to 40 pixels tall once; further calls do nothing while they stay
        /// 40. The grid moves below the labels and gives up the height they gained: labels going
        /// from 30 to 40 shrink it by 10, from 60 to 40 grow it by 20.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            if (patchHeaderLabel.Height != 40)
            {
                int originalHeight = patchHeaderLabel.Height;
                int height = 40;
                patchHeaderLabel.Height = height;
                refHeaderLabel.Height = height;
                meaHeaderLabel.Height = height;
                deltaHeaderLabel.Height = height;

                dataGridView1.Top = patchHeaderLabel.Bottom;
                dataGridView1.Height -= height - originalHeight;
            }
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true; base disposal
        /// follows in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverprintsTablePanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column18 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deltaHeaderLabel = new System.Windows.Forms.Label();
            this.meaHeaderLabel = new System.Windows.Forms.Label();
            this.refHeaderLabel = new System.Windows.Forms.Label();
            this.patchHeaderLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column18,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column11,
            this.Column6,
            this.Column12,
            this.Column7,
            this.Column8,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column20,
            this.Column9,
            this.Column10,
            this.Column1,
            this.Column19});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 32;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellToolTips = false;
            // 
            // Column18
            // 
            this.Column18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column18, "Column18");
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            this.Column18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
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
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column11
            // 
            this.Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
            // Column12
            // 
            this.Column12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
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
            this.Column8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column13
            // 
            resources.ApplyResources(this.Column13, "Column13");
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column14
            // 
            resources.ApplyResources(this.Column14, "Column14");
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column15
            // 
            resources.ApplyResources(this.Column15, "Column15");
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            this.Column15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column16
            // 
            resources.ApplyResources(this.Column16, "Column16");
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            this.Column16.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column17
            // 
            resources.ApplyResources(this.Column17, "Column17");
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column20
            // 
            this.Column20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column20, "Column20");
            this.Column20.Name = "Column20";
            this.Column20.ReadOnly = true;
            this.Column20.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column19
            // 
            resources.ApplyResources(this.Column19, "Column19");
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            // 
            // deltaHeaderLabel
            // 
            this.deltaHeaderLabel.AutoEllipsis = true;
            resources.ApplyResources(this.deltaHeaderLabel, "deltaHeaderLabel");
            this.deltaHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.deltaHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaHeaderLabel.Name = "deltaHeaderLabel";
            // 
            // meaHeaderLabel
            // 
            this.meaHeaderLabel.AutoEllipsis = true;
            this.meaHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.meaHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.meaHeaderLabel, "meaHeaderLabel");
            this.meaHeaderLabel.Name = "meaHeaderLabel";
            // 
            // refHeaderLabel
            // 
            this.refHeaderLabel.AutoEllipsis = true;
            this.refHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.refHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.refHeaderLabel, "refHeaderLabel");
            this.refHeaderLabel.Name = "refHeaderLabel";
            // 
            // patchHeaderLabel
            // 
            this.patchHeaderLabel.AutoEllipsis = true;
            this.patchHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.patchHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            resources.ApplyResources(this.patchHeaderLabel, "patchHeaderLabel");
            this.patchHeaderLabel.Name = "patchHeaderLabel";
            // 
            // OverprintsTablePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.patchHeaderLabel);
            this.Controls.Add(this.deltaHeaderLabel);
            this.Controls.Add(this.meaHeaderLabel);
            this.Controls.Add(this.refHeaderLabel);
            this.Controls.Add(this.dataGridView1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "OverprintsTablePanel";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer container, disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label deltaHeaderLabel;
        private System.Windows.Forms.Label meaHeaderLabel;
        private System.Windows.Forms.Label refHeaderLabel;
        private System.Windows.Forms.Label patchHeaderLabel;

        /// <summary>
        /// True while the selection setters change the selection, so dataGridView1_SelectionChanged
        /// drops the grid's event.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// Copied from the job by InitFromJob; CalcStatus checks ∆E and trap only while these are
        /// true.
        /// </summary>
        private bool m_allowDE = true;
        private bool m_allowTrap = true;

        /// <summary>
        /// Set only by the ViewType constructor; Normal otherwise.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;
        /// <summary>
        /// Column fields in the order InitializeComponent adds them to the grid, which is the order
        /// the *_COLUMN constants index: Column18, the only image column, is index 0 and Column19
        /// is index 19.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
    }

}
