using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace Zalterix.CommonControls
{
    /// <summary>
    /// A ΔL* bar beside an EllipseGraph of Δa*/Δb*. The bar shares the plot's vertical extent and
    /// shows the measured L* against the target, with the L* tolerance as a band.
    /// </summary>
    public class DeltaLabGraph : UserControl
    {
        /// <summary>
        /// The bar's half-span is rounded up to a multiple of this, so the half-way labels stay
        /// whole numbers.
        /// </summary>
        private const int k_ticksPerDivision = 4;

        private Panel lightBarPanel;
        private Panel lightBar1;
        private Label lightTitle1;
        private Label maxL1;
        private Label topMidL1;
        private Label tgtL1;
        private Label botMidL1;
        private Label minL1;
        private EllipseGraph ellipseGraph1;

        /// <summary>
        /// Raised when the ellipse graph's "Delete" menu is chosen on a numbered point;
        /// DeleteItemIndex then holds that point's 0-based index.
        /// </summary>
        public event EventHandler DeleteItemFromRightClick;

        public int DeleteItemIndex { get; set; }

        public Label HeaderLabel { get; set; }

        public ColorObject RefColor { get; set; }

        public ColorObject SelectedColorObject
        {
            get { return ellipseGraph1.SelectedColorObject; }
            set { ellipseGraph1.SelectedColorObject = value; }
        }

        public string Title
        {
            get { return ellipseGraph1.Title; }
            set { ellipseGraph1.Title = value; }
        }

        public Font TitleFont
        {
            get { return ellipseGraph1.TitleFont; }
            set { ellipseGraph1.TitleFont = value; }
        }

        public DeltaLabGraph()
        {
            InitializeComponent();
            ellipseGraph1.ShowPassFail = true;
            ellipseGraph1.DeleteItemFromRightClick += ellipseGraph1_DeleteItemFromRightClick;
        }

        /// <summary>
        /// Setting Size, even to its current value, squares the ellipse plot again and lines the
        /// bar up with it. Callers do this before loading after a layout change.
        /// </summary>
        public new Size Size
        {
            get { return base.Size; }
            set
            {
                base.Size = value;
                adjustEllipseMarginsForSize();
            }
        }

        /// <summary>
        /// Also paints the ellipse graph's surround, so the two parts read as one control.
        /// </summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                ellipseGraph1.BackColor = value;
            }
        }

        public Color GraphBackColor
        {
            get { return ellipseGraph1.GraphBackgroundColor; }
            set
            {
                ellipseGraph1.GraphBackgroundColor = value;
                lightBar1.BackColor = value;
            }
        }

        public void SetEllipseAnchor(AnchorStyles anchor)
        {
            ellipseGraph1.Anchor = anchor;
        }

        /// <summary>
        /// One reference and one measurement, with the ΔE tolerance drawn as an ellipse and its L*
        /// share as the band on the bar.
        /// </summary>
        public void LoadData(double[] refLABCH, double[] measLABCH, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, bool drawDottedLine)
        {
            if (refLABCH == null || measLABCH == null)
                return;

            ellipseGraph1.DrawDottedLine = drawDottedLine;
            ellipseGraph1.LoadData(refLABCH, measLABCH, maxDE, deForm, deFormLCH, false);
            double toleranceL = ellipseGraph1.CalcSLCH(refLABCH, measLABCH, deForm, deFormLCH)[0] * maxDE;
            loadLightBar(refLABCH[0], measLABCH[0], toleranceL, Math.Max(refLABCH[0] + 2.0 * toleranceL, 1.10 * measLABCH[0]));
        }

        /// <summary>
        /// A standard, a measured sample and an optional predicted sample. The bar shows the
        /// measured sample.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] sampleLABCH, double[] predLABCH, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, bool showMask = false)
        {
            if (stdLABCH == null || sampleLABCH == null)
                return;

            ellipseGraph1.LoadData(stdLABCH, sampleLABCH, predLABCH, maxDE, deForm, deFormLCH, showMask);
            double toleranceL = ellipseGraph1.CalcSLCH(stdLABCH, sampleLABCH, deForm, deFormLCH)[0] * maxDE;
            loadLightBar(stdLABCH[0], sampleLABCH[0], toleranceL, Math.Max(stdLABCH[0] + 2.0 * toleranceL, 1.10 * sampleLABCH[0]));
        }

        /// <summary>
        /// Numbered samples (a flat L, a, b list) around their average. The bar shows the selected
        /// sample's L* against the average, with no tolerance band; its span covers every sample.
        /// </summary>
        public void LoadData(double[] avgLab, double[] measLabs, int selectIndex, bool drawDottedLine)
        {
            if (avgLab == null || measLabs == null)
                return;

            ellipseGraph1.DrawDottedLine = drawDottedLine;
            ellipseGraph1.LoadData(avgLab, measLabs, selectIndex);

            int count = measLabs.Length / 3;
            double maxDeltaL = 0;
            for (int i = 0; i < count; i++)
                maxDeltaL = Math.Max(maxDeltaL, Math.Abs(measLabs[i * 3] - avgLab[0]));
            double selectedL = (selectIndex >= 0 && selectIndex < count) ? measLabs[selectIndex * 3] : avgLab[0];
            loadLightBar(avgLab[0], selectedL, 0, avgLab[0] + maxDeltaL);
        }

        private void ellipseGraph1_DeleteItemFromRightClick(object sender, EventArgs e)
        {
            DeleteItemIndex = ellipseGraph1.MouseDownItemIndex;
            DeleteItemFromRightClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// maxL is the wanted top of the bar. The span above the target is rounded up to a whole
        /// number, then to a multiple of four (at least 1), and the bar runs the same span below
        /// the target. Example: target 50, wanted top 57.2 gives a span of 8 and labels +8, +4, 0,
        /// −4, −8.
        /// </summary>
        private void loadLightBar(double tgtL, double measL, double toleranceL, double maxL)
        {
            double lDiff = Math.Ceiling(maxL - tgtL);
            if (lDiff < 1)
            {
                lDiff = 1;
            }
            else if (lDiff % k_ticksPerDivision > 0)
            {
                lDiff += (k_ticksPerDivision - (lDiff % k_ticksPerDivision));
            }
            maxL = tgtL + lDiff;

            // The bar is sized from the ellipse plot before its bitmap is made.
            adjustLightBarForEllipseSizeAndLocation();

            if (lightBar1.BackgroundImage != null)
                lightBar1.BackgroundImage.Dispose();
            lightBar1.BackgroundImage = imageForDeltaL(tgtL, measL, toleranceL, maxL);
            setAxisLabels(maxL - tgtL);
        }

        /// <summary>
        /// Squares the ellipse plot and aligns it vertically with the bar. Defaults are restored
        /// first so earlier squaring does not accumulate.
        /// </summary>
        private void adjustEllipseMarginsForSize()
        {
            ellipseGraph1.RestoreDefaultMargins();
            Padding em = ellipseGraph1.Margins;
            Padding newMargins = em;

            int h = ellipseGraph1.Height - em.Vertical;
            int w = ellipseGraph1.Width - em.Horizontal;
            if (h > w)
            {
                newMargins.Top += (h - w) / 2;
                newMargins.Bottom += (h - w) / 2;
            }
            else if (w > h)
            {
                newMargins.Left += (w - h) / 2;
                newMargins.Right += (w - h) / 2;
            }
            ellipseGraph1.Margins = newMargins;

            adjustLightBarForEllipseSizeAndLocation();
        }

        /// <summary>
        /// The bar takes the plot's top and height, so both share one vertical scale, and its
        /// panel sits just left of the plot.
        /// </summary>
        private void adjustLightBarForEllipseSizeAndLocation()
        {
            Rectangle graphRect = ellipseGraph1.GraphRect;
            lightBarPanel.Top = 0;
            lightBarPanel.Height = Height;
            lightBarPanel.Left = Math.Max(0, graphRect.Left - 50 - lightBarPanel.Width);

            lightTitle1.Top = Math.Max(0, graphRect.Top - lightTitle1.Height);
            lightBar1.Top = graphRect.Top;
            lightBar1.Height = Math.Max(1, graphRect.Height);

            // Each label is centred on its quarter line of the bar.
            maxL1.Top = lightBar1.Top - maxL1.Font.Height / 2;
            topMidL1.Top = lightBar1.Top + lightBar1.Height / 4 - topMidL1.Font.Height / 2;
            tgtL1.Top = lightBar1.Top + lightBar1.Height / 2 - tgtL1.Font.Height / 2;
            botMidL1.Top = lightBar1.Top + (lightBar1.Height * 3) / 4 - botMidL1.Font.Height / 2;
            minL1.Top = lightBar1.Top + lightBar1.Height - minL1.Font.Height / 2;
        }

        private void setAxisLabel(Label label, double value)
        {
            string s = value > 0 ? "+" : "";
            if (value % 1 != 0)
                s += Math.Round(value, 1).ToString("F1");
            else
                s += Math.Round(value, 0).ToString("F0");
            label.Text = s;
        }

        /// <summary>
        /// Labels run top to bottom as +offset, +offset/2, 0, −offset/2, −offset relative to the
        /// target.
        /// </summary>
        private void setAxisLabels(double offset)
        {
            setAxisLabel(maxL1, offset);
            setAxisLabel(topMidL1, offset / 2);
            setAxisLabel(tgtL1, 0);
            setAxisLabel(botMidL1, -offset / 2);
            setAxisLabel(minL1, -offset);
        }

        /// <summary>
        /// The bar covers ±(maxL − tgtL) around its centre. The tolerance band is filled with the
        /// ellipse colour and the ΔL* bar grows up or down from the centre, green within the
        /// tolerance and red outside it.
        /// </summary>
        private Image imageForDeltaL(double tgtL, double measL, double dLTolerance, double maxL)
        {
            int w = Math.Max(1, lightBar1.Width);
            int h = Math.Max(1, lightBar1.Height);

            Bitmap image = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillRectangle(new SolidBrush(ellipseGraph1.GraphBackgroundColor), new Rectangle(0, 0, w, h));

                double dim_per_L = h / (2 * (maxL - tgtL));

                int tl = (int)(h / 2 - dim_per_L * dLTolerance);
                int bl = (int)(2 * dim_per_L * dLTolerance);
                g.FillRectangle(new SolidBrush(ellipseGraph1.EllipseColor), new Rectangle(0, tl, w, bl));

                Color lBarColor = Math.Abs(measL - tgtL) > dLTolerance ? Color.Red : Color.Green;

                int _y1, _y2;
                if (measL >= tgtL)
                {
                    _y1 = h / 2;
                    _y2 = Math.Max(0, _y1 - (int)(dim_per_L * (measL - tgtL)));
                }
                else
                {
                    _y2 = h / 2;
                    _y1 = Math.Min(h, _y2 + (int)(dim_per_L * (tgtL - measL)));
                }

                int bar_w = Math.Max(2, w / 2);
                Rectangle barRect = new Rectangle(w / 2 - (bar_w / 2), _y2, bar_w, (_y1 - _y2 + 1));
                g.FillRectangle(new SolidBrush(lBarColor), barRect);
                g.DrawRectangle(Pens.White, barRect);

                Pen gridPen = new Pen(ellipseGraph1.GridColor);
                g.DrawLine(gridPen, 0, h / 4, w - 1, h / 4);
                g.DrawLine(gridPen, 0, h / 2, w - 1, h / 2);
                g.DrawLine(gridPen, 0, (3 * h) / 4, w - 1, (3 * h) / 4);

                g.DrawRectangle(Pens.Gray, 0, 0, w - 1, h - 1);
            }
            return image;
        }

        private void InitializeComponent()
        {
            this.lightBarPanel = new System.Windows.Forms.Panel();
            this.lightTitle1 = new System.Windows.Forms.Label();
            this.lightBar1 = new System.Windows.Forms.Panel();
            this.maxL1 = new System.Windows.Forms.Label();
            this.topMidL1 = new System.Windows.Forms.Label();
            this.tgtL1 = new System.Windows.Forms.Label();
            this.botMidL1 = new System.Windows.Forms.Label();
            this.minL1 = new System.Windows.Forms.Label();
            this.ellipseGraph1 = new Zalterix.CommonControls.EllipseGraph();
            this.lightBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lightTitle1
            // 
            this.lightTitle1.AutoSize = true;
            this.lightTitle1.BackColor = System.Drawing.Color.Transparent;
            this.lightTitle1.Location = new System.Drawing.Point(30, 0);
            this.lightTitle1.Name = "lightTitle1";
            this.lightTitle1.Text = "ΔL";
            // 
            // lightBar1
            // 
            this.lightBar1.BackColor = System.Drawing.Color.White;
            this.lightBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lightBar1.Location = new System.Drawing.Point(36, 20);
            this.lightBar1.Name = "lightBar1";
            this.lightBar1.Size = new System.Drawing.Size(16, 200);
            // 
            // axis labels
            // 
            foreach (Label label in new[] { this.maxL1, this.topMidL1, this.tgtL1, this.botMidL1, this.minL1 })
            {
                label.AutoSize = false;
                label.Location = new System.Drawing.Point(0, 0);
                label.Size = new System.Drawing.Size(34, 16);
                label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            }
            this.maxL1.Name = "maxL1";
            this.topMidL1.Name = "topMidL1";
            this.tgtL1.Name = "tgtL1";
            this.botMidL1.Name = "botMidL1";
            this.minL1.Name = "minL1";
            // 
            // lightBarPanel
            // 
            this.lightBarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lightBarPanel.Controls.Add(this.lightTitle1);
            this.lightBarPanel.Controls.Add(this.lightBar1);
            this.lightBarPanel.Controls.Add(this.maxL1);
            this.lightBarPanel.Controls.Add(this.topMidL1);
            this.lightBarPanel.Controls.Add(this.tgtL1);
            this.lightBarPanel.Controls.Add(this.botMidL1);
            this.lightBarPanel.Controls.Add(this.minL1);
            this.lightBarPanel.Location = new System.Drawing.Point(0, 0);
            this.lightBarPanel.Name = "lightBarPanel";
            this.lightBarPanel.Size = new System.Drawing.Size(60, 260);
            // 
            // ellipseGraph1
            // 
            this.ellipseGraph1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ellipseGraph1.Location = new System.Drawing.Point(60, 0);
            this.ellipseGraph1.Name = "ellipseGraph1";
            this.ellipseGraph1.Size = new System.Drawing.Size(300, 260);
            // 
            // DeltaLabGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lightBarPanel);
            this.Controls.Add(this.ellipseGraph1);
            this.Name = "DeltaLabGraph";
            base.Size = new System.Drawing.Size(360, 260);
            this.lightBarPanel.ResumeLayout(false);
            this.lightBarPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
