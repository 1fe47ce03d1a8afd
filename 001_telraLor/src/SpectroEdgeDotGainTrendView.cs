/*
 * Shows edge dot gain trends as bar graphs, one graph per solid ink and tint dot percent, with one
 * bar per scan of a job. InitFromJob works out the valid patch indexes for each press side and
 * builds the graphs through createGraphs, either as full-width graphs or as left/right pairs in
 * split view. LoadFromScans then fills the bars from stored scans, and AddLatestScan appends one
 * bar per graph as each live scan arrives. Each bar plots a tint's measured tone value increase,
 * optionally plus its dot percent, against a good range taken from the job's TVI curve and
 * tolerance. The view type, side patch lists, gear side flag and show-dot-area flag are shared
 * state these calls read, and m_triStatus holds the overall pass/fail result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Vision.Data;

namespace telraLor
{
    public class SpectroEdgeDotGainTrendView : UserControl
    {
        /// <summary>
        /// Dashboard mode makes graphs 75 pixels high with 3 Y labels and a 9-point title font; any
        /// other mode uses 125 pixels, 5 labels and 11 points.
        /// </summary>
        private ViewType m_viewType = ViewType.Normal;
        /// <summary>
        /// LeftSide and RightSide graphs each take half the width in split view, and FullWidth
        /// graphs take the whole width. The enum's name also prefixes each graph's Name, which is
        /// how the loading methods pick out graphs of one type.
        /// </summary>
        private enum GraphType { LeftSide, RightSide, FullWidth }
        /// <summary>
        /// Stored in each BarGraph's Tag. It records which solid and tint standard the graph plots,
        /// so the loading methods and ShowDotPercent can recover them from the control alone.
        /// </summary>
        private struct GraphData
        {
            public GraphType graphType;
            public ColorObject solid;
            public ColorObject tint;
        }
        /// <summary>
        /// Holds every graph in creation order. In split view the left-side graphs come first,
        /// followed by the right-side graphs.
        /// </summary>
        private List<BarGraph> m_graphList;
        /// <summary>
        /// Stays none until scans are loaded or added. It becomes fail once any bar falls outside
        /// its good range.
        /// </summary>
        private TriStatus m_triStatus = TriStatus.none;

        private Job m_job;
        private PressSideType m_pressSide = PressSideType.Both;
        /// <summary>
        /// Set from the vision job's markup file. It decides which press side the left and right
        /// graphs in split view show.
        /// </summary>
        private bool m_gearOnRight = false;
        /// <summary>
        /// When set, the dot percent is added to both the ideal value and each measured value, so
        /// bars show the total tone value (labelled "TV") instead of only the increase ("TVI").
        /// </summary>
        private bool m_showDotArea = false;
        public Boolean ShowDotArea
        {
            set
            {
                // Only a real change triggers a reload. Setting the same value again does nothing.
                if (value != m_showDotArea)
                {
                    m_showDotArea = value;
                    if (m_job != null)
                    {
                        // With no scan selected, the last scan is used. If the job has no scans,
                        // m_scanIndex stays -1 and LoadFromScans still runs with it.
                        if (m_scanIndex == -1)
                        {
                            // select last scan
                            if (m_job.ScanCount > 0) m_scanIndex = m_job.ScanCount - 1;
                        }
                        LoadFromScans(m_job, m_scanIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Patch index lists passed to the job's lookups to limit them to one press side.
        /// InitFromJob replaces the Both list and fills Gear and Operator only for vision jobs, so
        /// for other jobs those two lists stay empty.
        /// </summary>
        private List<int> m_validPatchIndexesForBoth;       // Both sides
        private List<int> m_validPatchIndexesForGear;        // Gear side
        private List<int> m_validPatchIndexesForOperator;    // Operator side
        private Panel panel1;
        /// <summary>
        /// Maps a press side to its patch index list. Gear and Operator get their own lists, and
        /// every other value, including Both and Split, falls back to the Both list.
        /// </summary>
        private List<int> validPatchIndexesForSide(PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Gear:
                    return m_validPatchIndexesForGear;
                case PressSideType.Operator:
                    return m_validPatchIndexesForOperator;
            }
            return m_validPatchIndexesForBoth;
        }

        public TriStatus TriStatus { get { return m_triStatus; } }

        /// <summary>
        /// -1 means no scan is selected. InitFromJob then skips loading, and bars arrive through
        /// AddLatestScan.
        /// </summary>
        private int m_scanIndex = -1;  // current scan
        /// <summary>
        /// Set by InitFromJob to the number of left-side graphs in split view, and reset to 0
        /// otherwise.
        /// </summary>
        private int m_leftGraphCount = 0;
        /// <summary>
        /// Both constructors create the graph list and the three patch lists empty, so the loading
        /// methods can run before InitFromJob without a null list.
        /// </summary>
        public SpectroEdgeDotGainTrendView()
        {
            InitializeComponent();

            m_graphList = new List<BarGraph>();
            m_validPatchIndexesForBoth = new List<int>();
            m_validPatchIndexesForGear = new List<int>();
            m_validPatchIndexesForOperator = new List<int>();
        }

        public SpectroEdgeDotGainTrendView(ViewType viewType)
        {
            InitializeComponent();

            m_viewType = viewType;
            m_graphList = new List<BarGraph>();
            m_validPatchIndexesForBoth = new List<int>();
            m_validPatchIndexesForGear = new List<int>();
            m_validPatchIndexesForOperator = new List<int>();
        }

        /// <summary>
        /// Shows only the graphs whose tint dot percent exactly equals dp, and hides every other
        /// graph. A dp that matches no tint hides them all. The cast on Tag holds because
        /// createGraphs gives every graph a GraphData tag.
        /// </summary>
        public void ShowDotPercent(double dp)
        {
            // hide all graphs except the one with the right dot percent
            foreach (BarGraph bg in m_graphList)
            {
                if (((GraphData)bg.Tag).tint.GetDotPercent() == dp)
                    bg.Show();
                else
                    bg.Hide();
            }

            ScrollToRight();
        }

        /// <summary>
        /// Clears the list, then removes and disposes only the BarGraph controls inside panel1.
        /// </summary>
        private void removeGraphs()
        {
            // remove any existing graphs
            m_graphList.Clear();
            // Walks backwards because RemoveAt shifts later controls down. Counting up would skip
            // the control that follows each removed one.
            for (int i = panel1.Controls.Count - 1; i >= 0; --i)
            {
                if (panel1.Controls[i] is BarGraph)
                {
                    BarGraph barGraph = panel1.Controls[i] as BarGraph;
                    panel1.Controls.RemoveAt(i);
                    barGraph.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds one graph per solid and matching tint for each dot percent used in the job, and
        /// adds each to panel1 and m_graphList. Only graphs at dotPercentToShow stay visible. The
        /// pressSide parameter limits which tints count, since a tint with no patch on that side
        /// gets no dot percent entry, and it also picks the title icon for vision jobs.
        /// </summary>
        private void createGraphs(GraphType graphType, Job job, PressSideType pressSide, bool gearOnRight, double dotPercentToShow)
        {
            // Example with the defaults: graphs are 125 high with a 10-pixel gap starting at 26,
            // so rows sit at tops 26, 161 and 296. In Dashboard mode, with a height of 75, they
            // sit at 26, 111 and 196.
            int graphHeight = m_viewType == ViewType.Dashboard ? 75 : 125;
            int graphTopStart = 26;
            int graphTopGap = 10;
            int barStart = graphType == GraphType.RightSide ? m_graphList.Count : 0;

            ColorObject[] solidStandards = job.FindSolidStandards();      // get solid standards
            List<int> validPatchIndexesForSide = this.validPatchIndexesForSide(pressSide);
            List<double> dotPercList = new List<double>();

            // Create a list of all dot percents for this job
            foreach (ColorObject solidStandard in solidStandards)                // for each solid ink
            {
                ColorObject[] tintStandards = job.FindTintColors(solidStandard);  // get all tone standards for this solid
                foreach (ColorObject tintStandard in tintStandards)               // for each tone standard
                {
                    int[] validIndexes = job.ColorBar.FindPatchIndexesForStandard(tintStandard, validPatchIndexesForSide);
                    if (validIndexes.Length > 0)
                    {
                        double dotPerc = tintStandard.GetDotPercent();
                        if (!dotPercList.Contains(dotPerc))
                            dotPercList.Add(dotPerc);
                    }
                }
            }

            int i = 0;
            // The control's current display-rectangle origin is added to each new graph's
            // position.
            Point autoScrollOffset = new Point(DisplayRectangle.Left, DisplayRectangle.Top);

            // Each dot percent restarts at row 0, so graphs for different dot percents share the
            // same positions. Only one dot percent is shown at a time, so the visible set always
            // stacks from the top.
            foreach (double dotPerc in dotPercList)
            {
                foreach (ColorObject solidStandard in solidStandards)                // for each solid ink
                {
                    bool addedGraphForThisSolid = false;
                    ColorObject[] tintStandards = job.FindTintColors(solidStandard);  // get all tone standards for this solid
                    foreach (ColorObject tintStandard in tintStandards)               // for each tone standard
                    {
                        // A graph is made for every tint of this solid at the dot percent. Two
                        // such tints would share a row, because the row advances only once per
                        // solid.
                        if (tintStandard.GetDotPercent() == dotPerc)
                        {
                            // create graph
                            GraphData gd = new GraphData();
                            gd.solid = solidStandard;
                            gd.tint = tintStandard;
                            gd.graphType = graphType;

                            BarGraph bg = new BarGraph();
                            bg.Tag = gd;

                            // Names run "LeftSide1", "LeftSide2" and so on, numbered by the list
                            // count. For right-side graphs, that count includes the left-side
                            // graphs created before them.
                            bg.Name = graphType.ToString() + (m_graphList.Count + 1).ToString();
                            bg.setTitle(dotPerc.ToString("F0") + "% " + solidStandard.Name);
                            // The width leaves room for the vertical scroll bar. For example, if
                            // the control is 865 wide and the scroll bar is 17, a full graph is
                            // 848 and each half is 424.
                            bg.Width = this.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                            bg.Height = graphHeight;
                            if (graphType == GraphType.LeftSide)
                            {
                                bg.Left = 0;
                                bg.Width = (this.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth) / 2;
                            }
                            else if (graphType == GraphType.RightSide)
                            {
                                bg.Left = (this.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth) / 2;
                                bg.Width = (this.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth) / 2;
                            }
                            else //FullWidth
                            {
                                bg.Left = 0;
                                bg.Width = this.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                            }

                            bg.Top = graphTopStart + i * (graphHeight + graphTopGap);
                            bg.Left = bg.Left + autoScrollOffset.X;
                            bg.Top = bg.Top + autoScrollOffset.Y;
                            bg.AutoScaleY = false;
                            // The starting bar capacity is however many bars fit the graph's
                            // width. The loading methods compare the scan count against it to
                            // decide whether to grow or slide.
                            bg.ExpectedBarCount = bg.CalcMaxBarsForWidth(bg.Width);
                            // The -20 to 20 Y range only holds until bars are loaded. Each load
                            // then sets the range around the ideal value.
                            bg.MinY = -20;
                            bg.UseCenterOrigin = true;
                            bg.MaxY = 20;
                            bg.LabelCountY = m_viewType == ViewType.Dashboard ? 3 : 5;
                            bg.LabelDecimalPlacesY = 0;
                            bg.ShowValue = false;
                            bg.GraphBackColor = Color.White;
                            bg.GridColor = Color.FromArgb(240, 240, 240);
                            bg.ForeColor = Utilities.TextColor;
                            bg.GraphTitleFont = m_viewType == ViewType.Dashboard ? new Font("Segoe UI", 9) : new Font("Segoe UI", 11);
                            // Right-side graphs hide their Y labels, because they share the paired
                            // left-side graph's scale when that graph exists.
                            bg.HideYAxisLabels = (graphType == GraphType.RightSide);

                            if (job.IsVisionJob)
                            {
                                if (pressSide == PressSideType.Gear)
                                    bg.GraphTitleImage = global::telraLor.Properties.Resources.gear_16x16;
                                else if (pressSide == PressSideType.Operator)
                                    bg.GraphTitleImage = global::telraLor.Properties.Resources.person_16x16;
                                else if (pressSide == PressSideType.Both)
                                    bg.GraphTitleImage = gearOnRight ? global::telraLor.Properties.Resources.person_gear_32x16 : global::telraLor.Properties.Resources.gear_person_32x16;
                            }

                            // Graphs for other dot percents are still created and laid out, but
                            // hidden. ShowDotPercent can later swap them in without rebuilding.
                            if (dotPerc != dotPercentToShow)
                                bg.Hide();

                            panel1.Controls.Add((System.Windows.Forms.Control)bg);

                            m_graphList.Add(bg);
                            addedGraphForThisSolid = true;
                        }
                    }

                    if (addedGraphForThisSolid)
                        ++i;    // skip to the next graph position
                }
                i = 0;    // on to the next dot percent, start at the top
            }
        }

        /// <summary>
        /// Resets the view for a job. It stores the job, scan and side, recomputes the side patch
        /// lists, removes the old graphs and rebuilds them. Graphs must exist before LoadFromScans
        /// or AddLatestScan can fill them.
        /// </summary>
        public void InitFromJob(Job job, int selectedScanIndex, PressSideType pressSide, double dotPercent)
        {
            m_job = job;
            m_scanIndex = selectedScanIndex;
            m_leftGraphCount = 0;
            m_pressSide = pressSide;

            // The Gear and Operator lists are emptied for every job here. They are filled only
            // below, for vision jobs.
            m_validPatchIndexesForBoth = JobUtils2.FindValidPatchesForSides(job, PressSideType.Both);
            m_validPatchIndexesForGear.Clear();
            m_validPatchIndexesForOperator.Clear();

            removeGraphs();

            // Vision Jobs can flip gear/operator side. A flipped layout may not have patches on all rows, but it 
            // does have gear/operator patches over all rows. Re-calculate measured color indexes of gear/operator patches
            // in CreateGraphs so that all bar graphs will have a measured color for given scan index.
            m_gearOnRight = false;
            // Only vision jobs read a markup file for the gear side and compute per-side patches.
            // Other jobs keep the gear side on the left.
            if (job.IsVisionJob)
            {
                MarkupFile markupFile = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                if (markupFile != null)
                    m_gearOnRight = markupFile.GearSideRight;

                m_validPatchIndexesForGear = JobUtils2.FindValidPatchesForSides(job, PressSideType.Gear);
                m_validPatchIndexesForOperator = JobUtils2.FindValidPatchesForSides(job, PressSideType.Operator);
            }

            // Whichever press side the markup puts on the left gets the left-hand graphs. For
            // example, with the gear side on the right, the left graphs show Operator and the
            // right graphs show Gear.
            if (pressSide == PressSideType.Split) // split view in 2 graphs for each solid, with Gear on left and operator on right
            {
                // The left graphs are created first, so m_leftGraphCount captures only them and
                // the right graphs follow them in m_graphList.
                createGraphs(GraphType.LeftSide, job, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, m_gearOnRight, dotPercent);
                m_leftGraphCount = m_graphList.Count;
                createGraphs(GraphType.RightSide, job, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, m_gearOnRight, dotPercent);
            }
            else  // single wide graph for each solid
            {
                createGraphs(GraphType.FullWidth, job, pressSide, m_gearOnRight, dotPercent);
            }

            if (selectedScanIndex != -1)  // live scans are added through AddLatestScan
            {
                LoadFromScans(job, selectedScanIndex);
            }
        }

        /// <summary>
        /// Appends one bar for the latest scan to every graph of graphType. It sets the graph's
        /// good and display ranges and computes the tint's tone value from the substrate, solid and
        /// tint measured on the given side. It returns fail if any new bar is out of its good
        /// range, pass otherwise, and none for a null job. Graphs with no tolerance for their tint
        /// are skipped without a bar.
        /// </summary>
        private TriStatus addLatestScanToGraphs(Job job, GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
        {
            if (job == null) return TriStatus.none;

            TriStatus ts = TriStatus.pass;
            List<int> validPatchIndexesForSide = this.validPatchIndexesForSide(pressSide);
            int i = 0;
            foreach (BarGraph barGraph in m_graphList)
            {
                // Graph types that were not created match nothing. Their call then returns pass
                // without touching any graph.
                if (!barGraph.Name.StartsWith(graphType.ToString())) continue;
                if (!(barGraph.Tag is GraphData)) continue;

                GraphData gd = (GraphData)barGraph.Tag;
                ColorObject solidStandard = gd.solid;
                ColorObject tintStandard = gd.tint;

                ColorTVI colorTVI = solidStandard.GetTVI();
                double dotPercent = tintStandard.GetDotPercent();

                // find tolerance for this dot percent
                Tolerance tolerance = job.FindToleranceForTint(solidStandard.Name, dotPercent);
                if (tolerance == null) continue;

                FilterType filterType = solidStandard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;

                // Add bar!
                int scanCount = job.ScanCount;
                // Full-width graphs widen to fit every scan. Once the scan count passes the
                // capacity, the width is recalculated for the current bar count, and the capacity
                // is raised to match.
                if (allowWidthToGrow)
                {
                    barGraph.AddBar();
                    if (scanCount > barGraph.ExpectedBarCount)
                    {
                        barGraph.Width = barGraph.CalcMinWidthToHoldBars(barGraph.BarCount);
                        barGraph.ExpectedBarCount = barGraph.BarCount;
                    }
                }
                else
                {
                    // In a fixed-width graph, the oldest bar is dropped before the new one is
                    // added once the scan count passes the bar capacity. The graph then slides
                    // instead of growing.
                    if (scanCount > barGraph.ExpectedBarCount)
                        barGraph.DeleteBar(0);
                    barGraph.AddBar();
                }

                double deltaTVI = tolerance.ColorObject.GetDeltaTVI(dotPercent);

                // The ideal stays 0 when the solid has no TVI curve.
                double ideal = 0;
                if (solidStandard.GetTVI() != null)
                    ideal = solidStandard.GetTVI().FindTVIForDotPercent(dotPercent);
                if (m_showDotArea)
                    ideal += dotPercent;

                // Example: at 50% with an ideal of 18 and a deltaTVI of 4, the good range is 14 to
                // 22. With dot area shown, the ideal becomes 68 and the good range 64 to 72.
                barGraph.setGoodYRange(ideal - deltaTVI, ideal + deltaTVI);

                // The display range is twice the tolerance either side of the ideal, and at least
                // 2 either side. In the example above it is 10 to 26. A deltaTVI of 0.5 still
                // gives a display range of 16 to 20.
                deltaTVI = Math.Max(deltaTVI, 1);
                // This depends on the left-side graphs being loaded before the right-side graphs,
                // which AddLatestScan and LoadFromScans do. Copying the left graph's scale keeps
                // both halves of a pair on the same Y scale.
                if (graphType == GraphType.RightSide)  // if right side, use y range from data in left side graph
                {
                    BarGraph lbg = findBarGraphForLeftSide(gd);
                    if (lbg != null)
                    {
                        barGraph.MaxY = lbg.MaxY;
                        barGraph.MinY = lbg.MinY;
                    }
                    else
                    {
                        barGraph.MaxY = ideal + (2 * deltaTVI);
                        barGraph.MinY = ideal - (2 * deltaTVI);
                    }
                }
                else
                {
                    barGraph.MaxY = ideal + (2 * deltaTVI);
                    barGraph.MinY = ideal - (2 * deltaTVI);
                }

                FilterType solidFilter = solidStandard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                int scanIndex = scanCount - 1;

                // The lookup first tries the patches on this side, then all patches. With no
                // substrate at all, no value can be computed and this graph's new bar stays empty.
                ColorObject substrate = job.FindMeasuredColorForSubstrate(scanIndex, solidFilter, validPatchIndexesForSide);
                if (substrate == null)
                {
                    substrate = job.FindMeasuredColorForSubstrate(scanIndex, solidFilter, null);
                    if (substrate == null) continue;
                }

                // The solid falls back to all patches, like the substrate. The tint below is
                // looked up on this side only, so a tint missing from the side leaves the bar
                // empty.
                ColorObject solid = job.FindMeasuredColorForStandard(solidStandard, scanIndex, validPatchIndexesForSide);
                if (solid == null)
                {
                    solid = job.FindMeasuredColorForStandard(solidStandard, scanIndex, null);    // look over all patches if the sides didn't find any
                    if (solid == null) continue;

                    if (substrate == null) continue;    // must have substrate either
                }

                ColorObject measuredTint = job.FindMeasuredColorForStandard(tintStandard, scanIndex, validPatchIndexesForSide);
                if (measuredTint == null) continue;

                double tvi = 0;
                // Spot and process inks each have their own tone value setting. The SCTV_ISO_20654
                // setting selects CalcSCTV, and any other setting selects CalcTVI.
                if ((solidStandard.IsSpot() ? job.SpotColorToneValue : job.ProcessColorToneValue) == SpotColorToneValueType.SCTV_ISO_20654)
                {
                    tvi = job.CalcSCTV(substrate, solid, measuredTint, dotPercent);
                }
                else
                {
                    tvi = job.CalcTVI(substrate, solid, measuredTint, dotPercent);
                }
                if (m_showDotArea)
                    tvi += dotPercent;

                string tviLabel = m_showDotArea ? "TV" : "TVI";
                // The bar is labelled with the 1-based scan number. Its hover text reads, for
                // example, "TVI: 12.34\nScan: 5".
                barGraph.setBar(barGraph.BarCount - 1, tvi, solidStandard.GetColor(), (scanIndex + 1).ToString(), string.Format("{2:S}: {0:F2}\nScan: {1:D}", tvi, scanIndex + 1, tviLabel));
                if (tvi < barGraph.MinGoodY || tvi > barGraph.MaxGoodY)
                    ts = TriStatus.fail;

                barGraph.Refresh();
            }

            return ts;
        }

        /// <summary>
        /// Takes the job's newest scan as the selected one and adds its bar to every graph. It then
        /// updates m_triStatus and scrolls to show the newest bars. A null job or a job with no
        /// scans leaves the view unchanged.
        /// </summary>
        public void AddLatestScan(Job job)
        {
            if (job == null) return;

            if (job.ScanCount == 0) return;

            m_job = job;
            m_scanIndex = job.ScanCount - 1;
            // All three graph types are called whatever the view mode is. Types that were not
            // created return pass, so in split view tsFull is pass, and outside split view tsLeft
            // and tsRight are pass.
            TriStatus tsLeft = addLatestScanToGraphs(job, GraphType.LeftSide, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, false);
            TriStatus tsRight = addLatestScanToGraphs(job, GraphType.RightSide, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, false);
            TriStatus tsFull = addLatestScanToGraphs(job, GraphType.FullWidth, m_pressSide, true);
            if (m_pressSide == PressSideType.Split)
            {
                // The first scan sets the status outright. Later scans can only raise it to fail,
                // so a failing scan keeps the status at fail until LoadFromScans or a new first
                // scan sets it again.
                if (job.ScanCount == 1)     // if first scan, then accurately set tristatus
                {
                    if (tsLeft == TriStatus.fail || tsRight == TriStatus.fail) m_triStatus = TriStatus.fail;
                    else if (tsLeft == TriStatus.warning || tsRight == TriStatus.warning) m_triStatus = TriStatus.warning;
                    else m_triStatus = TriStatus.pass;
                }
                else
                {
                    if (tsLeft == TriStatus.fail || tsRight == TriStatus.fail) m_triStatus = TriStatus.fail;
                }
            }
            else
            {
                if (job.ScanCount == 1)
                {
                    m_triStatus = tsFull; // if first scan, then accurately set triStatus
                }
                else
                {
                    if (tsFull == TriStatus.fail) m_triStatus = TriStatus.fail;
                }
            }

            ScrollToRight();
        }

        /// <summary>
        /// Reloads every bar from stored scans, with selectedScanIndex deciding which window of
        /// scans fixed-width graphs show. It then recomputes m_triStatus from scratch and scrolls
        /// right. ShowDotArea calls this to redraw after toggling.
        /// </summary>
        public void LoadFromScans(Job job, int selectedScanIndex)
        {
            if (job == null) return;

            m_job = job;
            m_scanIndex = selectedScanIndex;
            TriStatus tsLeft = loadGraphsFromScans(job, selectedScanIndex, GraphType.LeftSide, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, false);
            TriStatus tsRight = loadGraphsFromScans(job, selectedScanIndex, GraphType.RightSide, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, false);
            TriStatus tsFull = loadGraphsFromScans(job, selectedScanIndex, GraphType.FullWidth, m_pressSide, true);
            if (m_pressSide == PressSideType.Split)
            {
                // Split view combines both halves: fail if either fails, then warning if either
                // warns, otherwise pass.
                if (tsLeft == TriStatus.fail || tsRight == TriStatus.fail) m_triStatus = TriStatus.fail;
                else if (tsLeft == TriStatus.warning || tsRight == TriStatus.warning) m_triStatus = TriStatus.warning;
                else m_triStatus = TriStatus.pass;
            }
            else
            {
                m_triStatus = tsFull;
            }

            ScrollToRight();
        }

        /// <summary>
        /// Rebuilds all bars of one graph type from the job's scans, using the same side lookups
        /// and tone value choice as addLatestScanToGraphs. It starts by resetting m_triStatus to
        /// pass, or to none with no scans, and returns that field. Each call therefore reports only
        /// its own graph type, and no result carries over between calls.
        /// </summary>
        private TriStatus loadGraphsFromScans(Job job, int selectedScanIndex, GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
        {
            if (job == null) return TriStatus.none;

            m_triStatus = job.ScanCount > 0 ? TriStatus.pass : TriStatus.none;
            List<int> validPatchIndexesForSide = this.validPatchIndexesForSide(pressSide);

            int seriesCount = 0;
            foreach (BarGraph barGraph in m_graphList)
            {
                if (!barGraph.Name.StartsWith(graphType.ToString())) continue;
                if (!(barGraph.Tag is GraphData)) continue;

                GraphData gd = (GraphData)barGraph.Tag;
                ColorObject solidStandard = gd.solid;
                ColorObject tintStandard = gd.tint;

                ColorTVI tvi = solidStandard.GetTVI();
                
                // get solid standard by color type and 100% because there may exist other blended colors that have slightly different L*a*b*
                // values, but are within tolerance in deltaE. The values don't matter, the color spectro locate match is used
                solidStandard = job.FindStandardByColorTypeAndDotPercent(solidStandard.GetColorType(), 100);
                // Graphs whose color type has no 100% standard in the job are skipped and keep
                // their old bars.
                if (solidStandard == null) continue;

                double dotPercent = tintStandard.GetDotPercent();

                // find tolerance for this dot percent
                Tolerance tolerance = job.FindToleranceForTint(solidStandard.Name, dotPercent);
                if (tolerance == null) continue;

                int scanCount = job.ScanCount;
                int scanOffset = 0;     // forward declare
                // Full-width graphs get one bar per scan, and they widen once the scan count
                // reaches the capacity.
                if (allowWidthToGrow)
                {
                    barGraph.BarCount = scanCount;
                    if (scanCount >= barGraph.ExpectedBarCount)
                    {
                        barGraph.Width = barGraph.CalcMinWidthToHoldBars(barGraph.BarCount);
                        barGraph.ExpectedBarCount = barGraph.BarCount;
                    }
                }
                else
                {
                    // Fixed-width graphs show at most their capacity, ending at the newest scan.
                    // If the selected scan falls before that window, the window starts at the
                    // selected scan instead. Example: with a capacity of 20 and 50 scans, the
                    // offset is 30 and bars show scans 31 to 50. With scan index 10 selected, the
                    // offset is 10 and bars show scans 11 to 30.
                    barGraph.BarCount = Math.Min(barGraph.ExpectedBarCount, scanCount);
                    if (scanCount > barGraph.ExpectedBarCount)
                    {
                        scanOffset = scanCount - barGraph.ExpectedBarCount;
                        if (selectedScanIndex < scanOffset && selectedScanIndex > -1)
                            scanOffset = selectedScanIndex;
                    }
                }

                double deltaTVI = tolerance.ColorObject.GetDeltaTVI(dotPercent);
                double ideal = solidStandard.GetTVI().FindTVIForDotPercent(dotPercent);
                if (m_showDotArea)
                    ideal += dotPercent;

                barGraph.setGoodYRange(ideal - deltaTVI, ideal + deltaTVI);

                deltaTVI = Math.Max(deltaTVI, 1);
                if (graphType == GraphType.RightSide)  // if right side, use y range from data in left side graph
                {
                    BarGraph lbg = findBarGraphForLeftSide(gd);
                    if (lbg != null)
                    {
                        barGraph.MaxY = lbg.MaxY;
                        barGraph.MinY = lbg.MinY;
                    }
                    else
                    {
                        barGraph.MaxY = ideal + (2 * deltaTVI);
                        barGraph.MinY = ideal - (2 * deltaTVI);
                    }
                }
                else
                {
                    barGraph.MaxY = ideal + (2 * deltaTVI);
                    barGraph.MinY = ideal - (2 * deltaTVI);
                }

                FilterType solidFilter = solidStandard.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;

                // Load bars
                for (int scanIndex = 0; scanIndex < barGraph.BarCount; ++scanIndex)
                {
                    // add back the scan offset if applicable
                    int offsetScanIndex = scanOffset + scanIndex;
                    ColorObject substrate = job.FindMeasuredColorForSubstrate(offsetScanIndex, solidFilter, validPatchIndexesForSide);
                    if (substrate == null)
                    {
                        substrate = job.FindMeasuredColorForSubstrate(offsetScanIndex, solidFilter, null);
                        // Without any substrate for this scan, its bar stays empty.
                        if (substrate == null) continue;
                    }

                    ColorObject solid = job.FindMeasuredColorForStandard(solidStandard, offsetScanIndex, validPatchIndexesForSide);
                    if (solid == null)
                    {
                        solid = job.FindMeasuredColorForStandard(solidStandard, offsetScanIndex, null);  // look over all patches if the sides didn't find any
                        if (solid == null) continue;

                        if (substrate == null) continue;    // must have substrate either
                    }

                    ColorObject measuredTint = job.FindMeasuredColorForStandard(tintStandard, offsetScanIndex, validPatchIndexesForSide);
                    if (measuredTint == null) continue;

                    double TVI = 0;
                    SpotColorToneValueType toneValue = solidStandard.IsSpot() ? job.SpotColorToneValue : job.ProcessColorToneValue;
                    if (toneValue == SpotColorToneValueType.SCTV_ISO_20654)
                    {
                        TVI = job.CalcSCTV(substrate, solid, measuredTint, dotPercent);
                    }
                    else
                    {
                        TVI = job.CalcTVI(substrate, solid, measuredTint, dotPercent);
                    }
                    if (m_showDotArea)
                        TVI += dotPercent;

                    string tviLabel = m_showDotArea ? "TV" : "TVI";
                    barGraph.setBar(scanIndex, TVI, solidStandard.GetColor(), (offsetScanIndex + 1).ToString(), string.Format("{2:S}: {0:F2}\nScan: {1:D}", TVI, offsetScanIndex + 1, tviLabel));
                    // Any out-of-range bar in any graph of this type leaves the returned status at
                    // fail.
                    if (TVI < barGraph.MinGoodY || TVI > barGraph.MaxGoodY)
                        m_triStatus = TriStatus.fail;
                }


                barGraph.Refresh();
                seriesCount++;
            }

            return m_triStatus;
        }

        /// <summary>
        /// Finds the left-side graph paired with gd: same tint dot percent and same solid color
        /// type. It returns the first match, or null when no left-side graphs exist.
        /// </summary>
        private BarGraph findBarGraphForLeftSide(GraphData gd)
        {
            for (int i = 0; i < m_graphList.Count; ++i)
            {
                if (m_graphList[i].Tag is GraphData)
                {
                    GraphData foundGD = (GraphData)m_graphList[i].Tag;
                    if (foundGD.graphType == GraphType.LeftSide)
                    {
                        if (foundGD.tint.GetDotPercent() == gd.tint.GetDotPercent())
                        {
                            if (foundGD.solid.GetColorType() == gd.solid.GetColorType())
                            {
                                return m_graphList[i];
                            }
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Called after showing a dot percent, adding a scan or loading scans, so the newest bars
        /// come into view. Maximum minus LargeChange plus one is the largest value a user can
        /// scroll to.
        /// </summary>
        public void ScrollToRight()
        {
            // Scrolling to the maximum brings the newest scans into view.
            // Mono does not stop at the last full page as Windows does: Maximum scrolls the graphs out of sight.
            HorizontalScroll.Value = HorizontalScroll.Maximum - HorizontalScroll.LargeChange + 1;    // Scrolls to the right
            PerformLayout();
        }

        /// <summary>
        /// Moves the view back to the first bars, keeping the vertical position. AutoScroll is
        /// restored to whatever it was before.
        /// </summary>
        public void ScrollToLeft()
        {
            bool autoScroll = AutoScroll;
            AutoScroll = false;                                                         // this must be turned off so that the DisplayRectangle isn't reset
            AutoScrollPosition = new Point(HorizontalScroll.Minimum, AutoScrollPosition.Y);    // scroll to left (DisplayRectangle.Left)
            AutoScroll = autoScroll;
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container when there is one, then lets the base class
        /// dispose the child controls, including panel1 and its graphs.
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 122);
            this.panel1.TabIndex = 1;
            // 
            // SpectroEdgeDotGainTrendView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SpectroEdgeDotGainTrendView";
            this.Size = new System.Drawing.Size(865, 437);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
