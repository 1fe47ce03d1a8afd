/*
 * Shows the patches of type PAP from a job's color bar in a read-only grid, one row per patch,
 * comparing the reference Lab and LCh values from the job's substrate tolerance with measured
 * values. InitFromJob stores the job, sets the ∆E header and calls LoadPatches, which picks the
 * patch indexes and has addRowFromSubstrate build each row with reference data and zeroed
 * measurements. LoadFromScan then fills the measured columns row by row from one scan, and can
 * overwrite them with a mean over production scans. Each row maps back to its patch through the
 * 1-based number in the patch column. The ∆E column's header text decides how the double[] in that
 * column is laid out, and painting, loading and CalcStatus all read it that way. Four labels above
 * the grid act as a grouped header row and are kept aligned with the column widths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using PelvaNix;
using PressSideType = Zalterix.Object.PressSideType;

using telraLor.Strings;

namespace telraLor
{
    public class SubstrateTablePanel : UserControl
    {
        /// <summary>
        /// Job set by InitFromJob. LoadPatches and CalcStatus dereference it, so InitFromJob must
        /// run before either is called.
        /// </summary>
        Job m_job;

        /// <summary>
        /// Column indexes in the order InitializeComponent adds the columns (Column10 at 0 through
        /// Column11 at 10). The constructor and init also use literal indexes with the same
        /// meaning: 2 name, 3 split, 4 and 5 reference, 6 and 7 measured, 8 max, 9 ∆E.
        /// </summary>
        const int SIDE_COLUMN = 0;
        const int PATCH_COLUMN = 1;
        const int NAME_COLUMN = 2;
        const int SPLIT_COLUMN = 3;
        const int REF_LAB_COLUMN = 4;
        const int REF_LCH_COLUMN = 5;
        const int MEA_LAB_COLUMN = 6;
        const int MEA_LCH_COLUMN = 7;
        const int MAX_DE_COLUMN = 8;
        const int DE_COLUMN = 9;
        const int IS_PANTONE_COLUMN = 10;

        /// <summary>
        /// Raised with this panel as sender whenever the grid's selection changes and m_isLoading
        /// is false.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// When true, CellPainting leaves the reference Lab and LCh cells blank for rows whose
        /// IS_PANTONE_COLUMN cell holds "true".
        /// </summary>
        public bool PantoneColorsHidden { get; set; } = false;

        /// <summary>
        /// Height that shows every row without scrolling. For example, a grid top of 60, a 54-pixel
        /// header and 3 rows of 54 give 2 + 60 + 54 + 162 = 278.
        /// </summary>
        public int FilledHeight { get { int height = 2 + this.dataGridView1.Top + this.dataGridView1.ColumnHeadersHeight + this.dataGridView1.RowCount * this.dataGridView1.RowTemplate.Height; return height; } }

        /// <summary>
        /// Leaves m_viewType at its Normal default, so only init's setup applies.
        /// </summary>
        public SubstrateTablePanel()
        {
			this.init();
        }

        /// <summary>
        /// init runs before m_viewType is assigned, so init still sees Normal. The branches below
        /// apply the layout that depends on the view type.
        /// </summary>
        public SubstrateTablePanel(ViewType type)
        {
			this.init();
            this.m_viewType = type;

            // The dashboard drops the header labels and the four reference and measured columns,
            // so the grid fills the panel with the side, patch, name, split, max and ∆E columns.
            if (type == ViewType.Dashboard)
            {
                patchHeaderLabel.Hide();
                meaHeaderLabel.Hide();
                refHeaderLabel.Hide();
                deltaHeaderLabel.Hide();
                dataGridView1.Location = new Point(0, 0);
                dataGridView1.Size = new Size(this.Width, this.Height);
                this.dataGridView1.Columns[6].Visible = false; // measured
                this.dataGridView1.Columns[4].Visible = false; // reference
                this.dataGridView1.Columns[7].Visible = false; // measured LCH
                this.dataGridView1.Columns[5].Visible = false; // reference LCH

            }
            else if (type == ViewType.Report)
            {
                // The report layout uses a 28-point font, no scrolling, and taller rows and
                // headers so that every row shows at once.
                this.AutoScroll = false;
                // set up fonts
                Font newFont = new Font(this.dataGridView1.Font.FontFamily, 28.0f);
                this.Font = newFont;
                // The cells take the panel's type, as the framework's grid does when its font changes
                // (Mono's keeps its cell styles' own font).
                dataGridView1.DefaultCellStyle.Font = dataGridView1.ColumnHeadersDefaultCellStyle.Font = newFont;

                // size the columns from thier contained data
                foreach (DataGridViewColumn column in dataGridView1.Columns)
                {
                    // In the report, every column sizes to its content except the split column.
                    // That is then the only column left with AutoSizeMode None, so only it is
                    // scaled below. Mono sizes a column to its cells as soon as it is set so, and the
                    // split column would keep that width: it is left out.
                    if (column.Index != 3) column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                // then fix the width of the split column
                dataGridView1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                // size & position the header label
                patchHeaderLabel.Height = 60;
                refHeaderLabel.Height = 60;
                meaHeaderLabel.Height = 60;
                deltaHeaderLabel.Height = 60;

                // size & position the datagridview                
                dataGridView1.Top = patchHeaderLabel.Bottom;
                // The layout docks the grid below the panel's top padding: the padding follows the labels.
                Padding = new Padding(0, patchHeaderLabel.Bottom, 0, 0);
                dataGridView1.Height = this.Bottom - dataGridView1.Top;
                // The 54-pixel row and header heights fit the 28-point font. FilledHeight uses
                // this row height.
                dataGridView1.RowTemplate.Height = 54;
                dataGridView1.ColumnHeadersHeight = 54;
                dataGridView1.ScrollBars = ScrollBars.None;

                // hide max delta column
                dataGridView1.Columns[9].Width = 80;
                // In the report the separate max column is hidden, and the ∆E column's header
                // shows that it carries both the measured value and the maximum.
                dataGridView1.Columns[8].Visible = m_viewType != ViewType.Report;
                dataGridView1.Columns[9].HeaderText = (m_viewType == ViewType.Report) ? "∆E/Max" : "∆E";

                // Columns still at AutoSizeMode None are widened by 3 × 0.85 = 2.55, and the
                // header labels shrink to 85%. For example, a 40-pixel split column becomes
                // (int)(2.55 × 40) = 102, and a 200-pixel label becomes 170.
                double multiFactor = 0.85;
                for (int i = 0; i < this.dataGridView1.ColumnCount; i++)
                {
                    if (dataGridView1.Columns[i].AutoSizeMode == DataGridViewAutoSizeColumnMode.None)
                        dataGridView1.Columns[i].Width = (int)(3.0 * multiFactor * dataGridView1.Columns[i].Width);
                }
                // The grid spans the panel and is anchored on the right as well, so it follows
                // later resizes of the panel.
                dataGridView1.Width = this.Width;
                dataGridView1.Anchor |= AnchorStyles.Right;

                // position the header columns
                patchHeaderLabel.BackColor = dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
                patchHeaderLabel.ForeColor = dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
                patchHeaderLabel.Width = (int)(multiFactor * patchHeaderLabel.Width);

                refHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                refHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                refHeaderLabel.Width = (int)(multiFactor * refHeaderLabel.Width);
                refHeaderLabel.Left = patchHeaderLabel.Right + 1;

                meaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                meaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                meaHeaderLabel.Width = (int)(multiFactor * meaHeaderLabel.Width);
                meaHeaderLabel.Left = refHeaderLabel.Right + 1;

                deltaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                deltaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                deltaHeaderLabel.Left = meaHeaderLabel.Right + 1;
                // The delta label stretches to the grid's right edge before it is hidden, so its
                // width is ready if it is shown again.
                deltaHeaderLabel.Width = dataGridView1.Right - deltaHeaderLabel.Left;
                deltaHeaderLabel.Hide();
            }
            // Records the name column width after all the layout changes above.
            // dataGridView1_ColumnWidthChanged measures later changes against this width.
            m_nameColumnWidth = this.dataGridView1.Columns[2].Width;
        }

        /// <summary>
        /// Setup shared by both constructors. It hides the LCh columns so that Lab shows first,
        /// which matches m_InLab starting as true, and it hooks the grid's paint, selection and
        /// width events.
        /// </summary>
        private void init()
        {
            InitializeComponent();
            this.dataGridView1.Columns[7].Visible = false; // measured LCH
            this.dataGridView1.Columns[5].Visible = false; // reference LCH

            // The grid gets the panel's color with alpha forced to 255, so its background is
            // opaque whatever the panel's alpha is.
            this.dataGridView1.BackgroundColor = Color.FromArgb(255, this.BackColor);
            this.dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);

            if(m_viewType == ViewType.Report)
                this.dataGridView1.Columns[9].Width = 80;

            this.m_nameColumnWidth = this.dataGridView1.Columns[2].Width;

            // Keeps the grid background in step whenever the panel's BackColor changes.
            this.BackColorChanged += this.SolidsTablePanel_BackColorChanged;
        }

        /// <summary>
        /// When the name column changes width, the patch label grows by the same amount and the
        /// labels after it shift along with it. For example, a change from 100 to 130 gives dw =
        /// 30. The patch label gains 30 pixels, the ref and mea labels move right by 30, and the
        /// delta label's width is recomputed so it still ends at the grid's right edge. The event
        /// is ignored while ShowLCH swaps columns.
        /// </summary>
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.m_ignoreColumnWidthChange)
                return;

            if (e.Column.Index == NAME_COLUMN)    // NAME_COLUMN
            {
                // better do the same with header
                int dw = e.Column.Width - this.m_nameColumnWidth;
                this.m_nameColumnWidth = this.dataGridView1.Columns[NAME_COLUMN].Width;
                this.patchHeaderLabel.Width += dw;
                this.refHeaderLabel.Left = this.patchHeaderLabel.Right;
                this.meaHeaderLabel.Left = this.refHeaderLabel.Right;
                this.deltaHeaderLabel.Left = this.meaHeaderLabel.Right;
                this.deltaHeaderLabel.Width = this.dataGridView1.Right - this.deltaHeaderLabel.Left;
            }
        }

        private void SolidsTablePanel_BackColorChanged(object sender, EventArgs e)
        {
            this.dataGridView1.BackgroundColor = Color.FromArgb(255, this.BackColor);
        }

        /// <summary>
        /// Forwards the grid's selection change as this control's own event, unless a load is
        /// flagged as running.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading)
                return;

            if (this.SelectionChanged != null)
                this.SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Custom painting for the split, reference, measured, max and ∆E columns. Other columns
        /// use the grid's default painting. Header cells (row -1) and any row index past the end
        /// are skipped.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.RowIndex < this.dataGridView1.RowCount))
                return;

            switch (e.ColumnIndex)
            {
                case SPLIT_COLUMN:
                    SolidsTablePanel.DrawSplitPatchCell(e);
                    break;
                case REF_LAB_COLUMN:
                case REF_LCH_COLUMN:
                    // Rows flagged "true" by addRowFromSubstrate get only their background
                    // painted. Setting Handled stops the grid from drawing the text on top.
                    if (this.PantoneColorsHidden &&  (string)this.dataGridView1[IS_PANTONE_COLUMN, e.RowIndex].Value == "true") 
                    {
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
                case MAX_DE_COLUMN:
                    // A max cell holding three space-separated numbers (the per-axis maxima) is
                    // drawn as a multi-value cell. A single ∆E maximum is left to the default
                    // painting.
                    if (((string)e.Value).Split(' ').Length >= 3)
                        SolidsTablePanel.DrawMultivalueCell(e);
                    break;
                case DE_COLUMN:
                    // The six-element ∆L*a*b* array goes to DrawDeltaLabCell. The two-element {∆E,
                    // max} array is drawn as a graph for the current view type.
                    if (e.Value is double[] && ((double[])e.Value).Length > 3)
                        DrawDeltaLabCell(e);
                    else
                        SolidsTablePanel.DrawDeltaEGraphCell(this.m_viewType, e);
                    break;
            }
        }

        /// <summary>
        /// Builds the row for one patch. An out-of-range index, or a job with no substrate
        /// tolerance, adds no row. The tolerance lookup takes only the job, so every row gets the
        /// same reference and the same limits.
        /// </summary>
        private void addRowFromSubstrate(Job job, int patchIndex)
        {
            if (patchIndex < 0 || !(patchIndex < job.ColorBar.PatchCount))
                return;

            Patch patch = job.ColorBar.Patches[patchIndex];

            Tolerance info = JobUtils.findToleranceForSubstrate(job);
            if (info == null)
                return;

            // The Ink built from the job's substrate supplies the row's name and its screen color.
            Ink ink = new Ink(job.Substrate);

            int index = patchIndex;

            // Convert '&' in name to avoid inter
            ink.Name = ink.Name.Replace('&', ',');

            object[] rowValues = new object[dataGridView1.ColumnCount];
            rowValues[0] = JobUtils2.GetSideImage(job, patchIndex, m_viewType);
            // The patch number is stored 1-based as text, and findPatchIndexFromRow parses it
            // back. For example, patch index 6 is shown as "7".
            rowValues[1] = (index + 1).ToString();
            rowValues[NAME_COLUMN] = ink.Name;
            // Stored as the strings "true" or "false", because CellPainting compares the cell
            // value against "true".
            rowValues[IS_PANTONE_COLUMN] = string.IsNullOrEmpty(ink.PantoneLiveColorID) ? "false" : "true";
            // Split cell colors: index 0 is the reference screen color. Index 1 (MEA_SPLIT_INDEX)
            // starts white and is replaced once a measurement is loaded.
            rowValues[SPLIT_COLUMN] = new Color[2] { ink.calcScreenColor(), Color.White };
            rowValues[REF_LAB_COLUMN] = string.Format("{0:F2} {1:F2} {2:F2}", System.Math.Round(info.Lab.L, 2), System.Math.Round(info.Lab.a, 2), System.Math.Round(info.Lab.b, 2));
            // An empty measured Lab marks the row as unmeasured, and CalcStatus skips such rows.
            rowValues[MEA_LAB_COLUMN] = "";
            // A positive DeltaE means a single ∆E limit. The max cell holds that limit and the ∆E
            // cell holds {measured ∆E, limit}, where the measured ∆E stays 0 until a scan is
            // loaded. Column visibility and header text are reset with every row added.
            if(info.DeltaE > 0)
            {
                dataGridView1.Columns[MAX_DE_COLUMN].Visible = this.m_viewType != ViewType.Report;
                dataGridView1.Columns[DE_COLUMN].HeaderText = (this.m_viewType == ViewType.Report) ? "∆E/Max" : "∆E";
                rowValues[MAX_DE_COLUMN] = string.Format("{0:F2}", System.Math.Round(info.DeltaE, 2));
                if(this.m_viewType != ViewType.Report)
                {
                    string txt = "∆E " + job.ProcessDeltaEFormula.ToString();
                    double[] factors = job.ProcessDeltaEFormulaLCHFactors;
                    // CMC appends two factors and CIE2000 appends three, joined by colons. For
                    // example, CMC with factors 2 and 1 gives "∆E CMC 2:1".
                    if (job.ProcessDeltaEFormula == DeltaEFormulaType.CMC)
                        txt += string.Format(" {0:S}:{1:S}", factors[0].ToString(), factors[1].ToString());
                    else if (job.ProcessDeltaEFormula == DeltaEFormulaType.CIE2000)
                        txt += string.Format(" {0:S}:{1:S}:{2:S}", factors[0].ToString(), factors[1].ToString(), factors[2].ToString());
                    dataGridView1.Columns[DE_COLUMN].HeaderText = txt;
                }
                rowValues[DE_COLUMN] = new double[2] { 0, info.DeltaE };
            }
            else
            {
                // Otherwise the tolerance is per axis. The max column shows the three limits, and
                // the header "∆L*a*b*" (which does not contain "∆E") switches every later reader
                // to the six-element layout {dL, da, db, maxL, maxa, maxb}.
                dataGridView1.Columns[MAX_DE_COLUMN].Visible = true;
                dataGridView1.Columns[MAX_DE_COLUMN].HeaderText = MasterLocalizationList.MaxDeltaL;
                rowValues[MAX_DE_COLUMN] = string.Format("{0:F2} {1:F2} {2:F2}", System.Math.Round(info.DeltaLab[0], 2), System.Math.Round(info.DeltaLab[1], 2), System.Math.Round(info.DeltaLab[2], 2));
                dataGridView1.Columns[DE_COLUMN].HeaderText = "∆L*a*b*";
                rowValues[DE_COLUMN] = new double[6] { 0, 0, 0, info.DeltaLab[0], info.DeltaLab[1], info.DeltaLab[2] };
            }
            // Computes the reference LCh directly from the reference Lab. For example, a = 3 and b
            // = 4 give C = 5 and h ≈ 53.13. Loading a scan later rewrites this column using
            // ColorLib.LabToLabCh.
            double L, a, b, C, h;
            L = info.Lab.L;
            a = info.Lab.a;
            b = info.Lab.b;
            C = System.Math.Sqrt(System.Math.Pow(a, 2) + System.Math.Pow(b, 2));
            // Chroma is capped at 128 before it is displayed.
            if (C > 128.0)
                C = 128.0;
            // Atan2 returns degrees in (-180, 180], and negative angles are moved into 0–360. For
            // example, a = 0 and b = -1 give -90, which becomes 270.
            h = 180.0 * System.Math.Atan2(b, a) / System.Math.PI;
            while (h > 360.0)
                h -= 360.0;
            while (h < 0)
                h += 360.0;
            rowValues[REF_LCH_COLUMN] = string.Format("{0:F2} {1:F2} {2:F2}", System.Math.Round(L, 2), System.Math.Round(C, 2), System.Math.Round(h, 2));

            // Added filled: Mono's Rows.Add(values) sizes the AllCells columns before the row holds its values.
            DataGridViewRow row = (DataGridViewRow)dataGridView1.RowTemplate.Clone();
            // CreateCells assigns rowValues to the cells in column order, so the array indexes
            // must match the column constants.
            row.CreateCells(dataGridView1, rowValues);
            dataGridView1.Rows.Add(row);
            // After each row is added, the grid's height is set to fit its header and all rows,
            // plus 2 pixels.
            dataGridView1.Height = dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * dataGridView1.RowTemplate.Height + 2;
        }

        /// <summary>
        /// Entry point for a job. It resets m_scanIndex to -1 so that LoadPatches builds only
        /// reference rows, and LoadFromScan is called afterwards for measurements. The ∆E header
        /// set here can be replaced by addRowFromSubstrate, depending on the kind of tolerance.
        /// </summary>
        public void InitFromJob(Job job, bool averageProdScans = false)
        {
            m_job = job;
            m_scanIndex = -1;

            if (this.m_viewType != ViewType.Report)
            {
                string text = "∆E " + job.ProcessDeltaEFormula.ToString();
                double[] factors = job.ProcessDeltaEFormulaLCHFactors;
                if (job.ProcessDeltaEFormula == DeltaEFormulaType.CMC)
                    text += string.Format(" {0:S}:{1:S}", factors[0].ToString(), factors[1].ToString());
                else if (job.ProcessDeltaEFormula == DeltaEFormulaType.CIE2000)
                    text += string.Format(" {0:S}:{1:S}:{2:S}", factors[0].ToString(), factors[1].ToString(), factors[2].ToString());
                dataGridView1.Columns[DE_COLUMN].HeaderText = text;
            }


            // The patch column is 65 pixels for vision jobs and 50 otherwise, tripled in the
            // report (195 or 150).
            int labelWidth = (m_job != null && m_job.IsVisionJob) ? 65 : 50;
            dataGridView1.Columns[PATCH_COLUMN].Width = (this.m_viewType == ViewType.Report) ? 3 * labelWidth : labelWidth;
            LoadPatches(Zalterix.Object.PressSideType.Both, averageProdScans);
            // The patch label spans the patch, name and split columns, plus the side column when
            // it is visible, and also covers the grid's offset from the label's left edge. The ref
            // and mea labels then sit over the reference and measured Lab columns, and the delta
            // label runs to the grid's right edge.
            this.patchHeaderLabel.Width = dataGridView1.Columns[PATCH_COLUMN].Width + dataGridView1.Columns[NAME_COLUMN].Width + dataGridView1.Columns[SPLIT_COLUMN].Width + this.dataGridView1.Left - this.patchHeaderLabel.Left - 1;
            if(dataGridView1.Columns[SIDE_COLUMN].Visible)
                this.patchHeaderLabel.Width += dataGridView1.Columns[SIDE_COLUMN].Width;
            this.refHeaderLabel.Left = this.patchHeaderLabel.Right + 1;
            this.refHeaderLabel.Width = dataGridView1.Columns[REF_LAB_COLUMN].Width - 1;
            this.meaHeaderLabel.Left = this.refHeaderLabel.Right + 1;
            this.meaHeaderLabel.Width = dataGridView1.Columns[MEA_LAB_COLUMN].Width - 1;
            this.deltaHeaderLabel.Left = this.meaHeaderLabel.Right + 1;
            this.deltaHeaderLabel.Width = dataGridView1.Right - this.deltaHeaderLabel.Left;

            if (m_viewType == ViewType.Report)
            {
                // A header containing "L*" means the per-axis layout. In the report its ∆E column
                // takes the max column's width so the three deltas fit.
                if (this.dataGridView1.Columns[DE_COLUMN].HeaderText.Contains("L*"))
                    this.dataGridView1.Columns[DE_COLUMN].Width = this.dataGridView1.Columns[MAX_DE_COLUMN].Width;
            }
        }

        /// <summary>
        /// Removes every row. The job and the scan index are kept, so a later LoadPatches call can
        /// rebuild and reload the rows.
        /// </summary>
        public void ClearData()
        {
            dataGridView1.RowCount = 0;
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Draws the three deltas of a six-element array {dL, da, db, maxL, maxa, maxb}, each in a
        /// third of the cell and rounded to two decimals. A delta is red when its absolute value
        /// exceeds the absolute value of its limit, and green otherwise. For example, dL = -1.234
        /// with maxL = 1.0 is drawn as a red "-1.23". It sets Handled, so the grid adds nothing on
        /// top.
        /// </summary>
        public static void DrawDeltaLabCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.Value == null)
                return;

            double[] values = (double[])e.Value;
            double dL = System.Math.Round(values[0], 2);
            double dA = System.Math.Round(values[1], 2);
            double dB = System.Math.Round(values[2], 2);
            double mL = System.Math.Round(values[3], 2);
            double mA = System.Math.Round(values[4], 2);
            double mB = System.Math.Round(values[5], 2);


            // The background, including the selection color, is painted before the text so the
            // text stays on top.
            e.PaintBackground(e.ClipBounds, true);

            // then do the text
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;

            // draw delta l  
            Rectangle deltaRect = e.CellBounds;
            deltaRect.Width = deltaRect.Width / 3;
            // Each text box is as tall as the font, capped at the cell height, and centered
            // vertically. For example, in a 54-pixel cell with a 20-pixel font, the box is 20
            // pixels tall and starts 17 pixels down.
            deltaRect.Height = System.Math.Min(deltaRect.Height, e.CellStyle.Font.Height); // center vertically
            deltaRect.Y = deltaRect.Y + (e.CellBounds.Height - deltaRect.Height) / 2;
            Brush color = (System.Math.Abs(dL) > System.Math.Abs(mL)) ? Brushes.Red : Brushes.Green;
            string text = "";
            if (dL > 0)
                text = dL.ToString("F2");
            else
                text = dL.ToString("F2");
            e.Graphics.DrawString(text, e.CellStyle.Font, color, deltaRect, stringFormat);

            // draw delta a
            deltaRect.X += deltaRect.Width;
            color = (System.Math.Abs(dA) > System.Math.Abs(mA)) ? Brushes.Red : Brushes.Green;
            string deltaAText = "";
            if (dA > 0)
                deltaAText = dA.ToString("F2");
            else
                deltaAText = dA.ToString("F2");
            e.Graphics.DrawString(deltaAText, e.CellStyle.Font, color, deltaRect, stringFormat);

            // draw delta b
            deltaRect.X += deltaRect.Width;
            color = (System.Math.Abs(dB) > System.Math.Abs(mB)) ? Brushes.Red : Brushes.Green;
            string deltaBText = "";
            if (dB > 0)
                deltaBText = dB.ToString("F2");
            else
                deltaBText = dB.ToString("F2");
            e.Graphics.DrawString(deltaBText, e.CellStyle.Font, color, deltaRect, stringFormat);

            e.Handled = true;
        }

        /// <summary>
        /// Turns the row's 1-based patch number back into a 0-based patch index. It returns -1 when
        /// the cell does not parse as an integer, and every caller then leaves the row alone.
        /// </summary>
        private int findPatchIndexFromRow(int rowIndex)
        {
            string name = (string)dataGridView1[PATCH_COLUMN, rowIndex].Value;

            int patchIndex = 0;
            if (int.TryParse(name, out patchIndex))
                return patchIndex - 1;

            return -1;
        }

        /// <summary>
        /// Fills one row's measured columns from scan scanIndex. The row index, the scan index and
        /// the parsed patch index are all checked first, and an invalid one leaves the row
        /// unchanged. The reference columns are also rewritten, using ColorLib's LCh instead of the
        /// one computed in addRowFromSubstrate.
        /// </summary>
        private void loadFromScannedSubstrate(Job job, int scanIndex, int rowIndex)
        {
            if (rowIndex < 0 || !(rowIndex < dataGridView1.RowCount))
                return;

            if (scanIndex < 0 || !(scanIndex < job.ScanCount))
                return;

            int patchIndex = this.findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || !(patchIndex < job.ColorBar.PatchCount))
                return;

            int physicalPatchIndex = patchIndex;
            Tolerance info = JobUtils.findToleranceForSubstrate(job);
            if (info == null)
                return;

            double refL = System.Math.Round(info.Lab.L, 2);
            double refA = System.Math.Round(info.Lab.a, 2);
            double refB = System.Math.Round(info.Lab.b, 2);

            // The array returned by LabToLabCh holds L, a and b at indexes 0–2, with C at 3 and h
            // at 4.
            double[] CH = Zalterix.Object.ColorLib.LabToLabCh(refL, refA, refB);
            double refC = System.Math.Round(CH[3], 2);
            double refH = System.Math.Round(CH[4], 2);

            double measL, measA, measB, measC, measH;
            // The patch is measured only if the scan's Ref31s list reaches its index. The entry is
            // converted to Lab using the job's illuminant and observer.
            if (physicalPatchIndex < job.Scans[scanIndex].Ref31s.Count)
            {
                Ref31 ref31 = (Ref31)job.Scans[scanIndex].Ref31s[physicalPatchIndex];
                Lab measLab = ColorLib.Ref31ToLab(ref31.Values, job.Illuminant, job.Observer);
                measL = System.Math.Round(measLab.L, 2);
                measA = System.Math.Round(measLab.a, 2);
                measB = System.Math.Round(measLab.b, 2);

                CH = Zalterix.Object.ColorLib.LabToLabCh(measL, measA, measB);
                measC = System.Math.Round(CH[3], 2);
                measH = System.Math.Round(CH[4], 2);

                // The split cell's color array is changed in place at the measured index and
                // written back to the cell, so the reference color at index 0 is kept.
                Color[] colors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                colors[MEA_SPLIT_INDEX] = ColorLib.LabToColor(measLab);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = colors;

                dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
                dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refC, refH);

                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", measL, measA, measB);
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", measL, measC, measH);

                // The header text picks the array layout. With "∆E", only element 0 (the measured
                // ∆E) is replaced and the limit in element 1 is kept. The ∆E is computed from the
                // unrounded reference and measured Lab.
                if (dataGridView1.Columns[DE_COLUMN].HeaderText.Contains("∆E"))
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;

                    delta[0] = ColorLib.DeltaE(info.Lab, measLab, job.ProcessDeltaEFormula, job.ProcessDeltaEFormulaLCHFactors);
                    
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
                else
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;

                    // Per-axis deltas are measured minus reference, both rounded to two decimals
                    // first, and the limits in elements 3–5 are kept. For example, a measured L of
                    // 95.126 becomes 95.13, and against a reference of 95.00 gives dL = 0.13.
                    delta[0] = System.Math.Round(measLab.L, 2) - System.Math.Round(info.Lab.L, 2);
                    delta[1] = System.Math.Round(measLab.a, 2) - System.Math.Round(info.Lab.a, 2);
                    delta[2] = System.Math.Round(measLab.b, 2) - System.Math.Round(info.Lab.b, 2);
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
            }
            else
            {
                // When the scan has no value for this patch, the row goes back to its unmeasured
                // state: white measured color, empty measured text and zero deltas, with the
                // limits kept.
                Color[] colors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                colors[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = colors;

                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Empty;
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Empty;

                dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
                dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refC, refH);

                if (dataGridView1.Columns[DE_COLUMN].HeaderText.Contains("∆E"))
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                    delta[0] = 0;
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
                else
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                    delta[0] = 0;
                    delta[1] = 0;
                    delta[2] = 0;
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
            }
        }

        /// <summary>
        /// Loads the measurements of one scan into every existing row. It stores scanIndex so
        /// LoadPatches can reapply it after rebuilding the rows. With averageProdScans, the
        /// production-scan mean then overwrites each row's single-scan values.
        /// </summary>
        public void LoadFromScan(Job job, int scanIndex, bool averageProdScans = false)
        {
            this.m_scanIndex = scanIndex;
            List<int> resultIndexes = new List<int>();
            for (int rowIndex = 0; rowIndex < dataGridView1.RowCount; rowIndex++)
            {
                loadFromScannedSubstrate(job, scanIndex, rowIndex);
                if(averageProdScans)
                    this.loadRowFromProdScans(job, rowIndex);
            }
            // Mono fits AllCells columns only as rows are added, not as their values are set.
            foreach (DataGridViewColumn column in dataGridView1.Columns)
                if (column.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells) dataGridView1.AutoResizeColumn(column.Index);
            this.Refresh();
        }

        /// <summary>
        /// Replaces one row's measured values with the mean of the rounded Lab values from every
        /// production scan that covers the patch. The production scan indexes come from the job
        /// after ObjectConverter turns it into a Zalterix.Object.Job.
        /// </summary>
        private void loadRowFromProdScans(Job job, int rowIndex)
        {
            if (rowIndex < 0 || !(rowIndex < this.dataGridView1.RowCount))
                return;

            Zalterix.Object.Job newJob = ObjectConverter.OldJobToNewJob(job);
            int[] prodScans = newJob.GetProductionScanIndexes();
            if (prodScans.Length < 0)
                return;

            // find index to physical patch
            int patchIndex = this.findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || !(patchIndex < job.ColorBar.PatchCount))
                return;            

            // get the target lab values
            Tolerance info = JobUtils.findToleranceForSubstrate(job);
            if (info == null)
                return;

            // round off Lab values
            double refL = System.Math.Round(info.Lab.L, 2);
            double refA = System.Math.Round(info.Lab.a, 2);
            double refB = System.Math.Round(info.Lab.b, 2);

            // calc reference LCH
            double[] CH = Zalterix.Object.ColorLib.LabToLabCh(refL, refA, refB);
            double refC = System.Math.Round(CH[3], 2);
            double refH = System.Math.Round(CH[4], 2);

            double measL, measA, measB, measC, measH;
            double sumL = 0, sumA = 0, sumB = 0; 
            int scansCount = 0;
            // Scans whose Ref31s list does not reach the patch are skipped and not counted. For
            // example, L values of 95.10 and 95.20 from two scans, with a third scan lacking the
            // patch, give a mean of 95.15.
            foreach (int scanIndex in prodScans)
            {
                // check that this substrate scan was taken on this ponit
                if (patchIndex < job.Scans[scanIndex].Ref31s.Count)
                {
                    Ref31 ref31 = (Ref31)job.Scans[scanIndex].Ref31s[patchIndex];
                    Lab measLab = ColorLib.Ref31ToLab(ref31.Values, job.Illuminant, job.Observer);
                    measL = System.Math.Round(measLab.L, 2);
                    sumL += measL;
                    measA = System.Math.Round(measLab.a, 2);
                    sumA += measA;
                    measB = System.Math.Round(measLab.b, 2);
                    sumB += measB;
                    ++scansCount;
                }
            }

            // set reference values
            dataGridView1[REF_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refA, refB);
            dataGridView1[REF_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", refL, refC, refH);

            if(scansCount > 0)
            {
                // Because the means come from already-rounded values, they are converted to LCh
                // once. The measured text and the split color are both taken from that same array.
                double[] lab = { sumL / scansCount, sumA / scansCount, sumB / scansCount };
                double[] lch = Zalterix.Object.ColorLib.LabToLabCh(lab[0], lab[1], lab[2]);

                measL = System.Math.Round(lch[0], 2);
                measA = System.Math.Round(lch[1], 2);
                measB = System.Math.Round(lch[2], 2);
                measC = System.Math.Round(lch[3], 2);
                measH = System.Math.Round(lch[4], 2);

                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", measL, measA, measB);
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", measL, measC, measH);

                Color[] colors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                colors[MEA_SPLIT_INDEX] = ColorLib.LabToColor(lch);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = colors;

                if (dataGridView1.Columns[DE_COLUMN].HeaderText.Contains("∆E"))
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;

                    // With a single ∆E limit, only element 0 becomes the ∆E between the reference
                    // and the mean, using the job's formula and factors.
                    delta[0] = ColorLib.DeltaE(CH, lch, job.ProcessDeltaEFormula, job.ProcessDeltaEFormulaLCHFactors);
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
                else
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                    // With per-axis limits, elements 0–2 become the rounded mean minus the rounded
                    // reference.
                    delta[0] = Math.Round(lch[0], 2) - Math.Round(info.Lab.L, 2);
                    delta[1] = Math.Round(lch[1], 2) - Math.Round(info.Lab.a, 2);
                    delta[2] = Math.Round(lch[2], 2) - Math.Round(info.Lab.b, 2);
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
            }
            else
            {
                // When no production scan covers the patch, the row returns to its unmeasured
                // state, as it does for a single scan.
                Color[] colors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                colors[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = colors;

                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Empty;
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Empty;

                if (dataGridView1.Columns[DE_COLUMN].HeaderText.Contains("∆E"))
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                    delta[0] = 0;
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
                else
                {
                    double[] delta = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
                    delta[0] = 0;
                    delta[1] = 0;
                    delta[2] = 0;
                    dataGridView1[DE_COLUMN, rowIndex].Value = delta;
                }
            }
        }

        /// <summary>
        /// Returns none for an empty grid. Rows whose patch index is in ignorePatches are skipped,
        /// as are rows with an empty measured Lab. The first value over its limit returns fail at
        /// once. Otherwise any warning gives warning, at least one checked value gives pass, and
        /// none is returned when nothing was checked.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            if (dataGridView1.RowCount == 0)
                return TriStatus.none;

            int warningCount = 0;
            int itemsCount = 0;
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                var patchIndex = this.findPatchIndexFromRow(i);
                if (ignorePatches.FindIndex(p => p.Index == patchIndex) != -1)
                {
                    continue;
                }
                string measLab = (string)dataGridView1[MEA_LAB_COLUMN, i].Value;
                if (measLab.Length <= 0)
                    continue;

                if (dataGridView1.Columns[DE_COLUMN].HeaderText.Contains("∆E"))
                {
                    double[] DE = (double[])dataGridView1[DE_COLUMN, i].Value;
                    // Both sides are rounded to two decimals before they are compared. For
                    // example, a ∆E of 2.004 rounds to 2.00 and does not fail a limit of 2.00.
                    if (Math.Round(DE[0], 2) > Math.Round(DE[1], 2))
                        return TriStatus.fail;
                    ++itemsCount;

                    if (m_job.EnableWarningThreshold)
                    {
                        // With the warning threshold enabled, a value above SpecWarningThreshold
                        // percent of the limit but still within it counts as a warning. For
                        // example, a limit of 2.00 with a threshold of 80 warns for ∆E values in
                        // (1.60, 2.00].
                        if(Math.Round(DE[0], 2) > m_job.SpecWarningThreshold / 100.0 * Math.Round(DE[1], 2) &&
                            Math.Round(DE[0], 2) <= Math.Round(DE[1], 2))
                            ++warningCount;
                    }
                }
                else
                {
                    double[] DE = (double[])dataGridView1[DE_COLUMN, i].Value;
                    // Per-axis checks compare each absolute delta with its own limit, and each
                    // axis counts as one checked item. The warning test has no upper bound,
                    // because a value above its limit has already returned fail.
                    if (Math.Round(Math.Abs(DE[0]), 2) > Math.Round(DE[3], 2))
                        return TriStatus.fail;
                    ++itemsCount;

                    if (m_job.EnableWarningThreshold)
                    {
                        if (Math.Round(Math.Abs(DE[0]), 2) > m_job.SpecWarningThreshold / 100.0 * Math.Round(DE[3], 2))
                            ++warningCount;
                    }

                    if (Math.Round(Math.Abs(DE[1]), 2) > Math.Round(DE[4], 2))
                        return TriStatus.fail;
                    ++itemsCount;
            
                    if (m_job.EnableWarningThreshold)
                    {
                        if (Math.Round(Math.Abs(DE[1]), 2) > m_job.SpecWarningThreshold / 100.0 * Math.Round(DE[4], 2))
                            ++warningCount;
                    }

                    if (Math.Round(Math.Abs(DE[2]), 2) > Math.Round(DE[5], 2))
                        return TriStatus.fail;
                    ++itemsCount;
   
                    if (m_job.EnableWarningThreshold)
                    {
                        if (Math.Round(Math.Abs(DE[2]), 2) > m_job.SpecWarningThreshold / 100.0 * Math.Round(DE[5], 2))
                            ++warningCount;
                    }
                }
            }

            if (warningCount > 0)
                return TriStatus.warning;
            else if (itemsCount > 0)
                return TriStatus.pass;

            return TriStatus.none;
        }

        #region Lab/LCH functions
        /// <summary>
        /// Switches the grid between its Lab and LCh columns.
        /// </summary>
        public void btnLabToLch_Click(object sender, EventArgs e)
        {
            ShowLCH = !ShowLCH;
        }

        /// <summary>
        /// True shows the reference and measured LCh columns and hides the Lab ones. While the
        /// columns are swapped, dataGridView1_ColumnWidthChanged ignores width events, so the
        /// header labels do not move.
        /// </summary>
        public bool ShowLCH
        {
            get
            {
                return !m_InLab;
            }
            set
            {
                this.m_ignoreColumnWidthChange = true;
                m_InLab = !value;
                dataGridView1.Columns[MEA_LCH_COLUMN].Visible = !m_InLab;
                dataGridView1.Columns[REF_LCH_COLUMN].Visible = !m_InLab;
                dataGridView1.Columns[MEA_LAB_COLUMN].Visible = m_InLab;
                dataGridView1.Columns[REF_LAB_COLUMN].Visible = m_InLab;
                this.m_ignoreColumnWidthChange = false;
            }
        }
        #endregion

        /// <summary>
        /// Clears the rows and rebuilds them from m_job. For vision jobs, it lists the PAP patches
        /// plotted on the operator side, then those on the gear side. With Both, a patch plotted on
        /// both sides is listed under each side. For other jobs, every PAP patch is listed in order
        /// and side is not used. The last loaded scan is reapplied afterwards.
        /// </summary>
        public void LoadPatches(PressSideType side, bool averageProdScans = false)
        {
            dataGridView1.RowCount = 0;
            List<int> patchIndexesList = new List<int>();
            if (m_job.IsVisionJob)
            {
                if (side == PressSideType.Both || side == PressSideType.Operator)
                {
                    for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                    {
                        if (m_job.ColorBar.Patches[i].PatchType == PatchType.PAP)
                        {
                            if (JobUtils2.ShouldPlotPatch(m_job, i, PressSideType.Operator))
                                patchIndexesList.Add(i);
                        }
                    }
                }
                if (side == PressSideType.Both || side == PressSideType.Gear)
                {
                    for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                    {
                        if (m_job.ColorBar.Patches[i].PatchType == PatchType.PAP)
                        {
                            if (JobUtils2.ShouldPlotPatch(m_job, i, PressSideType.Gear))
                                patchIndexesList.Add(i);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
                {
                    if (m_job.ColorBar.Patches[i].PatchType == PatchType.PAP)
                    {
                        patchIndexesList.Add(i);
                    }
                }
            }
            // The patch column shows only when some patch was listed, and the side column
            // additionally requires a vision job.
            this.dataGridView1.Columns[PATCH_COLUMN].Visible = patchIndexesList.Count > 0;
            this.dataGridView1.Columns[SIDE_COLUMN].Visible = (patchIndexesList.Count > 0) && m_job != null && m_job.IsVisionJob;

            for (int i = 0; i < patchIndexesList.Count; i++)
            {
                addRowFromSubstrate(m_job, patchIndexesList[i]);
            }

            if (m_scanIndex != -1)
                this.LoadFromScan(m_job, m_scanIndex, averageProdScans);
        }

        /// <summary>
        /// Disposes the component container when disposing is true, then disposes the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, its eleven columns in index order (the image column first, the flag
        /// column Column11 last) and the four header labels. Layout and text for each column and
        /// label come from the resource file. The grid is read-only and selects one full row at a
        /// time, and the header and cell styles set the default font and colors.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubstrateTablePanel));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.Column10 = new DataGridViewImageColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.refHeaderLabel = new Label();
            this.meaHeaderLabel = new Label();
            this.deltaHeaderLabel = new Label();
            this.patchHeaderLabel = new Label();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column10,
            this.Column9,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column2,
            this.Column6,
            this.Column7,
            this.Column1,
            this.Column8,
            this.Column11});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = Color.FromArgb(240, 240, 240);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 32;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellToolTips = false;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Resizable = DataGridViewTriState.False;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = DataGridViewTriState.False;
            this.Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = DataGridViewTriState.False;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.False;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = DataGridViewTriState.False;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = DataGridViewTriState.False;
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = DataGridViewTriState.False;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column11
            // 
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Resizable = DataGridViewTriState.False;
            // 
            // refHeaderLabel
            // 
            this.refHeaderLabel.AutoEllipsis = true;
            this.refHeaderLabel.BackColor = Color.Transparent;
            this.refHeaderLabel.ForeColor = Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.refHeaderLabel, "refHeaderLabel");
            this.refHeaderLabel.Name = "refHeaderLabel";
            // 
            // meaHeaderLabel
            // 
            this.meaHeaderLabel.AutoEllipsis = true;
            this.meaHeaderLabel.BackColor = Color.Transparent;
            this.meaHeaderLabel.Cursor = Cursors.Default;
            this.meaHeaderLabel.ForeColor = Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.meaHeaderLabel, "meaHeaderLabel");
            this.meaHeaderLabel.Name = "meaHeaderLabel";
            // 
            // deltaHeaderLabel
            // 
            this.deltaHeaderLabel.AutoEllipsis = true;
            this.deltaHeaderLabel.BackColor = Color.Transparent;
            this.deltaHeaderLabel.ForeColor = Color.FromArgb(28, 28, 28);
            resources.ApplyResources(this.deltaHeaderLabel, "deltaHeaderLabel");
            this.deltaHeaderLabel.Name = "deltaHeaderLabel";
            // 
            // patchHeaderLabel
            // 
            this.patchHeaderLabel.AutoEllipsis = true;
            this.patchHeaderLabel.BackColor = Color.Transparent;
            this.patchHeaderLabel.ForeColor = Color.DimGray;
            resources.ApplyResources(this.patchHeaderLabel, "patchHeaderLabel");
            this.patchHeaderLabel.Name = "patchHeaderLabel";
            // 
            // SubstrateTablePanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.patchHeaderLabel);
            this.Controls.Add(this.deltaHeaderLabel);
            this.Controls.Add(this.meaHeaderLabel);
            this.Controls.Add(this.refHeaderLabel);
            this.Controls.Add(this.dataGridView1);
            this.Name = "SubstrateTablePanel";
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        private DataGridView dataGridView1;
        /// <summary>
        /// Labels laid over the grid as a grouped header row. The constructor, init, InitFromJob
        /// and dataGridView1_ColumnWidthChanged keep them aligned to the column widths.
        /// </summary>
        private System.Windows.Forms.Label refHeaderLabel;
        private System.Windows.Forms.Label meaHeaderLabel;
        private System.Windows.Forms.Label deltaHeaderLabel;
        private System.Windows.Forms.Label patchHeaderLabel;
        /// <summary>
        /// Side image column at SIDE_COLUMN (index 0). Its cells get the image from
        /// JobUtils2.GetSideImage.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        /// <summary>
        /// Column at IS_PANTONE_COLUMN (index 10), holding the "true" or "false" flag that
        /// CellPainting reads.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        /// <summary>
        /// True while the Lab columns are shown. ShowLCH returns the opposite.
        /// </summary>
        private bool m_InLab = true;
        /// <summary>
        /// Set only by the typed constructor, after init has run.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;
        /// <summary>
        /// Index of the last scan passed to LoadFromScan, or -1 when no scan is loaded. LoadPatches
        /// reloads this scan after rebuilding the rows.
        /// </summary>
        private int m_scanIndex = -1;
        /// <summary>
        /// Last known width of the name column. dataGridView1_ColumnWidthChanged measures the
        /// change against it and then updates it.
        /// </summary>
        private int m_nameColumnWidth = 100;
        /// <summary>
        /// While true, grid selection changes are not passed on to SelectionChanged.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Set by ShowLCH while it swaps the columns, so width events from the swap do not move the
        /// header labels.
        /// </summary>
        private bool m_ignoreColumnWidthChange = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Indexes into the two-color array of the split cell: 0 is the reference color and 1 is
        /// the measured color.
        /// </summary>
        private static int REF_SPLIT_INDEX = 0;
        private static int MEA_SPLIT_INDEX = 1;
    }
}
