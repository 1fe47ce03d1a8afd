using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using telraLor.Properties;
using telraLor.Strings;
using System.Linq;

namespace telraLor
{
    /// <summary>
    /// Shows a deltaE bar per scan for each overprint standard that has patches on the chosen side.
    /// Combined mode splits the graphs into two columns, one per side. TriStatus holds the result
    /// of the last load.
    /// </summary>
    public class OverprintsDeltaETrendView : System.Windows.Forms.UserControl
    {
        // using BarGraphs instead of GraphView because...
        //  GraphViewHScrolling is a custom control that doesn't look like the regular view
        //  BarGraph has a label for its name.
        private List<BarGraph> m_graphList; //manage them here

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;

        public TriStatus TriStatus { get { return m_triStatus; } }

        // How to display the view (Normal, Dashboard, Report)
        private ViewType m_viewType = ViewType.Normal;
        private TriStatus m_triStatus = TriStatus.none;

        private PressSideType m_pressSide = PressSideType.Gear;
        private bool m_gearOnRight = false;

        /// <summary>
        /// The enum name plus a 1-based index, such as "LeftSide1", becomes the graph name.
        /// loadGraphsFromScans finds its graphs by this prefix.
        /// </summary>
        enum GraphType { LeftSide, RightSide, FullWidth }

        public OverprintsDeltaETrendView()
        {
            init(ViewType.Normal);
        }

        public OverprintsDeltaETrendView(ViewType viewtype)
        {
            init(viewtype);
        }

        private void init(ViewType viewType)
        {
            InitializeComponent();

            m_viewType = viewType;
            m_graphList = new List<BarGraph>();
        }

        //remove all our dynamically added graphs and clear our graphList
        private void removeGraphs()
        {
            m_graphList.Clear();

            // Removes backwards because RemoveAt shifts the later indexes down.
            for (int iControl = panel1.Controls.Count - 1; iControl >= 0; iControl--)
            {
                if (panel1.Controls[iControl] is BarGraph)
                    panel1.Controls.RemoveAt(iControl);
            }
        }

        //create a trend graph for each overprint standard that has patches in the valid scans
        private void createGraphs(GraphType graphType, Job job, PressSideType pressSide, bool gearOnRight)
        {
            // Graph i sits at 56 + i * (HT + 10). For example, with the Normal height of 125 the
            // second graph starts at 191.
            int HT = (m_viewType == ViewType.Dashboard) ? 75 : 125;  // height
            int TOP = 56;   // first bar down
            int ST = 10;    // seperation between graphs

            // For RightSide, the list already holds the left graphs, so right graph i can copy the
            // left graph's MaxY. This requires LeftSide to be created first.
            var createdCount = (graphType == GraphType.RightSide) ? m_graphList.Count : 0;

            var standards = job.GetStandards();
            var validScans = JobUtils2.FindValidPatchesForSides(job, pressSide);
            List<ColorObject> standardList = new List<ColorObject>();
            foreach (var std in standards)
            {
                if (std.IsOverprint)
                {
                    var indexes = job.ColorBar.FindPatchIndexesForStandard(std, validScans);
                    if (indexes.Length > 0)

                        standardList.Add(std);
                }
            }

            for (int i = 0; i < standardList.Count; i++)
            {
                var std = standardList[i];
                BarGraph graph = new BarGraph();
                graph.Tag = std;
                graph.Name = graphType.ToString() + (i + 1).ToString();
                graph.GraphTitleAlignment = StringAlignment.Center;
                graph.setTitle(StringConstants.DeltaE + ": " + std.Name);
                graph.Height = HT;

                //set the graph's width so that is roughly half the panel width less some fluff space for the vertical scrollbar
                if (graphType == GraphType.LeftSide)
                {
                    graph.Left = 0;
                    // With the default width of 865 and a 17-pixel scrollbar, each half is 424
                    // wide.
                    graph.Width = (this.Width - SystemInformation.VerticalScrollBarWidth) / 2;
                }
                else if (graphType == GraphType.RightSide)
                {
                    graph.Left = (this.Width - SystemInformation.VerticalScrollBarWidth) / 2;
                    graph.Width = (this.Width - SystemInformation.VerticalScrollBarWidth) / 2;
                }
                else
                {
                    graph.Left = 0;
                    graph.Width = this.Width - SystemInformation.VerticalScrollBarWidth;
                }

                //calculate top position and how many bars can fit in the view
                graph.Top = TOP + (i * (HT + ST));

                //set up scales
                graph.AutoScaleY = false;   // disable auto and set up ShowValue
                // The bar capacity is fixed from the initial width. loadGraphsFromScans may widen
                // the graph later.
                graph.ExpectedBarCount = graph.CalcMaxBarsForWidth(graph.Width);
                graph.MinY = 0.0;           // always start at zero
                graph.MaxY = 10.0;          // set some arbitrary number, correct it later

                graph.LabelCountY = 3;      // need 3 labels 0.0, e.g MaxY/2.0, MaxY
                graph.LabelDecimalPlacesY = 2;
                graph.ShowValue = false;

                graph.GraphBackColor = System.Drawing.Color.White;
                graph.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
                graph.ForeColor = Zalterix.Utilities.TextColor;

                graph.GraphTitleFont = (m_viewType == ViewType.Dashboard) ? new Font("Segoe UI", 9.0f) : new Font("Segoe UI", 11.0f);

                // Right-side graphs share the left side's Y scale, so their axis labels are
                // hidden.
                graph.HideYAxisLabels = (graphType == GraphType.RightSide);

                if (job.IsVisionJob)
                {
                    if (pressSide == PressSideType.Gear)
                        graph.GraphTitleImage = Resources.gear_16x16;
                    else if (pressSide == PressSideType.Operator)
                        graph.GraphTitleImage = Resources.person_16x16;
                    else if (pressSide == PressSideType.Both)
                        graph.GraphTitleImage = gearOnRight ?
                            Resources.person_gear_32x16 :
                            Resources.gear_person_32x16;
                }

                //Get the tolerance for these standards
                Tolerance tol = job.FindToleranceByStandardName(std.Name);
                // Without a tolerance, the graph keeps MaxY at 10 and has no good range.
                if (tol != null)
                {
                    var maxDeltaE = tol.ColorObject.GetDeltaE();

                    //set good range... make the bars turn red beyond our tolerance
                    graph.setGoodYRange(0.0, maxDeltaE);

                    //set MaxY to ||~2x tolerance||.  
                    // for the right-side panel, ensure our max values match the same numbers shown in
                    // the left-side panel
                    if (graphType == GraphType.RightSide && i < createdCount)
                        graph.MaxY = m_graphList[i].MaxY;
                    else
                        graph.MaxY = 2.0 * maxDeltaE;            // just arbitrary but something of a useful baseline
                }

                panel1.Controls.Add(graph);

                m_graphList.Add(graph);
            }
        }
        //setup for a given press Job
        public void InitFromJob(Job job, int selectedScanIndex, PressSideType pressSide)
        {
            m_pressSide = pressSide;
            removeGraphs();

            // Reset on each load. It stays false for non-vision jobs and when the markup does not
            // load.
            m_gearOnRight = false;

            if (job.IsVisionJob)
            {
                var markup = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                if (markup != null)
                    m_gearOnRight = markup.GearSideRight;
            }

            // With the gear on the right, Op goes on the left and Web on the right. Otherwise the
            // two are swapped. LoadFromScans must use the same mapping so the name prefixes match
            // the data.
            if (pressSide == PressSideType.Split)
            {
                createGraphs(GraphType.LeftSide, job, (m_gearOnRight) ? PressSideType.Operator : PressSideType.Gear, m_gearOnRight);
                createGraphs(GraphType.RightSide, job, (m_gearOnRight) ? PressSideType.Gear : PressSideType.Operator, m_gearOnRight);
            }
            else
            {
                createGraphs(GraphType.FullWidth, job, pressSide, m_gearOnRight);
            }

            // An index of -1 builds empty graphs without loading any bars.
            if (selectedScanIndex != -1)
                LoadFromScans(job, selectedScanIndex);
        }

        //Go thru our graphs and load in data from the measured job scans
        private TriStatus loadGraphsFromScans(Job job, int selectedScanIndex, GraphType graphType, PressSideType pressSide, bool allowWidthToGrow)
        {
            if (job == null) return TriStatus.none;

            // Starts as pass when any scans exist, and can only be lowered to fail below. A deltaE
            // exactly equal to the tolerance still passes.
            TriStatus triStatus = (job.ScanCount > 0) ? TriStatus.pass : TriStatus.none;

            var validScans = JobUtils2.FindValidPatchesForSides(job, pressSide);   

            foreach (Control cntrl in panel1.Controls)
            {
                if ((!cntrl.Name.StartsWith(graphType.ToString())) || !(cntrl is BarGraph))
                    continue;

                BarGraph graph = cntrl as BarGraph;
                if (!(graph.Tag is ColorObject)) continue;

                //Specified in the graph's Tag, see createGraphs() above.
                ColorObject standard = graph.Tag as ColorObject;
                if (standard == null) continue;

                // Looks the standard up again in this job by colour type, so the current job's
                // target values are used rather than the ones captured when the graph was created.
                standard = job.FindStandardByColorType(standard.GetColorType());
                if (standard == null) continue;

                //Get tolerance for this job... Note this holds the graph's goodRange cutoff.
                Tolerance tolerance = job.FindToleranceByStandardName(standard.Name);
                if (tolerance == null) continue;

                //Color object only allow for a 2-digit rounding
                var lab1 = standard.GetLab();
                lab1[0] = System.Math.Round(lab1[0], 2);
                lab1[1] = System.Math.Round(lab1[1], 2);
                lab1[2] = System.Math.Round(lab1[2], 2);

                var maxDeltaE = System.Math.Round(tolerance.ColorObject.GetDeltaE(), 2);

                int scanCount = job.ScanCount;

                //unless we're forced to show all values, allow only K values using mGraph's expected bar count
                int skip = 0;
                // A single side shows every scan. Once the scan count reaches the bar capacity,
                // the graph widens and the capacity grows to match. In Combined mode, a window of
                // the latest ExpectedBarCount scans is shown instead, shifted back if needed so
                // the selected scan stays inside it. For example, with 25 scans, 10 bars and
                // selected index 7, skip goes from 15 to 7, and the bars show scans 8 to 17.
                if (allowWidthToGrow)
                {
                    graph.BarCount = scanCount;

                    // set our max bars to the number of bars that will fit
                    if (scanCount >= graph.ExpectedBarCount)
                    {
                        graph.Width = graph.CalcMinWidthToHoldBars(graph.BarCount);
                        graph.ExpectedBarCount = graph.BarCount;
                    }
                }
                else
                {
                    graph.BarCount = System.Math.Min(graph.ExpectedBarCount, scanCount);

                    // set the range of scans, e.g. 1 .. 10 or 501..510
                    if (scanCount > graph.ExpectedBarCount)
                    {
                        // only applicable when number of scans is greater than barCount
                        skip = scanCount - graph.ExpectedBarCount;      // barCount should be same as mExpectedBarCount

                        // but make sure that the scan number doesn't exceed what the user selected
                        if (selectedScanIndex < skip)
                            skip = selectedScanIndex;
                    }
                }

                // now render the data
                for (int i = 0; i < graph.BarCount; i++)
                {
                    int scanIndex = skip + i;
                    var measure = job.FindMeasuredColorForStandard(standard, scanIndex, validScans);
                    // A scan without a measurement leaves its bar unset.
                    if (measure == null) continue;

                    var lab2 = measure.GetLab();

                    //Color object only allow for a 2-digit rounding
                    lab2[0] = System.Math.Round(lab2[0], 2);
                    lab2[1] = System.Math.Round(lab2[1], 2);
                    lab2[2] = System.Math.Round(lab2[2], 2);

                    var diff = Zalterix.Object.ColorLib.DeltaE(lab1, lab2, job.GetProcessDeltaEFormula(), job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000));
                    var deltaE = System.Math.Round(diff, 2);
                    graph.setBar(i, deltaE, standard.GetColor(), (scanIndex + 1).ToString(), string.Format("∆E: {0:F2}\nScan: {1:D}", deltaE, scanIndex + 1));

                    if (deltaE > maxDeltaE)
                        triStatus = TriStatus.fail;
                }
                graph.Refresh();
            }
            return triStatus;
        }

        //load our dynamic graphs with data from user's selected proofJob
        public void LoadFromScans(Job job, int selectedScanIndex)
        {
            if (job == null) return;

            if (m_pressSide == PressSideType.Split)
            {
                TriStatus leftTriStatus = loadGraphsFromScans(job, selectedScanIndex, GraphType.LeftSide, (m_gearOnRight) ? PressSideType.Operator : PressSideType.Gear, false); // OP or Gear
                TriStatus rightTriStatus = loadGraphsFromScans(job, selectedScanIndex, GraphType.RightSide, (m_gearOnRight) ? PressSideType.Gear : PressSideType.Operator, false); // web or gear

                // The two sides combine to fail if either fails, warning if either warns, and pass
                // otherwise, even when both sides returned none.
                if (leftTriStatus == TriStatus.fail || rightTriStatus == TriStatus.fail)
                    m_triStatus = TriStatus.fail;
                else if (leftTriStatus == TriStatus.warning || rightTriStatus == TriStatus.warning)
                    m_triStatus = TriStatus.warning;
                else
                    m_triStatus = TriStatus.pass;
            }
            else
            {
                m_triStatus = loadGraphsFromScans(job, selectedScanIndex, GraphType.FullWidth, m_pressSide, true);
            }

            // After the graph width grows, the newest scans are at the far right, so the view
            // scrolls there.
            ScrollToRight();
        }

        public void ScrollToRight()
        {
            // Mono does not stop at the last full page as Windows does: Maximum scrolls the graphs out of sight.
            this.HorizontalScroll.Value = this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1;
            this.PerformLayout();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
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
            this.panel1.Size = new System.Drawing.Size(165, 113);
            this.panel1.TabIndex = 2;
            // 
            // OverprintsDeltaETrendView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "OverprintsDeltaETrendView";
            this.Size = new System.Drawing.Size(865, 437);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
