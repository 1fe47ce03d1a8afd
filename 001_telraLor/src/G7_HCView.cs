/*
 * Compares a job's measured K solid and 25% C tint against the job's standards and shows the
 * differences in three boxed graphs: a density-delta bar graph, a lightness-delta bar graph and an
 * a/b ellipse graph. Both constructors run init, which builds the designer layout and then sets
 * colors and margins; the ViewType constructor then rearranges the boxes for a dashboard or
 * report. LoadFromJob reads one scan, and LoadFromAvgProdScans averages every production scan;
 * both fill the three graphs the same way. A missing standard or measurement turns its delta into
 * zero, and a missing K pair swaps the ellipse graph for a no-data label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace telraLor
{
    public class G7_HCView : UserControl
    {

        Label titleLabel;
        /// <summary>
        /// Shows density deltas, loaded after the paper density is subtracted from the measured
        /// values.
        /// </summary>
        DeltaCMYKGraph deltaDGraph;
        /// <summary>
        /// Shows lightness deltas, taken from element 0 of each Labch array.
        /// </summary>
        DeltaCMYKGraph deltaLGraph;
        /// <summary>
        /// Plots the a/b delta from Labch elements 1 and 2 of the K color; hidden when that pair is
        /// missing.
        /// </summary>
        EllipseGraph abGraph;
        /// <summary>
        /// Shown in abBox in place of abGraph when no K standard or measurement is available.
        /// </summary>
        protected Label abNoDataLabel;
        GroupBox deltaDBox;
        GroupBox deltaLBox;
        GroupBox abBox;

        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public G7_HCView()
        {
            init();
        }

        /// <summary>
        /// Any ViewType other than Dashboard or Report keeps the designer layout, because the
        /// switch has no default branch.
        /// </summary>
        public G7_HCView(ViewType viewType)
        {
            init();

            switch(viewType)
            {
              case ViewType.Dashboard:
                titleLabel.Hide();

                // Dashboard shrinks every box's height to 70%, and also abBox's width; a
                // 200-pixel-high box becomes (int)140.
                double scaleFactor = 0.7;

                deltaDBox.Size = new Size(deltaDBox.Width, (int)(scaleFactor * deltaDBox.Height));
                deltaLBox.Size = new Size(deltaLBox.Width, (int)(scaleFactor * deltaLBox.Height));
                abBox.Size = new Size((int)(scaleFactor * abBox.Width), (int)(scaleFactor * abBox.Height));

                // Lays the boxes out left to right in one row, each one a horizontal margin past
                // the previous box's right edge, then sizes the control to enclose the last box
                // plus its margin.
                deltaDBox.Location = new Point(deltaDBox.Margin.Horizontal, deltaDBox.Margin.Vertical);
                deltaLBox.Location = new Point(deltaDBox.Right + deltaDBox.Margin.Horizontal, deltaDBox.Top);
                abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, deltaDBox.Top);
                this.Size = new Size(abBox.Right + abBox.Margin.Horizontal, abBox.Bottom + abBox.Margin.Vertical);

                break;

              case ViewType.Report:
                titleLabel.Hide();
                // Report mode moves both bar graphs to y=18 inside their boxes, places the first
                // box at the origin and sizes the control flush to abBox's right and bottom edges,
                // with no margin.
                deltaDGraph.Location = new Point(deltaDGraph.Left, 18);
                deltaLGraph.Location = new Point(deltaLGraph.Left, 18);

                deltaDBox.Location = new Point(0, 0);
                deltaLBox.Location = new Point(deltaDBox.Right + deltaDBox.Margin.Horizontal, deltaDBox.Top);
                abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, deltaDBox.Top);

                this.Size = new Size(abBox.Right, abBox.Bottom);

                break;                
            }
        }

        private void init()
        {
            // Must run first: every control field is null until InitializeComponent creates it.
            InitializeComponent();

            abBox.BackColor = this.BackColor;
            abGraph.BackColor = this.BackColor;
            // The plot area is light gray on a white control and white otherwise, so it always
            // stands out from its surroundings.
            abGraph.GraphBackgroundColor = this.BackColor == Color.White ? Color.FromArgb(240, 240, 240) : Color.White;

            abGraph.EllipseColor = Color.PaleGreen;
            abGraph.ShowPassFail = false;

            // These margins replace the ones set in InitializeComponent.
            abGraph.Margins = new Padding(39, 20, 24, 24);

            // The two bar graphs copy their colors from abBox and abGraph, so those two must be
            // set first.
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

            // Later BackColor changes reapply the same color rules through the handler below.
            this.BackColorChanged += new EventHandler(G7_HCView_BackColorChanged);
        }

        /// <summary>
        /// Grows or shrinks all three boxes by one common factor so the row fills the spare space
        /// to the right of abBox and below it. For example, boxes 300 wide in total with 60 spare
        /// pixels give 360/300 = 1.2; a 200-high abBox with 20 spare pixels gives 1.1; the smaller
        /// factor, 1.1, is used. When there is no spare space the factor is 1. Negative spare space
        /// shrinks the boxes.
        /// </summary>
        private void scaleGraphsToFit()
        {
            int oldGraphTotalWidth = deltaDBox.Width + deltaLBox.Width + abBox.Width;
            int newGraphTotalWidth = this.Width - (abBox.Right + abBox.Margin.Right);
            
            double widthScaleFactor = (double)(oldGraphTotalWidth + newGraphTotalWidth) / (double)oldGraphTotalWidth;

            int oldGraphHeight = abBox.Height;
            int newGraphHeight = this.Height - (abBox.Bottom + abBox.Margin.Bottom);

            double heightScaleFactor = (double)(oldGraphHeight + newGraphHeight) / (double)oldGraphHeight;

            double minScaleFactor = Math.Min(widthScaleFactor, heightScaleFactor);

            deltaDBox.Width = (int)(minScaleFactor * deltaDBox.Width);
            deltaDBox.Height = (int)(minScaleFactor * deltaDBox.Height);

            // Each box is moved to just past its left neighbour's new right edge before it is
            // resized, which keeps the row gap-free.
            deltaLBox.Left = deltaDBox.Right + deltaDBox.Margin.Horizontal;
            deltaLBox.Width = (int)(minScaleFactor * deltaLBox.Width);
            deltaLBox.Height = (int)(minScaleFactor * deltaLBox.Height);

            abBox.Left = deltaLBox.Right + deltaLBox.Margin.Horizontal;
            abBox.Width = (int)(minScaleFactor * abBox.Width);
            abBox.Height = (int)(minScaleFactor * abBox.Height);

            // AutoScroll lets the user scroll to any part that still does not fit.
            this.AutoScroll = true;
        }

        /// <summary>
        /// Repeats the color rules from init, so the graphs follow the control's new background.
        /// </summary>
        private void G7_HCView_BackColorChanged(object sender, EventArgs e)
        {
            abBox.BackColor = this.BackColor;
            abGraph.BackColor = this.BackColor;
            abGraph.GraphBackgroundColor = this.BackColor == Color.White ? Color.FromArgb(240, 240, 240) : Color.White;

            deltaDBox.BackColor = abBox.BackColor;
            deltaDGraph.BackColor = abGraph.BackColor;
            deltaDGraph.GraphBackColor = abGraph.GraphBackgroundColor;

            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;
        }

        public void ClearData()
        {
            deltaDGraph.UnloadData();
            deltaLGraph.UnloadData();
            abGraph.UnloadData();           
        }

        /// <summary>
        /// A null job or an out-of-range scan index returns before anything is touched, leaving
        /// whatever the graphs showed before.
        /// </summary>
        public void LoadFromJob(Zalterix.Object.Job job, int scanIndex)
        {
            if (job == null)
                return;

            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                return;

            scaleGraphsToFit();

            Zalterix.Object.ColorObject jobCO = job.FindAvgMeasuredColorByType(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.K);
            Zalterix.Object.ColorObject stdCO = job.FindStandardByColorType(Zalterix.Object.ColorCMYKPlusN.ColorType.K);
            Zalterix.Object.ColorObject jobCO25 = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.C, 25, false, null);
            Zalterix.Object.ColorObject stdCO25 = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 25);
            Zalterix.Object.ColorObject paper = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, null);

            // A missing color object becomes five zeros, so the indexing below cannot fail; its
            // deltas are set to zero separately.
            double[] jobLabch = jobCO == null ? new double[5] : jobCO.GetLabch();
            double[] stdLabch = stdCO == null ? new double[5] : stdCO.GetLabch();
            double[] jobLabch25 = jobCO25 == null ? new double[5] : jobCO25.GetLabch();
            double[] stdLabch25 = stdCO25 == null ? new double[5] : stdCO25.GetLabch();

            double LDelta = (stdCO == null || jobCO == null) ? 0 : (jobLabch[0] - stdLabch[0]);

            double LDelta25 = (stdCO25 == null || jobCO25 == null) ? 0 : (jobLabch25[0] - stdLabch25[0]);

            // Bar range is 1.25 times the larger absolute delta, capped at 100. For example,
            // LDelta -2 and LDelta25 1.2 give 2 * 1.25 = 2.5.
            double range = Math.Max(Math.Abs(LDelta), Math.Abs(LDelta25)) * 1.25;
            range = Math.Min(range, 100);

            deltaLGraph.LoadCMYKData(LDelta, LDelta25, range);


            // The paper density is subtracted from the measured densities but not from the
            // standards; with no paper measurement it is 0.
            double paperDens = (paper == null) ? 0 : paper.GetDensity(job.DensityFilter);

            double jobDensity = (jobCO == null) ? 0 : Math.Round(jobCO.GetDensity(job.DensityFilter) - paperDens, 2);

            double stdDensity = (stdCO == null) ? 0 : Math.Round(stdCO.GetDensity(job.DensityFilter), 2);
            double jobDensity25 = (jobCO25 == null) ? 0 : Math.Round(jobCO25.GetDensity(job.DensityFilter) - paperDens, 2);
            double stdDensity25 = (stdCO25 == null) ? 0 : Math.Round(stdCO25.GetDensity(job.DensityFilter), 2);

            double deltaDensity = (stdCO == null || jobCO == null) ? 0 : (jobDensity - stdDensity);
            double deltaDensity25 = (stdCO25 == null || jobCO25 == null) ? 0 : (jobDensity25 - stdDensity25);

            // Same headroom rule as the lightness range, but capped at 4. For example, deltas 0.12
            // and -0.2 give 0.25.
            double scale = Math.Max(Math.Abs(deltaDensity), Math.Abs(deltaDensity25)) * 1.25;
            scale = Math.Min(scale, 4);

            deltaDGraph.LoadCMYKData(deltaDensity, deltaDensity25, scale);

            if (stdCO != null && jobCO != null)
            {
                double aDelta = jobLabch[1] - stdLabch[1];
                double bDelta = jobLabch[2] - stdLabch[2];

                abGraph.LoadData(aDelta, bDelta);
                abGraph.Show();
                abNoDataLabel.Hide();
            }
            else
            {
                abGraph.Hide();
                abNoDataLabel.Show();
            }

        }

        /// <summary>
        /// Averages the K and 25% C measurements over every production scan and compares the
        /// averages with the standards, in the same way as LoadFromJob. It returns without changes
        /// when the job is null or has no production scans.
        /// </summary>
        internal void LoadFromAvgProdScans(Zalterix.Object.Job job)
        {
            if (job == null)
                return;


            int[] prodScans = job.GetProductionScanIndexes();

            if (prodScans.Length == 0)
                return;

            Zalterix.Object.ColorObject stdCO = job.FindStandardByColorType(Zalterix.Object.ColorCMYKPlusN.ColorType.K);
            Zalterix.Object.ColorObject stdCO25 = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 25);

            double[] stdLabch = stdCO == null ? new double[5] : stdCO.GetLabch();
            double[] stdLabch25 = stdCO25 == null ? new double[5] : stdCO25.GetLabch();

            double sumKL = 0;
            double sumKA = 0;
            double sumKB = 0;
            double sumKC = 0;
            double sumKH = 0;

            double sumCL = 0;
            double sumCA = 0;
            double sumCB = 0;
            double sumCC = 0;
            double sumCH = 0;

            double jobDensity = 0;
            double paperDensity = 0;
            double jobDensity25 = 0;

            int count = 0;
            double avgKL = 0, avgKA = 0, avgKB = 0, avgKC = 0, avgKH = 0, avgCL = 0, avgCA = 0, avgCB = 0, avgCC = 0, avgCH = 0;
            double avgJobDens = 0, avgJobDens25 = 0, avgPaperDens = 0;

            // Despite their names, hasAvgProdScans and hasAvgProdScans25 become true when any scan
            // lacks that measurement; either flag then forces its deltas to zero.
            bool hasAvgProdScans = false, hasAvgProdScans25 = false, hasPaperData = false;
       
            double deltaKL, deltaLCMY;

            foreach (int scanIndex in prodScans)
            {
                Zalterix.Object.ColorObject kbObj = job.FindAvgMeasuredColorByType(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.K);
                if (kbObj == null)
                    hasAvgProdScans = true;

                Zalterix.Object.ColorObject cObj25 = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.C, 25, false, null);
                if (cObj25 == null)
                    hasAvgProdScans25 = true;

                Zalterix.Object.ColorObject paperObj = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter, null);
                if (paperObj == null)
                    hasPaperData = true;

                // A scan with no paper measurement subtracts 0.
                double paperDens = (paperObj == null) ? 0 : paperObj.GetDensity(job.DensityFilter);

                paperDensity = paperDensity + paperDens;

                // Each scan's density is rounded to 2 places before its paper density is
                // subtracted; missing objects add 0.
                jobDensity += (kbObj == null) ? 0 : Math.Round(kbObj.GetDensity(job.DensityFilter), 2) - paperDens;

                jobDensity25 += (cObj25 == null) ? 0 : Math.Round(cObj25.GetDensity(job.DensityFilter), 2) - paperDens;

                // Missing objects add zeros to the sums, but count is still incremented, so each
                // scan weighs equally in every average.
                double[] kbObjLabch = kbObj == null ? new double[5] : kbObj.GetLabch();
                sumKL += kbObjLabch[0];
                sumKA += kbObjLabch[1];
                sumKB += kbObjLabch[2];
                sumKC += kbObjLabch[3];
                sumKH += kbObjLabch[4];

                double[] cObj25Labch = cObj25 == null ? new double[5] : cObj25.GetLabch();
                sumCL += cObj25Labch[0];
                sumCA += cObj25Labch[1];
                sumCB += cObj25Labch[2];
                sumCC += cObj25Labch[3];
                sumCH += cObj25Labch[4];

                count++;
            }

            // count equals prodScans.Length here, which is at least 1 after the early return.
            if (count != 0)
            {
                avgKL = sumKL / count;
                avgKA = sumKA / count;
                avgKB = sumKB / count;
                avgKC = sumKC / count;
                avgKH = sumKH / count;

                avgCL = sumCL / count;
                avgCA = sumCA / count;
                avgCB = sumCB / count;
                avgCC = sumCC / count;
                avgCH = sumCH / count;

                avgPaperDens = paperDensity / count;
                avgJobDens = jobDensity / count;
                avgJobDens25 = jobDensity25 / count;
            }

             // Lightness deltas compare the averaged Labch element 0 with each standard's element
             // 0.
             deltaKL = (stdCO == null || hasAvgProdScans) ? 0 : (avgKL - stdLabch[0]);

             deltaLCMY = (stdCO25 == null || hasAvgProdScans25) ? 0 : (avgCL - stdLabch25[0]);

            double range = Math.Max(Math.Abs(deltaKL), Math.Abs(deltaLCMY)) * 1.25;
            range = Math.Min(range, 100);

            deltaLGraph.LoadCMYKData(deltaKL, deltaLCMY, range);

            double stdKD = (stdCO == null) ? 0 : Math.Round(stdCO.GetDensity(job.DensityFilter), 2);

            double stdCMYD = (stdCO25 == null) ? 0 : Math.Round(stdCO25.GetDensity(job.DensityFilter), 2);

            // Density deltas compare the averaged paper-corrected densities with the standards
            // rounded to 2 places.
            double deltaKD = (stdCO == null || hasAvgProdScans) ? 0 : (avgJobDens - stdKD);

            double deltaCMY = (stdCO25 == null || hasAvgProdScans25) ? 0 : (avgJobDens25 - stdCMYD);

            double scale = Math.Max(Math.Abs(deltaKD), Math.Abs(deltaCMY)) * 1.25;
            scale = Math.Min(scale, 4);

            deltaDGraph.LoadCMYKData(deltaKD, deltaCMY, scale);

            // The ellipse graph gets data only when every production scan had a K measurement and
            // a K standard exists.
            if (!hasAvgProdScans && stdCO != null)
            {
                double aDelta = avgKA - stdLabch[1];
                double bDelta = avgKB - stdLabch[2];

                abGraph.LoadData(aDelta, bDelta);
                abGraph.Show();
                abNoDataLabel.Hide();
            }
            else
            {
                abGraph.Hide();
                abNoDataLabel.Show();
            }

        }

        /// <summary>
        /// Disposes the designer component container when it exists, then the base control.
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
        /// Layout is suspended while the resources and child controls are applied, then resumed
        /// once at the end. abGraph's designer colors and margins are overridden in init.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G7_HCView));
            this.titleLabel = new Label();
            this.abNoDataLabel = new Label();
            this.deltaDBox = new GroupBox();
            this.deltaDGraph = new DeltaCMYKGraph();
            this.deltaLBox = new GroupBox();
            this.deltaLGraph = new DeltaCMYKGraph();
            this.abBox = new GroupBox();
            this.abGraph = new EllipseGraph();
            this.deltaDBox.SuspendLayout();
            this.deltaLBox.SuspendLayout();
            this.abBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = Color.FromArgb(28, 28, 28);
            this.titleLabel.Name = "titleLabel";
            // 
            // abNoDataLabel
            // 
            resources.ApplyResources(this.abNoDataLabel, "abNoDataLabel");
            this.abNoDataLabel.BackColor = Color.Transparent;
            this.abNoDataLabel.ForeColor = Color.Silver;
            this.abNoDataLabel.Name = "abNoDataLabel";
            // 
            // deltaDBox
            // 
            this.deltaDBox.Controls.Add(this.deltaDGraph);
            resources.ApplyResources(this.deltaDBox, "deltaDBox");
            this.deltaDBox.Name = "deltaDBox";
            this.deltaDBox.TabStop = false;
            // 
            // deltaDGraph
            // 
            resources.ApplyResources(this.deltaDGraph, "deltaDGraph");
            this.deltaDGraph.BackColor = Color.FromArgb(250, 250, 250);
            this.deltaDGraph.ForeColor = Color.FromArgb(28, 28, 28);
            this.deltaDGraph.Name = "deltaDGraph";
            // 
            // deltaLBox
            // 
            this.deltaLBox.Controls.Add(this.deltaLGraph);
            resources.ApplyResources(this.deltaLBox, "deltaLBox");
            this.deltaLBox.Name = "deltaLBox";
            this.deltaLBox.TabStop = false;
            // 
            // deltaLGraph
            // 
            resources.ApplyResources(this.deltaLGraph, "deltaLGraph");
            this.deltaLGraph.BackColor = Color.FromArgb(250, 250, 250);
            this.deltaLGraph.ForeColor = Color.FromArgb(28, 28, 28);
            this.deltaLGraph.Name = "deltaLGraph";
            // 
            // abBox
            // 
            this.abBox.Controls.Add(this.abNoDataLabel);
            this.abBox.Controls.Add(this.abGraph);
            resources.ApplyResources(this.abBox, "abBox");
            this.abBox.Name = "abBox";
            this.abBox.TabStop = false;
            // 
            // abGraph
            // 
            resources.ApplyResources(this.abGraph, "abGraph");
            this.abGraph.BackColor = Color.FromArgb(250, 250, 250);
            this.abGraph.DrawDottedLine = false;
            this.abGraph.EllipseColor = Color.FromArgb(250, 250, 250);
            this.abGraph.ForeColor = Color.FromArgb(28, 28, 28);
            this.abGraph.GraphBackgroundColor = Color.FromArgb(250, 250, 250);
            this.abGraph.IsReportView = false;
            this.abGraph.Margins = new Padding(30, 24, 24, 30);
            this.abGraph.Name = "abGraph";
            this.abGraph.SelectedColorObject = null;
            this.abGraph.ShowPassFail = false;
            this.abGraph.Title = "";
            this.abGraph.TitleFont = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // 
            // G7_HCView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.abBox);
            this.Controls.Add(this.deltaLBox);
            this.Controls.Add(this.deltaDBox);
            this.Controls.Add(this.titleLabel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.Name = "G7_HCView";
            this.deltaDBox.ResumeLayout(false);
            this.deltaLBox.ResumeLayout(false);
            this.abBox.ResumeLayout(false);
            this.abBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
