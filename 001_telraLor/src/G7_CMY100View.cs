/*
 * Shows how a CMY gray's lightness and a/b values differ from the job's CMY standard, with a
 * delta-lightness graph and an a/b ellipse graph in two group boxes. Every constructor calls init,
 * which builds the designer controls, matches the graph colors to this control's back color and
 * keeps them matched through BackColorChanged. The ViewType constructor then hides the title and
 * moves the boxes for a dashboard or report layout. LoadFromJob compares one scan with the
 * standard, and LoadFromAvgProdScans compares the average of all production scans.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Zalterix.Object;
using Zalterix.ColorLibrary;

namespace telraLor
{
    /// <summary>
    /// Provides a panel for summarizing the key deliverables of a G7 analysis of CMY100; namely: delta-lightnesses and ellipse graphs of a primary neutral.
    /// </summary>
    public class G7_CMY100View : UserControl
    {
        /// <summary>
        /// Keeps the layout from the designer resources, with the title shown.
        /// </summary>
        public G7_CMY100View()
        {
            init();
        }

        /// <summary>
        /// Only the Dashboard and Report values change the layout; any other value leaves the
        /// designer layout.
        /// </summary>
        public G7_CMY100View(ViewType viewType)
        {
            init();
            switch (viewType)
            {
                case ViewType.Dashboard:
                    // Hide the title
                    titleLabel.Hide();

                    // Calculate new box sizes
                    double factor = 0.7;
                    // The delta-L box keeps its width and only its height shrinks, while the ab
                    // box shrinks both ways; a box 200 pixels tall becomes 140.
                    deltaLBox.Size = new Size(deltaLBox.Width, (int)(factor * deltaLBox.Height));
                    abBox.Size = new Size((int)(factor * abBox.Width), (int)(factor * abBox.Height));

                    // Relocate the boxes and resize this view
                    deltaLBox.Location = new Point(deltaLBox.Left, 0);
                    // The gap between the boxes is the delta-L box's left plus right margin.
                    abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, 0);
                    this.Size = new Size(abBox.Right, abBox.Height);
                    break;
                case ViewType.Report:
                    // Hide the title
                    titleLabel.Hide();

                    // Relocate the boxes and resize this view (excludes the ab graph title size, thus the need to do this in LoadFromJob for the Report View)
                    deltaLBox.Location = new Point(0, 0);
                    // The report layout keeps the designer box sizes and only moves the boxes to
                    // the top-left corner.
                    abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, 0);
                    this.Size = new Size(abBox.Right, abBox.Bottom);
                    break;
            }
        }

        private void init()
        {
            InitializeComponent();

            // Set the back colors
            abBox.BackColor = this.BackColor;
            abGraph.BackColor = this.BackColor;
            // A white control gets a light-gray plot area so the plot stays visible, and any other
            // back color gets a white plot area.
            abGraph.GraphBackgroundColor = (this.BackColor == Color.White) ? Color.FromArgb(240, 240, 240) : Color.White;
            abGraph.EllipseColor = Color.PaleGreen;
            abGraph.ShowPassFail = false;
            // These margins replace the ones set in InitializeComponent.
            abGraph.Margins = new Padding(39, 20, 24, 24);
            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;
            deltaLGraph.Margins = new Padding(36, 20, 10, 24);
            deltaLGraph.DecimalPlaces = 2; // 2 decimal places to display the difference in CMY Y-values

            // The handler repeats the color assignments above, but not the ellipse color or the
            // margins.
            this.BackColorChanged += new EventHandler(G7_CMY100View_BackColorChanged);
        }

        /// <summary>
        /// Grows or shrinks both boxes by one factor so they fill the view. With boxes 200 and 300
        /// wide, a view 650 wide and an ab box ending at 520 with a right margin of 3, the width
        /// factor is (500+127)/500 = 1.254. The smaller of the width and height factors wins, so
        /// neither direction overflows.
        /// </summary>
        private void scaleGraphsToFit()
        {
            // Calculate the deltaL/ab factor
            int iWidth = deltaLBox.Width + abBox.Width;
            int jWidth = this.Width - (abBox.Right + abBox.Margin.Right);
            double cFactor = (double)(iWidth + jWidth) / iWidth;

            // Calculate the View-height/ab-height factor
            int iHeight = abBox.Height;
            int jHeight = this.Height - (abBox.Bottom + abBox.Margin.Bottom);
            double rFactor = (double)(iHeight + jHeight) / iHeight;

            // Adjust the heights and widths
            double factor = Math.Min(cFactor, rFactor);
            deltaLBox.Width = (int)(factor * deltaLBox.Width);
            deltaLBox.Height = (int)(factor * deltaLBox.Height);
            // The ab box moves after the delta-L box is resized so that the two don't overlap.
            abBox.Left = deltaLBox.Right + deltaLBox.Margin.Horizontal;
            abBox.Width = (int)(factor * abBox.Width);
            abBox.Height = (int)(factor * abBox.Height);

            // Scrolling lets the user reach any part that rounding or the fixed gap pushes past
            // the edges.
            this.AutoScroll = true;
        }

        #region Callbacks

        /// <summary>
        /// Keeps the graph colors matched when the back color is set after construction.
        /// </summary>
        private void G7_CMY100View_BackColorChanged(object sender, EventArgs e)
        {
            abBox.BackColor = this.BackColor;
            abGraph.BackColor = this.BackColor;
            abGraph.GraphBackgroundColor = (this.BackColor == Color.White) ? Color.FromArgb(240, 240, 240) : Color.White;
            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;
        }
        #endregion

        /// <summary>
        /// Clears any data loaded
        /// </summary>
        public void ClearData()
        {
            return;
        }

        /// <summary>
        /// Loads the data from a particular scan in a job.
        /// </summary>
        /// <param name="job">The job from which the data will be loaded.</param>
        /// <param name="scanIndex">The index of the scan from which the data will be loaded.</param>
        public void LoadFromJob(Job job, int scanIndex)
        {
            ClearData();
            if (job == null) return;
            // For a null job or an out-of-range index, the graphs keep whatever they last showed.
            if (scanIndex < 0 || scanIndex >= job.Scans.Length) return;

            // 0. Scale the G7 panel graphs to fit this view
            scaleGraphsToFit();

            // 1. Obtain the data
            ColorObject pStandard = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
            ColorObject pColor = job.FindMeasuredColorForStandard(pStandard, scanIndex);
            // A missing standard or measurement is replaced by five zeros; index 0 feeds the
            // delta-L, and indexes 1 and 2 feed the a/b deltas.
            double[] standardLabch = (pStandard == null) ? new double[] { 0, 0, 0, 0, 0 } : pStandard.GetLabch();
            double[] measuredLabch = (pColor == null) ? new double[] { 0, 0, 0, 0, 0 } : pColor.GetLabch();
            // Only the size of the lightness difference is kept: measured 52.3 against a standard
            // of 50.0 gives 2.3, and so does 47.7.
            double deltaL = (pStandard == null || pColor == null) ? 0 : Math.Abs(measuredLabch[0] - standardLabch[0]);

            // 2. Load the graphs
            double factor = Math.Abs(deltaL) * 1.25;
            // The second argument is 1.25 times delta-L, capped at 100: a delta-L of 2.3 gives
            // 2.875, while 90 gives 112.5, cut to 100.
            factor = Math.Min(factor, 100);
            deltaLGraph.LoadCMYData(deltaL, factor);
            // Unlike delta-L, the a and b differences keep their sign.
            if (pColor != null && pStandard != null)
            {
                double deltaa = measuredLabch[1] - standardLabch[1];
                double deltab = measuredLabch[2] - standardLabch[2];
                abGraph.LoadData(deltaa, deltab);
                abGraph.Show();
                abNoDataLabel.Hide();
            }
            else
            {
                abGraph.Hide();
                abNoDataLabel.Show();
            }
        }


        #region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox deltaLBox;
        private System.Windows.Forms.GroupBox abBox;
        /// <summary>
        /// Shown in place of the ab graph when there is no pair of standard and measurement to
        /// plot.
        /// </summary>
        protected System.Windows.Forms.Label abNoDataLabel;
        private EllipseGraph abGraph;
        private DeltaCMYKGraph deltaLGraph;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Positions, sizes and texts come from the resources through ApplyResources; init later
        /// replaces the ab graph's ellipse color, plot color and margins.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G7_CMY100View));
            this.titleLabel = new System.Windows.Forms.Label();
            this.deltaLBox = new System.Windows.Forms.GroupBox();
            this.deltaLGraph = new telraLor.DeltaCMYKGraph();
            this.abBox = new System.Windows.Forms.GroupBox();
            this.abNoDataLabel = new System.Windows.Forms.Label();
            this.abGraph = new telraLor.EllipseGraph();
            this.deltaLBox.SuspendLayout();
            this.abBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.titleLabel.Name = "titleLabel";
            // 
            // deltaLBox
            // 
            this.deltaLBox.Controls.Add(this.deltaLGraph);
            resources.ApplyResources(this.deltaLBox, "deltaLBox");
            this.deltaLBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaLBox.Name = "deltaLBox";
            this.deltaLBox.TabStop = false;
            // 
            // deltaLGraph
            // 
            resources.ApplyResources(this.deltaLGraph, "deltaLGraph");
            this.deltaLGraph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.deltaLGraph.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.deltaLGraph.Name = "deltaLGraph";
            // 
            // abBox
            // 
            this.abBox.Controls.Add(this.abNoDataLabel);
            this.abBox.Controls.Add(this.abGraph);
            resources.ApplyResources(this.abBox, "abBox");
            this.abBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.abBox.Name = "abBox";
            this.abBox.TabStop = false;
            // 
            // abNoDataLabel
            // 
            resources.ApplyResources(this.abNoDataLabel, "abNoDataLabel");
            this.abNoDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.abNoDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.abNoDataLabel.Name = "abNoDataLabel";
            // 
            // abGraph
            // 
            resources.ApplyResources(this.abGraph, "abGraph");
            this.abGraph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.abGraph.DrawDottedLine = false;
            this.abGraph.EllipseColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.abGraph.GraphBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.abGraph.IsReportView = false;
            this.abGraph.Margins = new System.Windows.Forms.Padding(30, 24, 24, 30);
            this.abGraph.Name = "abGraph";
            this.abGraph.SelectedColorObject = null;
            this.abGraph.ShowPassFail = false;
            this.abGraph.Title = "";
            this.abGraph.TitleFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // G7_CMY100View
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.abBox);
            this.Controls.Add(this.deltaLBox);
            this.Controls.Add(this.titleLabel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "G7_CMY100View";
            this.deltaLBox.ResumeLayout(false);
            this.abBox.ResumeLayout(false);
            this.abBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Label titleLabel;
        #endregion

        /// <summary>
        /// Uses one CMY standard for every production scan and compares it with the scans' average.
        /// </summary>
        internal void LoadFromAvgProdScans(Job job)
        {
            ClearData();
            if (job == null) return;

            int[] pScanIndexArray = job.GetProductionScanIndexes();

            // Returning here on an empty list keeps the count from being zero when every scan has
            // a measurement.
            if (pScanIndexArray.Length == 0) return;

            // 1. Obtain the data
            Zalterix.Object.ColorObject pStandard = job.FindStandardByColorType(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY);

            double avrgLL = 0;
            double avrgaa = 0;
            double avrgbb = 0;
            double avrgcc = 0;
            double avrgdd = 0;

            int colorobjectnumber = 0;

            double[] standardLabch = (pStandard == null) ? new double[] { 0, 0, 0, 0, 0 } : pStandard.GetLabch();
            double[] measuredLabch;
            bool onecantbeNULLColor = false;



            foreach (int scanindex in pScanIndexArray)
            {
                Zalterix.Object.ColorObject ColorOfScan = job.FindMeasuredColorForStandard(pStandard, scanindex);
                // One scan without a measurement stops the averaging and marks the whole result as
                // missing.
                if (ColorOfScan == null)
                {
                    onecantbeNULLColor = true;
                    break;
                }
                measuredLabch = (ColorOfScan == null) ? new double[] { 0, 0, 0, 0, 0 } : ColorOfScan.GetLabch();

                avrgLL = avrgLL + measuredLabch[0];
                avrgaa = avrgaa + measuredLabch[1];
                avrgbb = avrgbb + measuredLabch[2];
                avrgcc = avrgcc + measuredLabch[3];
                avrgdd = avrgdd + measuredLabch[4];

                colorobjectnumber++;
            }


            // Readings of 50.2 and 50.6 average to 50.4. If the first scan breaks the loop, this
            // is 0/0 and gives NaN, but the flag then sets delta-L to zero and hides the ab graph,
            // so NaN is never plotted.
            avrgLL = avrgLL / colorobjectnumber;
            avrgaa = avrgaa / colorobjectnumber;
            avrgbb = avrgbb / colorobjectnumber;
            avrgcc = avrgcc / colorobjectnumber;
            avrgdd = avrgdd / colorobjectnumber;

          

            // Delta-L is zero when the standard or any scan's measurement is missing.
            double deltaL = (pStandard == null || onecantbeNULLColor == true) ? 0 : Math.Abs(avrgLL - standardLabch[0]);

           
            // 2. Load the graphs
            double factor = Math.Abs(deltaL) * 1.25;

          

            // Same 1.25 times delta-L scaling and cap of 100 as in LoadFromJob.
            factor = Math.Min(factor, 100);
           
            deltaLGraph.LoadCMYData(deltaL, factor);

            
            if (pStandard != null && onecantbeNULLColor == false)
            {
                // The a/b differences use the averaged values and keep their sign.
                double deltaa = avrgaa - standardLabch[1];
                double deltab = avrgbb - standardLabch[2];
                abGraph.LoadData(deltaa, deltab);
                abGraph.Show();
                abNoDataLabel.Hide();
            }
            else
            {
                abGraph.Hide();
                abNoDataLabel.Show();
            }
        }
    }
}
