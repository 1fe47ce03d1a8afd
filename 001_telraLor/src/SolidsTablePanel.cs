using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Table of a job's solid patches: per row the side, patch number and name, a split swatch
    /// (reference | measured), reference and measured Lab or LCh, ΔE against its maximum, the
    /// Lab/LCh differences, and reference and measured density with ΔD against its maximum. It is
    /// built like the overprints table, and its cell painters (split swatch, multi-value text,
    /// ΔE bar) are shared by the other table panels.
    /// </summary>
    public class SolidsTablePanel : UserControl
    {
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
        private const int REF_D_COLUMN = 16;
        private const int MEA_D_COLUMN = 17;
        private const int MAX_DD_COLUMN = 18;
        private const int DD_COLUMN = 19;
        private const int IS_PANTONE_COLUMN = 20;

        /// <summary>
        /// Positions in the two-entry Color[] of each split cell: reference first, measured second.
        /// </summary>
        private const int REF_SPLIT_INDEX = 0;
        private const int MEA_SPLIT_INDEX = 1;

        private readonly ViewType m_viewType = ViewType.Normal;
        private readonly DataGridView dataGridView1;
        private PelvaNix.Job m_job;
        private Zalterix.Object.Job m_newJob;
        private int m_scanIndex = -1;
        private bool m_isLoading;
        private bool m_InLab = true;
        private bool m_allowDE = true;
        private bool m_allowDD = true;

        public event EventHandler SelectionChanged;

        public bool PantoneColorsHidden { get; set; }

        public SolidsTablePanel() : this(ViewType.Normal)
        {
        }

        public SolidsTablePanel(ViewType viewType)
        {
            m_viewType = viewType;
            dataGridView1 = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                ReadOnly = true,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BorderStyle = BorderStyle.None,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                ColumnHeadersHeight = 32
            };
            dataGridView1.RowTemplate.Height = 32;
            string[] headers = { "", "#", "", "", "Ref L*a*b*", "Ref L*C*h°", "Mea L*a*b*", "Mea L*C*h°", "Max ∆E", "∆E", "∆L", "∆a", "∆b", "∆C", "∆h", "∆H", "Ref D", "Mea D", "Max ∆D", "∆D", "" };
            for (int i = 0; i < headers.Length; i++)
            {
                DataGridViewColumn column = i == SIDE_COLUMN ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                column.HeaderText = headers[i];
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = i == NAME_COLUMN || i == REF_LAB_COLUMN || i == REF_LCH_COLUMN || i == MEA_LAB_COLUMN || i == MEA_LCH_COLUMN ? 120 : 60;
                dataGridView1.Columns.Add(column);
            }
            dataGridView1.Columns[SIDE_COLUMN].Width = 24;
            dataGridView1.Columns[SPLIT_COLUMN].Width = 40;
            dataGridView1.Columns[DE_COLUMN].Width = 100;
            dataGridView1.Columns[DD_COLUMN].Width = 100;
            dataGridView1.Columns[IS_PANTONE_COLUMN].Visible = false;
            dataGridView1.CellPainting += dataGridView1_CellPainting;
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            Controls.Add(dataGridView1);

            if (viewType == ViewType.Report)
            {
                AutoScroll = false;
                // The cells' type too: Mono's grid keeps the font its cell styles were made with.
                Font = dataGridView1.DefaultCellStyle.Font = dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font(dataGridView1.Font.FontFamily, 28f);
                // The report shows no selected row: the selection takes the cells' colours, as in the other tables.
                dataGridView1.DefaultCellStyle.SelectionBackColor = Color.White;
                dataGridView1.DefaultCellStyle.SelectionForeColor = dataGridView1.DefaultCellStyle.ForeColor;
                dataGridView1.RowTemplate.Height = 54;
                dataGridView1.ColumnHeadersHeight = 54;
                foreach (DataGridViewColumn c in dataGridView1.Columns)
                    c.Width = c.Width * 3;
                // Three values of the report's type in each, as in the Overprints Table's Lab columns.
                foreach (int i in new[] { REF_LAB_COLUMN, REF_LCH_COLUMN, MEA_LAB_COLUMN, MEA_LCH_COLUMN })
                    dataGridView1.Columns[i].Width = 450;
            }
            BackColorChanged += (s, e) => dataGridView1.BackgroundColor = Color.FromArgb(255, BackColor);
            updateColumnVisibility();
        }

        /// <summary>
        /// Bottom edge of the filled part of the table, for placing what follows it.
        /// </summary>
        public int FilledHeight
        {
            get { return dataGridView1.Top + dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * dataGridView1.RowTemplate.Height; }
        }

        public int SelectedRow
        {
            get { return dataGridView1.SelectedRows.Count > 0 ? dataGridView1.SelectedRows[0].Index : -1; }
            set
            {
                // Selecting from code does not raise SelectionChanged.
                m_isLoading = true;
                if (value >= 0 && value < dataGridView1.RowCount)
                    dataGridView1.Rows[value].Selected = true;
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Index into the job's patches of the selected row, or -1.
        /// </summary>
        public int SelectedPatchIndex
        {
            get { return dataGridView1.SelectedRows.Count > 0 ? findPatchIndexFromRow(dataGridView1.SelectedRows[0].Index) : -1; }
            set
            {
                m_isLoading = true;
                int rowIndex = findRowFromPatchIndex(value);
                if (rowIndex >= 0 && rowIndex < dataGridView1.RowCount)
                    dataGridView1.Rows[rowIndex].Selected = true;
                m_isLoading = false;
            }
        }

        public bool ShowLCH
        {
            get { return !m_InLab; }
            set
            {
                m_InLab = !value;
                updateColumnVisibility();
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Shared cell painters

        /// <summary>
        /// Paints a Color[] cell as two halves: reference on the left, measured on the right.
        /// </summary>
        public static void DrawSplitPatchCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.Value is Color[] colors) || colors.Length < 2) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            Rectangle r = e.CellBounds;
            r.Inflate(-4, -4);
            Rectangle left = new Rectangle(r.X, r.Y, r.Width / 2, r.Height);
            Rectangle right = new Rectangle(left.Right, r.Y, r.Width - left.Width, r.Height);
            using (Brush b1 = new SolidBrush(colors[REF_SPLIT_INDEX]))
            using (Brush b2 = new SolidBrush(colors[MEA_SPLIT_INDEX]))
            {
                e.Graphics.FillRectangle(b1, left);
                e.Graphics.FillRectangle(b2, right);
            }
            e.Graphics.DrawRectangle(Pens.LightGray, r);
            e.Handled = true;
        }

        /// <summary>
        /// Paints a text cell holding several values separated by spaces ("L a b") in equal,
        /// right-aligned columns, so the values line up from row to row.
        /// </summary>
        public static void DrawMultivalueCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.Value is string text)) return;
            // The parts PaintBackground(clip, true) paints: Mono's leaves out the selection
            // background, so the selected row's values were drawn in SelectionForeColor on white.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            string[] values = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length > 0)
            {
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                Color color = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                int w = e.CellBounds.Width / values.Length;
                // A cell sized to its text (the Substrate Table's in the report) has no room for equal columns: the text is drawn whole.
                if (values.Any(v => e.Graphics.MeasureString(v, e.CellStyle.Font).Width > w - 4))
                {
                    values = new[] { text };
                    w = e.CellBounds.Width;
                }
                using (var format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                using (Brush brush = new SolidBrush(color))
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        RectangleF r = new RectangleF(e.CellBounds.X + i * w, e.CellBounds.Y, w - 4, e.CellBounds.Height);
                        e.Graphics.DrawString(values[i], e.CellStyle.Font, brush, r, format);
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Paints a double[]{value, max} cell: the value in green when within max, red when over,
        /// and beside it (not in Report view) a bar of value against max.
        /// </summary>
        public static void DrawDeltaEGraphCell(ViewType viewType, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.Value is double[] val) || val.Length < 2) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            double value = Math.Round(val[0], 2);
            double max = Math.Round(val[1], 2);
            Color col = value > max ? Color.Red : Color.Green;
            SizeF textSize = e.Graphics.MeasureString("00.00", e.CellStyle.Font);
            Rectangle textRect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, (int)Math.Ceiling(textSize.Width), e.CellBounds.Height);
            using (Brush brush = new SolidBrush(col))
            using (var format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                if (viewType == ViewType.Report)
                    e.Graphics.DrawString(string.Format("{0:F2}/{1:F2}", value, max), e.CellStyle.Font, brush, new RectangleF(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 4, e.CellBounds.Height), format);
                else
                {
                    e.Graphics.DrawString(value.ToString("F2"), e.CellStyle.Font, brush, textRect, format);
                    Rectangle bar = new Rectangle(textRect.Right + 4, e.CellBounds.Y, e.CellBounds.Right - textRect.Right - 8, e.CellBounds.Height);
                    bar.Inflate(0, -8);
                    if (bar.Width > 4 && max > 0)
                    {
                        // The bar is full at twice the maximum; the maximum is marked at its middle.
                        Rectangle fill = bar;
                        fill.Width = (int)Math.Min(bar.Width, value / (2 * max) * bar.Width);
                        e.Graphics.FillRectangle(brush, fill);
                        e.Graphics.DrawRectangle(Pens.LightGray, bar);
                        int mid = bar.X + bar.Width / 2;
                        e.Graphics.DrawLine(Pens.Gray, mid, bar.Y - 2, mid, bar.Bottom + 2);
                    }
                }
            }
            e.Handled = true;
        }

        #endregion

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dataGridView1.RowCount) return;

            if (e.ColumnIndex == SPLIT_COLUMN)
                DrawSplitPatchCell(e);
            else if (e.ColumnIndex == REF_LAB_COLUMN || e.ColumnIndex == REF_LCH_COLUMN)
            {
                // Hidden Pantone references are painted as background only.
                if (PantoneColorsHidden && (string)dataGridView1[IS_PANTONE_COLUMN, e.RowIndex].Value == "true")
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                    e.Handled = true;
                }
                else
                    DrawMultivalueCell(e);
            }
            else if (e.ColumnIndex == MEA_LAB_COLUMN || e.ColumnIndex == MEA_LCH_COLUMN)
                DrawMultivalueCell(e);
            else if (e.ColumnIndex == DE_COLUMN || e.ColumnIndex == DD_COLUMN)
                DrawDeltaEGraphCell(m_viewType, e);
        }

        private bool isSpot(PelvaNix.Patch patch)
        {
            return m_job.Inks != null && patch.InkIndex >= 0 && patch.InkIndex < m_job.Inks.Length && m_job.Inks[patch.InkIndex].IsSpot;
        }

        private void updateColumnVisibility()
        {
            bool tableView = m_viewType != ViewType.Dashboard;
            bool details = tableView && m_viewType != ViewType.Report;
            dataGridView1.Columns[SIDE_COLUMN].Visible = m_job != null && m_job.IsVisionJob;
            dataGridView1.Columns[NAME_COLUMN].Visible = m_viewType != ViewType.Report;
            dataGridView1.Columns[REF_LAB_COLUMN].Visible = m_allowDE && m_InLab && tableView;
            dataGridView1.Columns[MEA_LAB_COLUMN].Visible = m_allowDE && m_InLab && tableView;
            dataGridView1.Columns[REF_LCH_COLUMN].Visible = m_allowDE && !m_InLab && tableView;
            dataGridView1.Columns[MEA_LCH_COLUMN].Visible = m_allowDE && !m_InLab && tableView;
            dataGridView1.Columns[MAX_DE_COLUMN].Visible = m_allowDE && m_viewType != ViewType.Report;
            dataGridView1.Columns[DE_COLUMN].Visible = m_allowDE;
            dataGridView1.Columns[DL_COLUMN].Visible = m_allowDE && details;
            dataGridView1.Columns[DA_COLUMN].Visible = m_allowDE && m_InLab && details;
            dataGridView1.Columns[DB_COLUMN].Visible = m_allowDE && m_InLab && details;
            dataGridView1.Columns[DC_COLUMN].Visible = m_allowDE && !m_InLab && details;
            dataGridView1.Columns[Dh_COLUMN].Visible = m_allowDE && !m_InLab && details;
            dataGridView1.Columns[DH_COLUMN].Visible = m_allowDE && !m_InLab && details;
            dataGridView1.Columns[REF_D_COLUMN].Visible = m_allowDD && tableView;
            dataGridView1.Columns[MEA_D_COLUMN].Visible = m_allowDD && tableView;
            dataGridView1.Columns[MAX_DD_COLUMN].Visible = m_allowDD && m_viewType != ViewType.Report;
            dataGridView1.Columns[DD_COLUMN].Visible = m_allowDD;
            dataGridView1.Refresh();
        }

        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob, PressSideType side, bool averageProdScans = false)
        {
            m_job = job;
            m_newJob = newJob;
            // The rows built below show reference values only until LoadFromScan is called.
            m_scanIndex = -1;
            dataGridView1.RowCount = 0;
            m_allowDE = job.AllowProcessSolidsDE || job.AllowSpotSolidsDE;
            m_allowDD = job.AllowProcessSolidsDD || job.AllowSpotSolidsDD;
            updateColumnVisibility();
            LoadPatches(side, -1, averageProdScans, job, newJob);
        }

        /// <summary>
        /// Builds one row per solid patch shown on the side, with the values of the scan passed
        /// (-1: of the scan shown before, if any), as TintsTablePanel.LoadPatches does.
        /// </summary>
        public void LoadPatches(PressSideType side, int scanIndex, bool averageProdScans, PelvaNix.Job job, Zalterix.Object.Job newJob)
        {
            m_job = job;
            m_newJob = newJob;
            if (scanIndex != -1)
                m_scanIndex = scanIndex;
            dataGridView1.RowCount = 0;
            if (m_job == null || m_job.ColorBar == null)
                return;

            for (int i = 0; i < m_job.ColorBar.Patches.Length; i++)
            {
                if (m_job.ColorBar.Patches[i].PatchType != PelvaNix.PatchType.SD) continue;
                if (m_job.IsVisionJob && !JobUtils2.ShouldPlotPatch(m_job, i, side)) continue;
                addRowFromPatch(i);
            }

            // The measurements of the scan shown before are filled in again.
            if (m_scanIndex != -1)
                LoadFromScan(m_job, m_newJob, m_scanIndex, averageProdScans);
        }

        private void addRowFromPatch(int patchIndex)
        {
            PelvaNix.Patch patch = m_job.ColorBar.Patches[patchIndex];
            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(m_job, patch);
            if (tol == null) return;

            object[] o = new object[dataGridView1.ColumnCount];
            o[SIDE_COLUMN] = JobUtils2.GetSideImage(m_job, patchIndex, m_viewType);
            o[PATCH_COLUMN] = (patchIndex + 1).ToString();
            o[NAME_COLUMN] = patch.Label;
            o[IS_PANTONE_COLUMN] = string.IsNullOrEmpty(tol.PantoneLiveColorID) ? "false" : "true";
            o[SPLIT_COLUMN] = new Color[] { Color.FromArgb(patch.RGB[0], patch.RGB[1], patch.RGB[2]), Color.White };

            double rl = Math.Round(tol.Lab.L, 2), ra = Math.Round(tol.Lab.a, 2), rb = Math.Round(tol.Lab.b, 2);
            double[] rlch = Zalterix.Object.ColorLib.LabToLabCh(rl, ra, rb);
            o[REF_LAB_COLUMN] = string.Format("{0:F2} {1:F2} {2:F2}", rl, ra, rb);
            o[REF_LCH_COLUMN] = string.Format("{0:F2} {1:F2} {2:F2}", rl, Math.Round(rlch[3], 2), Math.Round(rlch[4], 2));
            o[MEA_LAB_COLUMN] = "";
            o[MEA_LCH_COLUMN] = "";
            double maxDE = Math.Round(tol.DeltaE, 2);
            o[MAX_DE_COLUMN] = maxDE.ToString("F2");
            o[DE_COLUMN] = new double[] { 0.0, maxDE };
            for (int c = DL_COLUMN; c <= DH_COLUMN; c++) o[c] = "";
            o[REF_D_COLUMN] = Math.Round(tol.Density, 2).ToString("F2");
            o[MEA_D_COLUMN] = "";
            double maxDD = Math.Round(tol.MaxD, 2);
            o[MAX_DD_COLUMN] = maxDD.ToString("F2");
            o[DD_COLUMN] = new double[] { 0.0, maxDD };
            dataGridView1.Rows.Add(o);
        }

        int findRowFromPatchIndex(int patchIndex)
        {
            for (int i = 0; i < dataGridView1.RowCount; i++)
                if (findPatchIndexFromRow(i) == patchIndex)
                    return i;
            return -1;
        }

        /// <summary>
        /// The patch column holds the 1-based patch number as text.
        /// </summary>
        int findPatchIndexFromRow(int rowIndex)
        {
            int patchNumber;
            return int.TryParse(dataGridView1[PATCH_COLUMN, rowIndex].Value as string, out patchNumber) ? patchNumber - 1 : -1;
        }

        /// <summary>
        /// Fills the measured values of every row from the scan, or from the average of the
        /// production scans.
        /// </summary>
        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex, bool averageProdScans = false)
        {
            m_job = job;
            m_newJob = newJob;
            m_scanIndex = scanIndex;
            int[] scans = averageProdScans && newJob != null ? newJob.GetProductionScanIndexes() : new[] { scanIndex };
            for (int i = 0; i < dataGridView1.RowCount; i++)
                loadRow(scans, i);
            Refresh();
        }

        /// <summary>
        /// Averages Lab, ΔE and density over the scans that measured the patch. A patch missing
        /// from any of them leaves the row without measured values.
        /// </summary>
        private void loadRow(int[] scanIndexes, int rowIndex)
        {
            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || patchIndex >= m_job.ColorBar.Patches.Length) return;
            PelvaNix.Patch patch = m_job.ColorBar.Patches[patchIndex];
            PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(m_job, patch);
            if (tol == null) return;

            double rl = Math.Round(tol.Lab.L, 2), ra = Math.Round(tol.Lab.a, 2), rb = Math.Round(tol.Lab.b, 2);
            double[] rlch = Zalterix.Object.ColorLib.LabToLabCh(rl, ra, rb);
            bool spot = isSpot(patch);
            var deFormula = spot ? m_job.SpotDeltaEFormula : m_job.ProcessDeltaEFormula;
            var deFactors = m_job.ProcessDeltaEFormulaLCHFactors;
            var filter = spot ? m_job.SpotDensityFilter : m_job.Filter;

            double sumL = 0, sumA = 0, sumB = 0, sumDE = 0, sumD = 0;
            int count = 0;
            bool missing = scanIndexes.Length == 0;
            foreach (int scanIndex in scanIndexes)
            {
                if (scanIndex < 0 || scanIndex >= m_job.ScanCount
                    || patchIndex >= m_job.Scans[scanIndex].PatchCount || m_job.Scans[scanIndex].isEmptyPatch(patchIndex))
                {
                    missing = true;
                    break;
                }
                var ref31 = (PelvaNix.Ref31)m_job.Scans[scanIndex].Ref31s[patchIndex];
                Zalterix.ColorLibrary.Lab col = PelvaNix.ColorLib.Ref31ToLab(ref31.Values, m_job.Illuminant, m_job.Observer);
                double l = Math.Round(col.L, 2), a = Math.Round(col.a, 2), b = Math.Round(col.b, 2);
                sumL += l; sumA += a; sumB += b;
                sumDE += Math.Round(ColorLib.DeltaE(new[] { rl, ra, rb }, new[] { l, a, b }, deFormula, deFactors), 2);
                sumD += m_job.Scans[scanIndex].calcAbsDensity(patchIndex, filter);
                count++;
            }

            var split = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
            double[] de = (double[])dataGridView1[DE_COLUMN, rowIndex].Value;
            double[] dd = (double[])dataGridView1[DD_COLUMN, rowIndex].Value;
            if (missing || count == 0)
            {
                split[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = "";
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = "";
                for (int c = DL_COLUMN; c <= DH_COLUMN; c++) dataGridView1[c, rowIndex].Value = "";
                dataGridView1[MEA_D_COLUMN, rowIndex].Value = "";
                de[0] = 0;
                dd[0] = 0;
            }
            else
            {
                double ml = sumL / count, ma = sumA / count, mb = sumB / count;
                double[] lch = Zalterix.Object.ColorLib.LabToLabCh(ml, ma, mb);
                split[MEA_SPLIT_INDEX] = ColorLib.LabToColor(new[] { ml, ma, mb });
                dataGridView1[MEA_LAB_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", ml, ma, mb);
                dataGridView1[MEA_LCH_COLUMN, rowIndex].Value = string.Format("{0:F2} {1:F2} {2:F2}", ml, Math.Round(lch[3], 2), Math.Round(lch[4], 2));
                // The differences come without their sign; it is the direction from the
                // reference to the measurement, as the overprints and grays tables show it.
                double[] d = Zalterix.Object.ColorLib.CalcDeltaLabChH(rlch, lch);
                dataGridView1[DL_COLUMN, rowIndex].Value = AddPlusMinus(d[0], rlch[0], lch[0]);
                dataGridView1[DA_COLUMN, rowIndex].Value = AddPlusMinus(d[1], rlch[1], lch[1]);
                dataGridView1[DB_COLUMN, rowIndex].Value = AddPlusMinus(d[2], rlch[2], lch[2]);
                dataGridView1[DC_COLUMN, rowIndex].Value = AddPlusMinus(d[3], rlch[3], lch[3]);
                dataGridView1[Dh_COLUMN, rowIndex].Value = AddPlusMinus(d[4], rlch[4], lch[4]);
                dataGridView1[DH_COLUMN, rowIndex].Value = d[5].ToString("F2");
                double density = Math.Round(sumD / count, 2);
                dataGridView1[MEA_D_COLUMN, rowIndex].Value = density.ToString("F2");
                de[0] = sumDE / count;
                // ΔD is rated by its size against the maximum; the text keeps its sign.
                dd[0] = Math.Abs(density - Math.Round(tol.Density, 2));
            }
            dataGridView1[SPLIT_COLUMN, rowIndex].Value = split;
            dataGridView1[DE_COLUMN, rowIndex].Value = de;
            dataGridView1[DD_COLUMN, rowIndex].Value = dd;
        }

        /// <summary>
        /// The difference with "-" when the measurement lies below the reference, "+" above.
        /// </summary>
        static string AddPlusMinus(double val, double refVal, double meaVal)
        {
            if (refVal - meaVal > 0)
                return "-" + String.Format("{0:F2}", val);
            else if (refVal - meaVal < 0)
                return "+" + String.Format("{0:F2}", val);
            else return String.Format("{0:F2}", val);
        }

        /// <summary>
        /// Fail as soon as a measured ΔE or ΔD is over its maximum; warning when one is over the
        /// job's warning share of its maximum; pass when something was checked; none otherwise.
        /// Ignored patches are skipped for the metric they are ignored for.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            if (dataGridView1.RowCount == 0 || m_job == null) return TriStatus.none;
            int numWarning = 0, numChecked = 0;
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (string.IsNullOrEmpty(dataGridView1[MEA_LAB_COLUMN, i].Value as string)) continue;
                int patchIndex = findPatchIndexFromRow(i);
                var checks = new List<Tuple<int, PatchAlertMetricType, bool>>
                {
                    Tuple.Create(DE_COLUMN, PatchAlertMetricType.DeltaE, m_allowDE),
                    Tuple.Create(DD_COLUMN, PatchAlertMetricType.Density, m_allowDD)
                };
                foreach (var check in checks)
                {
                    if (!check.Item3) continue;
                    if (ignorePatches != null && ignorePatches.FindIndex(p => p.Index == patchIndex && p.Metric == check.Item2) != -1) continue;
                    double[] v = (double[])dataGridView1[check.Item1, i].Value;
                    if (Math.Round(v[0], 2) > Math.Round(v[1], 2))
                        return TriStatus.fail;
                    numChecked++;
                    if (m_job.EnableWarningThreshold && v[0] > (m_job.SpecWarningThreshold / 100.0) * v[1])
                        numWarning++;
                }
            }
            if (numWarning > 0) return TriStatus.warning;
            return numChecked > 0 ? TriStatus.pass : TriStatus.none;
        }

        /// <summary>
        /// Taller rows for a touch screen; it must run before the rows are added.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            dataGridView1.RowTemplate.Height = 64;
            dataGridView1.ColumnHeadersHeight = 40;
        }
    }
}
