/*
 * Shows a four-panel lightness and ellipse comparison between standard and measured colors taken
 * from a Job, either for the substrate alone (panel 1) or for up to four CMY gray-balance patch
 * types. Each panel pairs a SpotEllipseGraph with a vertical bar bitmap and five axis labels,
 * which share one scale: the standard's L is at the bar's middle, max_L at its top and its mirror
 * at its bottom. The constructors lay out the panels for the chosen ViewType, and each Load method
 * starts with ClearData and then fills panels in order. m_numPanelsUsed records how many panels
 * the last load filled, and FilledHeight reads it. The bar image's size, tick spacing and
 * pass/fail colouring come from lightBar1 and ellipseGraph1 for all four panels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Zalterix.Object;

namespace telraLor
{
    public partial class SpotDeltaLabGraphView : UserControl
    {
        /// <summary>
        /// Write-only; the text goes straight to titleLabel, which the Dashboard and Report
        /// constructors hide.
        /// </summary>
        public string Title { set { titleLabel.Text = value; } }

        /// <summary>
        /// Number of panels filled by the last load, 0 to 4; ClearData resets it to 0 and
        /// FilledHeight maps it to the bottom of the last filled panel.
        /// </summary>
        int m_numPanelsUsed = 0;
        /// <summary>
        /// Holds the view type passed to the constructor; the parameterless constructor leaves it
        /// at Normal.
        /// </summary>
        ViewType m_viewType = ViewType.Normal;

        /// <summary>
        /// Keeps the designer layout as it is, which is the same result as passing ViewType.Normal.
        /// </summary>
        public SpotDeltaLabGraphView()
        {
            init();
        }

        /// <summary>
        /// init must run before the switch because every case resizes and moves designer controls.
        /// Within a case, each graph is resized before adjustLightBarForEllipseSizeAndLocation
        /// runs, because that method reads the graph's GraphRect. The panels must also be placed in
        /// order, since each position is computed from the Right or Bottom of the panel before it.
        /// </summary>
        public SpotDeltaLabGraphView(ViewType viewType)
        {
            init();
            m_viewType = viewType;

            switch (viewType)
            {
                // Puts all four panels in one row under their headers and shrinks each graph to
                // 0.6 of its designer size.
                case ViewType.Dashboard:
                    {
                        titleLabel.Hide();

                        double scaleFactor = 0.6;

                        // The int casts truncate; for example, a 300x200 graph becomes 180x120.
                        ellipseGraph1.Size = new System.Drawing.Size((int)(scaleFactor * ellipseGraph1.Width), (int)(scaleFactor * ellipseGraph1.Height));
                        adjustLightBarForEllipseSizeAndLocation(0);

                        // panel1 is sized to hold the resized graph plus the graph's own margins,
                        // and panels 2 to 4 copy that size.
                        panel1.Size = new System.Drawing.Size(ellipseGraph1.Right + ellipseGraph1.Margin.Horizontal, ellipseGraph1.Bottom + ellipseGraph1.Margin.Vertical);

                        header1.Location = new System.Drawing.Point(0, 0);
                        panel1.Location = new System.Drawing.Point(0, header1.Bottom + header1.Margin.Bottom);

                        ellipseGraph2.Size = ellipseGraph1.Size;
                        adjustLightBarForEllipseSizeAndLocation(1);

                        panel2.Size = panel1.Size;

                        // Each header and panel starts one panel width plus horizontal margin to
                        // the right of the previous one, with header1 and panel1 setting the
                        // shared Top.
                        header2.Location = new System.Drawing.Point(panel1.Right + panel1.Margin.Horizontal, header1.Top);
                        panel2.Location = new System.Drawing.Point(panel1.Right + panel1.Margin.Horizontal, panel1.Top);

                        ellipseGraph3.Size = ellipseGraph1.Size;
                        adjustLightBarForEllipseSizeAndLocation(2);

                        panel3.Size = panel1.Size;

                        header3.Location = new System.Drawing.Point(panel2.Right + panel2.Margin.Horizontal, header1.Top);
                        panel3.Location = new System.Drawing.Point(panel2.Right + panel2.Margin.Horizontal, panel1.Top);

                        ellipseGraph4.Size = ellipseGraph1.Size;
                        adjustLightBarForEllipseSizeAndLocation(3);

                        panel4.Size = panel1.Size;

                        header4.Location = new System.Drawing.Point(panel3.Right + panel3.Margin.Horizontal, header1.Top);
                        panel4.Location = new System.Drawing.Point(panel3.Right + panel3.Margin.Horizontal, panel1.Top);

                        // The control ends at panel4 plus its margins, which is the far corner of
                        // the single row.
                        this.Size = new System.Drawing.Size(panel4.Right + panel4.Margin.Horizontal, panel4.Bottom + panel4.Margin.Vertical);
                                                
                        break;
                    }
                // Arranges the panels as a 2x2 grid: panels 1 and 2 form the first row, and panels
                // 3 and 4 form the second.
                case ViewType.Report:
                    {
                        titleLabel.Hide();

                        // A factor of 1.0 keeps the designer size, but the light bars are still
                        // realigned to each graph's GraphRect.
                        double scaleFactor = 1.0;

                        ellipseGraph1.Size = new System.Drawing.Size((int)(scaleFactor * ellipseGraph1.Width), (int)(scaleFactor * ellipseGraph1.Height));
                        adjustLightBarForEllipseSizeAndLocation(0);

                        panel1.Size = new System.Drawing.Size(ellipseGraph1.Right + ellipseGraph1.Margin.Horizontal, ellipseGraph1.Bottom + ellipseGraph1.Margin.Vertical);

                        header1.Location = new System.Drawing.Point(0, 0);
                        panel1.Location = new System.Drawing.Point(0, header1.Bottom + header1.Margin.Bottom);

                        ellipseGraph2.Size = ellipseGraph1.Size;
                        adjustLightBarForEllipseSizeAndLocation(1);
                        panel2.Size = panel1.Size;

                        header2.Location = new System.Drawing.Point(panel1.Right + panel1.Margin.Horizontal, header1.Top);
                        panel2.Location = new System.Drawing.Point(panel1.Right + panel1.Margin.Horizontal, panel1.Top);

                        ellipseGraph3.Size = ellipseGraph1.Size;
                        adjustLightBarForEllipseSizeAndLocation(2);
                        panel3.Size = panel1.Size;

                        // The second row starts at the left edge, one vertical margin below
                        // panel1, with panel3 placed under header3.
                        header3.Location = new System.Drawing.Point(0, panel1.Bottom + panel1.Margin.Vertical);
                        panel3.Location = new System.Drawing.Point(0, header3.Bottom + header3.Margin.Bottom);

                        ellipseGraph4.Size = ellipseGraph1.Size;
                        adjustLightBarForEllipseSizeAndLocation(3);
                        panel4.Size = panel1.Size;

                        header4.Location = new System.Drawing.Point(panel3.Right + panel3.Margin.Horizontal, header3.Top);
                        panel4.Location = new System.Drawing.Point(panel3.Right + panel3.Margin.Horizontal, panel3.Top);

                        // panel4 is the bottom-right panel of the grid, so the control's size
                        // follows from its corner.
                        this.Size = new System.Drawing.Size(panel4.Right + panel4.Margin.Horizontal, panel4.Bottom + panel4.Margin.Vertical);
                        break;
                    }
                case ViewType.Normal:
                default:
                        break;
            }
        }

        /// <summary>
        /// Returns the height taken up by the filled panels, or 0 when none are filled. In Report
        /// layout, one or two panels give the bottom of the first row, while three or four give the
        /// bottom of the second row.
        /// </summary>
        public int FilledHeight
        {
            get
            {
                int filledHeight = 0;

                switch (m_numPanelsUsed)
                {
                    case 1:
                        filledHeight = panel1.Bottom + panel1.Margin.Vertical;
                        break;
                    case 2:
                        filledHeight = panel2.Bottom + panel2.Margin.Vertical;
                        break;
                    case 3:
                        filledHeight = panel3.Bottom + panel3.Margin.Vertical;
                        break;
                    case 4:
                        filledHeight = panel4.Bottom + panel4.Margin.Vertical;
                        break;
                    default:
                        break;
                }

                return filledHeight;
            }
        }

        /// <summary>
        /// Aligns one panel's bar and its end labels with its graph's plotting rectangle, so the
        /// bar's top and bottom match the graph's vertical extent. index 0 to 3 selects panel 1 to
        /// 4. The title Top set here and the max label Top are both set again by
        /// adjustLightBarLabelsForSize, which runs last.
        /// </summary>
        private void adjustLightBarForEllipseSizeAndLocation(int index)
        {
            Label lightTitleLabel = null;
            Panel lightBarPanel = null;
            SpotEllipseGraph ellipseGraph = null;
            Label maxLabel = null;
            Label minLabel = null;

            switch (index)
            {
                case 0:
                    ellipseGraph = ellipseGraph1;
                    lightTitleLabel = lightTitle1;
                    lightBarPanel = lightBar1;
                    maxLabel = maxL1;
                    minLabel = minL1;
                    break;
                case 1:
                    ellipseGraph = ellipseGraph2;
                    lightTitleLabel = lightTitle2;
                    lightBarPanel = lightBar2;
                    maxLabel = maxL2;
                    minLabel = minL2;
                    break;
                case 2:
                    ellipseGraph = ellipseGraph3;
                    lightTitleLabel = lightTitle3;
                    lightBarPanel = lightBar3;
                    maxLabel = maxL3;
                    minLabel = minL3;
                    break;
                case 3:
                    ellipseGraph = ellipseGraph4;
                    lightTitleLabel = lightTitle4;
                    lightBarPanel = lightBar4;
                    maxLabel = maxL4;
                    minLabel = minL4;
                    break;
                default:
                    break;
            }

            // Puts the title one height plus vertical margin above the graph's plot area.
            lightTitleLabel.Top = ellipseGraph.GraphRect.Top - lightTitleLabel.Margin.Vertical - lightTitleLabel.Height;

            // The bar spans exactly the graph's plot rectangle vertically, so imageForDeltaL,
            // which sizes its bitmap from lightBar1, draws to the graph's height.
            lightBarPanel.Top = ellipseGraph.GraphRect.Top;
            lightBarPanel.Height = ellipseGraph.GraphRect.Height;

            // Centres the max and min labels on the bar's top and bottom edges, using half of each
            // label's height. The min position set here is final, because the next method does not
            // move the min label.
            maxLabel.Top = lightBarPanel.Top - maxLabel.Height / 2;
            minLabel.Top = lightBarPanel.Bottom - minLabel.Height / 2;

            // Must follow the bar move above, because the remaining label positions are computed
            // from the bar's new Top and Height.
            adjustLightBarLabelsForSize(index);
        }

        /// <summary>
        /// Doubles graph 1's current size, so each call compounds; for example, 180x120 becomes
        /// 360x240, and a second call gives 720x480. It then realigns the bar, refits panel1 and
        /// moves header1 and panel1 to the top-left corner.
        /// </summary>
        public void ShowSubstrateOnly()
        {
            double scaleFactor = 2.0;

            ellipseGraph1.Size = new System.Drawing.Size((int)(scaleFactor * ellipseGraph1.Width), (int)(scaleFactor * ellipseGraph1.Height));
            adjustLightBarForEllipseSizeAndLocation(0);

            panel1.Size = new System.Drawing.Size(ellipseGraph1.Right + ellipseGraph1.Margin.Horizontal, ellipseGraph1.Bottom + ellipseGraph1.Margin.Vertical);

            header1.Location = new System.Drawing.Point(0, 0);
            panel1.Location = new System.Drawing.Point(0, header1.Bottom + header1.Margin.Bottom);

            // Each dimension takes the larger of the current size and what panel1 needs, so the
            // control grows but never shrinks here.
            this.Size = new System.Drawing.Size(Math.Max(this.Width, panel1.Right + panel1.Margin.Horizontal), Math.Max(this.Height, panel1.Bottom + panel1.Margin.Vertical));
        }
        /// <summary>
        /// Both constructors call this first. An override must still lead to InitializeComponent
        /// running, because the constructors touch the designer controls right after it.
        /// </summary>
        protected virtual void init()
        {
            InitializeComponent();

            // Each graph takes its panel's background colour and the same PaleGreen that
            // imageForDeltaL uses for the bar's tolerance band.
            ellipseGraph1.BackColor = panel1.BackColor;
            ellipseGraph1.EllipseColor = System.Drawing.Color.PaleGreen;
            // imageForDeltaL reads ellipseGraph1.ShowPassFail to choose red or green over black
            // for every bar, so this setting also changes the bar images.
            ellipseGraph1.ShowPassFail = true;

            ellipseGraph2.BackColor = panel2.BackColor;
            ellipseGraph2.EllipseColor = System.Drawing.Color.PaleGreen;
            ellipseGraph2.ShowPassFail = true;

            ellipseGraph3.BackColor = panel3.BackColor;
            ellipseGraph3.EllipseColor = System.Drawing.Color.PaleGreen;
            ellipseGraph3.ShowPassFail = true;

            ellipseGraph4.BackColor = panel4.BackColor;
            ellipseGraph4.EllipseColor = System.Drawing.Color.PaleGreen;
            ellipseGraph4.ShowPassFail = true;
        }

        /// <summary>
        /// Spreads the upper labels over the selected bar at its top, 1/4, 1/2 and 3/4 heights.
        /// These are the same heights where imageForDeltaL draws its gray lines, and they match the
        /// values setAxisLabels writes.
        /// </summary>
        private void adjustLightBarLabelsForSize(int index)
        {
            Panel lightBarPanel = null;
            Label maxLabel = null;
            Label topMidLabel = null;
            Label tgtLabel = null;
            Label botMidLabel = null;
            Label minLabel = null;

            switch (index)
            {
                case 0:
                    lightBarPanel = lightBar1;
                    maxLabel = maxL1;
                    topMidLabel = topMidL1;
                    tgtLabel = tgtL1;
                    botMidLabel = botMidL1;
                    minLabel = minL1;
                    break;
                case 1:
                    lightBarPanel = lightBar2;
                    maxLabel = maxL2;
                    topMidLabel = topMidL2;
                    tgtLabel = tgtL2;
                    botMidLabel = botMidL2;
                    minLabel = minL2;
                    break;
                case 2:
                    lightBarPanel = lightBar3;
                    maxLabel = maxL3;
                    topMidLabel = topMidL3;
                    tgtLabel = tgtL3;
                    botMidLabel = botMidL3;
                    minLabel = minL3;
                    break;
                case 3:
                    lightBarPanel = lightBar4;
                    maxLabel = maxL4;
                    topMidLabel = topMidL4;
                    tgtLabel = tgtL4;
                    botMidLabel = botMidL4;
                    minLabel = minL4;
                    break;
                default:
                    break;
            }

            // Labels are centred on their marks using half the font height. For example, on a bar
            // with Top 20 and Height 200, a label with a 14-pixel font sits at 13, 63, 113 and
            // 163.
            maxLabel.Top = lightBarPanel.Top - maxLabel.Font.Height / 2;
            topMidLabel.Top = lightBarPanel.Top + lightBarPanel.Height / 4 - topMidLabel.Font.Height / 2;
            tgtLabel.Top = lightBarPanel.Top + lightBarPanel.Height / 2 - tgtLabel.Font.Height / 2;
            botMidLabel.Top = lightBarPanel.Top + 3 * lightBarPanel.Height / 4 - tgtLabel.Font.Height / 2;

            // All four titles are repositioned, whatever the index, to 17 pixels above their own
            // max label. Because the constructors adjust panels 0 to 3 in order, the final call
            // leaves every title in line with its updated max label.
            lightTitle1.Location = new System.Drawing.Point(lightBar1.Left, maxL1.Top - 17);
            lightTitle2.Location = new System.Drawing.Point(lightBar2.Left, maxL2.Top - 17);
            lightTitle3.Location = new System.Drawing.Point(lightBar3.Left, maxL3.Top - 17);
            lightTitle4.Location = new System.Drawing.Point(lightBar4.Left, maxL4.Top - 17);


        }

        /// <summary>
        /// Writes five labels that are symmetric around the target, matching the bar scale in
        /// imageForDeltaL. There, tgt_L is at the middle, max_L at the top and tgt_L - (max_L -
        /// tgt_L) at the bottom. For example, max_L 60 and tgt_L 50 give 60, 55.00, 50.00, 45.00
        /// and 40.00.
        /// </summary>
        protected virtual void setAxisLabels(int panelIndex, double max_L, double tgt_L)
        {
            Label maxLabel = null;
            Label topMidLabel = null;
            Label tgtLabel = null;
            Label botMidLabel = null;
            Label minLabel = null;

            switch (panelIndex)
            {
                case 0:
                    maxLabel = maxL1;
                    topMidLabel = topMidL1;
                    tgtLabel = tgtL1;
                    botMidLabel = botMidL1;
                    minLabel = minL1;
                    break;
                case 1:
                    maxLabel = maxL2;
                    topMidLabel = topMidL2;
                    tgtLabel = tgtL2;
                    botMidLabel = botMidL2;
                    minLabel = minL2;
                    break;
                case 2:
                    maxLabel = maxL3;
                    topMidLabel = topMidL3;
                    tgtLabel = tgtL3;
                    botMidLabel = botMidL3;
                    minLabel = minL3;
                    break;
                case 3:
                    maxLabel = maxL4;
                    topMidLabel = topMidL4;
                    tgtLabel = tgtL4;
                    botMidLabel = botMidL4;
                    minLabel = minL4;
                    break;
                default:
                        break;
            }

            // Unlike the other four labels, the max label has no "F2" format, so a rounded 60
            // shows as "60" rather than "60.00".
            maxLabel.Text = (Math.Round(max_L, 2)).ToString();
            topMidLabel.Text = Math.Round((tgt_L + max_L) / 2, 2).ToString("F2");
            tgtLabel.Text = Math.Round(tgt_L, 2).ToString("F2");
            // This is halfway between the target and the bottom value: 50 - (60 - 50)/2 = 45 in
            // the example above.
            botMidLabel.Text = Math.Round((tgt_L - (max_L - tgt_L)/2), 2).ToString("F2");
            minLabel.Text = Math.Round((tgt_L - (max_L - tgt_L)), 2).ToString("F2");
        }

        /// <summary>
        /// Returns the view to its empty state: all headers and panels are hidden and only the
        /// no-data label shows. Every load method calls this first, so a load that returns early
        /// leaves the view empty.
        /// </summary>
        public void ClearData()
        {
            header1.Hide();
            header2.Hide();
            header3.Hide();
            header4.Hide();

            panel1.Hide();
            panel2.Hide();
            panel3.Hide();
            panel4.Hide();

            m_numPanelsUsed = 0;
            noDataLabel.Show();
        }

        /// <summary>
        /// Fills panel 1 from one scan's substrate reading. The comparison uses the job's standard
        /// and tolerance, plus the spot delta-E formula and factors. If the job is null, the scan
        /// index is out of range, a lookup returns null, or the tolerance has neither delta-Lab nor
        /// delta-E, the view stays in the no-data state.
        /// </summary>
        public void LoadSubstrateDataFromJob(Job job, int scanIndex)
        {
            ClearData();
            // The substrate panel and its graph take the control's own background colour rather
            // than the designer's Gainsboro.
            panel1.BackColor = this.BackColor;
            ellipseGraph1.BackColor = this.BackColor;

            if (job == null)
                return;

            // Valid indices run from 0 up to, but not including, job.Scans.Length.
            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                return;

            ColorObject mCond = job.FindMeasurementConditionsStandard();
            ColorObject meas = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, null);
            ColorObject std = job.FindStandardForSubstrate();
            Tolerance tol = job.FindToleranceForSubstrate();

            Zalterix.ColorLibrary.DeltaEFormulaType formula = job.GetSpotDeltaEFormula();
            double[] LCHFactors = job.GetSpotDeltaEFormulaLCHFactors(formula);

            if (meas != null && std != null && tol != null)
            {
                double[] mLABch = meas.GetLabch();

                double[] stdLabch = std.GetLabch();

                if (mLABch != null && stdLabch != null)
                {
                    double dL = 0;

                    // When the tolerance is given as delta-Lab, its first element is used directly
                    // as the lightness tolerance. The graph is then loaded with the delta-Lab
                    // array.
                    if (tol.ColorObject.HasDeltaLab)
                    {
                        double[] std_lab = tol.ColorObject.GetDeltaLab();

                        dL = std_lab[0];

                        // The top of the scale gives room for twice the tolerance above the
                        // standard, or 10% above the measured L if that is higher. For example,
                        // standard L 95, dL 2 and measured L 93 give max(99, 102.3) = 102.3.
                        double max_L = Math.Max(stdLabch[0] + 2 * dL, 1.1 * mLABch[0]);
                        lightBar1.BackgroundImage = imageForDeltaL(stdLabch[0], mLABch[0], dL, max_L);

                        setAxisLabels(0, max_L, stdLabch[0]);

                        ellipseGraph1.LoadData(stdLabch, mLABch, std_lab);
                        panel1.Show();
                        noDataLabel.Hide();

                        m_numPanelsUsed = 1;
                    }                    
                    else if (tol.ColorObject.HasDeltaE)
                    {
                        // With a delta-E tolerance, the lightness tolerance is the first element
                        // that CalcSLCH returns multiplied by the delta-E value. The graph is then
                        // loaded with the formula, the LCH factors and the job's color count.
                        double[] slch = ellipseGraph1.CalcSLCH(stdLabch, mLABch, formula, LCHFactors);

                        dL = slch[0] * tol.ColorObject.GetDeltaE();

                        double max_L = Math.Max(stdLabch[0] + 2 * dL, 1.1 * mLABch[0]);
                        lightBar1.BackgroundImage = imageForDeltaL(stdLabch[0], mLABch[0], dL, max_L);

                        setAxisLabels(0, max_L, stdLabch[0]);

                        ellipseGraph1.LoadData(stdLabch, mLABch, tol.ColorObject.GetDeltaE(), formula, LCHFactors, job.ColorCount);
                        panel1.Show();
                        noDataLabel.Hide();

                        m_numPanelsUsed = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Lists the enum names of the color bar's CMY, CMY25, CMY50 and CMY75 patches in patch
        /// order. Duplicates are kept, and patches of every other type are skipped.
        /// </summary>
        private List<string> GetPatchOrderList(Job job)
        {
            List<string> colorTypeList = new List<string>();
            for (int i = 0; i < job.ColorBar.Patches.Length; ++i)
            {
                // A patch is kept only if its type is one of these four CMY types.
                if (job.ColorBar.Patches[i].ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.CMY &&
                    job.ColorBar.Patches[i].ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.CMY25 &&
                    job.ColorBar.Patches[i].ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.CMY50 &&
                    job.ColorBar.Patches[i].ColorObject.GetColorType() != ColorCMYKPlusN.ColorType.CMY75)
                    continue;

                colorTypeList.Add(job.ColorBar.Patches[i].ColorObject.GetColorType().ToString());
            }

            return colorTypeList;
        }

        /// <summary>
        /// Fills up to four panels, one per gray-balance CMY type present in the color bar, for a
        /// single scan. A type that lacks a measured average, a standard or Labch data is skipped
        /// without leaving a gap.
        /// </summary>
        public void LoadGrayBalanceDataFromJob(Job job, int scanIndex)
        {
            ClearData();

            if (job == null)
                return;

            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                return;

            List<string> colorTypeStringList = this.GetPatchOrderList(job);

            List<ColorCMYKPlusN.ColorType> colorTypeList = new List<ColorCMYKPlusN.ColorType>();

            // Turns the names back into distinct enum values in order of first appearance. For
            // example, CMY50, CMY, CMY50, CMY25 gives CMY50, CMY, CMY25. Only four distinct values
            // exist, so there are never more types than panels.
            for (int i = 0; i < colorTypeStringList.Count; ++i)
            {
                if (colorTypeStringList[i].Contains("75") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY75))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY75);
                else if (colorTypeStringList[i].Contains("50") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY50))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY50);
                else if (colorTypeStringList[i].Contains("25") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY25))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY25);
                else if (colorTypeStringList[i].Equals("CMY") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY);
            }
            
            // Indexed views of the designer controls, so the loop can fill panel graphIndex
            // without a switch.
            Label[] headerLabels = new Label[4] { header1, header2, header3, header4 };
            Panel[] panels = new Panel[4] { panel1, panel2, panel3, panel4 };
            Panel[] lightBarPanels = new Panel[4] { lightBar1, lightBar2, lightBar3, lightBar4 };

            SpotEllipseGraph[] ellipseGraphs = new SpotEllipseGraph[4] { ellipseGraph1, ellipseGraph2, ellipseGraph3, ellipseGraph4 };
            int graphIndex = 0;

            Tolerance tol = job.FindToleranceForGrayBalance();
            // With no gray-balance tolerance, deltaE is 0. That makes dL 0, so the bar's tolerance
            // band has no height and any nonzero lightness difference counts as a fail.
            double deltaE = tol != null ? tol.ColorObject.GetDeltaE() : 0.0;
            Zalterix.ColorLibrary.DeltaEFormulaType formula = job.GetSpotDeltaEFormula();
            double[] LCHFactors = job.GetSpotDeltaEFormulaLCHFactors(formula);

            m_numPanelsUsed = 0;

            foreach (var colorType in colorTypeList)
            {
                ColorObject co = job.FindAvgMeasuredColorByType(scanIndex, colorType);
                ColorObject std = job.FindStandardByColorType(colorType);

                if (co != null && std != null)
                {
                    double[] mLABch = co.GetLabch();
                    double[] stdLabch = std.GetLabch();

                    if (mLABch != null && stdLabch != null)
                    {
                        // graphIndex moves forward only when a panel is filled, so the filled
                        // panels are always the first m_numPanelsUsed ones.
                        double[] slch = ellipseGraphs[graphIndex].CalcSLCH(stdLabch, mLABch, formula, LCHFactors);
                        double dL = slch[0] * deltaE;

                        double max_L = Math.Max(stdLabch[0] + 2 * dL, 1.1 * mLABch[0]);
                        lightBarPanels[graphIndex].BackgroundImage = imageForDeltaL(stdLabch[0], mLABch[0], dL, max_L);

                        setAxisLabels(graphIndex, max_L, stdLabch[0]);

                        ellipseGraphs[graphIndex].LoadData(stdLabch, mLABch, deltaE, formula, LCHFactors, job.StandardsNoSubstrate.Length);

                        headerLabels[graphIndex].Text = cmyTypeToString(colorType);
                        headerLabels[graphIndex].Show();

                        panels[graphIndex].Show();
                        noDataLabel.Hide();

                        m_numPanelsUsed++;

                        ++graphIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the header text for a gray-balance panel. Any type other than the four CMY types
        /// gives an empty string.
        /// </summary>
        private string cmyTypeToString(ColorCMYKPlusN.ColorType cmyType)
        {
            switch (cmyType)
            {
                case ColorCMYKPlusN.ColorType.CMY25:
                    return "25%CMY";
                case ColorCMYKPlusN.ColorType.CMY50:
                    return "50%CMY";
                case ColorCMYKPlusN.ColorType.CMY75:
                    return "75%CMY";
                case ColorCMYKPlusN.ColorType.CMY:
                    return "100%CMY";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Draws short minor ticks along the left edge of a bar image. Four major intervals are
        /// each split into four parts, with three ticks per interval, so there are 12 ticks in all.
        /// The major lines themselves are drawn by imageForDeltaL.
        /// </summary>
        private void drawVerticalTickMarks(System.Drawing.Graphics g)
        {
            int numMajor = 5;
            int spacing = 5;
            int numIncrementsBetweenLabels = 4;
            System.Drawing.Rectangle fullPlotRect = new System.Drawing.Rectangle(0, 0, this.lightBar1.Width, this.lightBar1.Height);
            // numMajor 5 means four intervals. For example, a 200-pixel bar gives an increment of
            // 50 and a minor step of 12.5.
            double increment = (double)fullPlotRect.Height / (double)(numMajor - 1);
            double incrementsPerMinor = (double)increment / numIncrementsBetweenLabels;
            System.Drawing.Pen pen = new System.Drawing.Pen(ellipseGraph1.GridColor);
            System.Drawing.PointF point, point2;

            point = new System.Drawing.PointF(fullPlotRect.Left, fullPlotRect.Top);
            point2 = new System.Drawing.PointF(point.X + spacing, point.Y);
            // The first interval's ticks fall at 12.5, 25 and 37.5, and the next at 62.5, 75 and
            // 87.5. Each tick is 5 pixels wide.
            for (int i = 0; i < numMajor - 1; ++i)
            {
                point.Y = (float)(fullPlotRect.Top + i * increment + incrementsPerMinor);
                point2.Y = point.Y;
                for (int j = 0; j < numIncrementsBetweenLabels - 1; ++j)
                {
                    g.DrawLine(pen, point, point2);
                    point.Y += (float)incrementsPerMinor;
                    point2.Y = point.Y;
                }
            }
        }

        /// <summary>
        /// Renders a bar bitmap at lightBar1's size. The centre row stands for tgtL, the top row
        /// for maxL, and the bottom row for the mirror of maxL below the target. It draws a
        /// PaleGreen band of plus or minus dLTolerance around the centre, a filled bar from the
        /// centre to measL, gray quarter lines, ticks and a border.
        /// </summary>
        protected virtual System.Drawing.Image imageForDeltaL(double tgtL, double measL, double dLTolerance, double maxL)
        {
            // The size is taken from lightBar1 for every panel. This matches the other bars as
            // long as their graphs are the same size, which the constructors ensure.
            System.Drawing.Size size = lightBar1.Size;
            int imageWidth = size.Width;
            int imageHeight = size.Height;

            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(imageWidth, imageHeight);

            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            g.Clear(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control));
            g.ResetTransform();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // This gives the pixels per lightness unit that put maxL at the top edge. For example,
            // a height of 200 with tgtL 50 and maxL 60 gives 200 / 20 = 10 pixels per unit.
            double pixelsPerUnit = imageHeight / (2 * (maxL - tgtL));
            g.FillRectangle(new System.Drawing.SolidBrush(ellipseGraph1.GraphBackgroundColor), new System.Drawing.Rectangle(0, 0, imageWidth, imageHeight));

            // The band is centred on the middle row. With 10 pixels per unit and dLTolerance 2, it
            // runs from y 80 with height 40.
            System.Drawing.Rectangle rectangleToleranceBand = new System.Drawing.Rectangle(0, (int)(imageHeight / 2 - pixelsPerUnit * dLTolerance), imageWidth, (int)(2 * pixelsPerUnit * dLTolerance));
            g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.PaleGreen), rectangleToleranceBand);

            System.Drawing.Color colorForRectangle = System.Drawing.Color.Black;

            // Red means the lightness difference is outside the tolerance; for example, |53 - 50|
            // = 3 > 2. Green means it is within tolerance. Black is used when ellipseGraph1 does
            // not show pass/fail.
            if (ellipseGraph1.ShowPassFail)
                colorForRectangle = (Math.Abs(measL - tgtL) > dLTolerance) ? System.Drawing.Color.Red : System.Drawing.Color.Green;

            int bottom, top;

            // The bar grows upward from the centre for a lighter measurement and downward for a
            // darker one, and is clamped to the image. For example, measL 53 gives top 100 - 30 =
            // 70 and bottom 100.
            if (measL >= tgtL) //make sure to cast to int!
            {
                bottom = imageHeight / 2;
                top = Math.Max(0, bottom - (int)(pixelsPerUnit * (measL - tgtL)));
            }
            else
            {
                top = imageHeight / 2;
                bottom = Math.Min(imageHeight, top + (int)(pixelsPerUnit * (tgtL - measL)));
            }

            // The bar is inset 5 pixels from each side. Its +1 height means a measurement equal to
            // the target still shows a one-pixel line.
            System.Drawing.Rectangle rectangleMeasured = new System.Drawing.Rectangle(5, top, imageWidth - 11, bottom - top + 1);
            g.FillRectangle(new System.Drawing.SolidBrush(colorForRectangle), rectangleMeasured);

            // The gray lines at 1/4, 1/2 and 3/4 of the height line up with the topMid, tgt and
            // botMid labels.
            g.DrawLine(System.Drawing.Pens.Gray, 0, imageHeight / 4, imageWidth - 1, imageHeight / 4);
            g.DrawLine(System.Drawing.Pens.Gray, 0, imageHeight / 2, imageWidth - 1, imageHeight / 2);
            g.DrawLine(System.Drawing.Pens.Gray, 0, 3 * imageHeight / 4, imageWidth - 1, 3 * imageHeight / 4);

            drawVerticalTickMarks(g);

            g.DrawRectangle(System.Drawing.Pens.Gray, 0, 0, imageWidth - 1, imageHeight - 1);

            g.Flush();
            g.Save();
            g.Dispose();

            return bitmap;
        }

        /// <summary>
        /// Like LoadSubstrateDataFromJob, but compares the standard against the component-wise mean
        /// of the substrate Labch over all production scans. Only scans with a reading are counted.
        /// The mean's first element is used as L for the bar and the labels.
        /// </summary>
        internal void LoadSubstrateDataFromJobAvgProd(Job job)
        {
            ClearData();
            panel1.BackColor = this.BackColor;
            ellipseGraph1.BackColor = this.BackColor;

            if (job == null)
                return;

            // With no production scans, the view stays in the no-data state.
            int[] avgProdScanIndexes = job.GetProductionScanIndexes();

            if (avgProdScanIndexes.Length == 0)
                return;
            
            ColorObject mCond = job.FindMeasurementConditionsStandard();
            ColorObject std = job.FindStandardForSubstrate();
            Tolerance tol = job.FindToleranceForSubstrate();

            Zalterix.ColorLibrary.DeltaEFormulaType formula = job.GetSpotDeltaEFormula();
            double[] LCHFactors = job.GetSpotDeltaEFormulaLCHFactors(formula);



            double Lsum = 0;
            double Asum = 0;
            double Bsum = 0;
            double Csum = 0;
            double Hsum = 0;
            
            double Lavg;
            double Aavg;
            double Bavg;
            double Cavg;
            double Havg;

            int count = 0;

            double[] stdLabch = new double[5];

            // A scan adds to the sums only when it has a substrate reading and the standard and
            // tolerance exist. This means count > 0 implies both were found.
            foreach (int scanIndex in avgProdScanIndexes)
            {
                ColorObject meas = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, null);
                if (meas != null && std != null && tol != null)
                {
                    double[] mLABch = meas.GetLabch();

                    // std does not change between scans, so stdLabch ends up holding the same
                    // standard values whichever scan was counted last.
                    stdLabch = std.GetLabch();

                    if (mLABch != null && stdLabch != null)
                    {
                        Lsum += mLABch[0];
                        Asum += mLABch[1];
                        Bsum += mLABch[2];
                        Csum += mLABch[3];
                        Hsum += mLABch[4];

                        count++;
                    }
                }
            }

            // Without a substrate reading in any production scan no panel is shown.
            if (count == 0)
                return;

            if (count != 0)
            {
                Lavg = Lsum / count;
                Aavg = Asum / count;
                Bavg = Bsum / count;
                Cavg = Csum / count;
                Havg = Hsum / count;
            }
            else
            { 
                Lavg = 0;
                Aavg = 0;
                Bavg = 0;
                Cavg = 0;
                Havg = 0;
            }

            double dL = 0;


            // The averaged vector goes in the slot where the single-scan method passes one
            // reading, in both LoadData calls and in CalcSLCH.
            double[] measuredData = new double[5] { Lavg, Aavg, Bavg, Cavg, Havg };

            if (tol == null)
                return;

            // The delta-Lab and delta-E branches match the single-scan method, with the average L
            // in place of the measured L.
            if (tol.ColorObject.HasDeltaLab)
            {                
                double[] std_lab = tol.ColorObject.GetDeltaLab();

                dL = std_lab[0];

                double max_L = Math.Max(stdLabch[0] + 2 * dL, 1.1 * Lavg);
                lightBar1.BackgroundImage = imageForDeltaL(stdLabch[0], Lavg, dL, max_L);

                setAxisLabels(0, max_L, stdLabch[0]);

                ellipseGraph1.LoadData(stdLabch, measuredData, std_lab);
                panel1.Show();
                noDataLabel.Hide();

                m_numPanelsUsed = 1;
            }
            else if (tol.ColorObject.HasDeltaE)
            {                                
                double[] slch = ellipseGraph1.CalcSLCH(stdLabch, measuredData, formula, LCHFactors);

                dL = slch[0] * tol.ColorObject.GetDeltaE();

                double max_L = Math.Max(stdLabch[0] + 2 * dL, 1.1 * Lavg);
                lightBar1.BackgroundImage = imageForDeltaL(stdLabch[0], Lavg, dL, max_L);

                setAxisLabels(0, max_L, stdLabch[0]);

                ellipseGraph1.LoadData(stdLabch, measuredData, tol.ColorObject.GetDeltaE(), formula, LCHFactors, job.ColorCount);
                panel1.Show();
                noDataLabel.Hide();

                m_numPanelsUsed = 1;
            }
        }

        /// <summary>
        /// The gray-balance version of the production average. For each CMY type with a standard,
        /// it takes the mean of that type's measured averages over all production scans and fills
        /// the next free panel.
        /// </summary>
        internal void LoadGrayBalanceDataFromAvgProdScans(Job job)
        {
            ClearData();

            if (job == null)
                return;
            int[] avgProdScanIndexes = job.GetProductionScanIndexes();

            if (avgProdScanIndexes.Length == 0)
                return;

            List<string> colorTypeStringList = this.GetPatchOrderList(job);

            List<ColorCMYKPlusN.ColorType> colorTypeList = new List<ColorCMYKPlusN.ColorType>();

            for (int i = 0; i < colorTypeStringList.Count; ++i)
            {
                if (colorTypeStringList[i].Contains("75") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY75))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY75);
                else if (colorTypeStringList[i].Contains("50") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY50))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY50);
                else if (colorTypeStringList[i].Contains("25") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY25))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY25);
                else if (colorTypeStringList[i].Equals("CMY") && !colorTypeList.Contains(ColorCMYKPlusN.ColorType.CMY))
                    colorTypeList.Add(ColorCMYKPlusN.ColorType.CMY);
            }

            Label[] headerLabels = new Label[4] { header1, header2, header3, header4 };
            Panel[] panels = new Panel[4] { panel1, panel2, panel3, panel4 };
            Panel[] lightBarPanels = new Panel[4] { lightBar1, lightBar2, lightBar3, lightBar4 };

            SpotEllipseGraph[] ellipseGraphs = new SpotEllipseGraph[4] { ellipseGraph1, ellipseGraph2, ellipseGraph3, ellipseGraph4 };
            int graphIndex = 0;

            Tolerance tol = job.FindToleranceForGrayBalance();
            double deltaE = tol != null ? tol.ColorObject.GetDeltaE() : 0.0;
            Zalterix.ColorLibrary.DeltaEFormulaType formula = job.GetSpotDeltaEFormula();
            double[] LCHFactors = job.GetSpotDeltaEFormulaLCHFactors(formula);
     
            m_numPanelsUsed = 0;
                        
            double Lsum = 0;
            double Asum = 0;
            double Bsum = 0;
            double Csum = 0;
            double Hsum = 0;

            double Lavg;
            double Aavg;
            double Bavg;
            double Cavg;
            double Havg;

            int count = 0;

            double[] stdLabch = new double[5];

            // Types without a standard are skipped before any averaging takes place.
            foreach (var colorType in colorTypeList)
            {
                ColorObject std = job.FindStandardByColorType(colorType);
                if (std == null)
                    continue;
                stdLabch = std.GetLabch();
                // The sums and count restart for each type, so one type's readings never mix into
                // the next.
                count = 0;
                Lsum = 0;
                Asum = 0;
                Bsum = 0;
                Csum = 0;
                Hsum = 0;
                foreach (int scanIndex in avgProdScanIndexes)
                {
                    ColorObject co = job.FindAvgMeasuredColorByType(scanIndex, colorType);

                    if (co != null && std != null)
                    {
                        double[] mLABch = co.GetLabch();
                        Lsum += mLABch[0];
                        Asum += mLABch[1];
                        Bsum += mLABch[2];
                        Csum += mLABch[3];
                        Hsum += mLABch[4];

                        count++;
                    }
                }

                // A type with no reading in any production scan gets no panel.
                if (count == 0)
                    continue;

                Lavg = Lsum / count;
                Aavg = Asum / count;
                Bavg = Bsum / count;
                Cavg = Csum / count;
                Havg = Hsum / count;

                double[] measuredData = new double[5] { Lavg, Aavg, Bavg, Cavg, Havg };

                // As in the single-scan method, graphIndex advances only on filled panels. At most
                // four types exist, so the arrays are never overrun.
                double[] slch = ellipseGraphs[graphIndex].CalcSLCH(stdLabch, measuredData, formula, LCHFactors);
                double dL = slch[0] * deltaE;

                double max_L = Math.Max(stdLabch[0] + 2 * dL, 1.1 * Lavg);
                lightBarPanels[graphIndex].BackgroundImage = imageForDeltaL(stdLabch[0], Lavg, dL, max_L);

                setAxisLabels(graphIndex, max_L, stdLabch[0]);

                ellipseGraphs[graphIndex].LoadData(stdLabch, measuredData, deltaE, formula, LCHFactors, job.ColorCount);

                headerLabels[graphIndex].Text = cmyTypeToString(colorType);
                headerLabels[graphIndex].Show();

                panels[graphIndex].Show();
                noDataLabel.Hide();

                m_numPanelsUsed++;

                ++graphIndex;
            }
        }
    }
}
