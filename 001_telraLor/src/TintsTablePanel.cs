/*
 * Shows one row per tint patch of a job in a grid, comparing each patch's target tone value
 * increase (or dot area) with the value measured in a scan. It can also compare the averaged value
 * over the production scans, and shows a mid-tone spread summary in a panel below the grid.
 * InitFromJob configures the layout and calls LoadPatches, which builds rows through
 * addRowFromPatch; LoadFromScan then fills in the measured cells through one of two row loaders.
 * The rows act as shared state: each holds its patch index and a two-colour array and a [delta,
 * tolerance] array that the loaders change in place. CalcStatus and the custom cell painters read
 * those arrays back. Selection changes made through the setters are kept from reaching the
 * SelectionChanged event by m_isLoading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Zalterix.ColorLibrary;
using Zalterix.Object;
using ControlStrings = telraLor.Strings.ControlConstants;
using MasterStrings = telraLor.Strings.MasterLocalizationList;
using PelvaNix;
using Zalterix.Vision.Data;
using ColorLib = PelvaNix.ColorLib;
using Patch = PelvaNix.Patch;
using PatchType = PelvaNix.PatchType;
using SpotColorToneValueType = PelvaNix.SpotColorToneValueType;
using Tolerance = PelvaNix.Tolerance;

namespace telraLor
{
    public partial class TintsTablePanel : UserControl
    {
        #region Constants

        /// <summary>
        /// Column positions in the grid; they must match the order in which the designer adds the
        /// nine columns, or cells will be read and written in the wrong columns.
        /// </summary>
        private const int SIDE_COLUMN = 0;
        private const int PATCH_COLUMN = 1;
        private const int NAME_COLUMN = 2;
        private const int SPLIT_COLUMN = 3;
        private const int REF_TVI_COLUMN = 4;
        private const int MEA_TVI_COLUMN = 5;
        private const int DELTA_MAX_TVI_COLUMN = 6;
        private const int DELTA_TVI_COLUMN = 7;
        /// <summary>
        /// Hidden bookkeeping column holding the ColorBar patch index of each row, used to map rows
        /// back to patches.
        /// </summary>
        private const int PATCH_IDX_COLUMN = 8;

        /// <summary>
        /// Slots in the two-colour array stored in the split column: slot 0 holds the reference
        /// colour and slot 1 holds the measured colour.
        /// </summary>
        private static int REF_SPLIT_INDEX = 0;
        private static int MEA_SPLIT_INDEX = 1;

        #endregion // Constants

        #region Members

        /// <summary>
        /// Set while rows are selected in code so dataGridView1_SelectionChanged does not forward
        /// the change as a user selection.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Copies of the job's tint TVI and MTS switches, taken by InitFromJob and read by
        /// CalcStatus.
        /// </summary>
        private bool m_allowTVI = true;
        private bool m_allowMTS = true;
        private PelvaNix.Job m_job;
        private Zalterix.Object.Job m_newJob;
        /// <summary>
        /// Scan currently shown; -1 means no scan has been loaded, which stops ShowDotArea and
        /// LoadPatches from reloading measurements.
        /// </summary>
        private int m_scanIndex = -1;
        private PressSideType m_pressSide = PressSideType.Both;
        private ViewType m_viewType = ViewType.Normal;
        /// <summary>
        /// When true, the nominal dot percent is added to both target and measured values, so the
        /// columns show total tone value rather than the increase alone.
        /// </summary>
        private bool m_showDotArea = false;
        /// <summary>
        /// Last known width of the name column, kept so the width-change handler can work out how
        /// far the header labels must shift.
        /// </summary>
        private int m_nameColumnWidth = 100;
        /// <summary>
        /// Patch indexes valid for the current press side, passed to the TVI and SCTV calculations.
        /// </summary>
        private List<int> m_validPatchIndexes;
        /// <summary>
        /// Markup parsed from the job's SpectroXML for vision jobs, otherwise null; passed to the
        /// TVI and SCTV calculations.
        /// </summary>
        private MarkupFile m_markup = null;
        /// <summary>
        /// Mid-tone spread tolerance and measured value, rounded to one decimal; a measured value
        /// of -1 means no measurement and is skipped by CalcStatus.
        /// </summary>
        private double m_tolMTS = -1;
        private double m_meaMTS = -1;

        #endregion // Members

        #region Events

        /// <summary>
        /// Raised only for selection changes that do not come from the SelectedRow or
        /// SelectedPatchIndex setters.
        /// </summary>
        public event EventHandler SelectionChanged;

        #endregion // Events

        #region Construction / Destruction

        public TintsTablePanel()
        {
            init();
        }

        /// <summary>
        /// Builds the panel and then rearranges it for the given view; Normal keeps the designer
        /// layout.
        /// </summary>
        public TintsTablePanel(ViewType type)
        {
            init();

            m_viewType = type;

            // In the dashboard the separate header labels are hidden, so the grid's own column
            // headers carry the Ref and Mea prefixes and the grid moves up to fill the panel.
            if (type == ViewType.Dashboard)
            {
                patchHeaderLabel.Hide();
                meaHeaderLabel.Hide();
                refHeaderLabel.Hide();
                deltaHeaderLabel.Hide();

                // The MTS header labels take the grid header colours so both header rows look
                // alike.
                mtsHeaderLabel1.BackColor = dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
                mtsHeaderLabel1.ForeColor = dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
                mtsHeaderLabel2.BackColor = mtsHeaderLabel1.BackColor;
                mtsHeaderLabel2.ForeColor = mtsHeaderLabel1.ForeColor;
                mtsHeaderLabel3.BackColor = mtsHeaderLabel1.BackColor;
                mtsHeaderLabel3.ForeColor = mtsHeaderLabel1.ForeColor;
                mtsHeaderLabel4.BackColor = mtsHeaderLabel1.BackColor;
                mtsHeaderLabel4.ForeColor = mtsHeaderLabel1.ForeColor;

                // Prefixing the headers widens their text, so the two value columns are narrowed
                // by 30 pixels to keep the overall width.
                dataGridView1.Columns[REF_TVI_COLUMN].HeaderText = MasterStrings.Ref + " " + Strings.StringConstants.TVI;
                dataGridView1.Columns[MEA_TVI_COLUMN].HeaderText = MasterStrings.Mea + " " + Strings.StringConstants.TVI;
                dataGridView1.Columns[REF_TVI_COLUMN].Width -= 30;
                dataGridView1.Columns[MEA_TVI_COLUMN].Width -= 30;
                dataGridView1.Columns[NAME_COLUMN].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // The grid is moved to the top-left corner and sized to the whole panel, leaving 2
                // pixels at the right.
                dataGridView1.Location = new Point(0, 0);
                dataGridView1.Size = new Size(Width - 2, Height);
            }
            else if (type == ViewType.Report)
            {
                // Report layout is for a large fixed-size rendering: it turns off scroll bars,
                // uses a 28-point font and triples heights and widths throughout.
                dataGridView1.ScrollBars = ScrollBars.None;

                // One font object is shared by the panel, the grid cells and the column headers.
                var font = new Font(dataGridView1.Font.FontFamily, 28);
                this.Font = font;
                // The cells take the panel's type, as the framework's grid does when its font changes
                // (Mono's keeps its cell styles' own font).
                dataGridView1.DefaultCellStyle.Font = dataGridView1.ColumnHeadersDefaultCellStyle.Font = font;

                // Header labels grow to 60 pixels to fit the larger font.
                patchHeaderLabel.Height = 60;
                refHeaderLabel.Height = 60;
                meaHeaderLabel.Height = 60;
                deltaHeaderLabel.Height = 60;

                // Each MTS header label is tripled in width and placed 1 pixel right of the
                // previous one; the fourth then takes whatever width remains up to the panel's
                // right edge.
                mtsHeaderLabel1.Height = 60;
                mtsHeaderLabel1.Width *= 3;
                mtsHeaderLabel2.Left = mtsHeaderLabel1.Right + 1;
                mtsHeaderLabel2.Height = 60;
                mtsHeaderLabel2.Width *= 3;
                mtsHeaderLabel3.Left = mtsHeaderLabel2.Right + 1;
                mtsHeaderLabel3.Height = 60;
                mtsHeaderLabel3.Width *= 3;
                mtsHeaderLabel4.Height = 60;
                mtsHeaderLabel4.Left = mtsHeaderLabel3.Right + 1;
                mtsHeaderLabel4.Width = Width - mtsHeaderLabel4.Left;

                // The MTS panel is anchored to the bottom of the control, with its value labels
                // placed under the matching header labels.
                mtsPanel.Height = 114;
                mtsPanel.Top = Bottom - mtsPanel.Height;

                mtsName.Top = mtsHeaderLabel1.Bottom;

                mtsTol.Top = mtsHeaderLabel2.Bottom;
                mtsTol.Left = mtsHeaderLabel2.Left;

                mtsMeas.Top = mtsHeaderLabel3.Bottom;
                mtsMeas.Left = mtsHeaderLabel3.Left;

                // The grid starts right below the header labels and gets taller rows and headers
                // of 54 pixels.
                dataGridView1.Top = patchHeaderLabel.Bottom;
                dataGridView1.Height = mtsHeaderLabel1.Top - dataGridView1.Top;
                dataGridView1.RowTemplate.Height = 54;
                dataGridView1.ColumnHeadersHeight = 54;

                // Triples every visible column whose Resizable state is not True, so for example a
                // 50-pixel patch column becomes 150.
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    if (dataGridView1.Columns[i].Visible && dataGridView1.Columns[i].Resizable != DataGridViewTriState.True)
                    {
                        dataGridView1.Columns[i].Width *= 3;
                    }
                }

                // The delta graph column is given the same width as the delta max column after the
                // tripling.
                dataGridView1.Columns[DELTA_TVI_COLUMN].Width = dataGridView1.Columns[DELTA_MAX_TVI_COLUMN].Width;

                // The header labels take the grid's header colours, replacing their designer
                // colours.
                patchHeaderLabel.BackColor = dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
                patchHeaderLabel.ForeColor = dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
                refHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                refHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                meaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                meaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;
                deltaHeaderLabel.BackColor = patchHeaderLabel.BackColor;
                deltaHeaderLabel.ForeColor = patchHeaderLabel.ForeColor;

                mtsHeaderLabel1.BackColor = dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
                mtsHeaderLabel1.ForeColor = dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
                mtsHeaderLabel2.BackColor = mtsHeaderLabel1.BackColor;
                mtsHeaderLabel2.ForeColor = mtsHeaderLabel1.ForeColor;
                mtsHeaderLabel3.BackColor = mtsHeaderLabel1.BackColor;
                mtsHeaderLabel3.ForeColor = mtsHeaderLabel1.ForeColor;
                mtsHeaderLabel4.BackColor = mtsHeaderLabel1.BackColor;
                mtsHeaderLabel4.ForeColor = mtsHeaderLabel1.ForeColor;
            }
        }

        /// <summary>
        /// Shared setup for both constructors: builds the designer controls, clears the MTS texts
        /// and hooks the grid's paint, selection and column-width events.
        /// </summary>
        private void init()
        {
            InitializeComponent();

            m_validPatchIndexes = new List<int>();

            mtsMeas.Text = string.Empty;
            mtsTol.Text = string.Empty;

            // Alpha is forced to 255 so the grid background is always opaque, even when the
            // panel's BackColor has transparency.
            dataGridView1.BackgroundColor = Color.FromArgb(255, BackColor);
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
            dataGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridView1_ColumnWidthChanged);
            // Records the name column's starting width so the first width change gives a correct
            // delta.
            m_nameColumnWidth = dataGridView1.Columns[NAME_COLUMN].Width;

            BackColorChanged += new EventHandler(TintsTablePanel_BackColorChanged);
        }

        /// <summary>
        /// Keeps the header labels lined up with the grid when the name column resizes, for example
        /// when AllCells auto-sizing widens it as rows are added.
        /// </summary>
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Index == NAME_COLUMN)
            {
                // Example: if the name column grows from 100 to 130, delta is 30, the patch header
                // widens by 30 and the ref, mea and delta labels shift right by 30.
                int delta = e.Column.Width - m_nameColumnWidth;
                m_nameColumnWidth = dataGridView1.Columns[NAME_COLUMN].Width;

                int w = 0;
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    if (dataGridView1.Columns[i].Visible)
                        w += dataGridView1.Columns[i].Width;
                }

                // Outside the dashboard, the grid is resized to the summed width of its visible
                // columns plus 2 pixels for the border.
                if (m_viewType != ViewType.Dashboard)
                    dataGridView1.Width = w + 2;

                // The delta label stretches to the grid's right edge, so it takes up any change in
                // the grid width.
                patchHeaderLabel.Width += delta;
                refHeaderLabel.Left = patchHeaderLabel.Right;
                meaHeaderLabel.Left = refHeaderLabel.Right;
                deltaHeaderLabel.Left = meaHeaderLabel.Right;
                deltaHeaderLabel.Width = dataGridView1.Width - deltaHeaderLabel.Left;
            }
        }

        /// <summary>
        /// Keeps the grid background matched to the panel, again forced opaque.
        /// </summary>
        private void TintsTablePanel_BackColorChanged(object sender, EventArgs e)
        {
            dataGridView1.BackgroundColor = Color.FromArgb(255, BackColor);
        }

        #endregion // Construction / Destruction

        #region Properties

        /// <summary>
        /// Row index of the selected row, or -1 when none; the setter ignores out-of-range values
        /// and keeps the current selection.
        /// </summary>
        public int SelectedRow
        {
            get
            {
                if (dataGridView1.SelectedRows.Count > 0)
                    return dataGridView1.SelectedRows[0].Index;

                return -1;
            }
            set
            {
                // Selecting from code is guarded so that no SelectionChanged event is raised.
                m_isLoading = true;
                if (value >= 0 && value < dataGridView1.RowCount)
                    dataGridView1.Rows[value].Selected = true;
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Same as SelectedRow but expressed as a ColorBar patch index, translated through the
        /// hidden patch index column.
        /// </summary>
        public int SelectedPatchIndex
        {
            get
            {
                if (dataGridView1.SelectedRows.Count > 0)
                    return findPatchIndexFromRow(dataGridView1.SelectedRows[0].Index);

                return -1;
            }
            set
            {
                m_isLoading = true;
                // A patch index not present in the grid gives -1, so the selection is left
                // unchanged.
                int row = findRowFromPatchIndex(value);
                if(row >= 0 && row < dataGridView1.RowCount)
                {
                    dataGridView1.Rows[row].Selected = true;
                }
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Write-only switch between tone value increase and tone value; a change updates the
        /// headers and, if a scan is loaded, reloads it so every value is recomputed.
        /// </summary>
        public bool ShowDotArea
        {
            set
            {
                if (value != m_showDotArea)
                {
                    m_showDotArea = value;
                    if (m_viewType == ViewType.Dashboard)
                    {
                        dataGridView1.Columns[REF_TVI_COLUMN].HeaderText = m_showDotArea ? MasterStrings.Ref + " " + MasterStrings.TV : MasterStrings.Ref + " " + Strings.StringConstants.TVI;
                        dataGridView1.Columns[MEA_TVI_COLUMN].HeaderText = m_showDotArea ? MasterStrings.Mea + " " + MasterStrings.TV : MasterStrings.Mea + " " + Strings.StringConstants.TVI; ;
                    }
                    else
                    {
                        dataGridView1.Columns[REF_TVI_COLUMN].HeaderText = m_showDotArea ? MasterStrings.TV : Strings.StringConstants.TVI;
                        dataGridView1.Columns[MEA_TVI_COLUMN].HeaderText = m_showDotArea ? MasterStrings.TV : Strings.StringConstants.TVI;
                    }

                    // Without a loaded scan the headers change but the cells keep their current
                    // target values until the next load.
                    if (m_job != null && m_scanIndex != -1)
                        LoadFromScan(m_job, m_newJob, m_scanIndex);
                }
            }
        }

        /// <summary>
        /// Height needed to show every row without scrolling, used to size the control to its
        /// content.
        /// </summary>
        public int FilledHeight
        {
            get
            {
                // Allows 3 extra pixels per row, the same as the divider height LoadPatches sets
                // at group breaks; with 10 rows of 32 pixels the grid part adds 350 pixels.
                int height = patchHeaderLabel.Height + dataGridView1.ColumnHeadersHeight + dataGridView1.RowCount * (dataGridView1.RowTemplate.Height + 3);
                height += mtsPanel.Height;
                return height;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Forwards grid selection changes to this control's SelectionChanged event, except while a
        /// setter is selecting a row.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Paints a delta cell as signed percentage text followed, if there is room, by a
        /// horizontal gauge centred on zero; it also serves other panels, which is why it is public
        /// and static.
        /// </summary>
        public static void DrawDeltaTVIGraphCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (e.Value == null)
                return;

            e.PaintBackground(e.ClipBounds, true);

            // The cell value is the two-element array built by addRowFromPatch: [0] is the
            // measured delta and [1] is the tolerance.
            double[] deltaAndTol = (double[])e.Value;
            double tvi = deltaAndTol[0];
            double tol = deltaAndTol[1];

            // Red only when the delta exceeds the tolerance; a delta exactly equal to the
            // tolerance is green.
            Color color = (Math.Abs(tvi) > tol) ? Color.Red : Color.Green;
            Brush brush = new SolidBrush(color);

            Rectangle barRect = e.CellBounds;
            // The text area is sized to fit the widest expected string, so the gauge starts at the
            // same x in every row.
            SizeF strSize = e.Graphics.MeasureString(@"-99.00%", e.CellStyle.Font);
            barRect.Width = (int)(Math.Ceiling(strSize.Width));
            barRect.Height = Math.Min(barRect.Height, e.CellStyle.Font.Height);
            barRect.Y += (e.CellBounds.Height - barRect.Height) / 2;

            string str = "";
            // Non-negative values get an explicit plus sign, so a zero delta shows as "+0.00%".
            if (tvi >= 0)
                str = string.Format(@"+{0:F2}%", Math.Round(tvi, 2));
            else
                str = string.Format(@"{0:F2}%", Math.Round(tvi, 2));
            e.Graphics.DrawString(str, e.CellStyle.Font, brush, barRect);

            // The gauge is 1.5 times the width of the text area and is drawn only if the cell can
            // fit both; narrow cells show just the text.
            int W = (int)(1.5 * strSize.Width);

            if (e.CellBounds.Width >= W + barRect.Width)
            {
                Rectangle outRect = e.CellBounds;
                outRect.X += barRect.Width;
                outRect.Width = W;
                outRect.Inflate(-4, -4);

                Rectangle inRect = outRect;
                int w = inRect.Width / 2;
                // The bar grows from the centre and reaches the gauge edge at twice the tolerance;
                // e.g. half-width 50, tolerance 4, delta -2 gives 2/8 × 50 = 12 pixels drawn to
                // the left of centre.
                int x = Math.Min(w, (int)((Math.Abs(tvi) / (2 * tol)) * w));
                inRect.Width = x;
                inRect.X = outRect.X + outRect.Width / 2;
                if (tvi < 0)
                    inRect.X -= inRect.Width;

                e.Graphics.FillRectangle(brush, inRect);
                e.Graphics.DrawRectangle(new Pen(Color.LightGray), outRect);
            }

            // Marking the event handled stops the grid from drawing the raw array value on top.
            e.Handled = true;
        }

        /// <summary>
        /// Routes the split, reference, measured and delta columns to custom painters; all other
        /// columns and the header row use default painting.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dataGridView1.RowCount)
                return;

            if (e.ColumnIndex == SPLIT_COLUMN)
            {
                SolidsTablePanel.DrawSplitPatchCell(e);
            }
            else if (e.ColumnIndex == REF_TVI_COLUMN)
            {
                SolidsTablePanel.DrawMultivalueCell(e);
            }
            else if (e.ColumnIndex == MEA_TVI_COLUMN)
            {
                SolidsTablePanel.DrawMultivalueCell(e);
            }
            else if (e.ColumnIndex == DELTA_TVI_COLUMN)
            {
                DrawDeltaTVIGraphCell(e);
            }
        }

        /// <summary>
        /// Appends one unmeasured row for a patch, with target values from its tolerance; patches
        /// that are out of range or have no tolerance get no row.
        /// </summary>
        private void addRowFromPatch(PelvaNix.Job job, int patchIndex)
        {
            if (patchIndex < 0 || patchIndex >= job.ColorBar.PatchCount)
                return;

            Patch p = job.ColorBar.Patches[patchIndex];
            Tolerance t = JobUtils.findToleranceForPatch(job, p);
            if (t == null)
                return;

            object[] row = new object[dataGridView1.ColumnCount];

            row[SIDE_COLUMN] = JobUtils2.GetSideImage(job, patchIndex, m_viewType);
            row[PATCH_COLUMN] = JobUtils2.FindVisionPatchDescriptor(job, patchIndex);
            row[PATCH_IDX_COLUMN] = patchIndex;
            
            // An ink index beyond the job's ink list gives an empty ink name rather than an error.
            string inkName = p.InkIndex < job.Inks.Length ? job.Inks[p.InkIndex].Name : String.Empty;
            // Report rows show the patch label; other views show the whole dot percent and ink,
            // e.g. "50% Cyan".
            row[NAME_COLUMN] = (m_viewType == ViewType.Report) ? p.Label : string.Format(@"{0:D}% {1:S}", (int)p.DotPercent, inkName);

            // The reference half comes from the patch's stored RGB; the measured half is white
            // until a scan fills it.
            Color[] split = new Color[2];
            split[REF_SPLIT_INDEX] = Color.FromArgb(p.RGB[0], p.RGB[1], p.RGB[2]);
            split[MEA_SPLIT_INDEX] = Color.White;
            row[SPLIT_COLUMN] = split;

            // Target and tolerance depend on the patch's dot percent and are rounded to two
            // decimals.
            double dotGainTarget = Math.Round(t.findDotGainTarget(p.DotPercent), 2);
            double dotGainTolerance = Math.Round(t.findDotGainTolerance(p.DotPercent), 2);

            row[REF_TVI_COLUMN] = string.Format("{0:F2}%", dotGainTarget);
            row[MEA_TVI_COLUMN] = "";
            // Delta starts at 0; the loaders later overwrite element 0 in place, while the
            // tolerance in element 1 stays for the life of the row.
            row[DELTA_TVI_COLUMN] = new double[] { 0, dotGainTolerance };
            row[DELTA_MAX_TVI_COLUMN] = string.Format("±{0:F1}%", dotGainTolerance);

            // Adding a row can auto-size the name column, which makes the width handler resize the
            // grid; the saved width is restored afterwards.
            int w = dataGridView1.Width;
            dataGridView1.Rows.Add(row);
            dataGridView1.Width = w;
        }

        /// <summary>
        /// Full reset for a new job: caches the job's settings, lays out headers and the MTS panel,
        /// and rebuilds the rows unmeasured; LoadFromScan must then be called to show measurements.
        /// </summary>
        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob, PressSideType side, bool averageProdScans = false)
        {
            dataGridView1.RowCount = 0;

            m_allowTVI = job.AllowTintsTVI;
            m_allowMTS = job.AllowTintsMTS;
            m_job = job;
            m_newJob = newJob;
            // Clearing the scan index keeps LoadPatches from loading a scan, so every row starts
            // unmeasured.
            m_scanIndex = -1;
            m_pressSide = side;
            m_validPatchIndexes = JobUtils2.FindValidPatchesForSides(job, m_pressSide);
            // MTS tolerance is rounded to one decimal; the measured value is cleared until a scan
            // is loaded.
            m_tolMTS = Math.Round(job.MidToneSpread, 1);
            m_meaMTS = -1;
            m_markup = null;
            // Markup is parsed only for vision jobs with non-empty SpectroXML and is otherwise
            // left null.
            if (m_job.IsVisionJob && !String.IsNullOrEmpty(m_job.SpectroXML))
                m_markup = MarkupFile.LoadXMLFromDBString(m_job.SpectroXML);

            // The side image column is only shown for vision jobs.
            dataGridView1.Columns[SIDE_COLUMN].Visible = (job != null && job.IsVisionJob);

            // Patch column width: 60 for vision jobs, 50 otherwise, tripled in Report view (180 or
            // 150).
            int w = (m_job != null && m_job.IsVisionJob) ? 60 : 50;
            dataGridView1.Columns[PATCH_COLUMN].Width = (m_viewType == ViewType.Report) ? (3 * w) : w;

            // The patch header spans the patch, name and split columns, plus the side column when
            // visible, and is lined up with the grid's left edge.
            patchHeaderLabel.Width = dataGridView1.Columns[PATCH_COLUMN].Width + dataGridView1.Columns[NAME_COLUMN].Width + dataGridView1.Columns[SPLIT_COLUMN].Width + dataGridView1.Left - patchHeaderLabel.Left;
            if (dataGridView1.Columns[SIDE_COLUMN].Visible)
                patchHeaderLabel.Width += dataGridView1.Columns[SIDE_COLUMN].Width;

            refHeaderLabel.Left = patchHeaderLabel.Right;
            refHeaderLabel.Width = dataGridView1.Columns[REF_TVI_COLUMN].Width;

            meaHeaderLabel.Left = refHeaderLabel.Right;
            meaHeaderLabel.Width = dataGridView1.Columns[MEA_TVI_COLUMN].Width;

            deltaHeaderLabel.Left = meaHeaderLabel.Right;
            deltaHeaderLabel.Width = Width - deltaHeaderLabel.Left;

            // Dashboard headers stay hidden regardless of the job; elsewhere the headers show only
            // when tint TVI is allowed.
            if (m_viewType != ViewType.Dashboard)
            {
                patchHeaderLabel.Visible = job.AllowTintsTVI;
                refHeaderLabel.Visible = job.AllowTintsTVI;
                meaHeaderLabel.Visible = job.AllowTintsTVI;
                deltaHeaderLabel.Visible = job.AllowTintsTVI;
            }

            // The grid follows the TVI switch in every view.
            dataGridView1.Visible = job.AllowTintsTVI;

            // MTS is never shown in the dashboard; when it is shown the grid shrinks to leave room
            // for the panel at the bottom.
            bool showMTS = job.AllowTintsMTS && m_viewType != ViewType.Dashboard;
            mtsPanel.Visible = showMTS;

            if (showMTS)
            {
                dataGridView1.Height = Height - mtsPanel.Height - dataGridView1.Top;
            }
            else
            {
                dataGridView1.Height = Height - dataGridView1.Top;
            }

            // With the grid hidden, the MTS panel moves up to where the headers start.
            if (job.AllowTintsTVI)
            {
                mtsPanel.Top = dataGridView1.Bottom;
            }
            else
            {
                mtsPanel.Top = patchHeaderLabel.Top;
            }

            // Rows are built here; because the scan index was just cleared, no measurements are
            // loaded yet.
            LoadPatches(side, averageProdScans: averageProdScans, job: job, newJob: newJob);

            // Shows the MTS tolerance at once, with an empty measured value.
            mtsTol.Text = m_tolMTS.ToString();
            mtsMeas.Text = string.Empty;
        }

        /// <summary>
        /// Linear search over rows for a patch index; returns -1 if no row has it.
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
        /// Reads the hidden patch index cell; every row added by addRowFromPatch sets it.
        /// </summary>
        private int findPatchIndexFromRow(int rowIndex)
        {
            return (int)dataGridView1[PATCH_IDX_COLUMN, rowIndex].Value;
        }

        /// <summary>
        /// Updates one row from a single scan: measured colour, measured value, recomputed target
        /// and delta; an unusable patch reading resets the row to its unmeasured state.
        /// </summary>
        private void loadRowFromScannedPatch(PelvaNix.Job job, int scanIndex, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dataGridView1.RowCount)
                return;

            if (scanIndex < 0 || scanIndex >= job.ScanCount)
                return;

            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || patchIndex >= job.ColorBar.PatchCount)
                return;

            // Spot patches use the job's spot tone value method and other patches the process
            // method; the ISO 20654 choice switches the calculation to SCTV.
            SpotColorToneValueType tvType = JobUtils.IsPatchSpot(job, patchIndex) ? job.SpotColorToneValue : job.ProcessColorToneValue;

            Tolerance t = JobUtils.findToleranceForPatch(job, job.ColorBar.Patches[patchIndex]);
            if (t == null)
                return;

            // Nominal dot percent, used both for the tolerance lookup and as the offset when
            // ShowDotArea is on.
            double patchValue = job.ColorBar.Patches[patchIndex].DotPercent;

            // Get measured
            if (patchIndex < job.Scans[scanIndex].PatchCount && job.Scans[scanIndex].isEmptyPatch(patchIndex) == false &&
                job.Scans[scanIndex].PaperRef != null)
            {
                Ref31 r31 = (Ref31)job.Scans[scanIndex].Ref31s[patchIndex];
                Lab lab = ColorLib.Ref31ToLab(r31.Values, job.Illuminant, job.Observer);

                // The colour array is changed in place and written back to the cell.
                Color[] splitColors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                splitColors[MEA_SPLIT_INDEX] = ColorLib.LabToColor(lab);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = splitColors;

                double val = 0;
                if (tvType == SpotColorToneValueType.SCTV_ISO_20654)
                    val = JobUtils.findScanSCTV(job, scanIndex, patchIndex, m_validPatchIndexes, m_markup, m_pressSide);
                else
                    val = JobUtils.findScanTVI(job, scanIndex, patchIndex, m_validPatchIndexes, m_markup, m_pressSide);

                // Example: a 50% patch with a TVI of 14.25 shows 64.25% when dot area is on.
                if (m_showDotArea)
                    val += patchValue;

                val = Math.Round(val, 2);
                dataGridView1[MEA_TVI_COLUMN, rowIndex].Value = string.Format(@"{0:F2}%", val);

                // Evaluate Delta
                double tvTarget = t.findDotGainTarget(patchValue);
                if (m_showDotArea)
                    tvTarget += patchValue;

                tvTarget = Math.Round(tvTarget, 2);
                dataGridView1[REF_TVI_COLUMN, rowIndex].Value = string.Format("{0:F2}%", tvTarget);

                // Delta is measured minus target after both are rounded, e.g. 16.30 - 14.00 =
                // 2.30, and is compared with the tolerance stored in element 1.
                double[] deltaAndTol = (double[])dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value;
                deltaAndTol[0] = Math.Round(val - tvTarget, 2);
                dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value = deltaAndTol;
            }
            else    // no measurement
            {
                // Unmeasured: measured colour back to white, value blank and delta 0; an empty
                // measured string is how CalcStatus recognises an unmeasured row.
                Color[] splitColors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                splitColors[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = splitColors;

                dataGridView1[MEA_TVI_COLUMN, rowIndex].Value = "";

                
                double tvTarget = t.findDotGainTarget(patchValue);
                if (m_showDotArea)
                    tvTarget += patchValue;

                tvTarget = Math.Round(tvTarget, 2);
                // In this branch the target is formatted with no decimals, unlike the two-decimal
                // target of the measured branch.
                dataGridView1[REF_TVI_COLUMN, rowIndex].Value = string.Format(@"{0:F0}%", tvTarget);

                double[] deltaAndTol = (double[])dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value;
                deltaAndTol[0] = 0;
                dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value = deltaAndTol;
            }
        }

        /// <summary>
        /// Loads measurements into every existing row, either from one scan or averaged over
        /// production scans, then refreshes the MTS values and repaints; rows must already exist
        /// through InitFromJob or LoadPatches.
        /// </summary>
        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex, bool averageProdScans = false)
        {
            m_job = job;
            m_newJob = newJob;
            m_scanIndex = scanIndex;
            m_job = job;
            // Each row is updated on its own, so rows without measurements fall back to their
            // unmeasured state.
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (averageProdScans)
                    loadRowFromAverageScannedProductionPatch(job, newJob, i);
                else
                    loadRowFromScannedPatch(job, scanIndex, i);
            }

            // Measured MTS is rounded to one decimal and a value of -1 leaves the text blank.
            m_tolMTS = Math.Round(job.MidToneSpread, 1);
            if(averageProdScans)
                m_meaMTS = Math.Round(JobUtils.calcAvgProductionMidToneSpread(job), 1);
            else
                m_meaMTS = Math.Round(JobUtils.calcMidToneSpread(job, scanIndex), 1);
            mtsTol.Text = m_tolMTS.ToString();
            // The measured label turns red only when it is strictly above the tolerance.
            mtsMeas.Text = (m_meaMTS == -1) ? string.Empty : m_meaMTS.ToString();
            mtsMeas.ForeColor = (m_meaMTS > m_tolMTS) ? Color.Red : Color.Green;
            Refresh();
        }

        /// <summary>
        /// Like loadRowFromScannedPatch, but averages Lab colour and tone value over all production
        /// scans of the new job.
        /// </summary>
        private void loadRowFromAverageScannedProductionPatch(PelvaNix.Job job, Zalterix.Object.Job newJob, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dataGridView1.RowCount)
                return;

            // With no production scans the row is left exactly as it was.
            var scanIndices = newJob.GetProductionScanIndexes();
            if (scanIndices.Length == 0)
                return;

            int patchIndex = findPatchIndexFromRow(rowIndex);
            if (patchIndex < 0 || patchIndex >= job.ColorBar.PatchCount)
                return;

            SpotColorToneValueType tvType = JobUtils.IsPatchSpot(job, patchIndex) ? job.SpotColorToneValue : job.ProcessColorToneValue;

            Tolerance t = JobUtils.findToleranceForPatch(job, job.ColorBar.Patches[patchIndex]);
            if (t == null)
                return;

            double patchValue = job.ColorBar.Patches[patchIndex].DotPercent;

            // Get measured
            double sumL = 0, sumA = 0, sumB = 0, sumTVI = 0;
            double avgL = 0, avgA = 0, avgB = 0, avgTVI = 0;
            int countNotEmpty = 0;
            bool hasEmpty = false;
            // Each scan with a usable reading adds its Lab and rounded tone value to the sums; any
            // scan without one marks the patch as missing.
            foreach (var scanIndex in scanIndices)
            {
                if (patchIndex < job.Scans[scanIndex].PatchCount && job.Scans[scanIndex].isEmptyPatch(patchIndex) == false &&
                    job.Scans[scanIndex].PaperRef != null)
                {
                    Ref31 r31 = (Ref31)job.Scans[scanIndex].Ref31s[patchIndex];
                    Lab lab = ColorLib.Ref31ToLab(r31.Values, job.Illuminant, job.Observer);
                    sumL += lab.L;
                    sumA += lab.a;
                    sumB += lab.b;

                    double val = 0;

                    if (tvType == SpotColorToneValueType.SCTV_ISO_20654)
                        val = JobUtils.findScanSCTV(job, scanIndex, patchIndex, m_validPatchIndexes, m_markup, m_pressSide);
                    else
                        val = JobUtils.findScanTVI(job, scanIndex, patchIndex, m_validPatchIndexes, m_markup, m_pressSide);

                    if (m_showDotArea)
                        val += patchValue;

                    val = Math.Round(val, 2);
                    sumTVI += val;

                    countNotEmpty += 1;
                }
                else
                    hasEmpty = true;
            }

            // calculate averages
            if (!hasEmpty)
            {
                // Averages are taken only when every production scan measured the patch; one
                // missing reading shows the whole row as unmeasured.
                avgL = sumL / countNotEmpty;
                avgA = sumA / countNotEmpty;
                avgB = sumB / countNotEmpty;

                IlluminantObserver illOb = new IlluminantObserver();
                illOb.Illuminant = job.Illuminant;
                illOb.Observer = job.Observer;
                Lab avgLab = new Lab(avgL, avgA, avgB, illOb);

                // Example: scans with 14.00, 15.00 and 16.00 average to 15.00, before the delta is
                // taken against the target.
                avgTVI = Math.Round(sumTVI / countNotEmpty, 2);

                Color[] splitColors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                splitColors[MEA_SPLIT_INDEX] = ColorLib.LabToColor(avgLab);
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = splitColors;

                dataGridView1[MEA_TVI_COLUMN, rowIndex].Value = string.Format(@"{0:F2}%", avgTVI);


                // Evaluate Delta
                double tvTarget = t.findDotGainTarget(patchValue);
                if (m_showDotArea)
                    tvTarget += patchValue;

                tvTarget = Math.Round(tvTarget, 2);
                dataGridView1[REF_TVI_COLUMN, rowIndex].Value = string.Format("{0:F2}%", tvTarget);

                double delta = 0;
                delta = Math.Round(avgTVI - tvTarget, 2);

                double[] deltaAndTol = (double[])dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value;
                deltaAndTol[0] = delta;
                dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value = deltaAndTol;
            }
            else    // no measurement
            {
                Color[] splitColors = (Color[])dataGridView1[SPLIT_COLUMN, rowIndex].Value;
                splitColors[MEA_SPLIT_INDEX] = Color.White;
                dataGridView1[SPLIT_COLUMN, rowIndex].Value = splitColors;

                dataGridView1[MEA_TVI_COLUMN, rowIndex].Value = "";


                double tvTarget = t.findDotGainTarget(patchValue);
                if (m_showDotArea)
                    tvTarget += patchValue;

                tvTarget = Math.Round(tvTarget, 2);
                // As in the single-scan loader, the unmeasured target is formatted with no
                // decimals.
                dataGridView1[REF_TVI_COLUMN, rowIndex].Value = string.Format(@"{0:F0}%", tvTarget);

                double[] deltaAndTol = (double[])dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value;
                deltaAndTol[0] = 0;
                dataGridView1[DELTA_TVI_COLUMN, rowIndex].Value = deltaAndTol;
            }
        }

        /// <summary>
        /// Rolls the grid and MTS into one status: any out-of-tolerance value fails at once;
        /// otherwise any warning gives warning, any measured value gives pass, and nothing measured
        /// gives none.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            // An empty grid gives none, even when an MTS value has been measured.
            if (dataGridView1.RowCount == 0)
                return TriStatus.none;

            int numWarnings = 0;
            int numMeasured = 0;

            if (m_allowTVI)
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    int patchIndex = (int)dataGridView1[PATCH_IDX_COLUMN, i].Value;
                    // Patches listed with the TVI metric are skipped completely, so they can
                    // neither fail nor warn.
                    if(ignorePatches.FindIndex(p => p.Index == patchIndex && p.Metric == PatchAlertMetricType.TVI) != -1)
                        continue;

                    // Rows with an empty measured value were never measured and are not counted.
                    string meaValue = (string)dataGridView1[MEA_TVI_COLUMN, i].Value;
                    if (meaValue.Length > 0)
                    {
                        double[] deltaAndTol = (double[])dataGridView1[DELTA_TVI_COLUMN, i].Value;
                        // Fails when the delta's size is strictly above the tolerance, the same
                        // test that turns the painted delta red.
                        if (Math.Abs(deltaAndTol[0]) > deltaAndTol[1])
                            return TriStatus.fail;

                        numMeasured++;

                        if (m_job.EnableWarningThreshold)
                        {
                            // Warning band: with a threshold of 80 and a tolerance of 5, deltas
                            // above 4 and up to 5 count as warnings.
                            if (Math.Abs(deltaAndTol[0]) > ((double)m_job.SpecWarningThreshold / 100) * deltaAndTol[1] &&
                                Math.Abs(deltaAndTol[0]) <= deltaAndTol[1])
                            {
                                numWarnings++;
                            }
                        }
                    }
                }
            }

            if (m_allowMTS)
            {
                // MTS counts only when a value has been measured; -1 means no measurement.
                if (m_meaMTS != -1)
                {
                    if (m_meaMTS > m_tolMTS)
                        return TriStatus.fail;

                    numMeasured++;

                    if (m_job.EnableWarningThreshold)
                    {
                        // The MTS warning band is a percentage of the tolerance, e.g. 80% of 3.0
                        // gives warnings for values above 2.4 and up to 3.0.
                        double warnMTS = ((double)m_job.SpecWarningThreshold / 100) * m_tolMTS;
                        if (m_meaMTS > warnMTS &&
                            m_meaMTS <= m_tolMTS)
                        {
                            numWarnings++;
                        }
                    }
                }
            }

            // Warnings take priority over pass; failures have already returned inside the loops.
            if (numWarnings > 0)
                return TriStatus.warning;
            
            if (numMeasured > 0)
                return TriStatus.pass;

            return TriStatus.none;
        }

        /// <summary>
        /// Rebuilds the rows for a press side and reloads the current scan if one is set; a null
        /// job or newJob leaves the cached one in place, and a scanIndex of -1 keeps the stored
        /// scan index.
        /// </summary>
        public void LoadPatches(PressSideType side, int scanIndex = -1, bool averageProdScans = false, PelvaNix.Job job = null, Zalterix.Object.Job newJob = null)
        {
            m_pressSide = side;
            m_validPatchIndexes = JobUtils2.FindValidPatchesForSides(job, m_pressSide);
            // Clears all rows before the patch list is rebuilt.
            dataGridView1.RowCount = 0;
            List<int> patchIndexes = new List<int>();
            List<int> rowBreaks = new List<int>();

            if (job != null)
                m_job = job;

            if (newJob != null)
                m_newJob = newJob;

            if(scanIndex != -1)
                m_scanIndex = scanIndex;

            // Vision jobs are grouped by solid: for each unique tint of each solid, every patch
            // with the tint's label is added, operator side first and then gear side, if it should
            // be plotted for that side.
            if (job.IsVisionJob)
            {
                Patch[] solids = job.ColorBar.FindPatchesOfTypes(false, new PatchType[] { PatchType.SD });
                foreach (Patch s in solids)
                {
                    Patch[] tints = job.ColorBar.FindUniqueTintsForSolid(s);
                    foreach (Patch t in tints)
                    {
                        if (side == PressSideType.Both || side == PressSideType.Operator)
                        {
                            for (int ind = 0; ind < job.ColorBar.Patches.Length; ind++)
                            {
                                if (job.ColorBar.Patches[ind].Label.Equals(t.Label))
                                {
                                    if(JobUtils2.ShouldPlotPatch(job, ind, PressSideType.Operator))
                                        patchIndexes.Add(ind);
                                }
                            }
                        }

                        if (side == PressSideType.Both || side == PressSideType.Gear)
                        {
                            for (int ind = 0; ind < job.ColorBar.Patches.Length; ind++)
                            {
                                if (job.ColorBar.Patches[ind].Label.Equals(t.Label))
                                {
                                    if (JobUtils2.ShouldPlotPatch(job, ind, PressSideType.Gear))
                                        patchIndexes.Add(ind);
                                }
                            }
                        }
                        
                        // Records the last row index of each tint group so a divider can mark the
                        // end of the group; a tint that adds no rows repeats the previous index.
                        if(patchIndexes.Count > 0)
                            rowBreaks.Add(patchIndexes.Count - 1);
                    }
                }
            }
            else
            {
                // For other jobs every patch of type DP is listed in colour bar order, with no
                // group breaks.
                for (int ind = 0; ind < job.ColorBar.Patches.Length; ind++)
                {
                    if (job.ColorBar.Patches[ind].PatchType == PatchType.DP)
                    {
                        patchIndexes.Add(ind);
                    }
                }
            }

            // Don't draw a break on the last row
            if (rowBreaks.Count >= patchIndexes.Count)
                rowBreaks.Clear();

            // Each listed patch is passed to addRowFromPatch, which skips patches that have no
            // tolerance.
            for (int i = 0; i < patchIndexes.Count; i++)
            {
                addRowFromPatch(job, patchIndexes[i]);
                // Group ends get a 3-pixel divider, except the final row.
                if (rowBreaks.Contains(i) && i < (patchIndexes.Count - 1))
                    dataGridView1.Rows[i].DividerHeight = 3;
            }

            // Measurements are loaded only when a scan index is known, either passed in or kept
            // from earlier.
            if(m_scanIndex != -1)
                LoadFromScan(job, m_newJob, m_scanIndex, averageProdScans);
        }
        #endregion // Methods

        /// <summary>
        /// Makes the header labels 40 pixels tall for touch input and moves the grid down by the
        /// same amount, shrinking it so its bottom stays put.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            // The height check lets this run once; a second call changes nothing.
            if (patchHeaderLabel.Height != 40)
            {
                int orig = patchHeaderLabel.Height;
                int h = 40;

                patchHeaderLabel.Height = h;
                refHeaderLabel.Height = h;
                meaHeaderLabel.Height = h;
                deltaHeaderLabel.Height = h;

                dataGridView1.Top = patchHeaderLabel.Bottom;
                // Example: headers growing from 30 to 40 move the grid down 10 pixels and reduce
                // its height by 10.
                dataGridView1.Height -= h - orig;
            }
        }
    }
}
