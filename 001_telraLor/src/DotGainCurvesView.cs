/*
 * Draws tone-value curves for one scan of a job, one curve per checked ink, with a check-box list
 * of inks beside each graph. In Split mode a second graph and list sit beside the first, and
 * m_isGearRight decides which pair shows the gear side. LoadFromJob resets state, seeds the
 * per-side ink selections, loads the markup and valid patches, and lays out the controls. It then
 * fills the ink lists, restores the selections and hands off to LoadFromScan, which draws through
 * loadLineGraph. Checking an ink commits on mouse-up, so CellValueChanged redraws only the graph
 * paired with that list. LoadFromPressSide saves the current side's selections before rebuilding
 * for another side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelvaNix;
using Zalterix.ColorLibrary;
using Zalterix.Vision.Data;
using Zalterix.Object;
using Job = PelvaNix.Job;
using ColorLib = PelvaNix.ColorLib;
using PatchType = PelvaNix.PatchType;
using Scan = PelvaNix.Scan;
using SpotColorToneValueType = PelvaNix.SpotColorToneValueType;

namespace telraLor
{
    public partial class DotGainCurvesView : UserControl
    {
        /// <summary>
        /// Column indexes shared by both grids; they must follow the order in which
        /// InitializeComponent adds the columns: check box, colour patch, ink name, ink index.
        /// </summary>
        private const int COLUMN_CHKBOX  = 0;
        private const int COLUMN_PATCH   = 1;
        private const int COLUMN_NAME    = 2;
        private const int COLUMN_INKINDX = 3;

        /// <summary>
        /// Last job and scan loaded; -1 means no scan yet. ShowDotArea and the check-box handlers
        /// redraw from these values.
        /// </summary>
        private Job m_job = null;
        private int m_scanIndex = -1;

        /// <summary>
        /// Patch indexes that count for each press side, filled by LoadFromJob. The gear and
        /// operator lists are only recomputed for vision jobs with SpectroXML. For other jobs they
        /// keep their earlier contents, which are empty after init.
        /// </summary>
        private List<int> m_validPatchesForOperatorSide;
        private List<int> m_validPatchesForGearSide;
        private List<int> m_validPatchesForBothSides;

        /// <summary>
        /// Ink indexes left checked for each side. LoadFromJob seeds all three with every ink
        /// index. saveInkColorSelections replaces them and loadInkColorSelections writes them back
        /// into the grids.
        /// </summary>
        private List<int> m_gearSideInkSelections;
        private List<int> m_operatorSideInkSelections;
        private List<int> m_bothSideInkSelections;

        /// <summary>
        /// Current layout; setPressSide stores it as its last step, and LoadFromScan and the
        /// check-box handlers branch on it.
        /// </summary>
        private PressSideType m_pressSide = PressSideType.Both;

        private Boolean m_showDotArea = false;
        /// <summary>
        /// Write-only switch between tone-value and dot-area display, acting only when the value
        /// changes. The title text is replaced first, then setPressSide re-adds the leading spaces
        /// and icon to the new text. The graphs are redrawn only once a job and a valid scan are
        /// stored.
        /// </summary>
        public Boolean ShowDotArea
        {
            set
            {
                if (value != m_showDotArea)
                {
                    m_showDotArea = value;
                    titleLabel1.Text = m_showDotArea ? Strings.MasterLocalizationList.TV_Curves : Strings.MasterLocalizationList.TVICurves;
                    if (m_job != null) setPressSide(m_job, m_pressSide);
                    if (m_job != null && m_scanIndex != -1) LoadFromScan(m_job, m_scanIndex);
                }
            }
        }

        /// <summary>
        /// Only Dashboard has an effect after construction: in dot-area mode it gives 7 Y labels
        /// instead of 13.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;

        /// <summary>
        /// Parsed from the job's SpectroXML and left null for other jobs; it is passed to the
        /// tone-value calls in loadLineGraph. m_isGearRight comes from it and picks which grid and
        /// graph pair shows the gear side in Split mode.
        /// </summary>
        private MarkupFile m_markup = null;
        private Boolean m_isGearRight = false;

        /// <summary>
        /// Write-only; it sets the plot area colour of both graphs at once.
        /// </summary>
        public Color GraphBackColor
        {
            set
            {
                lineGraph1.GraphBackColor = value;
                lineGraph2.GraphBackColor = value;
            }
        }

        public DotGainCurvesView()
        {
            init();
        }

        /// <summary>
        /// Applies the view type's layout after the designer layout. Dashboard hides the title and
        /// name column and puts the graph on the left with the list on the right, both at full
        /// height. Report keeps only lineGraph1, filling the whole control.
        /// </summary>
        public DotGainCurvesView(ViewType viewType)
        {
            init();
            m_viewType = viewType;

            if (viewType == ViewType.Dashboard)
            {
                titleLabel1.Hide();
                // Narrows the list by the name column's width but keeps 16 pixels for the vertical
                // scroll bar. For example, a 120-pixel name column makes the grid 104 pixels
                // narrower.
                dataGridView1.Width -= dataGridView1.Columns[COLUMN_NAME].Width - 16; // don't require a horizontal scroll bar, 16 being the width of the scroll bar
                dataGridView1.Columns[COLUMN_NAME].Visible = false;
                lineGraph1.Location = new Point(0, 0);
                lineGraph1.Size = new Size(this.Width - dataGridView1.Width, this.Height);
                dataGridView1.Location = new Point(lineGraph1.Right, 0);
                dataGridView1.Size = new Size(dataGridView1.Width, this.Height);
            }
            else if (viewType == ViewType.Report)
            {
                titleLabel1.Hide();
                titleLabel2.Hide();
                dataGridView1.Hide();
                dataGridView2.Hide();
                lineGraph1.AdjustForReport();
                lineGraph1.Location = new Point(0, 0);
                lineGraph1.Size = new Size(this.Width, this.Height);
                lineGraph2.AdjustForReport();
            }
        }

        /// <summary>
        /// Shared by both constructors, so the selection and patch lists exist before any load call
        /// reads them.
        /// </summary>
        private void init()
        {
            InitializeComponent();
            m_gearSideInkSelections       = new List<int>();
            m_operatorSideInkSelections   = new List<int>();
            m_bothSideInkSelections       = new List<int>();
            m_validPatchesForOperatorSide = new List<int>();
            m_validPatchesForGearSide     = new List<int>();
            m_validPatchesForBothSides    = new List<int>();

            lineGraph1.Tag = PressSideType.Both;
            lineGraph2.Tag = PressSideType.Both;
            lineGraph1.BottomMargin = 16;
            lineGraph2.BottomMargin = 16;

            // The grids take the control's back colour, including for selected cells, so selecting
            // a row shows no highlight.
            dataGridView1.BackgroundColor = this.BackColor;
            dataGridView1.DefaultCellStyle.BackColor = this.BackColor;
            dataGridView1.DefaultCellStyle.SelectionBackColor = this.BackColor;
            // A DataGridView check-box edit is otherwise committed only when the cell loses focus.
            // Committing on mouse-up makes CellValueChanged fire as soon as the box is clicked.
            dataGridView1.CellMouseUp += new DataGridViewCellMouseEventHandler(dataGridView1_CellMouseUp);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            dataGridView2.BackgroundColor = this.BackColor;
            dataGridView2.DefaultCellStyle.BackColor = this.BackColor;
            dataGridView2.DefaultCellStyle.SelectionBackColor = this.BackColor;
            dataGridView2.CellMouseUp += new DataGridViewCellMouseEventHandler(dataGridView2_CellMouseUp);
            dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(dataGridView2_CellValueChanged);

            // Keeps both grids' backgrounds in step with later back colour changes.
            this.BackColorChanged += new EventHandler(DotGainCurvesView_BackColorChanged);
        }

        private void DotGainCurvesView_BackColorChanged(object sender, EventArgs e)
        {
            dataGridView1.BackgroundColor = this.BackColor;
            dataGridView1.DefaultCellStyle.BackColor = this.BackColor;
            dataGridView1.DefaultCellStyle.SelectionBackColor = this.BackColor;

            dataGridView2.BackgroundColor = this.BackColor;
            dataGridView2.DefaultCellStyle.BackColor = this.BackColor;
            dataGridView2.DefaultCellStyle.SelectionBackColor = this.BackColor;
        }

        /// <summary>
        /// Only check-box changes redraw. In Split mode lineGraph1 shows the operator side when the
        /// gear side is on the right, and the gear side otherwise, mirroring dataGridView2's
        /// handler. loadInkColorSelections sets check boxes in code, which also raises this event,
        /// so each changed box redraws the graph.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != COLUMN_CHKBOX) return;
            if (m_pressSide == PressSideType.Split)
            {
                loadLineGraph(lineGraph1, m_job, m_scanIndex, m_isGearRight ? PressSideType.Operator : PressSideType.Gear);
            }
            else
            {
                loadLineGraph(lineGraph1, m_job, m_scanIndex, m_pressSide);
            }
        }

        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == COLUMN_CHKBOX)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != COLUMN_CHKBOX) return;
            if (m_pressSide == PressSideType.Split)
            {
                loadLineGraph(lineGraph2, m_job, m_scanIndex, m_isGearRight ? PressSideType.Gear : PressSideType.Operator);
            }
            else
            {
                loadLineGraph(lineGraph2, m_job, m_scanIndex, m_pressSide);
            }
        }

        private void dataGridView2_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == COLUMN_CHKBOX)
            {
                dataGridView2.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Empties both ink lists and both graphs, and clears their good-curve bands; the stored
        /// job, scan and selections are kept.
        /// </summary>
        public void ClearData()
        {
            dataGridView1.RowCount = 0;
            dataGridView2.RowCount = 0;
            lineGraph1.CurveCount = 0;
            lineGraph1.setGoodCurve(null, null, Color.White);
            lineGraph2.CurveCount = 0;
            lineGraph2.setGoodCurve(null, null, Color.White);
        }

        /// <summary>
        /// Full reload for a new job; job must not be null because job.Inks is read directly. The
        /// order matters: setPressSide lays out the controls before the lists are built. The lists
        /// are rebuilt before the saved selections are applied, and the scan is drawn last.
        /// </summary>
        public void LoadFromJob(Job job, int scanIndex, PressSideType pressSide)
        {
            ClearData();
            m_job = job;
            m_markup = null;
            m_bothSideInkSelections.Clear();
            m_gearSideInkSelections.Clear();
            m_operatorSideInkSelections.Clear();
            // Every ink starts checked on every side. For example, a four-ink job seeds each list
            // with 0, 1, 2, 3.
            for (int index = 0; index < job.Inks.Length; ++index)
            {
                m_bothSideInkSelections.Add(index);
                m_gearSideInkSelections.Add(index);
                m_operatorSideInkSelections.Add(index);
            }
            // The side-specific patches and gear position need the markup, so only vision jobs
            // with SpectroXML update them. m_isGearRight otherwise keeps its previous value.
            if (job.IsVisionJob && !string.IsNullOrEmpty(m_job.SpectroXML))
            {
                m_markup = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                m_isGearRight = m_markup.GearSideRight;
                m_validPatchesForOperatorSide = JobUtils2.FindValidPatchesForSides(job, PressSideType.Operator);
                m_validPatchesForGearSide = JobUtils2.FindValidPatchesForSides(job, PressSideType.Gear);
            }
            m_validPatchesForBothSides = JobUtils2.FindValidPatchesForSides(job, PressSideType.Both);

            // ClearData emptied the grids, so loadInkColorsList finds no unchecked inks and every
            // new row starts checked.
            setPressSide(job, pressSide);
            if (pressSide == PressSideType.Split)
            {
                loadInkColorsList(dataGridView1, job, m_isGearRight ? PressSideType.Operator : PressSideType.Gear);
                loadInkColorsList(dataGridView2, job, m_isGearRight ? PressSideType.Gear : PressSideType.Operator);
            }
            else
            {
                loadInkColorsList(dataGridView1, job, pressSide);
            }

            loadInkColorSelections(pressSide);
            LoadFromScan(job, scanIndex);
        }

        /// <summary>
        /// Redraws for another scan under the current press side. A null job or out-of-range index
        /// returns without changing stored state.
        /// </summary>
        public void LoadFromScan(Job job, int scanIndex)
        {
            if (job == null) return;
            if (scanIndex < 0 || scanIndex >= job.ScanCount) return;
            m_job = job;
            m_scanIndex = scanIndex;

            if (m_pressSide == PressSideType.Split)
            {
                loadLineGraph(lineGraph1, job, scanIndex, m_isGearRight ? PressSideType.Operator : PressSideType.Gear);
                loadLineGraph(lineGraph2, job, scanIndex, m_isGearRight ? PressSideType.Gear : PressSideType.Operator);
            }
            else
            {
                loadLineGraph(lineGraph1, job, scanIndex, m_pressSide);
            }
        }

        /// <summary>
        /// Switches layout to another press side. A scanIndex of -1 keeps the stored scan.
        /// </summary>
        public void LoadFromPressSide(Job job, PressSideType pressSide, int scanIndex = -1)
        {
            if (scanIndex != -1) m_scanIndex = scanIndex;

            // save UI values for old press side
            saveInkColorSelections(m_pressSide);

            m_job = job;
            // setPressSide updates m_pressSide, so the branch below already sees the new side. The
            // graphs are drawn before loadInkColorSelections. Any check box it changes redraws its
            // graph again through CellValueChanged.
            setPressSide(job, pressSide);
            if (m_pressSide == PressSideType.Split)
            {
                loadInkColorsList(dataGridView1, job, m_isGearRight ? PressSideType.Operator : PressSideType.Gear);
                loadInkColorsList(dataGridView2, job, m_isGearRight ? PressSideType.Gear : PressSideType.Operator);
                loadLineGraph(lineGraph1, job, m_scanIndex, m_isGearRight ? PressSideType.Operator : PressSideType.Gear);
                loadLineGraph(lineGraph2, job, m_scanIndex, m_isGearRight ? PressSideType.Gear : PressSideType.Operator);
            }
            else
            {
                loadInkColorsList(dataGridView1, job, m_pressSide);
                loadLineGraph(lineGraph1, job, m_scanIndex, m_pressSide);
            }

            loadInkColorSelections(pressSide);
        }

        /// <summary>
        /// Callers resolve Split to Gear or Operator before calling. Both and any other value fall
        /// to the both-sides list.
        /// </summary>
        private List<int> validPatchIndexesForPressSide(PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Gear:
                    return m_validPatchesForGearSide;
                case PressSideType.Operator:
                    return m_validPatchesForOperatorSide;
                default:
                    return m_validPatchesForBothSides;
            }
        }

        /// <summary>
        /// Rebuilds one grid's rows for a side. Inks the user had unchecked stay unchecked across
        /// the rebuild because they are matched by ink index.
        /// </summary>
        private void loadInkColorsList(DataGridView dataGridView, Job job, PressSideType pressSide)
        {
            var invisibleInkIndexes = getInvisibleInkIndexes(dataGridView); // previously deselected inks
            dataGridView.RowCount = 0; //remove colors to re-form the list
            var row = new object[dataGridView.ColumnCount]; //Row List
            var validPatchIndexes = JobUtils2.FindValidPatchesForSides(job, pressSide);

            // An ink gets a row only if some valid patch for the side lists it as InkIndex with
            // DotPercent below 100. For example, an ink printed only in 100 % patches gets no row.
            // Rows follow ascending ink index.
            var validPatchIndexesforside = validPatchIndexesForPressSide(pressSide);
            List<int> validInks = new List<int>();
            foreach (var index in validPatchIndexesforside)
            {
                if (job.ColorBar.Patches[index].DotPercent < 100)
                {
                    var k = job.ColorBar.Patches[index].InkIndex;
                    if (!validInks.Contains(k)) validInks.Add(k);
                }
            }
            for (int inkIndex = 0; inkIndex < job.Inks.Length; ++inkIndex)
            {
                if (validInks.Contains(inkIndex))
                {
                    //Is Ink Selected?
                    if (invisibleInkIndexes.Contains(inkIndex))
                        row[COLUMN_CHKBOX] = false;
                    else
                        row[COLUMN_CHKBOX] = true;

                    //Populate the Rows
                    row[COLUMN_PATCH] = "";
                    row[COLUMN_NAME] = job.Inks[inkIndex].Name;
                    row[COLUMN_INKINDX] = inkIndex;
                    // The row gets its values before it is added: under Mono, Rows.Add(values) adds the
                    // row before it sets them, and the check box's value raises CellValueChanged.
                    DataGridViewRow newRow = new DataGridViewRow();
                    newRow.CreateCells(dataGridView, row);
                    dataGridView.Rows.Add(newRow);

                    // The empty patch cell is coloured with the ink's screen colour, selected or
                    // not, so it acts as a swatch.
                    Color color = job.Inks[inkIndex].calcScreenColor();
                    dataGridView[COLUMN_PATCH, dataGridView.RowCount - 1].Style.BackColor = color;
                    dataGridView[COLUMN_PATCH, dataGridView.RowCount - 1].Style.SelectionBackColor = color;
                }
            }
        }

        /// <summary>
        /// Returns the ink indexes of checked rows in row order. The casts rely on every row
        /// holding a bool and an int, as loadInkColorsList fills them.
        /// </summary>
        private List<int> getVisibleInkIndexes(DataGridView dataGridView)
        {
            var visibleIndexes = new List<int>();
            for (int i = 0; i < dataGridView.RowCount; ++i)
            {
                if ((bool)dataGridView[COLUMN_CHKBOX, i].Value)
                {
                    visibleIndexes.Add((int)dataGridView[COLUMN_INKINDX, i].Value);
                }
            }
            return visibleIndexes;
        }

        /// <summary>
        /// Counterpart of getVisibleInkIndexes for unchecked rows; loadInkColorsList uses it to
        /// carry unchecked inks over a rebuild.
        /// </summary>
        private List<int> getInvisibleInkIndexes(DataGridView dataGridView)
        {
            var invisibleInkIndexes = new List<int>();
            for (int i = 0; i < dataGridView.RowCount; ++i)
            {
                if (!(bool)dataGridView[COLUMN_CHKBOX, i].Value)
                {
                    invisibleInkIndexes.Add((int)dataGridView[COLUMN_INKINDX, i].Value);
                }
            }
            return invisibleInkIndexes;
        }

        /// <summary>
        /// An ink with no row in the grid counts as not visible.
        /// </summary>
        private Boolean isInkVisible(DataGridView dataGridView, int index)
        {
            for (int i = 0; i < dataGridView.RowCount; ++i)
            {
                if (index == (int)dataGridView[COLUMN_INKINDX, i].Value)
                {
                    return (bool)dataGridView[COLUMN_CHKBOX, i].Value;
                }
            }
            return false;
        }

        /// <summary>
        /// Smallest absolute Y among the points; returns double.MaxValue for an empty array.
        /// </summary>
        private double findMinValueFromPoints(PointF[] _points)
        {
            double retVal = double.MaxValue;
            foreach (PointF point in _points)
            {
                retVal = Math.Min(retVal, Math.Abs(point.Y));
            }
            return retVal;
        }

        /// <summary>
        /// Largest absolute Y among the points; returns double.MinValue for an empty array.
        /// </summary>
        private double findMaxValueFromPoints(PointF[] _points)
        {
            double retVal = double.MinValue;
            foreach (PointF point in _points)
            {
                retVal = Math.Max(retVal, Math.Abs(point.Y));
            }
            return retVal;
        }

        /// <summary>
        /// Redraws one graph from the scan for one press side, which must already be Gear, Operator
        /// or Both. It resets the good band, sets the axis ranges and counts each ink's points. It
        /// then builds one sorted curve per checked ink and shows a good band when the visible inks
        /// share one set of limit curves.
        /// </summary>
        private void loadLineGraph(LineGraph lineGraph, Job job, int scanIndex, PressSideType pressSide)
        {
            if (job == null) return;
            if (scanIndex < 0 || scanIndex >= job.ScanCount) return;
            var validPatchIndexes = validPatchIndexesForPressSide(pressSide);
            // Each graph is paired with the grid beside it, whose check boxes decide which inks
            // are drawn.
            var dataGridView = (lineGraph == this.lineGraph1) ? dataGridView1 : dataGridView2; // which list of inks to use as selection set

            //
            // reset line graph and show labels for x and y axes
            //
            lineGraph.setGoodCurve(null, null, Color.White);
            lineGraph.Refresh();
            lineGraph.ShowValues = false;
            lineGraph.ShowToolTip = false;
            if (job.ColorBar.Patches == null) return;
            var scan = new Scan(job.Scans[scanIndex]);

            // Dot-area values run from 0 to 100, so the Y axis is fixed to that range.
            if (m_showDotArea)
            {
                lineGraph.LabelCountY = m_viewType == ViewType.Dashboard ? 7 : 13;
                lineGraph.MinY = 0;
                lineGraph.MaxY = 100;
            }
            else
            {
                // The Y range comes from the job's overall limit curves. MaxY is twice the highest
                // max-curve Y rounded to tens, and MinY is the lowest min-curve Y rounded to tens,
                // never above 0. For example, a maximum of 18 and minimum of -7 give MaxY 40 and
                // MinY -10. Math.Round rounds halves to even, so 2.5 becomes 2.
                var maxDotGainPnts = JobUtils.findMaxDotGainCurve(job);
                double tempMaxValue = 0.0;
                foreach (var item in maxDotGainPnts)
                {
                    tempMaxValue = Math.Max(item.Y, tempMaxValue);
                }

                var minDotGainPnts = JobUtils.findMinDotGainCurve(job);
                double tempMinValue = 0.0;
                foreach (var item in minDotGainPnts)
                {
                    tempMinValue = Math.Min(item.Y, tempMinValue);
                }

                lineGraph.MaxY = 10 * (int)Math.Round(tempMaxValue * 2 / 10);
                lineGraph.MinY = 10 * (int)Math.Round(tempMinValue / 10);

                // One label per 10 units, at least 3. For the example above, 1 + 50 / 10 gives 6
                // labels; a flat range of 0 to 0 gives 1, raised to 3.
                lineGraph.LabelCountY = 1 + (int)(lineGraph.MaxY - lineGraph.MinY) / 10;
                lineGraph.LabelCountY = Math.Max(3, lineGraph.LabelCountY);
            }
            lineGraph.MinX = 0;
            lineGraph.MaxX = 100;

            // One curve slot per checked ink. Curves are packed into slots 0, 1, 2… in ink order
            // further down.
            lineGraph.CurveCount = getVisibleInkIndexes(dataGridView).Count;
            int curveIndex = 0;

            //
            // find the number of data points in each curve
            //
            var reff = JobUtils.findScanPaperRef31(job, scan, validPatchIndexes); // if this is a vision scan, find REF31 value from white patches on press sheet
            // First pass: sizes each ink's curve by counting the valid DP patches that contain it.
            // The count starts at 2 for the fixed end points at X 0 and X 100.
            int[] numPointsInCurve = new int[job.ColorBar.InkCount];
            double[] dotGainOnWhite = new double[job.ColorBar.InkCount];

            for (int j = 0; j < job.ColorBar.InkCount; j++)
            {
                dotGainOnWhite[j] = 0;
                numPointsInCurve[j] = 2; // every ink curve need to have the points at 0 and 100.
                Ink ink = JobUtils.findInkByName(job, job.ColorBar.InkNames[j]);
                FilterType filter = (ink != null && ink.IsSpot) ? job.SpotDensityFilter : job.Filter;
                var whiteDensity = (reff == null) ? 0 : ColorLib.Ref31ToDensity(reff.Values, filter);

                for (int i = 0; i < job.ColorBar.Patches.Length; i++)
                {
                    // Patches past the scan's patch count have no measurement, so the scan ends
                    // the loop.
                    if (i >= scan.PatchCount)
                    {
                        // data file may not have a DC,DB.. patches.
                        break;
                    }
                    if (!validPatchIndexes.Contains(i)) continue;
                    // A patch's ink-fraction array can be shorter than the colour bar's ink count;
                    // such inks are treated as absent from the patch.
                    if (j >= job.ColorBar.Patches[i].Inks.Count<double>()) continue;
                    if (job.ColorBar.Patches[i].Inks[j] <= 0)
                    {
                        // do nothing
                    }
                    else if (job.ColorBar.Patches[i].PatchType == PatchType.DP)
                        numPointsInCurve[j]++; // add point to X axis
                    else if (job.ColorBar.Patches[i].PatchType == PatchType.PAP)
                    {
                        dotGainOnWhite[j] = scan.calcAbsDensity(i, filter);
                        dotGainOnWhite[j] -= whiteDensity;
                    }
                }
            }

            //
            // add points to each line on line graph to display data from selected data index
            //
            List<PointF[]> maxDotGainCurves = new List<PointF[]>();
            List<PointF[]> minDotGainCurves = new List<PointF[]>();
            int lastVisibleInkIndex = -1;
            double tempMinGoodY = lineGraph.MinY;

            for (int j = 0; j < job.ColorBar.InkCount; j++)
            {
                // The curve always starts at (0, 0) and ends at X 100. The end Y is 0 in
                // tone-value mode and 100 in dot-area mode. DP patches fill the slots in between
                // from index 1.
                PointF[] points = new PointF[numPointsInCurve[j]];
                points[0].X = 0;
                points[0].Y = 0;
                points[points.Length - 1].X = 100;
                points[points.Length - 1].Y = (float)(m_showDotArea? 100 : 0);
                int graphupper = 1;

                Color curveColor = Color.Black;
                Ink ink2 = JobUtils.findInkByName(job, job.ColorBar.InkNames[j]);
                bool isInkSpot = (ink2 != null) ? ink2.IsSpot : false;
                SpotColorToneValueType toneType = (isInkSpot) ? job.SpotColorToneValue : job.ProcessColorToneValue;
                FilterType filter = (isInkSpot) ? job.SpotDensityFilter : job.Filter;
                var whiteDensity = (reff == null) ? 0 : ColorLib.Ref31ToDensity(reff.Values, filter);

                for (int k = 0; k < job.ColorBar.PatchCount; k++)
                {

                    if (k >= scan.PatchCount)
                    {
                        // data file may not have a DC,DB.. patches.
                        break;
                    }
                    

                    // Unlike the counting pass, empty patches are skipped here. Slots they would
                    // have filled stay at their default (0, 0).
                    if (scan.isEmptyPatch(k)) continue;
                    if (!validPatchIndexes.Contains(k)) continue;
                    if (j >= job.ColorBar.Patches[k].Inks.Count<double>()) continue;

                    if (job.ColorBar.Patches[k].Inks[j] > 0)
                    {
                        if (job.ColorBar.Patches[k].PatchType == PatchType.DP)
                        {
                            // The patch's ink fraction becomes the X percentage; for example, 0.4
                            // gives X 40.
                            points[graphupper].X = (float)job.ColorBar.Patches[k].Inks[j] * 100;
                            double temp = scan.calcAbsDensity(k, filter);
                            temp -= whiteDensity;

                            // Spot inks follow the job's spot tone-value setting and process inks
                            // follow the process setting. SCTV_ISO_20654 selects findScanSCTV; any
                            // other value selects findScanTVI.
                            if (toneType == SpotColorToneValueType.SCTV_ISO_20654)
                                points[graphupper].Y = (float)JobUtils.findScanSCTV(job, scanIndex, k, validPatchIndexes, m_markup, pressSide);
                            else
                                points[graphupper].Y = (float)JobUtils.findScanTVI(job, scanIndex, k, validPatchIndexes, m_markup, pressSide);

                            // Dot-area mode adds the nominal percentage; for example, a 40 % patch
                            // with a value of 12 plots at 52.
                            if (this.m_showDotArea) points[graphupper].Y += points[graphupper].X;

                            // Tracks the lowest plotted Y, starting from the axis minimum. It
                            // later becomes MinY, so negative values are not cut off.
                            tempMinGoodY = Math.Min(tempMinGoodY, points[graphupper].Y);

                            graphupper++;
                        }
                    }
                }

                // Only colour-bar inks that also exist in job.Inks get a curve. Points are sorted
                // by X because patch order on the bar need not follow coverage.
                if (j < job.Inks.Length)
                {
                    curveColor = job.Inks[j].calcScreenColor();
                    Array.Sort(points, Zalterix.Utilities.sortPointsByX);
                    var newPoints = Zalterix.Utilities.averageSameXPoints(points); // if this array contains points with repeat X values, calls to PointF.interpolateY() will cause exceptions in LineGraph
                    // A curve is set only for a checked ink with a free slot, and curveIndex
                    // advances only then, so slots stay contiguous.
                    if (isInkVisible(dataGridView, j) && curveIndex < lineGraph.CurveCount)
                    {
                        lineGraph.setCurve(curveIndex++, newPoints, curveColor, false);
                        lastVisibleInkIndex = j;

                        //Max And Min Inking Values
                        var maxpoints = JobUtils.findMaxDotGainCurve(job, j);
                        if (m_showDotArea) maxpoints = dotGainCurveToDotAreaCurve(maxpoints);
                        maxDotGainCurves.Add(maxpoints);

                        var minpoints = JobUtils.findMinDotGainCurve(job, j);
                        if (m_showDotArea) minpoints = dotGainCurveToDotAreaCurve(minpoints);
                        minDotGainCurves.Add(minpoints);
                    }
                }
            }

            //
            // highlight good ink curve green if it's the only visible curve left
            //
            bool maxDotGainCurvesMatch = allCurvesMatch(maxDotGainCurves) && allCurvesMatch(minDotGainCurves);
            if ((lineGraph.CurveCount == 1 || maxDotGainCurvesMatch) && lastVisibleInkIndex != -1)
            {

                var mindotGaincurve = JobUtils.findMinDotGainCurve(job, lastVisibleInkIndex);
                if (m_showDotArea) mindotGaincurve = dotGainCurveToDotAreaCurve(mindotGaincurve);
                var maxdotGaincurve = JobUtils.findMaxDotGainCurve(job, lastVisibleInkIndex);
                if (m_showDotArea) maxdotGaincurve = dotGainCurveToDotAreaCurve(maxdotGaincurve);

                // Both good-Y values become the lowest of MinGoodY, MaxGoodY and the lowest
                // plotted Y. With the designer's -20 and -20 and a lowest plotted Y of -5, both
                // stay -20; a lowest plotted Y of -30 moves both to -30.
                lineGraph.MaxGoodY = Math.Min(lineGraph.MinGoodY, Math.Min(lineGraph.MaxGoodY, tempMinGoodY));
                lineGraph.MinGoodY = lineGraph.MaxGoodY;

                lineGraph.setGoodCurve(mindotGaincurve, maxdotGaincurve, Color.Lime);
            }
            // MinY can only move down here, because tempMinGoodY started at MinY.
            lineGraph.MinY = tempMinGoodY;
            lineGraph.Refresh();
        }

        /// <summary>
        /// Converts a limit curve to dot area by adding each interior point's X to its Y; for
        /// example, (50, 15) becomes (50, 65). The first and last points are replaced with (0, 0)
        /// and (100, 100), not converted, so the input is expected to run from X 0 to X 100.
        /// </summary>
        private PointF[] dotGainCurveToDotAreaCurve(PointF[] dotGainCurve)
        {
            var retVal = new PointF[dotGainCurve.Length];
            retVal[0].Y = 0f;
            retVal[0].X = 0f;
            retVal[retVal.Length - 1].Y = 100f;
            retVal[retVal.Length - 1].X = 100f;

            for (int i = 1; i < retVal.Length - 1; ++i)
            {
                retVal[i].Y = dotGainCurve[i].Y + dotGainCurve[i].X;
                retVal[i].X = dotGainCurve[i].X;
            }

            return retVal;
        }

        /// <summary>
        /// An empty list never matches, and a single curve always does. Otherwise each curve must
        /// have the first curve's length and exactly equal float X and Y at every point.
        /// </summary>
        private bool allCurvesMatch(List<PointF[]> curveList)
        {
            if (curveList.Count == 0) return false;
            if (curveList.Count == 1) return true; // a curve list with only one curve always matches itself
            for (int i = 1; i < curveList.Count; ++i)
            {
                if (curveList[i].Length != curveList[0].Length) return false;
                for (int j = 0; j < curveList[i].Length; ++j)
                {
                    if (curveList[i][j].X != curveList[0][j].X) return false;
                    if (curveList[i][j].Y != curveList[0][j].Y) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lays out graphs, lists and titles for a side and records it. Callers branch on
        /// m_pressSide right after this call.
        /// </summary>
        private void setPressSide(Job job, PressSideType pressSide)
        {
            if (pressSide == PressSideType.Split)
            {
                // The first list is pushed to the right edge first so its Left marks the usable
                // width. The two graphs then split what remains after the second list, giving
                // graph 1, list 1, graph 2, list 2. For example, width 1000, lists 150 each,
                // lineGraph1.Left 0: graphs 350 wide at 0 and 500, lists at 350 and 850.
                dataGridView1.Left = this.Width - dataGridView1.Width;
                lineGraph1.Width = (dataGridView1.Left - dataGridView2.Width - lineGraph1.Left) / 2;
                dataGridView1.Left = lineGraph1.Right;
                lineGraph2.Width = lineGraph1.Width;
                lineGraph2.Left = dataGridView1.Right;
                lineGraph2.Show();
                dataGridView2.Left = lineGraph2.Right;
                dataGridView2.Show();
                titleLabel1.Left = lineGraph1.Left + (lineGraph1.Width / 2) - (titleLabel1.Width / 2);
                titleLabel2.Left = lineGraph2.Left + (lineGraph2.Width / 2) - (titleLabel2.Width / 2);
                titleLabel2.Show();
            }
            else
            {
                // Single side: the list sits at the right edge and lineGraph1 fills the space up
                // to it.
                dataGridView1.Left = this.Width - dataGridView1.Width;
                lineGraph1.Width = dataGridView1.Left - lineGraph1.Left;
                lineGraph2.Hide();
                dataGridView2.Hide();
                titleLabel1.Left = lineGraph1.Left + (lineGraph1.Width / 2) - (titleLabel1.Width / 2);
                titleLabel2.Hide();
            }

            // Leading spaces leave room for the title icon: four for 16-pixel icons and eight for
            // the 32-pixel pair. Trim first so repeated calls do not stack spaces.
            switch (pressSide)
            {
                case PressSideType.Operator:
                    titleLabel1.Image = Properties.Resources.person_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    break;
                case PressSideType.Gear:
                    titleLabel1.Image = Properties.Resources.gear_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    break;
                case PressSideType.Both:
                    if (job.IsVisionJob)
                    {
                        // A missing markup is treated as gear side on the right when picking the
                        // icon.
                        var gearSideRight = (m_markup == null) || m_markup.GearSideRight;
                        titleLabel1.Image = gearSideRight ? Properties.Resources.person_gear_32x16 : Properties.Resources.gear_person_32x16;
                        titleLabel1.Text = "        " + titleLabel1.Text.Trim();
                    }
                    else
                    {
                        titleLabel1.Image = null;
                        titleLabel1.Text = titleLabel1.Text.Trim();
                    }
                    break;
                case PressSideType.Split:
                    titleLabel1.Image = (m_isGearRight) ? Properties.Resources.person_16x16 : Properties.Resources.gear_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel2.Image = (m_isGearRight) ? Properties.Resources.gear_16x16 : Properties.Resources.person_16x16;
                    titleLabel2.Text = "    " + titleLabel2.Text.Trim();
                    break;
            }
            m_pressSide = pressSide;
        }

        /// <summary>
        /// Reads the checked inks of the side being left into that side's list, replacing the list
        /// object. In Split mode the grid-to-side mapping follows m_isGearRight, the same way the
        /// loads assign sides.
        /// </summary>
        private void saveInkColorSelections(PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Split:
                    if (m_isGearRight)
                    {
                        m_gearSideInkSelections = getVisibleInkIndexes(dataGridView2);
                        m_operatorSideInkSelections = getVisibleInkIndexes(dataGridView1);
                    }
                    else
                    {
                        m_gearSideInkSelections = getVisibleInkIndexes(dataGridView1);
                        m_operatorSideInkSelections = getVisibleInkIndexes(dataGridView2);
                    }
                    break;
                case PressSideType.Gear:
                    m_gearSideInkSelections = getVisibleInkIndexes(dataGridView1);
                    break;
                case PressSideType.Operator:
                    m_operatorSideInkSelections = getVisibleInkIndexes(dataGridView1);
                    break;
                case PressSideType.Both:
                    m_bothSideInkSelections = getVisibleInkIndexes(dataGridView1);
                    break;
            }
        }

        /// <summary>
        /// Writes a side's saved selection into the grids: rows whose ink index is in the list are
        /// checked and all others unchecked. Inks with no row are ignored. In Split mode both grids
        /// are set, mapped to sides by m_isGearRight.
        /// </summary>
        private void loadInkColorSelections(PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Split:
                    if (m_isGearRight)
                    {
                        for (int i = 0; i < dataGridView2.RowCount; ++i)
                        {
                            var inkIndex = (int)dataGridView2[COLUMN_INKINDX, i].Value;
                            dataGridView2[COLUMN_CHKBOX, i].Value = m_gearSideInkSelections.Contains(inkIndex);
                        }
                        for (int i = 0; i < dataGridView1.RowCount; ++i)
                        {
                            var inkIndex = (int)dataGridView1[COLUMN_INKINDX, i].Value;
                            dataGridView1[COLUMN_CHKBOX, i].Value = m_operatorSideInkSelections.Contains(inkIndex);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dataGridView1.RowCount; ++i)
                        {
                            var inkIndex = (int)dataGridView1[COLUMN_INKINDX, i].Value;
                            dataGridView1[COLUMN_CHKBOX, i].Value = m_gearSideInkSelections.Contains(inkIndex);
                        }
                        for (int i = 0; i < dataGridView2.RowCount; ++i)
                        {
                            var inkIndex = (int)dataGridView2[COLUMN_INKINDX, i].Value;
                            dataGridView2[COLUMN_CHKBOX, i].Value = m_operatorSideInkSelections.Contains(inkIndex);
                        }
                    }
                    break;
                case PressSideType.Gear:
                    for (int i = 0; i < dataGridView1.RowCount; ++i)
                    {
                        var inkIndex = (int)dataGridView1[COLUMN_INKINDX, i].Value;
                        dataGridView1[COLUMN_CHKBOX, i].Value = m_gearSideInkSelections.Contains(inkIndex);
                    }
                    break;
                case PressSideType.Operator:
                    for (int i = 0; i < dataGridView1.RowCount; ++i)
                    {
                        var inkIndex = (int)dataGridView1[COLUMN_INKINDX, i].Value;
                        dataGridView1[COLUMN_CHKBOX, i].Value = m_operatorSideInkSelections.Contains(inkIndex);
                    }
                    break;
                case PressSideType.Both:
                    for (int i = 0; i < dataGridView1.RowCount; ++i)
                    {
                        var inkIndex = (int)dataGridView1[COLUMN_INKINDX, i].Value;
                        dataGridView1[COLUMN_CHKBOX, i].Value = m_bothSideInkSelections.Contains(inkIndex);
                    }
                    break;
            }
        }
    }
}
