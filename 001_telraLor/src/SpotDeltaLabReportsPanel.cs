/*
 * Builds report-sized colour graphs for each standard of a Job, stacked top to bottom and centred
 * horizontally. Each of the three loaders begins with ClearData, then creates one panel per chosen
 * standard. It fills the panel from the job's averaged measured spots and adds it both to Controls
 * and to one of the two tracking lists. calcDeltaE gives the colour difference between a set's
 * standard and a measured colour, and setTriStatusIndicator turns an averaged difference into a
 * pass, warning or fail icon from imageList1. The height and rectangle helpers let a caller either
 * predict the total height from the standard count or measure what was actually laid out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{

    /// <summary>
    /// Panels sit at absolute positions and AutoScroll is turned off, so the caller sizes the
    /// control with one of the SizeHeightToFit methods after loading.
    /// </summary>
    public class SpotDeltaLabReportsPanel : UserControl
    {

        /// <summary>
        /// The three image indexes follow the key order set in InitializeComponent: 0 pass, 1 fail,
        /// 2 warning. V_MARGIN pads above the first panel and below the last one in the height
        /// formulas. OBJ_SPACING is the gap between panels, which the loaders repeat as the literal
        /// 30.
        /// </summary>
        private const int PASS_INDEX = 0, FAIL_INDEX = 1, WARNING_INDEX = 2, V_MARGIN = 30, OBJ_SPACING = 30;

        /// <summary>
        /// Top-left corner of the first panel placed by the most recent load.
        /// </summary>
        private Point m_graphLoc;
        /// <summary>
        /// Fixed pixel sizes set in init: 1755x1316 for scatter graph panels and 1800x840 for trend
        /// panels.
        /// </summary>
        private System.Drawing.Size m_graphSize, m_trendGraphSize;

        /// <summary>
        /// Holds the Graph child of each SpotDeltaLabPanel rather than the panel itself, while the
        /// trend list holds the trend panels directly. ClearData empties both lists.
        /// </summary>
        List<SpotDeltaLabGraph> m_graphList = new List<SpotDeltaLabGraph>();
        List<SpotDeltaETrendPanel> m_trendGraphList = new List<SpotDeltaETrendPanel>();

        public SpotDeltaLabReportsPanel(ViewType type = ViewType.Report)
        {
            // init runs first so the graph sizes and imageList1 exist before any loader or height
            // calculation uses them.
            init();
            m_graphLoc = new Point(0, 0);
            this.AutoScroll = false;
        }

        void init()
        {
            // Creates imageList1, which setTriStatusIndicator indexes into.
            InitializeComponent();

            m_graphSize = new Size(1755, 1316);
            m_trendGraphSize = new Size(1800, 840);
        }

        /// <summary>
        /// Predicts the height of stacked scatter panels from the number of non-substrate
        /// standards, whether or not each one would get a panel. Example with 3 standards: 30 +
        /// 3*1316 + 2*30 + 30 = 4068. With 0 standards the spacing term goes to -30, giving 30.
        /// </summary>
        public int CalcPreferredHeight(Job job, bool reports = false)
        {
            int numStds = job.StandardsNoSubstrate.Length;

            int height = V_MARGIN + (numStds * m_graphSize.Height) + (numStds - 1) * OBJ_SPACING + V_MARGIN;

            return height;
        }

        /// <summary>
        /// Same formula with the trend panel height. Example with 2 standards: 30 + 2*840 + 1*30 +
        /// 30 = 1770.
        /// </summary>
        internal int CalcPreferredTrendHeight(Job job)
        {
            int numStds = job.StandardsNoSubstrate.Length;

            int height = V_MARGIN + (numStds * m_trendGraphSize.Height) + (numStds - 1) * OBJ_SPACING + V_MARGIN;

            return height;
        }

        /// <summary>
        /// Uses the last entry of the list as the lowest panel, which holds because LoadTrendGraphs
        /// appends panels as Y grows. With no trend panels the height is left unchanged.
        /// </summary>
        public void SizeHeightToFitTrendGraphs()
        {
            if (m_trendGraphList.Count > 0)
            {
                SpotDeltaETrendPanel lastSpotDeltaLabGraph = m_trendGraphList[m_trendGraphList.Count - 1];
                this.Height = (lastSpotDeltaLabGraph.Bottom + V_MARGIN);
            }
        }

        /// <summary>
        /// The list only gates the resize. The bottom edge is the largest Bottom among
        /// SpotDeltaLabPanel controls, so insertion order does not matter here.
        /// </summary>
        public void SizeHeightToFitSpotDeltaLabGraphs()
        {
            if (m_graphList.Count > 0)
            {
                int lastBottom = 0;
                foreach (Control ctrl in this.Controls)
                    if (ctrl is SpotDeltaLabPanel)
                        lastBottom = Math.Max(lastBottom, ctrl.Bottom);
                this.Height = (lastBottom + V_MARGIN);
            }
        }

        /// <summary>
        /// Each rectangle is a panel's bounds shifted by the offsets, with its height extended by
        /// V_MARGIN. Example: a 1755x1316 panel at (22, 30) with offsets (10, 100) gives (32, 130,
        /// 1755, 1346). Order follows the Controls collection.
        /// </summary>
        public Rectangle[] GetSpotDeltaLabGraphRectangles(int xOffs, int yOffs)
        {
            List<Rectangle> rects = new List<Rectangle>();

            foreach (Control ctrl in this.Controls)
                if (ctrl is SpotDeltaLabPanel)
                {
                    int width = ctrl.Width;
                    int height = ctrl.Height + V_MARGIN;
                    Rectangle r = new Rectangle(xOffs + ctrl.Left, yOffs + ctrl.Top, width, height);

                    rects.Add(r);
                }

            return rects.ToArray();
        }

        /// <summary>
        /// Same as the scatter version, but for trend panels.
        /// </summary>
        public Rectangle[] GetTrendGraphRectangles(int xOffs, int yOffs)
        {
            List<Rectangle> rects = new List<Rectangle>();

            foreach (Control ctrl in this.Controls)
                if (ctrl is SpotDeltaETrendPanel)
                {
                    int width = ctrl.Width;
                    int height = ctrl.Height + V_MARGIN;
                    Rectangle r = new Rectangle(xOffs + ctrl.Left, yOffs + ctrl.Top, width, height);

                    rects.Add(r);
                }

            return rects.ToArray();
        }

        void ClearData()
        {
            // Walks backwards so that RemoveAt never shifts an index that is still to be visited.
            // Each removed panel is disposed because it is no longer owned by Controls.
            for (int ii = Controls.Count - 1; ii >= 0; ii--)
                if (Controls[ii] is SpotDeltaLabPanel)
                {
                    SpotDeltaLabPanel panel = (SpotDeltaLabPanel)Controls[ii];
                    Controls.RemoveAt(ii);
                    panel.Dispose();
                }

            m_graphList.Clear();

            // Trend panels are cleared too, so any loader that calls ClearData starts from an
            // empty control.
            ClearTrendData();
        }

        /// <summary>
        /// Removes and disposes only the trend panels, again iterating from the end.
        /// </summary>
        void ClearTrendData()
        {
            for (int ii = Controls.Count - 1; ii >= 0; ii--)
                if (Controls[ii] is SpotDeltaETrendPanel)
                {
                    SpotDeltaETrendPanel panel = (SpotDeltaETrendPanel)Controls[ii];
                    Controls.RemoveAt(ii);
                    panel.Dispose();
                }

            m_trendGraphList.Clear();
        }

        /// <summary>
        /// For each standard, collects one tuple per sample set: the averaged measured colour, its
        /// delta E, the tolerance delta E and the set index. A panel is built only when at least
        /// two sets were measured. Standards with fewer are skipped without leaving a gap. When
        /// productionOnly is true the sampleSetIndexes argument is ignored.
        /// </summary>
        public void LoadTrendGraphs(Job job, int[] sampleSetIndexes, bool productionOnly = false)
        {
            ClearData(); // Remove all existing controls

            // x is half the control width minus half the panel width. With the designer width of
            // 585 this is 292 - 900 = -608.
            Point graphLoc = new Point(this.Width / 2 - m_trendGraphSize.Width / 2, 30);
            m_graphLoc = graphLoc;

            var stds = job.StandardsNoSubstrate;

            System.Drawing.Size graphSize = m_trendGraphSize;

            var deltaeFormula = job.GetSpotDeltaEFormula();

            var deltaeFormulaLCHFactors = job.GetSpotDeltaEFormulaLCHFactors(deltaeFormula);

            int[] sampleSetInds;
            if (productionOnly)
                sampleSetInds = job.GetProductionSampleSetIndexes();
            else
                sampleSetInds = sampleSetIndexes;

            
            for (int xx = 0; xx < stds.Length; xx++)
            {
                int ii = xx;
                double deltaeMeas = -1;

                var sets = new List<Tuple<ColorObject, double, double, int>>();

                var labchStd = stds[xx].GetLabch();

                // The tolerance comes from the colour type of this standard in the first listed
                // set. The same value is used for every set of the standard.
                var tol = job.FindToleranceByColorType(job.Sets[sampleSetInds[0]].StandardSet[ii].GetColorType());
                double de = tol.ColorObject.GetDeltaE();

                foreach (var set in sampleSetInds)
                {
                    int[] setSlots = new int[1];

                    setSlots[0] = set;

                    var std = job.FindAverageMeasuredSpotStandard(ii, set);

                    if (std != null)
                    {
                        // Compares against this set's own copy of the standard, not stds[xx], so
                        // every point is measured against its set's reference.
                        deltaeMeas = calcDeltaE(job.Sets[set].StandardSet[ii], std, std.GetLabch(), job);

                        sets.Add(new Tuple<ColorObject, double, double, int>(std, deltaeMeas, de, set));
                    }
                }

                if (sets.Count > 1)
                {
                    SpotDeltaETrendPanel spotDEPanel = new SpotDeltaETrendPanel();

                    spotDEPanel.Location = graphLoc;
                    spotDEPanel.Size = graphSize;
                    spotDEPanel.Header = stds[xx].Name;
                    spotDEPanel.StdSwatchColor = stds[xx].GetColor();
                    spotDEPanel.BackColor = Color.White;
                    spotDEPanel.Graph.Tag = stds[xx].Name;
                    spotDEPanel.Graph.BackColor = Color.White;
                    spotDEPanel.Graph.Width = spotDEPanel.Width;
                    // Places the graph V_MARGIN pixels below the header label.
                    spotDEPanel.Graph.Top = spotDEPanel.HeaderLabel.Bottom + V_MARGIN;
                    spotDEPanel.Visible = true;
                    spotDEPanel.HideLabels(true);

                    spotDEPanel.LoadData(null, sets, de, stds[xx], job);
                    spotDEPanel.AdjustForReport();

                    m_trendGraphList.Add(spotDEPanel);

                    this.Controls.Add(spotDEPanel);

                    // The next panel starts 30 pixels below this one, matching the spacing in
                    // CalcPreferredTrendHeight.
                    graphLoc.Y = spotDEPanel.Bottom + 30;
                }
            }
        }

        /// <summary>
        /// Adds one panel for every standard, including those with no measured production set;
        /// those panels get no data and no icon. The plotted point is the mean of each of the five
        /// GetLabch values across production sets. The status icon instead uses the mean of the
        /// per-set delta E values.
        /// </summary>
        public void LoadAverageProductionGraphs(Job job)
        {
            ClearData(); // Remove all existing controls

            Point graphLoc = new Point(this.Width / 2 - m_graphSize.Width / 2, 30); 
            m_graphLoc = graphLoc;

            Zalterix.Object.ColorObject[] stds = job.StandardsNoSubstrate;

            int nGraphsToDisplay = stds.Length;
            int totToDisplay = 1;
            int numGraphs = nGraphsToDisplay;

            System.Drawing.Size graphSize = m_graphSize;
            // Forces a 4:3 aspect ratio. 1316/1755 is slightly under 0.75, so the height is
            // recomputed as (int)(1755*0.75) = (int)1316.25 = 1316 and stays the same.
            if ((graphSize.Height / (double)graphSize.Width) != 0.75)
                graphSize.Height = (int)(graphSize.Width * 0.75);

            var stdSpotList = job.FindSpotStandardsAndTolerances();

            var deltaeFormula = job.GetSpotDeltaEFormula();

            var deltaeFormulaLCHFactors = job.GetSpotDeltaEFormulaLCHFactors(deltaeFormula);

            int currentIndex = 0;

            int[] sampleSetInds = job.GetProductionSampleSetIndexes();

            for (int xx = 0; xx < stds.Length; xx++)
            {
                SpotDeltaLabPanel spotDEPanel = new SpotDeltaLabPanel(ViewType.Report, job.StandardsNoSubstrate.Length);

                spotDEPanel.ScaleForReport();

                spotDEPanel.Location = graphLoc;
                spotDEPanel.Size = graphSize;
                spotDEPanel.Header = stds[xx].Name;
                spotDEPanel.StdSwatchColor = stds[xx].GetColor();
                spotDEPanel.Graph.Tag = stds[xx].Name;
                spotDEPanel.BackColor = Color.White;
                spotDEPanel.Graph.BackColor = Color.White;
                spotDEPanel.Graph.GraphBackColor = Color.White;
                spotDEPanel.Graph.Width = spotDEPanel.Width;
                spotDEPanel.Graph.SpotEllipseGraph.Margins = new Padding(81, 45, 45, 60);
                spotDEPanel.Visible = true;
                spotDEPanel.HideLabels(true);

                int ii = xx;
                double totDE = -1;
                double averageMeasDE = 0;
                int countDE = 0;

                // Running sums of the five values GetLabch returns, divided by the number of sets
                // found once the loop ends.
                double[] avLabch = new double[5];

                for (int yy = 0; yy < sampleSetInds.Length; yy++)
                {
                    var measColor = job.FindAverageMeasuredSpotStandard(ii, sampleSetInds[yy]);

                    if (measColor != null)
                    {
                        var labch = measColor.GetLabch();

                        avLabch[0] += labch[0];
                        avLabch[1] += labch[1];
                        avLabch[2] += labch[2];
                        avLabch[3] += labch[3];

                        avLabch[4] += labch[4];

                        // Each set's delta E is taken against that set's standard and then
                        // averaged. Example: sets giving 1.2 and 2.0 average to 1.6.
                        totDE = calcDeltaE(job.Sets[sampleSetInds[yy]].StandardSet[ii], measColor, measColor.GetLabch(), job);
                        averageMeasDE += totDE;

                        countDE++;
                    }
                }

                // Skipped when nothing was measured, which avoids dividing by zero.
                if (countDE > 0)
                {
                    avLabch[0] /= countDE;
                    avLabch[1] /= countDE;
                    avLabch[2] /= countDE;
                    avLabch[3] /= countDE;
                    avLabch[4] /= countDE;

                    averageMeasDE /= countDE;
                }

                double[] stdLabch = stds[xx].GetLabch();

                // The tolerance is taken from the colour type in the first production set.
                var tol = job.FindToleranceByColorType(job.Sets[sampleSetInds[0]].StandardSet[ii].GetColorType());
                double de = tol.ColorObject.GetDeltaE();

                if (countDE > 0)
                {
                    spotDEPanel.Graph.LoadData(stdLabch, avLabch, de, deltaeFormula, deltaeFormulaLCHFactors, false, job.StandardsNoSubstrate.Length, true, null, false, false, true, -1, false, null, null);
                    spotDEPanel.DeltaEStatusIcon = setTriStatusIndicator(averageMeasDE, job.Sets[sampleSetInds[0]].StandardSet[ii], job);
                }

                // Adding the graph makes m_graphList non-empty, which
                // SizeHeightToFitSpotDeltaLabGraphs checks before resizing.
                m_graphList.Add(spotDEPanel.Graph);

                this.Controls.Add(spotDEPanel);

                currentIndex++;
                graphLoc.Y = spotDEPanel.Bottom + 30;
            }
        }

        /// <summary>
        /// Returns -1 when either colour is null. Otherwise the first three labch values are
        /// treated as Lab and compared with refColor's Lab using the job's spot delta E formula and
        /// factors. measColor itself is only null-checked. The result is rounded to two decimals,
        /// for example 1.23456 becomes 1.23.
        /// </summary>
        private double calcDeltaE(ColorObject refColor, ColorObject measColor, double[] labch, Job job)
        {
            if (refColor == null || measColor == null)
                return -1;

            Zalterix.ColorLibrary.DeltaEFormulaType deFormula = job.GetSpotDeltaEFormula();
            var tol = job.FindToleranceByColorType(refColor.GetColorType());
            double deTol = tol.ColorObject.GetDeltaE();

            double[] LHFactors = job.GetSpotDeltaEFormulaLCHFactors(deFormula);

            var refLab = refColor.GetLab();
            var testLab = new double[3] { labch[0], labch[1], labch[2] };

            double testDE = Math.Round(Zalterix.Object.ColorLib.DeltaE(refLab, testLab, deFormula, LHFactors), 2);

            double testDL = Math.Abs(Math.Round(testLab[0], 2) - Math.Round(refLab[0], 2));
            double testDC = Math.Abs(Math.Round(testLab[1], 2) - Math.Round(refLab[1], 2));
            double testDH = Math.Abs(Math.Round(testLab[2], 2) - Math.Round(refLab[2], 2));

            return testDE;
        }

        /// <summary>
        /// Fails when avgDE is at or above the standard's tolerance delta E. With the warning
        /// threshold disabled, anything below the tolerance passes. With it enabled, the threshold
        /// times 0.1 times the tolerance is the pass limit. Example: tolerance 2.0 and threshold 8
        /// give a limit of 1.6, so 1.2 passes, 1.8 warns and 2.0 fails.
        /// </summary>
        private Image setTriStatusIndicator(double avgDE, ColorObject std, Job job)
        {
            System.Drawing.Image status = null;

            Tolerance tol = job.FindToleranceByColorType(std.GetColorType());

            double stdDE = tol.ColorObject.GetDeltaE();

            if (avgDE < stdDE)
            {
                if (job.EnableWarningThreshold)
                {
                    if (avgDE < (job.SpecWarningThreshold * 0.1) * stdDE)
                        status =imageList1.Images[PASS_INDEX];
                    else if (avgDE > (job.SpecWarningThreshold * 0.1) * stdDE && avgDE < stdDE)
                        status = imageList1.Images[WARNING_INDEX];
                }
                else
                    status = imageList1.Images[PASS_INDEX];
            }
            else
                status = imageList1.Images[FAIL_INDEX];

            return status;
        }


        /// <summary>
        /// Job passed to the most recent LoadSingleSetReportGraphs call.
        /// </summary>
        private Job m_job;

        /// <summary>
        /// averageProduction flag from that same call.
        /// </summary>
        private bool m_averageProduction;

        /// <summary>
        /// Sample set indexes from that same call.
        /// </summary>
        private int[] m_sampleSetIndexes = null;

        /// <summary>
        /// Returns before clearing anything when job is null. Only sampleSetIndexes[0] is read.
        /// Standards are taken from that set when they have any DrawDownValues, and each keeps its
        /// index within the set, so measurement lookups use that index rather than a position in
        /// StandardsNoSubstrate.
        /// </summary>
        internal void LoadSingleSetReportGraphs(Job job, int MaxDlgWidth = -1, int MaxDlgHeight = -1, bool averageProduction = false, int[] sampleSetIndexes = null)
        {
            if (job == null)
                return;

            ClearData(); // Remove all existing controls

            m_job = job;

            m_averageProduction = averageProduction;

            m_sampleSetIndexes = sampleSetIndexes;

            Point graphLoc = new Point(this.Width / 2 - m_graphSize.Width / 2, 30);
            m_graphLoc = graphLoc;

            List<Tuple<ColorObject, int>> displayStds = new List<Tuple<ColorObject, int>>();

            // When the first index is outside job.Sets, displayStds stays empty. ClearData has
            // already run at this point, so the control ends up with no panels.
            if (sampleSetIndexes[0] >= 0 && sampleSetIndexes[0] < job.Sets.Length)
            for (int stdIndex = 0; stdIndex < job.Sets[sampleSetIndexes[0]].StandardSet.Length; stdIndex++)
                if (job.Sets[sampleSetIndexes[0]].StandardSet[stdIndex].DrawDownValues.Length > 0)
                    displayStds.Add(new Tuple<ColorObject, int>(job.Sets[sampleSetIndexes[0]].StandardSet[stdIndex], stdIndex));

            int nGraphsToDisplay = displayStds.Count;
            int totToDisplay = 1;
            int numGraphs = nGraphsToDisplay;

            System.Drawing.Size graphSize = m_graphSize;
            var stdSpotList = job.FindSpotStandardsAndTolerances();

            var deltaeFormula = job.GetSpotDeltaEFormula();

            var deltaeFormulaLCHFactors = job.GetSpotDeltaEFormulaLCHFactors(deltaeFormula);

            int currentIndex = 0;

            foreach (var displayStd in displayStds)
            {
                var std = displayStd.Item1;
                var stdIndex = displayStd.Item2;

                SpotDeltaLabPanel spotDEPanel = new SpotDeltaLabPanel(ViewType.Report, job.StandardsNoSubstrate.Length);

                spotDEPanel.ScaleForReport();

                spotDEPanel.Location = graphLoc;
                spotDEPanel.Size = graphSize;
                spotDEPanel.Header = std.Name;
                spotDEPanel.StdSwatchColor = std.GetColor();
                spotDEPanel.Graph.Tag = std.Name;
                spotDEPanel.BackColor = Color.White;
                spotDEPanel.Graph.BackColor = Color.White;
                spotDEPanel.Graph.GraphBackColor = Color.White;
                spotDEPanel.Graph.SpotEllipseGraph.Margins = new Padding(81, 45, 45, 60);

                var txtBarColor = Color.Black;
                spotDEPanel.Graph.LightTitle.ForeColor = txtBarColor;
                spotDEPanel.Graph.LBarLabel1.ForeColor = txtBarColor;
                spotDEPanel.Graph.LBarLabel2.ForeColor = txtBarColor;
                spotDEPanel.Graph.LBarLabel3.ForeColor = txtBarColor;
                spotDEPanel.Graph.LBarLabel4.ForeColor = txtBarColor;
                spotDEPanel.Graph.LBarLabel5.ForeColor = txtBarColor;

                spotDEPanel.Visible = true;
                spotDEPanel.HideLabels(true);

                int setIndex = sampleSetIndexes[0];

                ColorObject[] measuredStd;
                List<ColorObject> measuredStds = new List<ColorObject>();

                double deltaeMeasAvg = 0, deltaeMeas = 0;

                int loadCount = 0;

                if (job.Sets == null || job.Sets.Length == 0)
                {
                    measuredStd = null;
                }

                // Not reached for -1 or an out-of-range set index: no standard is listed above for
                // it, so no panel is added.
                if (setIndex == -1)
                {

                }
                else if (setIndex > job.Sets.Length - 1)
                {

                }
                else
                {
                    measuredStd = new ColorObject[1];

                    double[] labch = new double[5];


                    List<Tuple<ColorObject, double[]>> measStdLabchs = new List<Tuple<ColorObject, double[]>>();

                    // Runs exactly once and looks up the single averaged measured colour for this
                    // standard in this set.
                    for (int xx = 0; xx < 1; xx++)
                    {
                        measuredStd[xx] = job.FindAverageMeasuredSpotStandard(stdIndex, setIndex);

                        if (measuredStd[xx] != null)
                        {
                            labch = measuredStd[xx].GetLabch();

                            if (labch != null)
                            {
                                measStdLabchs.Add(new Tuple<ColorObject, double[]>(measuredStd[xx], labch));
                            }

                            // labch stays the zero array from above if GetLabch returned null.
                            deltaeMeas = calcDeltaE(job.Sets[setIndex].StandardSet[stdIndex], measuredStd[xx], labch, job);

                            deltaeMeasAvg += deltaeMeas;

                            loadCount++;
                        }
                    }

                    if (measStdLabchs.Count > 0)
                    {
                        var labStd = std.GetLabch();

                        var tol = job.FindToleranceByColorType(job.Sets[setIndex].StandardSet[stdIndex].GetColorType());
                        double de = tol.ColorObject.GetDeltaE();

                        // A tolerance of zero is passed to the graph as 5.
                        if (de == 0)
                            de = 5;

                        bool showMultiple = true;

                        if (measStdLabchs.Count == 1)
                            showMultiple = false;

                        bool showPercentages = false;

                        spotDEPanel.Graph.LoadData(labStd, labch, de, deltaeFormula, deltaeFormulaLCHFactors, true, 1, false, measStdLabchs, showMultiple, showPercentages, true, labch[0], false, null, null);
                    }

                    // With one measured colour the average equals that colour's delta E.
                    deltaeMeasAvg /= loadCount;

                    deltaeMeas = deltaeMeasAvg;
                }

                // An icon is set only when a measured colour was found; otherwise the panel keeps
                // its default.
                if (loadCount > 0)
                    spotDEPanel.DeltaEStatusIcon = setTriStatusIndicator(deltaeMeas, job.Sets[setIndex].StandardSet[stdIndex], job);

                m_graphList.Add(spotDEPanel.Graph);

                this.Controls.Add(spotDEPanel);

                currentIndex++;
                // Advances from the current Y by the panel height plus 30. Because Location was
                // set to graphLoc, this equals Bottom + 30. Example: a first panel at Y 30 with
                // height 1316 puts the next one at 1376.
                graphLoc.Y += spotDEPanel.Height + 30;
            }
        }

        #region Dispose code

        /// <summary>
        /// Disposes the designer container, which owns imageList1. The base call then handles the
        /// control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(telraLor.SpotDeltaLabReportsPanel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pass_20x20.png");
            this.imageList1.Images.SetKeyName(1, "fail_20x20.png");
            this.imageList1.Images.SetKeyName(2, "warning_20x20.png");
            // 
            // SpotDeltaLabReportsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SpotDeltaLabReportsPanel";
            this.Size = new System.Drawing.Size(585, 487);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container passed to the ImageList constructor, so disposing it also releases the image
        /// list.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Pass, fail and warning icons at indexes 0, 1 and 2, matching the constants at the top of
        /// the class.
        /// </summary>
        private ImageList imageList1;
    }
}
