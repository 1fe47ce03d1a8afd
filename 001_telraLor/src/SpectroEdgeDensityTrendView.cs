/*
 * Shows a bar graph for each solid standard of a job: each bar is how far one scan's measured
 * density is from the standard's density (ΔD). It also keeps one pass/fail status across all the
 * graphs. InitFromJob must run first: it reads the job's valid patch indexes for each press side,
 * clears panel1 and builds either one full-width column of graphs or a left/right pair of columns
 * for split view, then fills them through LoadFromScans. The load paths find graphs again by name
 * prefix and by the standard in Tag, and AddLatestScan adds one bar per graph for each new scan.
 * After loading, the view scrolls to its right edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Utility;
using Zalterix.Vision.Data;
using telraLor.Properties;
using telraLor.Strings;
using PelvaNix;
using Job = Zalterix.Object.Job;
using Tolerance = Zalterix.Object.Tolerance;

namespace telraLor
{
    public class SpectroEdgeDensityTrendView : UserControl
    {
        /// <summary>
        /// Picks the layout and position of a graph. Its ToString text is also the prefix of each
        /// graph's Name, which the load methods use to find that column's graphs again. No value's
        /// text is a prefix of another's, so the three columns never match each other.
        /// </summary>
        private enum GraphType
        {
            LeftSide,
            RightSide,
            FullWidth
        }
        /// <summary>
        /// Dashboard view uses shorter graphs, fewer Y labels and a smaller title font than Normal
        /// view.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;
        private List<BarGraph> m_graphList;
        /// <summary>
        /// Overall result of the graphs, read through the TriStatus property. LoadFromScans
        /// replaces it. AddLatestScan replaces it on a job's first scan; after that it can only
        /// change it to fail.
        /// </summary>
        private TriStatus m_triStatus = TriStatus.none;
        /// <summary>
        /// Patch indexes from InitFromJob for each press side. createGraphs uses them to choose
        /// standards and the load methods use them to find measured colours. The gear and operator
        /// lists are filled only for vision jobs; otherwise they stay empty.
        /// </summary>
        private List<int> m_validPatchIndexesForBoth;
        private List<int> m_validPatchIndexesForGear;
        private List<int> m_validPatchIndexesForOperator;
        private Panel panel1;
        /// <summary>
        /// Side chosen in InitFromJob. Split makes the later load calls work on two half-width
        /// columns, not on one.
        /// </summary>
        private PressSideType m_pressSide = PressSideType.Both;
        /// <summary>
        /// Maps a press side to its patch index list. Both and Split, and any other value, fall to
        /// the default and use the both-sides list.
        /// </summary>
        private List<int> validPatchIndexesForSide(PressSideType pressSide)
        {
            switch(pressSide)
            {
                case PressSideType.Gear: return m_validPatchIndexesForGear;
                case PressSideType.Operator: return m_validPatchIndexesForOperator;
                default: return m_validPatchIndexesForBoth;
            }
        }
        public TriStatus TriStatus
        {
            get
            {
                return m_triStatus;
            }
        }
        /// <summary>
        /// True when the markup says the gear side is on the right. This decides which side the
        /// left and right columns show in split view, and the order of the icons in the title
        /// image.
        /// </summary>
        private bool m_gearOnRight = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both constructors create the lists, so validPatchIndexesForSide and removeGraphs work
        /// even before InitFromJob has run.
        /// </summary>
        public SpectroEdgeDensityTrendView()
        {
            InitializeComponent();
            m_graphList = new List<BarGraph>();
            m_validPatchIndexesForBoth = new List<int>();
            m_validPatchIndexesForGear = new List<int>();
            m_validPatchIndexesForOperator = new List<int>();
        }

        public SpectroEdgeDensityTrendView(ViewType viewType)
        {
            InitializeComponent();
            m_graphList = new List<BarGraph>();
            m_viewType = viewType;
            m_validPatchIndexesForBoth = new List<int>();
            m_validPatchIndexesForGear = new List<int>();
            m_validPatchIndexesForOperator = new List<int>();
        }    

        /// <summary>
        /// Removes and disposes only BarGraph children of panel1 and leaves any other controls. It
        /// walks backwards because RemoveAt moves the later controls down by one index, and a
        /// forward loop would skip every control that follows a removed one.
        /// </summary>
        private void removeGraphs()
        {
            m_graphList.Clear();
            for (int i = panel1.Controls.Count - 1; i >= 0; i--)
            {
                if (panel1.Controls[i] is BarGraph)
                {
                    BarGraph graph = panel1.Controls[i] as BarGraph;
                    panel1.Controls.RemoveAt(i);
                    graph.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds one graph for each solid standard that has at least one patch among the side's
        /// valid indexes and that the job allows to be shown (spot or process). Graphs are stacked
        /// from the top, one per row. The first loop only builds the filtered list; the second
        /// checks the solid and allow flags and builds the graphs.
        /// </summary>
        private void createGraphs(GraphType graphType, Job job, PressSideType pressSide, bool gearOnRight)
        {
            // setup graphs based on number of standard colors
            int graphHeight = (m_viewType == ViewType.Dashboard) ? 75 : 125;
            // Rows start 26 pixels down and are 10 apart. For example, in the dashboard the third
            // graph (row 2) has Top = 26 + 2 × (75 + 10) = 196.
            int topPos = 26;
            int graphSpace = 10;
            // When the right column is built, m_graphList still holds the left column's graphs. So
            // the right graph in row r can copy the Y range of the left graph in the same row. For
            // the left and full-width columns this is 0, so no copying happens.
            int maxRow = (graphType == GraphType.RightSide) ? m_graphList.Count : 0;
            // standards
            ColorObject[] standards = job.FindSolidStandards();

            List<int> indexes = validPatchIndexesForSide(pressSide);

            List<ColorObject> standardFileteredBySide = new List<ColorObject>();
            foreach (ColorObject colorObje in standards)
            {
                int[] patchIndexes = job.ColorBar.FindPatchIndexesForStandard(colorObje, indexes);
                if (patchIndexes.Length > 0)
                    standardFileteredBySide.Add(colorObje);
            }
            int row = 0;
            foreach (ColorObject standard in standardFileteredBySide)
            {
                if (standard.IsSolid)
                {
                    // check if we should show spot solids
                    if (standard.IsSpot() && !job.AllowSpotSolidsDD)
                        continue;
                    // check if we should show process solids
                    if (!standard.IsSpot() && !job.AllowProcessSolidsDD)
                        continue;

                    int[] patchIndexes = job.ColorBar.FindPatchIndexesForStandard(standard, indexes);
                    if (patchIndexes.Length > 0)
                    {
                        BarGraph graph = new BarGraph();
                        graph.Tag = standard;
                        // The name is the column prefix plus the row number starting at 1, for
                        // example "LeftSide1". The load methods search by that prefix.
                        graph.Name = graphType.ToString() + (row + 1).ToString();
                        graph.GraphTitleAlignment = StringAlignment.Center;
                        graph.setTitle(StringConstants.DeltaD + ": " + standard.Name);
                        if (graphType == GraphType.LeftSide)
                        {
                            graph.Left = graph.Margin.Left;
                            // A half column is half of the control width minus the margins and the
                            // vertical scroll bar. For example, a Width of 600, horizontal margin
                            // 6 and scroll bar 17 give (600 − 6 − 17) / 2 = 288 (integer
                            // division). The right column then starts 288 pixels further right.
                            graph.Width = (this.Width - graph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth) / 2;
                        }
                        else if (graphType == GraphType.RightSide)
                        {
                            graph.Left = graph.Margin.Left + (this.Width - graph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth) / 2;
                            graph.Width = (this.Width - graph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth) / 2;
                        }
                        else
                        {
                            graph.Left = graph.Margin.Left;
                            graph.Width = this.Width - graph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth;
                        }
                        graph.Top = topPos + (row * (graphHeight + graphSpace));
                        graph.Height = graphHeight;                        
                        graph.AutoScaleY = false;
                        // The number of bars that fit at the width the graph is created with. The
                        // load methods compare the scan count with this number to decide whether
                        // to grow the graph or slide the window.
                        graph.ExpectedBarCount = graph.CalcMaxBarsForWidth(graph.Width);
                        graph.LabelCountY = (m_viewType == ViewType.Dashboard) ? 3 : 5;
                        graph.LabelDecimalPlacesY = 2;
                        graph.ShowValue = false;
                        graph.GraphBackColor = Color.White;
                        graph.GridColor = Color.FromArgb(240, 240, 240);
                        graph.UseCenterOrigin = false;
                        graph.ForeColor = Zalterix.Utilities.TextColor;

                        graph.GraphTitleFont = (m_viewType == ViewType.Dashboard) ? new Font("Segoe UI", 9) : new Font("Segoe UI", 11);
                        graph.UseCenterOrigin = true;
                        graph.HideYAxisLabels = graphType == GraphType.RightSide;

                        // Only vision jobs get a side icon in the title. For Both, the two-icon
                        // image is chosen so its icon order matches m_gearOnRight.
                        if (job.IsVisionJob)
                        {
                            if (pressSide == PressSideType.Gear)
                                graph.GraphTitleImage = Resources.gear_16x16;
                            else if (pressSide == PressSideType.Operator)
                                graph.GraphTitleImage = Resources.person_16x16;
                            else if (pressSide == PressSideType.Both)
                                graph.GraphTitleImage = gearOnRight ? Resources.person_gear_32x16 : Resources.gear_person_32x16;
                        }
                        // The good band is ±tolerance and the axis is twice that. For example, a
                        // tolerance of 0.10 gives a good range of −0.10 to 0.10 and an axis of
                        // −0.20 to 0.20. With no tolerance every value stays 0, and
                        // loadGraphsFromScans later finds MaxY == 0 and sets the range again.
                        double deltaD = 0;
                        // set y min and mac based on tolerance
                        Tolerance tolerance = job.FindToleranceByColorTypeAndDifferenceType(standard.GetColorType(), ColorDifferenceValueType.DeltaDensity);
                        if (tolerance != null)
                            deltaD = tolerance.ColorObject.GetDeltaDensity();
                        graph.setGoodYRange(-deltaD, deltaD);
                        if (graphType == GraphType.RightSide && row < maxRow)
                        {
                            // make range same as initial graphs so we can see when value is equal to initial
                            graph.MaxY = m_graphList[row].MaxY;
                            graph.MinY = m_graphList[row].MinY;
                        }
                        else
                        {
                            graph.MaxY = 2 * deltaD;
                            graph.MinY = -2 * deltaD;
                        }
                        panel1.Controls.Add(graph);
                        m_graphList.Add(graph);
                        row++;
                    }
                }
            }
        }

        public void InitFromJob(Job job, int selectedScanIndex, PressSideType pressSide)
        {
            m_pressSide = pressSide;
            m_validPatchIndexesForBoth = JobUtils2.FindValidPatchesForSides(job, PressSideType.Both);
            m_validPatchIndexesForGear.Clear();
            m_validPatchIndexesForOperator.Clear();
            removeGraphs();
            m_gearOnRight = false;
            if (job.IsVisionJob)
            {
                MarkupFile markup = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                if (markup != null)
                    m_gearOnRight = markup.GearSideRight;
                m_validPatchIndexesForGear = JobUtils2.FindValidPatchesForSides(job, PressSideType.Gear);
                m_validPatchIndexesForOperator = JobUtils2.FindValidPatchesForSides(job, PressSideType.Operator);

            }
            if (pressSide == PressSideType.Split)
            {
                createGraphs(GraphType.LeftSide, job, m_gearOnRight? PressSideType.Operator: PressSideType.Gear, m_gearOnRight);
                createGraphs(GraphType.RightSide, job, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, m_gearOnRight);
            }
            else
            {
                createGraphs(GraphType.FullWidth, job, pressSide, m_gearOnRight);
            }
            if (selectedScanIndex != -1)
                LoadFromScans(job, selectedScanIndex);
        }

        /// <summary>
        /// Fills every graph in one column with bars for all scans, or for a window of them. It
        /// returns none when the job has no scans. Otherwise it returns pass, or fail if any shown
        /// bar is outside ±tolerance. It does not return warning. A graph whose standard or ΔD
        /// tolerance cannot be found in the job is skipped and left as it is.
        /// </summary>
        private TriStatus loadGraphsFromScans(Job job, int selectedScanIndex,GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
        {
            if (job == null) return TriStatus.none;
            TriStatus triStatus = (job.ScanCount > 0) ? TriStatus.pass : TriStatus.none;
            List<int> indexes = validPatchIndexesForSide(pressSide);

            // setup graphs
            foreach (System.Windows.Forms.Control ctrl in panel1.Controls)
            {
                if (!ctrl.Name.StartsWith(graphType.ToString()))
                { continue; }
                if (!(ctrl is BarGraph))
                { continue; }
                BarGraph graph = ctrl as BarGraph;
                if (!(graph.Tag is ColorObject))
                { continue; }
                ColorObject standard = graph.Tag as ColorObject;
                if (standard == null)
                { continue; }                              
                // The Tag keeps the standard from the time the graph was built. The load looks up
                // the job's current 100% standard of the same colour type, so density and
                // tolerance come from the job it was given.
                standard = job.FindStandardByColorTypeAndDotPercent(standard.GetColorType(), 100);
                if (standard == null)
                { continue; }

                // check tolerance
                Tolerance deltaDTolerance = job.FindToleranceByColorTypeAndDifferenceType(standard.GetColorType(), ColorDifferenceValueType.DeltaDensity);
                if (deltaDTolerance == null)
                {
                    continue;
                }
                if (graph.MaxY == 0)
                {
                    double deltaD = deltaDTolerance.ColorObject.GetDeltaDensity();
                    graph.setGoodYRange(-deltaD, deltaD);
                    graph.MaxY = 2 * deltaD;
                    graph.MinY = -2 * deltaD;
                }
                FilterType filterType = standard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                // Both densities and the tolerance are rounded to 2 decimals before they are
                // compared. For example, a standard of 1.45 and a measured 1.52 give ΔD 0.07,
                // which fails against a tolerance of 0.05.
                double stdDensity = Math.Round(standard.GetDensity(filterType), 2);
                double toleranceDeltaDensity = Math.Round(deltaDTolerance.ColorObject.GetDeltaDensity(), 2);
                double minDD = -toleranceDeltaDensity;
                double maxDD = toleranceDeltaDensity;
                // check if we add to end or replace beginning
                int totalBarCount = job.ScanCount;
                int startingIndex = 0;
                // In grow mode every scan gets a bar. The graph is widened once the scan count
                // reaches the number of bars that fit, and ExpectedBarCount is raised so the next
                // check compares against the new width.
                if(allowWidthToGrow)
                {
                    graph.BarCount = totalBarCount;
                    // we need to grow graph width                 
                    if(totalBarCount >= graph.ExpectedBarCount)
                    {
                        graph.Width = graph.CalcMinWidthToHoldBars(graph.BarCount);
                        graph.ExpectedBarCount = graph.BarCount;
                    }
                }
                else
                {
                    // keep a sliding window
                    graph.BarCount = Math.Min(graph.ExpectedBarCount, totalBarCount);
                    // if we have more scans than space, figure out were we should start and end
                    if (totalBarCount > graph.ExpectedBarCount)
                    {
                        // For example, ExpectedBarCount 20 and 30 scans give startingIndex 10, so
                        // scans 11 to 30 are shown. If the selected scan index is 4, the window
                        // moves back to indexes 4 to 23.
                        startingIndex = totalBarCount - graph.ExpectedBarCount;
                        // make sure the selected scan stays visible
                        if (selectedScanIndex < startingIndex)
                            startingIndex = selectedScanIndex;
                    }
                }
                for (int i = 0; i < graph.BarCount;i++ )
                {
                    int scanIndex = startingIndex + i;
                    // get measured value
                    ColorObject measured = job.FindMeasuredColorForStandard(standard, scanIndex, indexes);
                    // A scan with no measured colour for this standard on this side is skipped.
                    // Its bar slot is not set, and it does not affect the status.
                    if (measured == null)
                    { continue; }
                    // calculate difference
                    double measuredDensity = Math.Round(measured.GetDensity(filterType), 2);
                    double deltaDD = Math.Round(measuredDensity - stdDensity, 2);
                    // The bar label is the scan number starting at 1. The tooltip text shows ΔD
                    // with two decimals and the scan number.
                    graph.setBar(i, deltaDD, standard.GetColor(), (scanIndex + 1).ToString(),
                        string.Format("∆D: {0:F2}\nScan: {1:D}", deltaDD, scanIndex + 1));
                    // check if we turn status to fail
                    if (deltaDD < minDD || deltaDD > maxDD)
                        triStatus = TriStatus.fail;
                }
                graph.Refresh();
            }

            return triStatus;
        }

        /// <summary>
        /// Adds a bar for the newest scan (index ScanCount − 1) to each graph in one column. It
        /// skips graphs the same way loadGraphsFromScans does. It expects the graphs to already
        /// hold the earlier scans, so that after the add the last bar index, BarCount − 1, belongs
        /// to the newest scan.
        /// </summary>
        private TriStatus addLatestScanToGraphs(Job job, GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
        {
            if (job == null) return TriStatus.none;
            TriStatus triStatus = (job.ScanCount > 0) ? TriStatus.pass : TriStatus.none;
            List<int> indexes = validPatchIndexesForSide(pressSide);

            // setup graphs
            foreach (System.Windows.Forms.Control ctrl in panel1.Controls)
            {
                if (!ctrl.Name.StartsWith(graphType.ToString()))
                { continue; }
                if (!(ctrl is BarGraph))
                { continue; }
                BarGraph graph = ctrl as BarGraph;
                if (!(graph.Tag is ColorObject))
                { continue; }
                ColorObject standard = graph.Tag as ColorObject;
                if (standard == null)
                { continue; }                
                standard = job.FindStandardByColorTypeAndDotPercent(standard.GetColorType(), 100);
                if (standard == null)
                { continue; }

                // check tolerance
                Tolerance deltaDTolerance = job.FindToleranceByColorTypeAndDifferenceType(standard.GetColorType(), ColorDifferenceValueType.DeltaDensity);
                if (deltaDTolerance == null)
                {
                    continue;
                }
                // calc all and add scan result to end               
                FilterType filterType = standard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                double stdDensity = Math.Round(standard.GetDensity(filterType), 2);
                double toleranceDeltaDensity = Math.Round(deltaDTolerance.ColorObject.GetDeltaDensity(), 2);
                double minDD = -toleranceDeltaDensity;
                double maxDD = toleranceDeltaDensity;
                int totalBarCount = job.ScanCount;
                if(allowWidthToGrow)
                {
                    graph.AddBar();                 
                    // Here the check is strictly greater, unlike the >= in loadGraphsFromScans,
                    // because AddBar has already counted the new bar in BarCount.
                    if(totalBarCount > graph.ExpectedBarCount)
                    {
                        graph.Width = graph.CalcMinWidthToHoldBars(graph.BarCount);
                        graph.ExpectedBarCount = graph.BarCount;
                    }
                }
                else
                {
                    // when we run out of space, shift old ones to the left
                    if (totalBarCount > graph.ExpectedBarCount)
                    {
                        // drop the oldest scan
                        graph.DeleteBar(0);
                    }
                    graph.AddBar(); 
                }
                int scanIndex = totalBarCount - 1;
                // get measured value
                ColorObject measured = job.FindMeasuredColorForStandard(standard, scanIndex, indexes);
                if (measured != null)
                {
                    // calculate difference
                    double measuredDensity = Math.Round(measured.GetDensity(filterType), 2);
                    double deltaDD = Math.Round(measuredDensity - stdDensity, 2);
                    int index = graph.BarCount - 1;
                    graph.setBar(index, deltaDD, standard.GetColor(), (scanIndex + 1).ToString(),
                        string.Format("∆D: {0:F2}\nScan: {1:D}", deltaDD, scanIndex + 1));
                    // check if we turn status to fail
                    if (deltaDD < minDD || deltaDD > maxDD)
                        triStatus = TriStatus.fail;
                }
                graph.Refresh();
            }

            return triStatus;
        }

        /// <summary>
        /// Does nothing for a null job or a job with no scans. Split view uses fixed-width sliding
        /// columns; other views use one full-width column that grows.
        /// </summary>
        public void AddLatestScan(Job job)
        {
            if (job == null) return;
            if (job.ScanCount == 0)
            { return; }
            if (m_pressSide == PressSideType.Split)
            {
                TriStatus triStatusL = addLatestScanToGraphs(job, GraphType.LeftSide, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, false);
                TriStatus triStatusR = addLatestScanToGraphs(job, GraphType.RightSide, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, false);
                // The first scan starts a new run, so the status is set from that scan alone.
                // After that a pass cannot clear an earlier fail; only fail is carried forward.
                if (job.ScanCount == 1)
                {
                    if (triStatusL == TriStatus.fail || triStatusR == TriStatus.fail)
                        m_triStatus = TriStatus.fail;
                    else if (triStatusL == TriStatus.warning || triStatusR == TriStatus.warning)
                        m_triStatus = TriStatus.warning;
                    else
                        m_triStatus = TriStatus.pass;
                }
                else
                {
                    if (triStatusL == TriStatus.fail || triStatusR == TriStatus.fail)
                        m_triStatus = TriStatus.fail;
                }
            }
            else
            {
                TriStatus triStatus = addLatestScanToGraphs(job, GraphType.FullWidth, m_pressSide, true);
                if (job.ScanCount == 1)
                {
                    m_triStatus = triStatus;
                }
                else
                {
                    if (triStatus == TriStatus.fail)
                        m_triStatus = TriStatus.fail;
                }
            }
            // make sure scroll to the right
            ScrollToRight();
        }

        /// <summary>
        /// Rebuilds all bars and sets the status again. In split view the result is fail if either
        /// column fails, else warning if either warns, else pass. In other views the full-width
        /// column's result is used as it is. Any scan index from 0 up can be given; when the
        /// full-width graph does not grow, the window moves so that scan stays visible.
        /// </summary>
        public void LoadFromScans(Job job, int selectedScanIndex)
        {            
            if (job == null) return;
            if (m_pressSide == PressSideType.Split)
            {                
                TriStatus triStatusL = loadGraphsFromScans(job, selectedScanIndex, GraphType.LeftSide, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, false);
                TriStatus triStatusR = loadGraphsFromScans(job, selectedScanIndex, GraphType.RightSide, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, false);                
                if (triStatusL == TriStatus.fail || triStatusR == TriStatus.fail)
                    m_triStatus = TriStatus.fail;
                else if (triStatusL == TriStatus.warning || triStatusR == TriStatus.warning)
                    m_triStatus = TriStatus.warning;
                else
                    m_triStatus = TriStatus.pass;
            }
            else
            {
                m_triStatus = loadGraphsFromScans(job, selectedScanIndex, GraphType.FullWidth, m_pressSide, true);
            }
            // make sure scroll to the right
            ScrollToRight();
        }       

        /// <summary>
        /// Maximum − LargeChange + 1 is the largest value a user can scroll to, so the last full
        /// page of graphs is shown. PerformLayout then lays out the view at the new offset straight
        /// away.
        /// </summary>
        public void ScrollToRight()
        {
            // Mono does not stop at the last full page as Windows does: Maximum scrolls the graphs out of sight.
            this.HorizontalScroll.Value = this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1;
            this.PerformLayout();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The graphs in panel1 are child controls. base.Dispose disposes the child controls,
            // so no separate clean-up of the graphs is needed here.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectroEdgeDensityTrendView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // SpectroEdgeDensityTrendView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "SpectroEdgeDensityTrendView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
