/*
 * Shows one delta E trend bar graph for each measured solid color standard in a job, with one bar
 * per scan, and works out an overall pass or fail status from the bars. InitFromJob records the
 * press side, gathers the valid patch indexes, replaces the old graphs with new ones and can then
 * call LoadFromScans, which rebuilds every bar. AddLatestScan appends only the newest scan. Graphs
 * are found again by their Name prefix (a GraphType name) and their Tag (a ColorObject), so
 * createGraphs and both loading methods must keep that naming in step. Each bar is the delta E
 * between the rounded Lab values of the standard and the measurement, using the spot, gray balance
 * or process formula.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using telraLor.Strings;

using Zalterix;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Vision.Data;

#endregion

namespace telraLor
{
/// <summary>
/// The graphs sit inside panel1, which sizes itself to them, while this control has AutoScroll on,
/// so graphs that grow wider than the view bring up a horizontal scroll bar.
/// </summary>
public class SpectroEdgeDeltaETrendView : UserControl
{
    /// <summary>
    /// ToString of these values becomes the start of each graph's Name, and the loading methods
    /// select graphs by that prefix, so renaming a value changes which graphs a column matches.
    /// </summary>
    private enum GraphType
    {
        LeftSide = 0,
        RightSide = 1,
        FullWidth = 2
    }


    /// <summary>
    /// Cleared by removeGraphs; createGraphs reads its count and its entries by position when it
    /// builds right-side graphs.
    /// </summary>
    private List<BarGraph> m_graphList;

    /// <summary>
    /// Filled from JobUtils2 for both sides at once; validPatchIndexesForSide falls back to this
    /// list for any side other than Gear or Operator.
    /// </summary>
    private List<int> m_validPatchIndexesForBoth;

    /// <summary>
    /// Filled only for vision jobs; for any other job InitFromJob leaves both lists empty.
    /// </summary>
    private List<int> m_validPatchIndexesForGear;
    private List<int> m_validPatchIndexesForOperator;

    private Panel panel1;

    /// <summary>
    /// Dashboard gives shorter graphs, smaller title fonts and fewer Y labels than Normal.
    /// </summary>
    private ViewType m_viewType = ViewType.Normal;

    /// <summary>
    /// Combined status of the view, written by LoadFromScans and AddLatestScan.
    /// </summary>
    private TriStatus m_triStatus = TriStatus.none;

    /// <summary>
    /// Set by InitFromJob; later loads and appends check it to choose between two side-by-side
    /// columns (Split) and one full-width column.
    /// </summary>
    private PressSideType m_pressSide = PressSideType.Both;

    /// <summary>
    /// Decides which side goes in the left column in Split mode: when true, the left column shows
    /// Operator and the right shows Gear.
    /// </summary>
    private bool m_gearOnRight = false;

    private IContainer components = null;

    /// <summary>
    /// Both constructors go through init; this one uses the Normal view type.
    /// </summary>
    public SpectroEdgeDeltaETrendView()
    {
        init(ViewType.Normal);
    }

    public SpectroEdgeDeltaETrendView(ViewType viewType)
    {
        init(viewType);
    }

    /// <summary>
    /// Creates panel1 and empty lists, so later code can clear and read them without null checks.
    /// </summary>
    private void init(ViewType viewType)
    {
        InitializeComponent();
        m_viewType = viewType;
        m_graphList = new List<BarGraph>();
        m_validPatchIndexesForBoth = new List<int>();
        m_validPatchIndexesForGear = new List<int>();
        m_validPatchIndexesForOperator = new List<int>();
    }

    /// <summary>
    /// Split columns call this with Gear or Operator; Both, Split and any other value get the
    /// both-sides list.
    /// </summary>
    private List<int> validPatchIndexesForSide(PressSideType pressSide)
    {
        switch (pressSide)
        {
            case PressSideType.Gear:
                return m_validPatchIndexesForGear;

            case PressSideType.Operator:
                return m_validPatchIndexesForOperator;

            default:
                return m_validPatchIndexesForBoth;
        }
    }

    /// <summary>
    /// The tri-status of the entire view. This is the result of the comparison of the job scan results against the tolerances.
    /// </summary>
    public TriStatus TriStatus => m_triStatus;

    /// <summary>
    /// Rebuilds the view for a job; a selectedScanIndex of -1 builds empty graphs and skips loading
    /// bars.
    /// </summary>
    public void InitFromJob(Job job, int selectedScanIndex, PressSideType pressSide)
    {
        m_pressSide = pressSide;

        // find valid patches for side
        m_validPatchIndexesForBoth = JobUtils2.FindValidPatchesForSides(job);
        // Cleared here so that a non-vision job does not keep patch indexes from the job shown
        // before it.
        m_validPatchIndexesForGear.Clear();
        m_validPatchIndexesForOperator.Clear();

        // Old graphs must go first, because the loading methods match every control whose name has
        // the column prefix and would also pick up stale graphs.
        removeGraphs();

        // Reset so that a non-vision job, or markup that fails to load, puts the gear side on the
        // left.
        m_gearOnRight = false;
        if (job.IsVisionJob)
        {
            var markup = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
            if (markup != null)
                m_gearOnRight = markup.GearSideRight;

            m_validPatchIndexesForGear = JobUtils2.FindValidPatchesForSides(job, PressSideType.Gear);

            m_validPatchIndexesForOperator = JobUtils2.FindValidPatchesForSides(job, PressSideType.Operator);
        }

        // Split builds two half-width columns, each limited to one press side's patches; the side
        // order follows m_gearOnRight.
        if (pressSide == PressSideType.Split)
        {
            createGraphs(GraphType.LeftSide, job, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, m_gearOnRight);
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
    /// Walks backwards so that RemoveAt does not shift controls that have not been checked yet;
    /// each removed graph is disposed, since it is no longer owned by any parent.
    /// </summary>
    private void removeGraphs()
    {
        m_graphList.Clear();
        for (var i = panel1.Controls.Count - 1; i >= 0; i--)
            if (panel1.Controls[i] is BarGraph)
            {
                var item = panel1.Controls[i] as BarGraph;
                panel1.Controls.RemoveAt(i);
                item.Dispose();
            }
    }

    /// <summary>
    /// Adds one graph per allowed solid standard that has at least one patch among the valid
    /// indexes for pressSide, stacked from top to bottom. For example, in Normal view the third
    /// graph (n = 2) gets Top = 26 + 2 * (125 + 10) = 296, plus the display origin.
    /// </summary>
    private void createGraphs(GraphType graphType, Job job, PressSideType pressSide, bool gearOnRight)
    {
        var graphHeight = m_viewType == ViewType.Dashboard ? 75 : 125;
        var graphYGap = 26;
        var graphXGap = 10;
        // Only right-side graphs can take the MaxY copy at the end; for any other type this is 0,
        // so that branch is never taken.
        var maxGraphIndex = graphType == GraphType.RightSide ? m_graphList.Count : 0;

        var validSolidColors = job.FindSolidStandards();
        var validPatchIndexes = validPatchIndexesForSide(pressSide);

        var measuredValidSolidColors = new List<ColorObject>();

        // First pass: keep only the standards that have a patch on this side, so that colors not
        // measured here get no graph.
        foreach (var colorObject in validSolidColors)
        {
            var items = job.ColorBar.FindPatchIndexesForStandard(colorObject, validPatchIndexes);

            if (items.Length > 0)
                measuredValidSolidColors.Add(colorObject);
        }

        var n = 0;
        // Graph positions are offset by the control's display rectangle origin.
        var pos = new Point(DisplayRectangle.Left, DisplayRectangle.Top);
        foreach (var colorObject in measuredValidSolidColors)
        {
            // Skips colors that are not solid, and spot or process solids whose delta E the job
            // does not allow; n counts only the graphs created, so the stack has no gaps.
            if (colorObject.IsSolid)
            {
                if (colorObject.IsSpot() && !job.AllowSpotSolidsDE)
                    continue;

                if (!colorObject.IsSpot() && !job.AllowProcessSolidsDE)
                    continue;

                var items = job.ColorBar.FindPatchIndexesForStandard(colorObject, validPatchIndexes);

                if (items.Length > 0)
                {
                    var bgraph = new BarGraph();
                    bgraph.Tag = colorObject;
                    // For example "LeftSide1"; the GraphType prefix is what loadGraphsFromScans
                    // and addLatestScanToGraphs match on.
                    bgraph.Name = graphType + (n + 1).ToString();
                    bgraph.GraphTitleAlignment = StringAlignment.Center;
                    bgraph.setTitle(StringConstants.DeltaE + ": " + colorObject.Name);

                    // Half width is (Width - margins - scrollbar width) / 2. With Width 865,
                    // margins of 6 and a scrollbar of 17, each column is 421 wide, and the right
                    // column starts 421 further along.
                    if (graphType == GraphType.LeftSide)
                    {
                        bgraph.Left = bgraph.Margin.Left;
                        bgraph.Width = (Width - bgraph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth) / 2;
                    }
                    else if (graphType == GraphType.RightSide)
                    {
                        bgraph.Left = bgraph.Margin.Left + (Width - bgraph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth) / 2;
                        bgraph.Width = (Width - bgraph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth) / 2;
                    }
                    else
                    {
                        bgraph.Left = bgraph.Margin.Left;
                        bgraph.Width = Width - bgraph.Margin.Horizontal - SystemInformation.VerticalScrollBarWidth;
                    }

                    bgraph.Top = graphYGap + n * (graphHeight + graphXGap);
                    bgraph.Left += pos.X;
                    bgraph.Top += pos.Y;
                    bgraph.Height = graphHeight;
                    bgraph.AutoScaleY = false;
                    // The number of bars that fit at the starting width; later this sets the size
                    // of the sliding window of recent scans.
                    bgraph.ExpectedBarCount = bgraph.CalcMaxBarsForWidth(bgraph.Width);
                    bgraph.MinY = 0;
                    // Placeholder; the MaxY block at the end of this method replaces it.
                    bgraph.MaxY = 10;
                    bgraph.LabelCountY = m_viewType == ViewType.Dashboard ? 3 : 5;
                    bgraph.LabelDecimalPlacesY = 2;
                    bgraph.ShowValue = false;
                    bgraph.GraphBackColor = Color.White;
                    bgraph.GridColor = Color.FromArgb(240, 240, 240);
                    bgraph.UseCenterOrigin = false;
                    bgraph.ForeColor = Utilities.TextColor;
                    bgraph.GraphTitleFont = m_viewType == ViewType.Dashboard ? new Font("Segoe UI", 9.0F) : new Font("Segoe UI", 11.0F);
                    // Only the right column hides its Y labels, since it sits beside the left
                    // column.
                    bgraph.HideYAxisLabels = graphType == GraphType.RightSide;

                    // Vision jobs get a title icon for the side; for Both, the two-side image is
                    // picked in gear-on-right order.
                    if (job.IsVisionJob)
                    {
                        // draw split titles for mirror image
                        if (pressSide == PressSideType.Gear)
                            bgraph.GraphTitleImage = Properties.Resources.gear_16x16;

                        else if (pressSide == PressSideType.Operator)
                            bgraph.GraphTitleImage = Properties.Resources.person_16x16;

                        else if (pressSide == PressSideType.Both)
                            bgraph.GraphTitleImage = gearOnRight ? Properties.Resources.person_gear_32x16 : Properties.Resources.gear_person_32x16;
                    }


                    // y range
                    var tolValue = 0.0;
                    // With no delta E tolerance for this color type, tolValue stays 0, so MaxY
                    // becomes 0; loadGraphsFromScans tries the tolerance lookup again for such
                    // graphs.
                    var tol = job.FindToleranceByColorTypeAndDifferenceType(colorObject.GetColorType(), ColorDifferenceValueType.DeltaE);
                    if (tol != null)
                        tolValue = tol.ColorObject.GetDeltaE();

                    // A tolerance of 3 gives a good band of 0 to 3 and, on the else path, a MaxY
                    // of 6.
                    bgraph.setGoodYRange(0, tolValue);

                    // A right graph at position n takes MaxY from the list entry at the same
                    // position, when there is one.
                    if (graphType == GraphType.RightSide && n < maxGraphIndex)
                        bgraph.MaxY = m_graphList[n].MaxY; // use the same MaxY as the left side graph
                    else
                        bgraph.MaxY = 2 * tolValue;

                    panel1.Controls.Add(bgraph);
                    n++;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds every bar of one column from the job's scans. It returns none when the job is null
    /// or has no scans, fail when any bar in any matched graph exceeds its tolerance, and pass
    /// otherwise.
    /// </summary>
    private TriStatus loadGraphsFromScans(Job job, int selectedScanIndex, GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
    {
        if (job == null)
            return TriStatus.none;

        var triStatus = job.ScanCount > 0 ? TriStatus.pass : TriStatus.none;
        var validPatchIndexes = validPatchIndexesForSide(pressSide);
        var processDeltaEFormula = job.GetProcessDeltaEFormula();
        var processDeltaEFormulaLCHFactors = job.GetProcessDeltaEFormulaLCHFactors();
        var spotDeltaEFormula = job.GetSpotDeltaEFormula();
        var spotDeltaEFormulaLCHFactors = job.GetSpotDeltaEFormulaLCHFactors();
        var g7DeltaEFormula = job.GetG7DeltaEFormula();
        var g7DeltaEFormulaLCHFactors = job.GetG7DeltaEFormulaLCHFactors();

        foreach (Control control in panel1.Controls)
        {
            // panel1 can hold graphs of both columns, so only the graphs whose name starts with
            // this column's type are processed.
            if (!control.Name.StartsWith(graphType.ToString())) continue;

            if (!(control is BarGraph)) continue;

            var bgraph = control as BarGraph;

            if (!(bgraph.Tag is ColorObject)) continue;

            var standardColor = bgraph.Tag as ColorObject;
            if (standardColor == null) continue;

            // The tag only supplies the color type; the bar is measured against the job's current
            // 100% standard of that type, and the graph is skipped if there is none.
            standardColor = job.FindStandardByColorTypeAndDotPercent(standardColor.GetColorType(), 100d);
            if (standardColor == null) continue;

            var tol = job.FindToleranceByColorTypeAndDifferenceType(standardColor.GetColorType(), ColorDifferenceValueType.DeltaE);
            // Graphs with no delta E tolerance are skipped entirely: their bars are not touched
            // and they are not refreshed.
            if (tol == null) continue;

            // find max Y
            if (bgraph.MaxY == 0)
            {
                var newToleranceValue = tol.ColorObject.GetDeltaE();

                bgraph.setGoodYRange(0, newToleranceValue);
                bgraph.MaxY = 2 * newToleranceValue;
            }


            // Lab values are rounded to 2 decimals before the difference, and the result and the
            // tolerance are rounded too. So a tolerance of 3.004 and a measured 3.004 both become
            // 3.00 and do not fail.
            var standardColorLAB = standardColor.GetLab();
            standardColorLAB[0] = Math.Round(standardColorLAB[0], 2);
            standardColorLAB[1] = Math.Round(standardColorLAB[1], 2);
            standardColorLAB[2] = Math.Round(standardColorLAB[2], 2);

            var toleranceValue = Math.Round(tol.ColorObject.GetDeltaE(), 2);

            // find delta E type: PROCESS, SPOT, or G7
            var dEType = processDeltaEFormula;
            var dELCHFactors = processDeltaEFormulaLCHFactors;
            // Spot is checked before gray balance, so a spot color uses the spot formula even when
            // it is also gray balance.
            if (standardColor.IsSpot())
            {
                dEType = spotDeltaEFormula;
                dELCHFactors = spotDeltaEFormulaLCHFactors;
            }
            else if (standardColor.IsGrayBalance)
            {
                dEType = g7DeltaEFormula;
                dELCHFactors = g7DeltaEFormulaLCHFactors;
            }


            var scanCount = job.ScanCount;

            // setup items from the latest scan
            var xOffset = 0;
            // Full width: one bar for every scan, and the graph widens when there are more scans
            // than fit. The auto-sized panel and AutoScroll then let the user scroll to them.
            if (allowWidthToGrow)
            {
                bgraph.BarCount = scanCount;
                if (scanCount > bgraph.ExpectedBarCount)
                {
                    bgraph.Width = bgraph.CalcMinWidthToHoldBars(bgraph.BarCount);
                    bgraph.ExpectedBarCount = bgraph.BarCount;
                }
            }
            else
            {
                // reset count
                bgraph.BarCount = Math.Min(bgraph.ExpectedBarCount, scanCount);

                // are there scans in this job that are not shown in this graph?
                // if so, there must be new scans that have been shifted off the
                // left edge, so we need shift our x offset
                if (scanCount > bgraph.ExpectedBarCount)
                {
                    xOffset = scanCount - bgraph.ExpectedBarCount;
                    if (selectedScanIndex < xOffset)
                        xOffset = selectedScanIndex;
                }
            }


            // Bar i shows scan xOffset + i; a scan with no measured color on the valid patches
            // leaves its bar unset.
            for (var i = 0; i < bgraph.BarCount; i++)
            {
                var item = xOffset + i;

                var measuredColor = job.FindMeasuredColorForStandard(standardColor, item, validPatchIndexes);

                if (measuredColor == null) continue;

                {
                    var measuredColorLAB = measuredColor.GetLab();
                    measuredColorLAB[0] = Math.Round(measuredColorLAB[0], 2);
                    measuredColorLAB[1] = Math.Round(measuredColorLAB[1], 2);
                    measuredColorLAB[2] = Math.Round(measuredColorLAB[2], 2);

                    var measuredValue = Math.Round(ColorLib.DeltaE(standardColorLAB, measuredColorLAB, dEType, dELCHFactors), 2);

                    // The label is the 1-based scan number; the text carries the delta E to two
                    // decimals and the scan number.
                    bgraph.setBar(i, measuredValue, standardColor.GetColor(),
                        (item + 1).ToString(), string.Format("∆E: {0:F2}\nScan: {1:D}", measuredValue, item + 1));

                    // One bar over tolerance in any graph is enough for the whole column to fail.
                    if (measuredValue > toleranceValue)
                        triStatus = TriStatus.fail;
                }
            }

            bgraph.Refresh();
        }

        return triStatus;
    }

    /// <summary>
    /// Appends one bar for the job's last scan to each matched graph; the graphs must already hold
    /// the earlier scans. It returns none when there are no scans, and otherwise pass or fail for
    /// that scan alone. Unlike loadGraphsFromScans, it does not fix a MaxY of 0.
    /// </summary>
    private TriStatus addLatestScanToGraphs(Job job, GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
    {
        if (job == null)
            return TriStatus.none;

        var triStatus = job.ScanCount > 0 ? TriStatus.pass : TriStatus.none;
        var validPatchIndexes = validPatchIndexesForSide(pressSide);
        var spotDeltaEFormula = job.GetSpotDeltaEFormula();
        var processDeltaEFormula = job.GetProcessDeltaEFormula();
        var g7DeltaEFormula = job.GetG7DeltaEFormula();
        var spotDeltaEFormulaLCHFactors = job.GetSpotDeltaEFormulaLCHFactors();
        var processDeltaEFormulaLCHFactors = job.GetProcessDeltaEFormulaLCHFactors();
        var g7DeltaEFormulaLCHFactors = job.GetG7DeltaEFormulaLCHFactors();

        foreach (Control control in panel1.Controls)
        {
            if (!control.Name.StartsWith(graphType.ToString())) continue;

            if (!(control is BarGraph)) continue;

            var bgraph = control as BarGraph;

            if (!(bgraph.Tag is ColorObject)) continue;

            var standardColor = bgraph.Tag as ColorObject;
            if (standardColor == null) continue;


            standardColor = job.FindStandardByColorTypeAndDotPercent(standardColor.GetColorType(), 100d);
            if (standardColor == null) continue;


            var tol = job.FindToleranceByColorTypeAndDifferenceType(standardColor.GetColorType(), ColorDifferenceValueType.DeltaE);
            if (tol == null) continue;


            var standardColorLAB = standardColor.GetLab();
            standardColorLAB[0] = Math.Round(standardColorLAB[0], 2);
            standardColorLAB[1] = Math.Round(standardColorLAB[1], 2);
            standardColorLAB[2] = Math.Round(standardColorLAB[2], 2);

            var toleranceValue = Math.Round(tol.ColorObject.GetDeltaE(), 2);


            var scanCount = job.ScanCount;

            // Full width: add a bar, and widen the graph once the scans exceed the bars it was
            // sized for.
            if (allowWidthToGrow)
            {
                bgraph.AddBar();

                if (scanCount > bgraph.ExpectedBarCount)
                {
                    bgraph.Width = bgraph.CalcMinWidthToHoldBars(bgraph.BarCount);
                    bgraph.ExpectedBarCount = bgraph.BarCount;
                }
            }
            else
            {
                // if over-scanning, remove the first bar from the graph
                if (scanCount > bgraph.ExpectedBarCount)
                {
                    bgraph.DeleteBar(0);
                }

                bgraph.AddBar();
            }

            // Zero-based index of the newest scan; its bar is labelled item + 1.
            var item = scanCount - 1;

            var measuredColor = job.FindMeasuredColorForStandard(standardColor, item, validPatchIndexes);

            if (measuredColor != null)
            {
                var measuredColorLAB = measuredColor.GetLab();
                measuredColorLAB[0] = Math.Round(measuredColorLAB[0], 2);
                measuredColorLAB[1] = Math.Round(measuredColorLAB[1], 2);
                measuredColorLAB[2] = Math.Round(measuredColorLAB[2], 2);


                // find delta E type: PROCESS, SPOT, or G7
                var dEType = processDeltaEFormula;
                var dELCHFactors = processDeltaEFormulaLCHFactors;
                if (standardColor.IsSpot())
                {
                    dEType = spotDeltaEFormula;
                    dELCHFactors = spotDeltaEFormulaLCHFactors;
                }
                else if (standardColor.IsGrayBalance)
                {
                    dEType = g7DeltaEFormula;
                    dELCHFactors = g7DeltaEFormulaLCHFactors;
                }

                var measuredValue = Math.Round(ColorLib.DeltaE(standardColorLAB, measuredColorLAB,
                    dEType, dELCHFactors), 2);


                // The new value always goes into the last bar, whichever branch added it.
                bgraph.setBar(bgraph.BarCount - 1, measuredValue, standardColor.GetColor(),
                    (item + 1).ToString(), string.Format("∆E: {0:F2}\nScan: {1:D}", measuredValue, item + 1));

                if (measuredValue > toleranceValue)
                    triStatus = TriStatus.fail;
            }

            bgraph.Refresh();
        }

        return triStatus;
    }

    /// <summary>
    /// Add the latest scan of the job to the view.
    /// </summary>
    public void AddLatestScan(Job job)
    {
        // A null job or a job with no scans leaves the graphs and the status as they are.
        if (job == null)
            return;

        if (job.ScanCount == 0)
            return;

        if (m_pressSide == PressSideType.Split)
        {
            var statusLeft = addLatestScanToGraphs(job, GraphType.LeftSide, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, false);

            var statusRight = addLatestScanToGraphs(job, GraphType.RightSide, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, false);

            // The first scan sets the status outright. After that a scan can only raise it to
            // fail, never reset it, so a fail on scan 1 followed by a pass on scan 2 stays fail.
            if (job.ScanCount == 1)
            {
                if (statusLeft == TriStatus.fail || statusRight == TriStatus.fail)
                    m_triStatus = TriStatus.fail;

                else if (statusLeft == TriStatus.warning || statusRight == TriStatus.warning)
                    m_triStatus = TriStatus.warning;

                else
                    m_triStatus = TriStatus.pass;
            }

            else
            {
                if (statusLeft == TriStatus.fail || statusRight == TriStatus.fail)
                    m_triStatus = TriStatus.fail;
            }
        }
        else
        {
            // Full width lets graphs grow instead of sliding, so every scan stays reachable by
            // scrolling.
            var statusFull = addLatestScanToGraphs(job, GraphType.FullWidth, m_pressSide, true);

            if (job.ScanCount == 1)
            {
                m_triStatus = statusFull;
            }
            else
            {
                if (statusFull == TriStatus.fail)
                    m_triStatus = TriStatus.fail;
            }
        }

        // Keeps the newest bar in view after it is appended.
        ScrollToRight();
    }

    /// <summary>
    /// Load graphs from the specified scan
    /// </summary>
    public void LoadFromScans(Job job, int selectedScanIndex)
    {
        // Unlike AddLatestScan, this recomputes the status from every displayed bar, so an earlier
        // fail can clear. In Split mode, a fail in either column makes the view fail.
        if (job == null)
            return;

        if (m_pressSide == PressSideType.Split)
        {
            var statusLeft = loadGraphsFromScans(job, selectedScanIndex, GraphType.LeftSide, m_gearOnRight ? PressSideType.Operator : PressSideType.Gear, false);

            var statusRight = loadGraphsFromScans(job, selectedScanIndex, GraphType.RightSide, m_gearOnRight ? PressSideType.Gear : PressSideType.Operator, false);

            if (statusLeft == TriStatus.fail || statusRight == TriStatus.fail)
                m_triStatus = TriStatus.fail;

            else if (statusLeft == TriStatus.warning || statusRight == TriStatus.warning)
                m_triStatus = TriStatus.warning;

            else
                m_triStatus = TriStatus.pass;
        }
        else
        {
            // Full width takes the column's status directly, including none when there are no
            // scans.
            m_triStatus = loadGraphsFromScans(job, selectedScanIndex, GraphType.FullWidth, m_pressSide, true);
        }


        ScrollToRight();
    }

    /// <summary>
    /// With Maximum 1000 and LargeChange 400, Value becomes 601, the last full page.
    /// </summary>
    public void ScrollToRight()
    {
        // Scrolls to the far right so the newest bars are in view.
        // Mono does not stop at the last full page as Windows does: Maximum scrolls the graphs out of sight.
        HorizontalScroll.Value = HorizontalScroll.Maximum - HorizontalScroll.LargeChange + 1;
        PerformLayout();
    }

    /// <summary>
    /// components is only disposed when it was created; base.Dispose still runs so that the control
    /// and its children are released.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// panel1 grows to fit the graphs added later, and AutoScroll lets the user scroll over it.
    /// AutoScaleMode None keeps the pixel sizes that the layout code in createGraphs works with.
    /// </summary>
    private void InitializeComponent()
    {
        panel1 = new Panel();
        SuspendLayout();

        panel1.AutoSize = true;
        panel1.Location = new Point(0, 0);
        panel1.Margin = new Padding(0);
        panel1.Name = "panel1";
        panel1.Size = new Size(232, 122);
        panel1.TabIndex = 0;

        AutoScaleMode = AutoScaleMode.None;
        AutoScroll = true;
        Controls.Add(panel1);
        Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = "SpectroEdgeDeltaETrendView";
        Size = new Size(865, 437);
        ResumeLayout(false);
        PerformLayout();
    }
}
}
