/*
 * Shows a print's Solid K and 75% CMY gray against their standards in three group boxes: a
 * lightness-delta bar graph, a density-delta bar graph and an a*b* graph for Solid K. init builds
 * the designer controls, then sets their shared colours and margins and subscribes to BackColor
 * changes. The ViewType constructor can then rearrange the boxes for a dashboard or report layout.
 * LoadFromJob uses one scan and LoadFromAvgProdScans averages all production scans. Both turn
 * measured and standard colours into deltas, choose a padded axis range and pass the values to the
 * graphs. When the Solid K data or its standard is missing, they show the no-data label instead of
 * the a*b* graph.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zalterix.Object;

namespace telraLor
{
    public partial class G7_SCView : UserControl
    {
        /// <summary>
        /// Keeps the layout exactly as the designer resources define it.
        /// </summary>
        public G7_SCView() {
            init();
        }

        public G7_SCView(ViewType viewType) {
            init();

            // View types other than Dashboard and Report keep the designer layout.
            switch (viewType) {
                case ViewType.Dashboard: {
                    titleLabel.Hide();

                    // Delta boxes keep their width and shrink to 70% height, while the a*b* box
                    // shrinks in both dimensions; a height of 300 becomes 210.
                    double scaleFactor = 0.7;

                    deltaDBox.Size = new Size(deltaDBox.Width, (int)(scaleFactor * deltaDBox.Height));
                    deltaLBox.Size = new Size(deltaLBox.Width, (int)(scaleFactor * deltaLBox.Height));
                    abBox.Size = new Size((int)(scaleFactor * abBox.Width), (int)(scaleFactor * abBox.Height));

                    // Boxes run left to right, and each starts at the previous box's Right plus
                    // that box's horizontal margin.
                    deltaDBox.Location = new Point(0, 0);
                    deltaLBox.Location = new Point(deltaDBox.Right + deltaDBox.Margin.Horizontal, 0);
                    abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, 0);

                    // Every box starts at y 0, so the a*b* box's right edge and height define the
                    // control size.
                    this.Size = new Size(abBox.Right, abBox.Height);

                    break;
                }

                case ViewType.Report: {
                    titleLabel.Hide();

                    // Report moves both delta graphs to y 18 inside their boxes and keeps all
                    // sizes.
                    deltaDGraph.Location = new Point(deltaDGraph.Left, 18);
                    deltaLGraph.Location = new Point(deltaLGraph.Left, 18);

                    deltaDBox.Location = new Point(0, 0);
                    deltaLBox.Location = new Point(deltaDBox.Right + deltaDBox.Margin.Horizontal, 0);
                    abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, 0);

                    this.Size = new Size(abBox.Right, abBox.Bottom);
                    break;
                }
            }
        }

        void init()
        {
            // Must run first, because every line below sets properties on the controls it creates.
            InitializeComponent();

            abBox.BackColor = this.BackColor;

            abGraph.BackColor = this.BackColor;
            // Plot areas contrast with the control: on a white control they become light gray
            // (240,240,240), otherwise white.
            abGraph.GraphBackgroundColor = (BackColor == Color.White) ? Color.FromArgb(240, 240, 240) : Color.White;
            abGraph.EllipseColor = Color.PaleGreen;
            abGraph.ShowPassFail = false;
            abGraph.Margins = new Padding(39, 20, 24, 24);

            // The delta graphs copy colours from abBox and abGraph, so those two must be set
            // first.
            deltaDBox.BackColor = abBox.BackColor;
            deltaDGraph.BackColor = abGraph.BackColor;
            deltaDGraph.GraphBackColor = abGraph.GraphBackgroundColor;
            deltaDGraph.Margins = new Padding(36, 20, 10, 24);
            deltaDGraph.DecimalPlaces = 2;

            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;
            deltaLGraph.Margins = new Padding(36, 20, 10, 24);
            deltaLGraph.DecimalPlaces = 2;

            // The handler re-applies only the colours; margins and decimal places stay as set
            // here.
            this.BackColorChanged += new EventHandler(G7_SCView_BackColorChanged);
        }

        void scaleGraphsToFit() {
            // Horizontal scale.
            int basisWidth = deltaDBox.Width + deltaLBox.Width + abBox.Width;
            // The spare width is whatever lies right of the a*b* box and its margin. Example: box
            // widths 150+150+300=600, Width 800, abBox.Right 620 and Margin.Right 3 give a spare
            // of 177 and a factor of 777/600 ≈ 1.30. A negative spare gives a factor below 1.
            int extraRoomWidth = this.Width - (abBox.Right + abBox.Margin.Right);
            double scaleFactorH = ((double)(basisWidth + extraRoomWidth)) / basisWidth;

            // Vertical scale.
            int basisHeight = abBox.Height;
            // Height is judged from the a*b* box alone, using the spare room below it.
            int extraRoomHeight = this.Height - (abBox.Bottom + abBox.Margin.Bottom);
            double scaleFactorV = ((double)(basisHeight + extraRoomHeight)) / basisHeight;

            // Choose the smaller scale so images fit on both dimensions.
            double scaleFactor = Math.Min(scaleFactorH, scaleFactorV);

            // deltaDBox keeps its Left. Each later box's Left is recomputed after the box before
            // it resizes, so the spacing holds. Scaling starts from the current sizes, so once
            // spare room is used up, repeated calls give a factor near 1.
            deltaDBox.Width = (int)(scaleFactor * deltaDBox.Width);
            deltaDBox.Height = (int)(scaleFactor * deltaDBox.Height);
            deltaLBox.Left = deltaDBox.Right + deltaDBox.Margin.Horizontal;
            deltaLBox.Width = (int)(scaleFactor * deltaLBox.Width);
            deltaLBox.Height = (int)(scaleFactor * deltaLBox.Height);
            abBox.Left = deltaLBox.Right + deltaLBox.Margin.Horizontal;
            abBox.Width = (int)(scaleFactor * abBox.Width);
            abBox.Height = (int)(scaleFactor * abBox.Height);

            // Lets the user scroll to any box that ends up past the visible area.
            this.AutoScroll = true;
        }

        void G7_SCView_BackColorChanged(object sender, EventArgs e) {
            // Mirrors the colour part of init, in the same order, because the delta graphs copy
            // from the a*b* controls.
            abBox.BackColor = this.BackColor;

            abGraph.BackColor = this.BackColor;
            abGraph.GraphBackgroundColor = (BackColor == Color.White) ? Color.FromArgb(240, 240, 240) : Color.White;

            deltaDBox.BackColor = abBox.BackColor;
            deltaDGraph.BackColor = abGraph.BackColor;
            deltaDGraph.GraphBackColor = abGraph.GraphBackgroundColor;

            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;
        }

    /// <summary>
        /// Erases previous graphing data.
        /// </summary>
        public void ClearData() {
            // abNoDataLabel keeps its current visibility.
            deltaDGraph.UnloadData();
            deltaLGraph.UnloadData();
            abGraph.UnloadData();
        }

        /// <summary>
        /// Builds the deltaD and deltaL graphs for Solid K and 75% Gray against their standards and the Solid K a*b* graph, and loads that data into the images displayed.
        /// </summary>
        /// <param name="job">Active job.</param>
        /// <param name="scanIndex">Index of scan that we want data from.</param>
        public void LoadFromJob(Job job, int scanIndex) {
            // A null job or an out-of-range scan index returns early and leaves the graphs showing
            // their previous data.
            if (job == null) return;
            if (scanIndex < 0 || scanIndex >= job.Scans.Length) return;

            // The layout is rescaled to the control's current size on every load, before any graph
            // renders.
            scaleGraphsToFit();

            ColorObject avgSolidKColor  = job.FindAvgMeasuredColorByType(scanIndex, ColorCMYKPlusN.ColorType.K);
            ColorObject solidKStandard  = job.FindStandardByColorType(                  ColorCMYKPlusN.ColorType.K);

            ColorObject avgGray75Color  = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.CMY75, 75.0, false);
            ColorObject gray75Standard  = job.FindStandardByColorTypeAndDotPercent(             ColorCMYKPlusN.ColorType.CMY75, 75.0);

            ColorObject avgPaperColor   = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);

            // A missing colour gives a zeroed array of five (L at 0, a at 1, b at 2). The delta
            // checks below test the objects themselves, so missing data gives a delta of 0 and not
            // a difference against zeros.
            double[] avgLabch       = (avgSolidKColor != null)  ? avgSolidKColor.GetLabch()     : new double[5];
            double[] kStandardLabch = (solidKStandard != null)  ? solidKStandard.GetLabch()     : new double[5];
            double[] avgGrayLabch   = (avgGray75Color != null)  ? avgGray75Color.GetLabch()     : new double[5];
            double[] grayStandardLabch = (gray75Standard != null) ? gray75Standard.GetLabch()       : new double[5];

            double deltaL = ((solidKStandard != null) && (avgSolidKColor != null)) ? avgLabch[0] - kStandardLabch[0] : 0;
            double deltaLForGray = ((gray75Standard != null) && (avgGray75Color != null)) ? avgGrayLabch[0]  - grayStandardLabch[0] : 0;

            // The axis half-range is 25% above the larger magnitude so that the longer bar stops
            // short of the edge, and it is capped at 100. ΔL -2.0 and a gray ΔL of 1.2 give 2.5;
            // when both are 0, no bars are drawn.
            double maxDeltaL = Math.Max(Math.Abs(deltaL), Math.Abs(deltaLForGray)) * 1.25;
            maxDeltaL = Math.Min(maxDeltaL, 100);

            // The Solid K delta goes into the first (left, gray) slot and the 75% gray delta into
            // the second (right, black) slot.
            deltaLGraph.LoadCMYKData(deltaL, deltaLForGray, maxDeltaL);

            // Paper density at the job's filter, or 0 without a paper measurement, is subtracted
            // from each measured density; standard densities are used as they are. Example: K 1.62
            // minus paper 0.08 gives 1.54, and against a standard of 1.55 that is ΔD -0.01.
            double paperDensity = (avgPaperColor != null) ? avgPaperColor.GetDensity(job.DensityFilter) : 0;

            double avgSolidKDensity = (avgSolidKColor != null) ? Math.Round(avgSolidKColor.GetDensity(job.DensityFilter) - paperDensity, 2) : 0;
            double solidKStandardDensity = (solidKStandard != null) ? Math.Round(solidKStandard.GetDensity(job.DensityFilter), 2) : 0;
            double avgGray75Density = (avgGray75Color != null) ? Math.Round(avgGray75Color.GetDensity(job.DensityFilter) - paperDensity, 2) : 0;
            double gray75StandardDensity = (gray75Standard != null) ? Math.Round(gray75Standard.GetDensity(job.DensityFilter), 2) : 0;

            double deltaD8 = ((solidKStandard != null) && (avgSolidKColor != null)) ? avgSolidKDensity - solidKStandardDensity : 0;
            double deltaD = ((gray75Standard != null) && (avgGray75Color != null)) ? avgGray75Density - gray75StandardDensity : 0;
            // Uses the same 25% headroom, capped at 4.
            double maxDeltaD = Math.Max(Math.Abs(deltaD8), Math.Abs(deltaD)) * 1.25;
            maxDeltaD = Math.Min(maxDeltaD, 4);

            deltaDGraph.LoadCMYKData(deltaD8, deltaD, maxDeltaD);

            // We can't build the a*b* graph without both the Solid K measurement and its standard.
            if ((avgSolidKColor != null) && (solidKStandard != null)) {
                // Solid K's a* and b* offsets from its standard become the single point on the
                // a*b* graph.
                double aAxis = avgLabch[1] - kStandardLabch[1];
                double bAxis = avgLabch[2] - kStandardLabch[2];

                abGraph.LoadData(aAxis, bAxis);
                abGraph.Show();
                abNoDataLabel.Hide();
            } else {
                abGraph.Hide();
                abNoDataLabel.Show();
            }
        }

        /// <summary>
        /// The same graphs, built from the average of every production scan. A null job or no
        /// production scans leaves them unchanged, and this path does not rescale the layout.
        /// </summary>
        internal void LoadFromAvgProdScans(Job job) {
            if (job == null) return;

            int[] prodScanIndices = job.GetProductionScanIndexes();
            if (prodScanIndices.Length == 0) return;

            ColorObject solidKStandard  = job.FindStandardByColorType(          ColorCMYKPlusN.ColorType.K);
            ColorObject gray75Standard  = job.FindStandardByColorTypeAndDotPercent( ColorCMYKPlusN.ColorType.CMY75, 75.0);

            double[] kStandardLabch = (solidKStandard != null)  ? solidKStandard.GetLabch()     : new double[5];
            double[] grayStandardLabch = (gray75Standard != null) ? gray75Standard.GetLabch()   : new double[5];

            double avgSolidKLabchL = 0.0, avgSolidKLabchA = 0.0, avgSolidKLabchB = 0.0, avgSolidKLabchC = 0.0, avgSolidKLabchH = 0.0;
            double avgSolidKDensity = 0.0;

            double paperSum = 0.0;

            double avgGray75LabchL = 0.0, avgGray75LabchA = 0.0, avgGray75LabchB = 0.0, avgGray75LabchC = 0.0, avgGray75LabchH = 0.0;
            double avgGray75Density = 0.0;

            // Incremented for every production index, so after the length check it is never zero.
            int scansUsed = 0;

            double deltaL = 0.0;
            double deltaLForGray = 0.0;
            double avgSolidKDensity2 = 0.0;
            double solidKStandardDensity = 0.0;
            double avgGray75Density2 = 0.0;
            double gray75StandardDensity = 0.0;

            bool noSolidKData = false;
            bool noGray75Data = false;
            bool noPaperData = false;

            // A scan missing a colour adds zeros to the sums and sets that colour's flag. Any flag
            // that is set forces that series' delta to 0, so one missing scan drops the whole
            // average.
            foreach (int i in prodScanIndices) {
                ColorObject avgSolidKColor      = job.FindAvgMeasuredColorByType(i, ColorCMYKPlusN.ColorType.K);
                if (avgSolidKColor == null) { noSolidKData  = true; }

                ColorObject avgGray75Color      = job.FindAvgMeasuredColorByTypeAndDotPercent(i, ColorCMYKPlusN.ColorType.CMY75, 75.0, false);
                if (avgGray75Color == null) { noGray75Data = true; }

                ColorObject avgPaperColor       = job.FindMeasuredColorForSubstrate(i, job.DensityFilter);
                if (avgPaperColor == null) { noPaperData = true; }

                double paperDensity             = (avgPaperColor != null)       ? avgPaperColor.GetDensity(job.DensityFilter) : 0;
                paperSum                       += paperDensity;

                // Each scan's density is rounded to 2 places before that scan's paper density (0
                // when absent) is subtracted.
                double avgSolidKScanDensity     = (avgSolidKColor != null)      ? Math.Round(avgSolidKColor.GetDensity(job.DensityFilter), 2) - paperDensity : 0;
                avgSolidKDensity               += avgSolidKScanDensity;

                double avgGray75ScanDensity     = (avgGray75Color != null)      ? Math.Round(avgGray75Color.GetDensity(job.DensityFilter), 2) - paperDensity : 0;
                avgGray75Density               += avgGray75ScanDensity;

                double[] avgLabch               = (avgSolidKColor != null)      ? avgSolidKColor.GetLabch()   : new double[5];
                avgSolidKLabchL                 += avgLabch[0];
                avgSolidKLabchA                 += avgLabch[1];
                avgSolidKLabchB                 += avgLabch[2];
                avgSolidKLabchC                 += avgLabch[3];
                avgSolidKLabchH                 += avgLabch[4];

                double[] avgGrayLabch           = (avgGray75Color != null)      ? avgGray75Color.GetLabch()   : new double[5];
                avgGray75LabchL                 += avgGrayLabch[0];
                avgGray75LabchA                 += avgGrayLabch[1];
                avgGray75LabchB                 += avgGrayLabch[2];
                avgGray75LabchC                 += avgGrayLabch[3];
                avgGray75LabchH                 += avgGrayLabch[4];

                scansUsed++;
            }

            // Protect against div by zero.
            if (scansUsed != 0) {
                avgSolidKLabchL = avgSolidKLabchL / scansUsed;
                avgSolidKLabchA = avgSolidKLabchA / scansUsed;
                avgSolidKLabchB = avgSolidKLabchB / scansUsed;
                avgSolidKLabchC = avgSolidKLabchC / scansUsed;
                avgSolidKLabchH = avgSolidKLabchH / scansUsed;

                avgGray75LabchL = avgGray75LabchL / scansUsed;
                avgGray75LabchA = avgGray75LabchA / scansUsed;
                avgGray75LabchB = avgGray75LabchB / scansUsed;
                avgGray75LabchC = avgGray75LabchC / scansUsed;
                avgGray75LabchH = avgGray75LabchH / scansUsed;

                avgSolidKDensity = avgSolidKDensity / scansUsed;
                avgGray75Density = avgGray75Density / scansUsed;
                paperSum = paperSum / scansUsed;
            }

            // The averaged L values are compared with the standards as in LoadFromJob; a delta is
            // kept only when the standard exists and every scan had the measurement.
            deltaL = ((solidKStandard != null) && (!noSolidKData)) ? avgSolidKLabchL - kStandardLabch[0] : 0;
            deltaLForGray = ((gray75Standard != null) && (!noGray75Data)) ? avgGray75LabchL - grayStandardLabch[0]  : 0;

            double maxDeltaL = Math.Max(Math.Abs(deltaL), Math.Abs(deltaLForGray)) * 1.25;
            maxDeltaL = Math.Min(maxDeltaL, 100);

            deltaLGraph.LoadCMYKData(deltaL, deltaLForGray, maxDeltaL);

            double avgPaperDensity = noPaperData ? 0 : paperSum;
            avgPaperDensity = Math.Round(avgPaperDensity, 2);

            avgSolidKDensity2 = noSolidKData ? 0 : avgSolidKDensity;
            solidKStandardDensity = (solidKStandard != null) ? Math.Round(solidKStandard.GetDensity(job.DensityFilter), 2) : 0;
            avgGray75Density2 = noGray75Data ? 0 : avgGray75Density;
            gray75StandardDensity = (gray75Standard != null) ? Math.Round(gray75Standard.GetDensity(job.DensityFilter), 2) : 0;

            // Density deltas follow the same all-scans-present rule and use the same 25% headroom,
            // capped at 4.
            double deltaD8 = ((solidKStandard != null) && (!noSolidKData)) ? avgSolidKDensity2 - solidKStandardDensity : 0;
            double deltaD = ((gray75Standard != null) && (!noGray75Data)) ? avgGray75Density2 - gray75StandardDensity : 0;
            double maxDeltaD = Math.Max(Math.Abs(deltaD8), Math.Abs(deltaD)) * 1.25;
            maxDeltaD = Math.Min(maxDeltaD, 4);

            deltaDGraph.LoadCMYKData(deltaD8, deltaD, maxDeltaD);

            // We can't build the a*b* graph without both the Solid K measurements and its standard.
            if (!noSolidKData && (solidKStandard != null)) {
                // Averaged Solid K a* and b* minus the standard's, at indices 1 and 2.
                double aAxis = avgSolidKLabchA - kStandardLabch[1];
                double bAxis = avgSolidKLabchB - kStandardLabch[2];

                abGraph.LoadData(aAxis, bAxis);
                abGraph.Show();
                abNoDataLabel.Hide();
            } else {
                abGraph.Hide();
                abNoDataLabel.Show();
            }
        }
    }
}
