/*
 * A WinForms user control that charts, for each solid ink of a job, the colour difference (delta
 * E) between the measured colour and its standard as bars, with a strip of ink-check panels above
 * the bars. LoadData is the entry point: setPressSide lays the controls out for the chosen press
 * side, loadGraphData builds a GraphData array from one scan or from the average of the production
 * scans, and loadBarGraph and loadInkCheck draw it. In Split mode each side gets its own graph,
 * and both graphs share one Y maximum. The job, scan index and computed arrays are kept in fields
 * so that the side selector, the preview check box and resizing can redraw without the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix;

using Zalterix.Object;
using Zalterix.Vision.Data;
using GarsaLor;
using Zalterix.ColorLibrary;

namespace telraLor
{
    public partial class DeltaEGraphView : UserControl
    {
        /// <summary>
        /// The margins and spacing are multiplied by the report scale factor in the Report
        /// constructor; OBJ_SPACING sets the gap between ink-check panels in Report layout.
        /// </summary>
        private int H_MARGIN = 10;
        private int V_MARGIN = 10;
        private int OBJ_SPACING = 5;
        /// <summary>
        /// Rows for barGraph1, and in Split mode for the left-hand side; null when the last load
        /// found no scan data.
        /// </summary>
        private GraphData[] m_graphData1 = null;
        /// <summary>
        /// Rows for barGraph2; only filled by a Split load.
        /// </summary>
        private GraphData[] m_graphData2 = null;
        private ViewType m_viewType = ViewType.Normal;
        private PressSideType m_pressSide = PressSideType.Both;
        /// <summary>
        /// -1 means no scan is loaded, as after ClearData.
        /// </summary>
        private int m_scanIndex = -1;
        /// <summary>
        /// Null until the first LoadData and again after ClearData; LoadData sets up the side
        /// selector from the job only while this is null.
        /// </summary>
        private Job m_job = null;
        /// <summary>
        /// Set for the length of a LoadData call so that pressSide_SelectionChanged ignores
        /// selector events raised during it.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// Write-only, and it reaches barGraph1 only; barGraph2 keeps its designer colour.
        /// </summary>
        public System.Drawing.Color GraphBackColor
        {
            set
            {
                barGraph1.GraphBackColor = value;
            }
        }

        #region "Constructors"

        public DeltaEGraphView()
        {
            init();
        }

        /// <summary>
        /// Applies the layout for a dashboard or report after the designer layout. The
        /// InkCheckPanel made here is never shown; it only supplies the panel height for the
        /// strips.
        /// </summary>
        public DeltaEGraphView(ViewType viewType)
        {
            init();
            
            m_viewType = viewType;

            InkCheckPanel icPanel = new InkCheckPanel(viewType);

            if (viewType == ViewType.Dashboard)
            {
                titleLabel1.Hide();
                inkCheckLabel.Hide();
                previewCheckBox.Hide();

                // Dashboard: the ink-check strip moves to the top, and the graph fills the rest
                // down to the control's bottom, with a 6 pixel gap on the right.
                int rightMargin = 6;

                inkCheckView1.Top = 0;
                inkCheckView1.Size = new Size(this.Width - inkCheckView1.Left - rightMargin, icPanel.Height);
                barGraph1.Location = new Point(barGraph1.Left, inkCheckView1.Bottom);
                barGraph1.Size = new Size(this.Width - barGraph1.Left - rightMargin, this.Bottom - barGraph1.Top);
            }
            else if (viewType == ViewType.Report)
            {
                // Report output is drawn three times larger, so margins, spacing, graph sizes and
                // the font are all multiplied by this factor.
                float scaleFactor = 3.0f;

                H_MARGIN = (int)(scaleFactor * H_MARGIN);
                V_MARGIN = (int)(scaleFactor * V_MARGIN);
                OBJ_SPACING = (int)(scaleFactor * OBJ_SPACING);

                titleLabel1.Hide();
                inkCheckLabel.Hide();
                previewCheckBox.Hide();

                inkCheckView1.Top = 0;
                inkCheckView1.Height = icPanel.Height;
                inkCheckView1.AutoScroll = false;
                inkCheckView1.BackColor = Color.Transparent;

                inkCheckView2.Top = 0;
                inkCheckView2.Width = this.Width / 2;
                inkCheckView2.Height = icPanel.Height;
                inkCheckView2.Left = this.Width - inkCheckView2.Width;
                inkCheckView2.AutoScroll = false;
                inkCheckView2.BackColor = Color.Transparent;

                barGraph1.Top = inkCheckView1.Bottom;
                barGraph1.Left = 0;
                barGraph1.Width = this.Width;
                barGraph1.Height = this.Height - barGraph1.Top;

                barGraph2.Top = inkCheckView2.Bottom;
                barGraph2.Width = this.Width / 2;
                barGraph2.Left = this.Width - barGraph2.Left;
                barGraph2.Height = this.Height - barGraph2.Top;

                // Scaling is done before the graph margins are read below, so the ink-check strips
                // are positioned from the margins of the scaled graphs.
                barGraph1.ScaleForReport(scaleFactor);
                barGraph2.ScaleForReport(scaleFactor);

                inkCheckView1.Left = barGraph1.LeftMargin;
                inkCheckView1.Width = this.Width - barGraph1.RightMargin - inkCheckView1.Left;

                inkCheckView2.Left = this.Width / 2 + barGraph2.LeftMargin;
                inkCheckView2.Width = this.Width - barGraph2.RightMargin - inkCheckView2.Left;

                // The new font keeps the family and style and only multiplies the point size, e.g.
                // 9 pt becomes 27 pt.
                this.Font = new Font(this.Font.FontFamily, this.Font.SizeInPoints * scaleFactor, this.Font.Style);
            }
        }

        /// <summary>
        /// Shared by both constructors. InitializeComponent must run first because every later line
        /// uses the designer controls. The second graph, its title and its ink strip start hidden
        /// and are shown only by the Split case of setPressSide.
        /// </summary>
        private void init()
        {
            InitializeComponent();
            titleLabel2.Hide();
            barGraph2.Hide();
            inkCheckView2.Hide();
            this.Resize += new System.EventHandler(DeltaEGraphView_Resize);
            operatorGearSelector1.AllowSplitOption = true;
            operatorGearSelector1.SelectionChanged += new EventHandler(pressSide_SelectionChanged);
        }

        #endregion

        #region "Methods"
        /// <summary>
        /// Reloads the current job and scan for the newly chosen side and saves the choice as a
        /// user setting; LoadData reads that setting when it sets up the selector for a new job.
        /// </summary>
        private void pressSide_SelectionChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading) return;
            PressSideType side = operatorGearSelector1.SelectedSide;

            LoadData(m_job, m_scanIndex, side);

            telraLor.Properties.Settings.UserSettings.SolidsDeltaE_Sides = side.ToString();
            telraLor.Properties.Settings.UserSettings.Save();
        }

        /// <summary>
        /// Grades a colour-axis difference against the tolerance. Callers only pass values whose
        /// magnitude already exceeds maxDelta, so Slightly covers (max, 2×max]. Example: maxDelta
        /// 2, delta -5 gives |5| &gt; 4 but not &gt; 6, so Moderately.
        /// </summary>
        private string getDeltaAdjective(double delta, double maxDelta)
        {
            string s = "";

            double absDelta = Math.Abs(delta);
            if (absDelta > 3 * maxDelta)
            {
                s = Strings.MasterLocalizationList.Significantly;
            }
            else if (absDelta > 2 * maxDelta)
            {
                s = Strings.MasterLocalizationList.Moderately;
            }
            else
            {
                s = Strings.MasterLocalizationList.Slightly;
            }
            return s;
        }

        /// <summary>
        /// Builds a bullet list that describes how a bar's measured colour differs from its
        /// standard. An index past the data gives an empty string with isGood true. A bar is good
        /// when the rounded measured delta E does not exceed the rounded tolerance.
        /// </summary>
        private string calcVisualMessage(int barIndex, out bool isGood)
        {
            isGood = true;
            if (barIndex >= m_graphData1.Length)
                return "";

            isGood = Math.Round(m_graphData1[barIndex].scanDeltaE, 2) <= Math.Round(m_graphData1[barIndex].tgtDeltaE, 2);
            double deltaL = Math.Round(m_graphData1[barIndex].scanLab.L - m_graphData1[barIndex].tgtLab.L, 2);
            double deltaA = Math.Round(m_graphData1[barIndex].scanLab.a - m_graphData1[barIndex].tgtLab.a, 2);
            double deltaB = Math.Round(m_graphData1[barIndex].scanLab.b - m_graphData1[barIndex].tgtLab.b, 2);
            double tgtDeltaE = Math.Round(m_graphData1[barIndex].tgtDeltaE, 2);

            string s = "";
            // Each of L, a and b whose difference exceeds the whole delta E tolerance adds a line:
            // positive L reads as Light, positive a as Red and positive b as Yellow. Example:
            // tolerance 2 and dL -4.5 gives "Moderately Dark".
            if (!isGood)
            {
                if (Math.Abs(deltaL) > tgtDeltaE)
                {
                    s += "• ";
                    s += getDeltaAdjective(deltaL, tgtDeltaE);
                    s += (deltaL > 0) ? (" " + Strings.MasterLocalizationList.Light + "\n") : (" " + Strings.MasterLocalizationList.Dark + "\n");
                }
                if (Math.Abs(deltaA) > tgtDeltaE)
                {
                    s += "• ";
                    s += getDeltaAdjective(deltaA, tgtDeltaE);
                    s += (deltaA > 0) ? (" " + Strings.MasterLocalizationList.Red + "\n") : (" " + Strings.MasterLocalizationList.Green + "\n");
                }
                if (Math.Abs(deltaB) > tgtDeltaE)
                {
                    s += "• ";
                    s += getDeltaAdjective(deltaB, tgtDeltaE);
                    s += (deltaB > 0) ? (" " + Strings.MasterLocalizationList.Yellow + "\n") : (" " + Strings.MasterLocalizationList.Blue + "\n");
                }
                // A colour can fail on total delta E while no single axis exceeds the tolerance;
                // it then gets a generic line.
                if (s.Length < 1)
                {
                    s += "• ";
                    s += " " + Strings.MasterLocalizationList.off + "\n";
                }
            }
            else
            {
                s += "• ";
                s += Strings.MasterLocalizationList.AMatch;
            }
            return s;
        }

        private void barGraph1_DoubleClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Empties both graphs and both ink strips. Clearing m_job makes the next LoadData
        /// initialise the side selector from the job again.
        /// </summary>
        public void ClearData()
        {
            barGraph1.ExpectedBarCount = 0;
            barGraph1.BarCount = 0;
            barGraph1.Refresh();

            barGraph2.ExpectedBarCount = 0;
            barGraph2.BarCount = 0;
            barGraph2.Refresh();

            clearInkCheck(inkCheckView1);
            clearInkCheck(inkCheckView2);

            m_job = null;
            m_scanIndex = -1;
        }

        /// <summary>
        /// Enlarges the side selector for touch use and restacks the titles, ink-check strips and
        /// graphs below it; the graphs end where the preview check box begins.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            operatorGearSelector1.AdjustForTouchScreen(40);

            titleLabel1.Top = operatorGearSelector1.Height / 2 - titleLabel1.Height / 2;
            titleLabel2.Top = titleLabel1.Top;

            inkCheckLabel.Top = operatorGearSelector1.Bottom + 6;
            inkCheckView1.Top = inkCheckLabel.Bottom;
            inkCheckView2.Top = inkCheckView1.Top;

            barGraph1.Top = inkCheckView1.Bottom;
            barGraph1.Height = previewCheckBox.Top - barGraph1.Top;
            barGraph2.Top = barGraph1.Top;
            barGraph2.Height = barGraph1.Height;
        }

        /// <summary>
        /// Sizes and shows the graphs, ink strips and titles for one press side and records the
        /// side in m_pressSide, which Resize and the preview box read. Each ink strip spans its
        /// graph's plot rectangle (GraphRect) so the panels sit over the plotted area. Widths leave
        /// room for a vertical scroll bar.
        /// </summary>
        private void setPressSide(Job job, PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Both:
                    barGraph1.Width = this.Width - SystemInformation.VerticalScrollBarWidth;

                    // In Report view the Both layout is left as the Report constructor set it.
                    if (m_viewType != ViewType.Report)
                    {
                        inkCheckView1.Left = barGraph1.Left + barGraph1.GraphRect.Left;
                        inkCheckView1.Width = barGraph1.Left + barGraph1.GraphRect.Right - inkCheckView1.Left;

                        barGraph2.Hide();
                        inkCheckView2.Hide();

                        if (job.IsVisionJob)
                        {
                            MarkupFile markupFile = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                            // If the job's markup cannot be loaded, the gear position comes from
                            // the user setting instead, as in the Split case and LoadData.
                            bool isGearOnRight = (markupFile == null ? Properties.Settings.UserSettings.GearIsOnRight : markupFile.GearSideRight);
                            titleLabel1.Image = (isGearOnRight ? Properties.Resources.person_gear_32x16 : Properties.Resources.gear_person_32x16);
                            // Leading spaces leave room for the icon drawn in the label. The text
                            // is trimmed first so repeated calls do not keep adding spaces.
                            titleLabel1.Text = "        " + titleLabel1.Text.Trim();
                        }
                        else
                        {
                            titleLabel1.Image = null;
                            titleLabel1.Text = titleLabel1.Text.Trim();
                        }

                        // Centres the title over the graph; this uses the label width after the
                        // text change.
                        titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                        titleLabel2.Hide();
                    }
                    break;

                case PressSideType.Operator:
                    barGraph1.Width = this.Width - SystemInformation.VerticalScrollBarWidth;
                    inkCheckView1.Left = barGraph1.Left + barGraph1.GraphRect.Left;
                    inkCheckView1.Width = barGraph1.Left + barGraph1.GraphRect.Right - inkCheckView1.Left;

                    barGraph2.Hide();
                    inkCheckView2.Hide();

                    titleLabel1.Image = Properties.Resources.person_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                    titleLabel2.Hide();
                    break;

                case PressSideType.Gear:
                    barGraph1.Width = this.Width - SystemInformation.VerticalScrollBarWidth;
                    inkCheckView1.Left = barGraph1.Left + barGraph1.GraphRect.Left;
                    inkCheckView1.Width = barGraph1.Left + barGraph1.GraphRect.Right - inkCheckView1.Left;

                    barGraph2.Hide();
                    inkCheckView2.Hide();

                    titleLabel1.Image = Properties.Resources.gear_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                    titleLabel2.Hide();
                    break;

                // The graphs take the left and right halves. With the gear on the right, the left
                // graph is the operator side and gets the person icon; this matches the order in
                // which LoadData fills m_graphData1 and m_graphData2.
                case PressSideType.Split:
                    barGraph1.Width = (this.Width - SystemInformation.VerticalScrollBarWidth) / 2;
                    inkCheckView1.Left = barGraph1.Left + barGraph1.GraphRect.Left;
                    inkCheckView1.Width = barGraph1.Left + barGraph1.GraphRect.Right - inkCheckView1.Left;

                    barGraph2.Left = barGraph1.Right;
                    barGraph2.Width = this.Width - SystemInformation.VerticalScrollBarWidth - barGraph2.Left;
                    barGraph2.Show();
                    inkCheckView2.Left = barGraph2.Left + barGraph2.GraphRect.Left;
                    inkCheckView2.Width = barGraph2.Left + barGraph2.GraphRect.Right - inkCheckView2.Left;
                    inkCheckView2.Show();

                    Zalterix.Vision.Data.MarkupFile markupFile2 = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                    bool gearRight = (markupFile2 == null ? Properties.Settings.UserSettings.GearIsOnRight : markupFile2.GearSideRight);
                    titleLabel1.Image = (gearRight ? Properties.Resources.person_16x16 : Properties.Resources.gear_16x16);
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;

                    titleLabel2.Image = (gearRight ? Properties.Resources.gear_16x16 : Properties.Resources.person_16x16);
                    titleLabel2.Text = "    " + titleLabel2.Text.Trim();
                    titleLabel2.Left = barGraph2.Left + barGraph2.Width / 2 - titleLabel2.Width / 2;
                    titleLabel2.Show();
                    break;
            }

            // The ink-check heading runs from the left strip to the right edge of the last visible
            // strip: both strips in Split mode, otherwise only the first.
            inkCheckLabel.Left = inkCheckView1.Left;
            if (pressSide == PressSideType.Split)
                inkCheckLabel.Width = inkCheckView2.Right - inkCheckLabel.Left;
            else
                inkCheckLabel.Width = inkCheckView1.Right - inkCheckLabel.Left;

            m_pressSide = pressSide;
        }

        /// <summary>
        /// Picks a Y maximum that keeps the axis steps round. It starts at (LabelCountY - 1) × 0.5
        /// and doubles until it reaches 1.2 × the largest tolerance. Example: 5 labels give 2; a
        /// largest tolerance of 3.5 needs 4.2, so 2 → 4 → 8, giving steps of 2. With no tolerances
        /// the result is 2 for 5 labels. The label count is always read from barGraph1.
        /// </summary>
        private double calcGraphMaxY(GraphData[] graphData, BarGraph barGraph)
        {
            double maxTgtDeltaE = calcMaxTgtDeltaE(graphData);
            double incY = (barGraph1.LabelCountY - 1) * 0.5;
            while (incY > 0 && incY < 1.2 * maxTgtDeltaE)
                incY *= 2;
            return incY;
        }

        /// <summary>
        /// Public entry point for showing one scan, or the production average when averageProdScans
        /// is set, for the given side. Layout comes before the data because the ink strips take
        /// their size from the laid-out graphs. Enum.Parse throws if the saved side setting is not
        /// a PressSideType name.
        /// </summary>
        public void LoadData(Job job, int scanIndex, PressSideType pressSide, bool averageProdScans=false)
        {
            if (m_job == null)
            {
                operatorGearSelector1.InitFromJob(job, PatchType.PATCH_TYPE_SOLIDS);
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.SolidsDeltaE_Sides);
                // The side selector is only shown for vision jobs.
                operatorGearSelector1.Visible = job.IsVisionJob;
            }

            m_job = job;
            m_scanIndex = scanIndex;
            m_isLoading = true;

            setPressSide(job, pressSide);

            if (pressSide == PressSideType.Split)
            {
                Zalterix.Vision.Data.MarkupFile markupFile = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                bool gearRight = (markupFile == null ? Properties.Settings.UserSettings.GearIsOnRight : markupFile.GearSideRight);
                // Left and right graphs are filled according to which side the gear is on, from
                // the job markup or else the user setting, as setPressSide does for the titles.
                m_graphData1 = loadGraphData(job, scanIndex, (gearRight ? PressSideType.Operator : PressSideType.Gear), averageProdScans);
                m_graphData2 = loadGraphData(job, scanIndex, (gearRight ? PressSideType.Gear : PressSideType.Operator), averageProdScans);

                // When both sides have no data this returns early; m_isLoading is cleared first so
                // that pressSide_SelectionChanged still takes later selection changes.
                if ((m_graphData1 == null) && (m_graphData2 == null))
                {
                    m_isLoading = false;
                    return;
                }

                // One maximum, the larger of the two sides, is used for both graphs so bar heights
                // can be compared across sides.
                double graphMaxY = calcGraphMaxY(m_graphData1, barGraph1);
                graphMaxY = Math.Max(graphMaxY, calcGraphMaxY(m_graphData2, barGraph2));

                loadBarGraph(m_graphData1, barGraph1, graphMaxY);
                loadInkCheck(m_graphData1, barGraph1, inkCheckView1, job);
                loadBarGraph(m_graphData2, barGraph2, graphMaxY);
                loadInkCheck(m_graphData2, barGraph2, inkCheckView2, job);
            }
            else
            {
                // loadInkCheck clears the old panels before it checks for null, so a side with no
                // data is left with an empty strip.
                m_graphData1 = loadGraphData(job, scanIndex, pressSide, averageProdScans);

                loadBarGraph(m_graphData1, barGraph1);
                loadInkCheck(m_graphData1, barGraph1, inkCheckView1, job);
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Returns null when the job or scan index cannot be used. A negative scanIndex is accepted
        /// when averaging, because the production scans are then taken from the job; any index at
        /// or past the scan count still gives null.
        /// </summary>
        private GraphData[] loadGraphData(Job job, int scanIndex, PressSideType pressSide, bool averageProdScans=false)
        {
            if ((!averageProdScans && scanIndex < 0) || scanIndex >= job.Scans.Length)
                return null;

            if (job == null)
                return null;

            GraphData[] graphData;
            if (averageProdScans)
                graphData = calcGraphDataFromAvgProdSolids(job, pressSide);
            else
                graphData = calcGraphDataFromSolids(job, scanIndex, pressSide);
            return graphData;
        }

        /// <summary>
        /// Builds one row per solid standard by averaging over all production scans. Elements of
        /// the new array are initialised in place through their index, so every row goes through
        /// Init before its fields are set, including rows that are skipped.
        /// </summary>
        private GraphData[] calcGraphDataFromAvgProdSolids(Job job, PressSideType pressSide)
        {
            if (job == null)
                return null;

            int[] prodSetIndexes = job.GetProductionScanIndexes();

            MeasurementConditionType measureCondition = job.GetMeasurementCondition();
            IlluminantType illuminant = job.GetIlluminant();
            ObserverType observer = job.GetObserver();
            DeltaEFormulaType deltaEFormula = job.GetProcessDeltaEFormula();
            double[] deltaEFormulaLChFactors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
            DeltaEFormulaType spotDeltaEFormula = job.GetSpotDeltaEFormula();
            double[] spotDeltaEFormulaLChFactors = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
            // Only patches on the chosen press side are considered, both for choosing the
            // standards and for finding their measurements.
            List<int> validPatches = JobUtils2.FindValidPatchesForSides(job, pressSide);

            List<ColorObject> solidStandards = new List<ColorObject>();
            ColorObject[] solids = job.FindSolidStandards();
            // A process solid is included only when the job allows process solid delta E, a spot
            // only when spot delta E is allowed, and either only when the colour bar has a patch
            // for it on the chosen side.
            foreach (ColorObject standard in solids)
            {
                if ((job.AllowProcessSolidsDE && !standard.IsSpot()) || (job.AllowSpotSolidsDE && standard.IsSpot()))
                {
                    int[] patchIndexes = job.ColorBar.FindPatchIndexesForStandard(standard, validPatches);
                    if (patchIndexes.Length == 0)
                        continue;
                    solidStandards.Add(standard);
                }
            }

            Tolerance tol = new Tolerance();
            double[] srLab;
            GraphData[] graphData = new GraphData[solidStandards.Count];

            for (int index = 0; index < solidStandards.Count; index++)
            {
                graphData[index].Init();
                graphData[index].patchIndex = index;

                tol = job.FindToleranceForSolid(solidStandards[index].Name);
                // An ink without a tolerance keeps the default entry that Init gives, as in
                // calcGraphDataFromSolids.
                if (tol == null)
                    continue;

                srLab = solidStandards[index].GetLab();
                srLab[0] = Math.Round(srLab[0], 2);
                srLab[1] = Math.Round(srLab[1], 2);
                srLab[2] = Math.Round(srLab[2], 2);

                double L = 0, A = 0, B = 0;
                double avgL = 0, avgA = 0, avgB = 0;
                double deltaE = 0;
                double avgDeltaE = 0;
                int count = 0;
                bool missingData = false;

                // Spot inks use the job's spot delta E formula and factors; process inks use the
                // process ones.
                DeltaEFormulaType actualFormula = solidStandards[index].IsSpot() ? spotDeltaEFormula : deltaEFormula;
                double[] actualLchFactors = solidStandards[index].IsSpot() ? spotDeltaEFormulaLChFactors : deltaEFormulaLChFactors;

                // Each scan's Lab is rounded to 2 decimals before it is summed, and each delta E
                // is taken against the rounded standard and rounded before summing. The average
                // delta E is therefore the mean of the per-scan values, not the delta E of the
                // mean Lab: scans at 1.20 and 2.40 give 1.80.
                foreach (int scanIndex in prodSetIndexes)
                {
                    // One bad production index discards the whole result, not just this ink.
                    if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                        return null;

                    Scan scan = job.Scans[scanIndex];

                    ColorObject scanColObj = job.FindMeasuredColorForStandard(solidStandards[index], scanIndex, validPatches);
                    if (scanColObj != null)
                    {
                        double[] scanLab = scanColObj.GetLab();
                        scanLab[0] = Math.Round(scanLab[0], 2);
                        L += scanLab[0];

                        scanLab[1] = Math.Round(scanLab[1], 2);
                        A += scanLab[1];

                        scanLab[2] = Math.Round(scanLab[2], 2);
                        B += scanLab[2];

                        double curDE = ColorLib.DeltaE(srLab, scanLab, 
                                                       actualFormula, actualLchFactors);
                        curDE = Math.Round(curDE, 2);
                        deltaE += curDE;
                    }
                    else
                        missingData = true;
                    count++;
                }

                // With no production scans, count is zero and these divisions give NaN, which is
                // not stored: the entry keeps the scanLab that Init gives.
                avgL = L / count;
                avgA = A / count;
                avgB = B / count;
                avgDeltaE = deltaE / count;

                graphData[index].tgtLab = new Lab(srLab[0], srLab[1], srLab[2]);
                graphData[index].tgtDeltaE = Math.Round(tol.ColorObject.GetDeltaE(), 2);
                graphData[index].barColor = solidStandards[index].GetColor();

                // Spot inks are labelled with their name whatever its length; process inks with
                // their colour type.
                if (solidStandards[index].IsSpot())
                {
                    if (solidStandards[index].Name.Length > 8)
                    {
                        graphData[index].barLabel = solidStandards[index].Name;
                    }
                    else
                    {
                        graphData[index].barLabel = solidStandards[index].Name;
                    }
                }
                else
                {
                    graphData[index].barLabel = solidStandards[index].GetColorType().ToString();
                }

                // If any production scan lacks a measurement for this ink, the averaged values are
                // not stored; loadBarGraph and loadInkCheck test scanLab.IsValid to decide whether
                // a row is shown. The best-match fields are never filled on this path.
                if (!missingData && count > 0)
                {
                    graphData[index].scanLab = new Lab(avgL, avgA, avgB);
                    graphData[index].scanDeltaE = Math.Round(avgDeltaE, 2); ;
                }
            }

            return graphData;
        }

        /// <summary>
        /// Builds one row per solid standard from a single scan: the target, measured Lab and delta
        /// E, and, when a substrate measurement exists, the best achievable match that the
        /// ink-check panels and the preview show.
        /// </summary>
        private GraphData[] calcGraphDataFromSolids(Job job, int scanIndex, PressSideType pressSide)
        {
            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                return null;

            if (job == null)
                return null;

            MeasurementConditionType measureCondition = job.GetMeasurementCondition();
            IlluminantType illuminant = job.GetIlluminant();
            ObserverType observer = job.GetObserver();
            DeltaEFormulaType deltaEFormula = job.GetProcessDeltaEFormula();
            double[] deltaEFormulaLChFactors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
            DeltaEFormulaType spotDeltaEFormula = job.GetSpotDeltaEFormula();
            double[] spotDeltaEFormulaLChFactors = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
            Scan scan = job.Scans[scanIndex];
            ColorObject[] solids = job.FindSolidStandards();
            List<int> validPatches = JobUtils2.FindValidPatchesForSides(job, pressSide);

            // The substrate is looked for on the chosen side's patches first, then on any patch.
            ColorObject substrate = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, validPatches);
            if (substrate == null)
                substrate = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, (List<int>)null);

            List<ColorObject> solidStandards = new List<ColorObject>();
            foreach (ColorObject standard in solids)
            {
                if ((job.AllowProcessSolidsDE && !standard.IsSpot()) || (job.AllowSpotSolidsDE && standard.IsSpot()))
                {
                    int[] patchIndexes = job.ColorBar.FindPatchIndexesForStandard(standard, validPatches);
                    if (patchIndexes.Length == 0)
                        continue;
                    solidStandards.Add(standard);
                }
            }

            GraphData[] graphData = new GraphData[solidStandards.Count];

            for (int index = 0; index < solidStandards.Count; index++)
            {
                graphData[index].Init();
                graphData[index].patchIndex = index;

                Tolerance tol = job.FindToleranceForSolid(solidStandards[index].Name);
                if (tol == null)
                    continue;

                double[] srLab = solidStandards[index].GetLab();
                srLab[0] = Math.Round(srLab[0], 2);
                srLab[1] = Math.Round(srLab[1], 2);
                srLab[2] = Math.Round(srLab[2], 2);

                graphData[index].tgtLab = new Lab(srLab[0], srLab[1], srLab[2]);
                graphData[index].tgtDeltaE = Math.Round(tol.ColorObject.GetDeltaE(), 2);
                graphData[index].barColor = solidStandards[index].GetColor();

                if (solidStandards[index].IsSpot())
                {
                    if (solidStandards[index].Name.Length > 8)
                    {
                        graphData[index].barLabel = solidStandards[index].Name;
                    }
                    else
                    {
                        graphData[index].barLabel = solidStandards[index].Name;
                    }
                }
                else
                {
                    graphData[index].barLabel = solidStandards[index].GetColorType().ToString();
                }

                // A standard with no measurement in this scan keeps the target fields just set but
                // no measured Lab, so its bar and panel stay empty.
                ColorObject scanColObj = job.FindMeasuredColorForStandard(solidStandards[index], scanIndex, validPatches);
                if (scanColObj != null)
                {
                    DeltaEFormulaType actualFormula = solidStandards[index].IsSpot() ? spotDeltaEFormula : deltaEFormula;
                    double[] actualLchFactors = solidStandards[index].IsSpot() ? spotDeltaEFormulaLChFactors : deltaEFormulaLChFactors;

                    double[] scanLab = scanColObj.GetLab();
                    scanLab[0] = Math.Round(scanLab[0], 2);
                    scanLab[1] = Math.Round(scanLab[1], 2);
                    scanLab[2] = Math.Round(scanLab[2], 2);

                    graphData[index].scanLab = new Lab(scanLab[0], scanLab[1], scanLab[2]);
                    graphData[index].scanDeltaE = Math.Round(ColorLib.DeltaE(srLab, scanLab, actualFormula, actualLchFactors), 2);

                    // Without a substrate the best-match fields keep their Init values. The
                    // density filter follows the ink kind, like the formula, and the row's rounded
                    // tolerance is passed to the calculation.
                    if (substrate != null)
                    {
                        FilterType densityFilter = solidStandards[index].IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                        DDEResult result = Perifarbe.CalcDensityDeltaECurve(substrate.GetRef31(), scanColObj.GetRef31(), srLab,
                                                                            illuminant, observer, actualFormula, actualLchFactors,
                                                                            densityFilter, graphData[index].tgtDeltaE);
                        // AdjD fills bestDeltaD, which the ink-check panel shows as DeltaD;
                        // BestLab is tagged with the job's illuminant and observer.
                        graphData[index].bestDeltaD = result.AdjD;
                        graphData[index].bestLab.L = result.BestLab[0];
                        graphData[index].bestLab.a = result.BestLab[1];
                        graphData[index].bestLab.b = result.BestLab[2];
                        ((IlluminantObserver)graphData[index].bestLab).Illuminant = illuminant;
                        ((IlluminantObserver)graphData[index].bestLab).Observer = observer;
                        graphData[index].bestDeltaE = result.BestDE;
                        graphData[index].bestWavelength = result.BestWL;
                    }
                }
            }

            return graphData;
        }

        /// <summary>
        /// Largest rounded tolerance among the rows; 0 for null or empty input.
        /// </summary>
        private double calcMaxTgtDeltaE(GraphData[] graphData)
        {
            double maxTgtDeltaE = 0;
            // A side without data (null) has no tolerances, as after a split load with no scan.
            for (int i = 0; graphData != null && i < graphData.Length; i++)
                maxTgtDeltaE = Math.Max(maxTgtDeltaE, graphData[i].tgtDeltaE);
            return maxTgtDeltaE;
        }

        /// <summary>
        /// Counts rows with a valid measured Lab; throws on null input.
        /// </summary>
        private int calcScanCount(GraphData[] graphData)
        {
            int scanCount = 0;
            for (int i = 0; i < graphData.Length; i++)
            {
                if (graphData[i].scanLab.IsValid)
                    scanCount++;
            }
            return scanCount;
        }

        /// <summary>
        /// Fills a graph with one bar slot per row. deMax 0 means the maximum is computed from this
        /// graph's own data; Split callers pass the shared maximum. Null data returns at once and
        /// leaves the graph as it was.
        /// </summary>
        private void loadBarGraph(GraphData[] graphData, BarGraph barGraph, double deMax = 0)
        {
            if (graphData == null)
                return;

            if (deMax == 0)
                deMax = calcGraphMaxY(graphData, barGraph);

            barGraph.MaxY = deMax;
            barGraph.MinY = 0;
            barGraph.ExpectedBarCount = graphData.Length;
            // Slots are counted for every row, so a row without a measurement leaves a gap at its
            // position instead of shifting the later bars left.
            barGraph.BarCount = graphData.Length;

            for (int i = 0; i < barGraph.ExpectedBarCount; i++)
            {
                if (!graphData[i].scanLab.IsValid)
                    continue;

                Lab lab = new Lab();
                double deltaE = 0;
                // With preview checked, the bar shows the best achievable match from
                // calcGraphDataFromSolids instead of the measured value.
                if (previewCheckBox.Checked)
                {
                    lab = graphData[i].bestLab;
                    deltaE = graphData[i].bestDeltaE;
                }
                else
                {
                    lab = graphData[i].scanLab;
                    deltaE = graphData[i].scanDeltaE;
                }

                // The tooltip gives target and shown Lab to one decimal and delta E to two. Each
                // bar shows its delta E, with the rounded tolerance passed as the third value.
                string toolTip = string.Format(Strings.MessageBoxStrings.ReferenceLabMeasuredLab,
                                               Math.Round(graphData[i].tgtLab.L, 1),
                                               Math.Round(graphData[i].tgtLab.a, 1),
                                               Math.Round(graphData[i].tgtLab.b, 1),
                                               Math.Round(lab.L, 1),
                                               Math.Round(lab.a, 1),
                                               Math.Round(lab.b, 1),
                                               Math.Round(deltaE, 2));
                barGraph.setBar(i, Math.Round(deltaE, 2), 0, Math.Round(graphData[i].tgtDeltaE, 2), graphData[i].barColor, graphData[i].barLabel, toolTip);
            }
            barGraph.Refresh();
        }

        /// <summary>
        /// Redraws the bars from the stored rows without recomputing them, and keeps the shared
        /// maximum in Split mode. The ink-check panels are left as they are.
        /// </summary>
        private void previewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_pressSide == PressSideType.Split)
            {
                double graphMaxY = calcGraphMaxY(m_graphData1, barGraph1);
                graphMaxY = Math.Max(graphMaxY, calcGraphMaxY(m_graphData2, barGraph2));
                loadBarGraph(m_graphData1, barGraph1, graphMaxY);
                loadBarGraph(m_graphData2, barGraph2, graphMaxY);
            }
            else
            {
                loadBarGraph(m_graphData1, barGraph1);
            }
        }

        /// <summary>
        /// Walks backwards because RemoveAt shifts the later indexes down. Removed panels and lines
        /// are disposed here; other children of the strip stay.
        /// </summary>
        private void clearInkCheck(Panel parentView)
        {
            for (int i = parentView.Controls.Count - 1; i >= 0; i--)
            {
                if (parentView.Controls[i] is InkCheckPanel)
                {
                    InkCheckPanel panel = parentView.Controls[i] as InkCheckPanel;
                    parentView.Controls.RemoveAt(i);
                    panel.Dispose();
                }
                else if (parentView.Controls[i] is SeperatorLine)
                {
                    SeperatorLine line = parentView.Controls[i] as SeperatorLine;
                    parentView.Controls.RemoveAt(i);
                    line.Dispose();
                }
            }
        }

        /// <summary>
        /// One bar's share of the strip width, but never less than the panel's minimum width.
        /// Example: a 600 pixel strip and 5 bars give 120. With 0 or 1 bar the whole width is used.
        /// </summary>
        private int calcInkCheckWidth(InkCheckPanel icPanel, BarGraph barGraph, Panel parentView)
        {
            int width = parentView.Width;
            if (barGraph.ExpectedBarCount > 1)
                width /= barGraph.ExpectedBarCount;
            width = Math.Max(width, icPanel.MinimumSize.Width);
            return width;
        }

        /// <summary>
        /// Rebuilds the strip with one panel per row, in bar order. The panels are named with the
        /// strip's name plus "_panel" and the 1-based index, which findInkCheckPanel relies on
        /// after a resize. Rows without a measurement get a panel with its content hidden, so the
        /// panels stay lined up with the bar slots.
        /// </summary>
        private void loadInkCheck(GraphData[] graphData, BarGraph barGraph, Panel parentView, Job job)
        {
            clearInkCheck(parentView);
            if (graphData == null)
                return;

            Point curLoc = new Point(0, 0);
            int panelsPerRow = 5;
            int maxBottom = 0;
            int maxRight = 0;
            InkCheckPanel icPanel = new InkCheckPanel(m_viewType);
            // Report panels keep the default panel width; other views divide the strip among the
            // bars. This first panel is only measured, never added.
            int panelWidth = (m_viewType == ViewType.Report) ? icPanel.Width : calcInkCheckWidth(icPanel, barGraph, parentView);

            for (int i = 0; i < graphData.Length; i++)
            {
                icPanel = new InkCheckPanel(m_viewType);
                icPanel.Name = parentView.Name + "_panel" + (i + 1).ToString();
                icPanel.Width = panelWidth;
                icPanel.Location = curLoc;

                if (graphData[i].scanLab.IsValid)
                {
                    icPanel.DeltaD = graphData[i].bestDeltaD;
                    icPanel.CurDeltaE = graphData[i].scanDeltaE;
                    icPanel.BestDeltaE = graphData[i].bestDeltaE;
                    icPanel.TargetDeltaE = graphData[i].tgtDeltaE;
                    icPanel.UpDownColor = graphData[i].barColor;
                    icPanel.BestWaveLength = graphData[i].bestWavelength;
                    icPanel.ShowContent();
                }
                else
                {
                    icPanel.HideContent();
                }

                parentView.Controls.Add(icPanel);
                maxBottom = Math.Max(icPanel.Bottom, maxBottom);
                maxRight = Math.Max(icPanel.Right, maxRight);

                // Report view wraps after every fifth panel, with OBJ_SPACING gaps; other views
                // place the panels edge to edge in one row.
                if (m_viewType == ViewType.Report)
                {
                    if ((i + 1) % panelsPerRow == 0)
                    {
                        curLoc.X = 0;
                        curLoc.Y = icPanel.Bottom + OBJ_SPACING;
                    }
                    else
                    {
                        curLoc.X += icPanel.Width + OBJ_SPACING;
                    }
                }
                else
                {
                    curLoc.X += icPanel.Width;
                }
            }

            // In Report view the strip shrinks to fit its panels, and the graph moves below it and
            // takes the remaining height.
            if (m_viewType == ViewType.Report)
            {
                parentView.Height = maxBottom;
                parentView.Width = maxRight;
                barGraph.Top = parentView.Bottom;
                barGraph.Height = this.Height - barGraph.Top;
            }
        }

        /// <summary>
        /// Repeats the Split sizing from setPressSide for the new width, then spreads the existing
        /// panels over their strips again. Outside Split mode only the first strip's panels are
        /// moved.
        /// </summary>
        private void DeltaEGraphView_Resize(object sender, EventArgs e)
        {
            if (m_pressSide == PressSideType.Split)
            {
                barGraph1.Width = (this.Width - SystemInformation.VerticalScrollBarWidth) / 2;
                inkCheckView1.Left = barGraph1.Left + barGraph1.GraphRect.Left;
                inkCheckView1.Width = barGraph1.Left + barGraph1.GraphRect.Right - inkCheckView1.Left;

                barGraph2.Left = barGraph1.Right;
                barGraph2.Width = this.Width - SystemInformation.VerticalScrollBarWidth - barGraph2.Left;
                inkCheckView2.Left = barGraph2.Left + barGraph2.GraphRect.Left;
                inkCheckView2.Width = barGraph2.Left + barGraph2.GraphRect.Right - inkCheckView2.Left;

                updateInkCheckViewForNewSize(inkCheckView1, barGraph1);
                updateInkCheckViewForNewSize(inkCheckView2, barGraph2);
            }
            else
            {
                updateInkCheckViewForNewSize(inkCheckView1, barGraph1);
            }
        }

        /// <summary>
        /// Moves and resizes the panels in bar order without rebuilding them. The scroll position
        /// is reset first so that positions counted from 0 are the strip's true origin. Report
        /// layout is fixed and is skipped. A missing panel is skipped without advancing X.
        /// </summary>
        private void updateInkCheckViewForNewSize(Panel inkCheckView, BarGraph barGraph)
        {
            if (m_viewType == ViewType.Report)
                return;

            Point curLoc = new Point(0, 0);
            inkCheckView.HorizontalScroll.Value = 0;
            for (int i = 0; i < barGraph.BarCount; i++)
            {
                InkCheckPanel panel = findInkCheckPanel(inkCheckView, i);
                if (panel != null)
                {
                    panel.Location = curLoc;
                    panel.Size = new Size(calcInkCheckWidth(panel, barGraph, inkCheckView), panel.Height);
                    curLoc.X += panel.Width;
                }
            }
        }

        /// <summary>
        /// Linear search by the name loadInkCheck assigns; null when no panel has it.
        /// </summary>
        private InkCheckPanel findInkCheckPanel(Panel parentView, int index)
        {
            string panelName = parentView.Name + "_panel" + (index + 1).ToString();
            for (int i = 0; i < parentView.Controls.Count; i++)
            {
                if (parentView.Controls[i] is InkCheckPanel)
                {
                    if (parentView.Controls[i].Name == panelName)
                        return (InkCheckPanel)parentView.Controls[i];
                }
            }
            return null;
        }
        #endregion
    }
}
