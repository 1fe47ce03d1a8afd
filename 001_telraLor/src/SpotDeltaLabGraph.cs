/*
 * Pairs a SpotEllipseGraph with a vertical lightness bar and re-raises the inner graph's clicks as
 * this control's own events. LoadData sends the L*a*b* values to the inner graph and takes the L*
 * tolerance from its CalcSLCH result times maxDE. It then rounds the bar's range up and paints the
 * bar as a bitmap set as lightBar1's BackgroundImage, with five axis labels placed along it. The
 * last reference, measured, tolerance and range values are kept in fields, so ReloadData can
 * redraw the bar later without new input. Setting Size through this class re-squares the graph
 * margins and realigns the bar with the graph rectangle.
 */
namespace telraLor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    

    public partial class SpotDeltaLabGraph : System.Windows.Forms.UserControl
    {
        #region Values

        /// <summary>
        /// The L* range above the target is rounded up to a multiple of this, so the quarter-point
        /// axis labels come out as whole numbers, e.g. a range of 7.2 becomes 8 and the labels read
        /// +8, +4, 0, -4, -8.
        /// </summary>
        private const int k_ticksPerDivision = 4;  // Saturation tick spacing is every 1/4 E
        /// <summary>
        /// Reference L* from the last LoadData that had data; ReloadData reuses it as the bar's
        /// target.
        /// </summary>
        private double m_refL;
        /// <summary>
        /// L* tolerance from the last LoadData, used for the tolerance band and the pass/fail
        /// colour when ReloadData redraws.
        /// </summary>
        private double m_tolL;
        /// <summary>
        /// Measured L* from the last LoadData. The long overload stores the raw measured value even
        /// when it draws the bar from an average instead.
        /// </summary>
        private double m_measL;
        /// <summary>
        /// Top of the bar's L* range (reference plus the rounded difference); the bar spans the
        /// same distance below the reference.
        /// </summary>
        private double m_maxLVal;
        /// <summary>
        /// Copy of the list given to the long LoadData. It stays null until that overload gets a
        /// non-null list, and a later null argument keeps the old copy. ReloadData sends it to the
        /// inner graph and redraws the bar only when it is non-null and non-empty.
        /// </summary>
        private List<Tuple<Zalterix.Object.ColorObject, double[]>> m_drawDownsWithMeasData;


        #endregion

        #region Controls
        protected System.Windows.Forms.Panel lightBar1;
        private System.Windows.Forms.Label minL1;
        private System.Windows.Forms.Label tgtL1;
        private System.Windows.Forms.Label topMidL1;
        private System.Windows.Forms.Label botMidL1;
        private System.Windows.Forms.Label maxL1;
        protected SpotEllipseGraph spotEllipseGraph1;
        protected System.Windows.Forms.Label lightTitle1;
        private System.Windows.Forms.Panel lightBarPanel;
        #endregion
        private bool m_spotDetailsView = false;

        /// <summary>
        /// Display colour of the reference L*a*b*; a half-transparent version becomes the ellipse
        /// colour, which also fills the bar's tolerance band.
        /// </summary>
        private Color m_stdColor = Color.White;

        #region Events

        /// <summary>
        /// Raised on a double click on the inner graph or on its ellipse panel.
        /// </summary>
        public event System.EventHandler EllipseDoubleClick;

        public event System.EventHandler LightBarDoubleClick;

        /// <summary>
        /// Raised on a double click on the title or on any of the five axis labels.
        /// </summary>
        public event System.EventHandler LightTitleDoubleClick;
        #endregion

        /// <summary>
        /// Sample events carry a SampleClickEventArgs built from SampleIndex, which is copied from
        /// the inner graph just before raising.
        /// </summary>
        public event System.EventHandler LoadSampleFromClick;
        public event System.EventHandler DeleteSampleFromRightClick; 
        public event System.EventHandler ViewSampleDetailsFromRightClick;
        public event System.EventHandler DeleteStdFromRightClick;
        /// <summary>
        /// Raised with the original sender and MouseEventArgs for clicks on the inner graph, its
        /// ellipse panel or this control.
        /// </summary>
        public event System.EventHandler SingleClicked;
        /// <summary>
        /// Raised at the end of every bar realignment, so one margin adjustment raises it twice.
        /// </summary>
        public event System.EventHandler AdjustedInternalControlSizes;

        /// <summary>
        /// Set from the inner graph's SampleIndex before each sample event is raised; stale between
        /// events.
        /// </summary>
        public int SampleIndex { get; set;}
        public Zalterix.Object.ColorObject SelectedColorObject { get; set; }


        /// <summary>
        /// After the designer setup, the axis label colours are reset to black and the inner
        /// graph's events are wired to handlers that re-raise them. ShowPassFail is forced on, so
        /// the bar is painted red or green instead of black.
        /// </summary>
        public SpotDeltaLabGraph()
        {
            this.InitializeComponent();
            System.Drawing.Color axisLabelForecolor = System.Drawing.Color.Black;
            this.maxL1.ForeColor = axisLabelForecolor;
            this.topMidL1.ForeColor = axisLabelForecolor;
            this.tgtL1.ForeColor = axisLabelForecolor;
            this.botMidL1.ForeColor = axisLabelForecolor;
            this.minL1.ForeColor = axisLabelForecolor;
            this.Resize += new System.EventHandler(SpotDeltaLabGraph_Resize); 
            this.spotEllipseGraph1.EllipsePanelDoubleClick += new EventHandler(spotEllipseGraph1_EllipsePanelDoubleClick);
            this.spotEllipseGraph1.EllipsePanelMouseClick += new MouseEventHandler(spotEllipseGraph1_EllipsePanelMouseClick);
            this.spotEllipseGraph1.MouseClick += new MouseEventHandler(spotEllipseGraph1_EllipsePanelMouseClick);
            this.spotEllipseGraph1.LoadSampleFromClick += new System.EventHandler(spotEllipseGraph1_LoadSampleFromClick);
            this.spotEllipseGraph1.ShowPassFail = true;//  Always show pass fail
            this.spotEllipseGraph1.DeleteSampleFromRightClick += spotEllipseGraph1_DeleteSampleFromRightClick; 
            this.spotEllipseGraph1.ViewSampleDetailsFromRightClick += spotEllipseGraph1_ViewSampleDetailsFromRightClick; 

            this.MouseClick += SpotDeltaLabGraph_MouseClick; 
        }
        /// <summary>
        /// The colour object in the event args is null here; only the delete path passes one.
        /// </summary>
        void spotEllipseGraph1_ViewSampleDetailsFromRightClick(object sender, EventArgs e)
        {
            this.SampleIndex = this.spotEllipseGraph1.SampleIndex; 
            this.ViewSampleDetailsFromRightClick?.Invoke(this, new SampleClickEventArgs(this.SampleIndex, null)); 
        }
        /// <summary>
        /// Passes the inner sender through, so subscribers see the inner graph, not this control,
        /// as sender.
        /// </summary>
        void spotEllipseGraph1_EllipsePanelMouseClick(object sender, MouseEventArgs e)
        {
            this.SingleClicked?.Invoke(sender, e); 
        }

        void SpotDeltaLabGraph_MouseClick(object sender, MouseEventArgs e)
        {
            this.SingleClicked?.Invoke(sender, e); 

        }

        /// <summary>
        /// Users without rights to edit match jobs holding measurements get no event at all; the
        /// request is dropped silently.
        /// </summary>
        void spotEllipseGraph1_DeleteSampleFromRightClick(object sender, EventArgs e)
        {
            if (!UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User))
                return; 

            this.SampleIndex = this.spotEllipseGraph1.SampleIndex;
            this.SelectedColorObject = this.spotEllipseGraph1.SelectedColorObject; 
            this.DeleteSampleFromRightClick?.Invoke(this, new SampleClickEventArgs(this.SampleIndex, this.SelectedColorObject)); 
        }

        /// <summary>
        /// Multiplies position and size by the scale cast to int. With the 3.0 from ScaleForReport
        /// each value triples, e.g. Left 10 becomes 30 and Width 40 becomes 120.
        /// </summary>
        private void applyScaleToControl(double scale, Control ctrl)
        {
            ctrl.Left = (int)scale * ctrl.Left;
            ctrl.Top = (int)scale * ctrl.Top;
            ctrl.Width = (int)scale * ctrl.Width;
            ctrl.Height = (int)scale * ctrl.Height;
        }

        /// <summary>
        /// Enlarges the control for report output: a 28-point font and tripled panel top and width,
        /// with every child of the panel scaled the same way. The inner graph is then moved to
        /// start at the panel's right edge and fill the remaining width. The panel's left and
        /// height are not scaled here.
        /// </summary>
        public void ScaleForReport()
        {
            double reportScale = 3.0;
            this.Font = new Font(this.Font.FontFamily, 28.0f);

            this.lightBarPanel.Top = (int)(reportScale * this.lightBarPanel.Top);
            this.lightBarPanel.Width = (int)(reportScale * this.lightBarPanel.Width);
            this.lightBarPanel.Font = this.Font;

            foreach (var ctrl in this.lightBarPanel.Controls)
                this.applyScaleToControl(reportScale, (Control)ctrl);

            this.spotEllipseGraph1.IsReportView = true; 
            this.spotEllipseGraph1.Left = this.lightBarPanel.Right;
            this.spotEllipseGraph1.Width = this.Width - this.spotEllipseGraph1.Left;
            this.spotEllipseGraph1.Font = this.Font;

        }

        /// <summary>
        /// Screen coordinates of the inner graph's plotting rectangle, converted from the inner
        /// graph's client coordinates.
        /// </summary>
        public System.Drawing.Rectangle SpotEllipseGraphScreenRectangle
        {
            get { return this.spotEllipseGraph1.RectangleToScreen(this.spotEllipseGraph1.GraphRect); }
        }

        private void spotEllipseGraph1_EllipsePanelDoubleClick(object sender, EventArgs e)
        {
            this.EllipseDoubleClick?.Invoke(this, new System.EventArgs()); 
        }

        void spotEllipseGraph1_LoadSampleFromClick(object sender, EventArgs e)
        {
            this.SampleIndex = this.spotEllipseGraph1.SampleIndex; 
            this.LoadSampleFromClick?.Invoke(this, new SampleClickEventArgs(this.SampleIndex, null));
        }

        private void SpotDeltaLabGraph_Resize(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Hides the base Size, so the margin adjustment runs only when Size is set through a
        /// reference typed as this class. Setting it through a Control reference skips the
        /// adjustment.
        /// </summary>
        public new System.Drawing.Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
                this.adjustEllipseMarginsForSize(); 
            }
        }

        public SpotEllipseGraph SpotEllipseGraph { get { return this.spotEllipseGraph1; } }

        public Panel EllipsePanel { get { return this.spotEllipseGraph1.EllipsePanel; } }
    
        /// <summary>
        /// Keeps the inner graph's surround the same colour as this control.
        /// </summary>
        public new System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                this.spotEllipseGraph1.BackColor = value;
            }
        }
        /// <summary>
        /// Also sets the bar panel's colour. imageForDeltaL fills the bar bitmap with this same
        /// graph colour, so the two match.
        /// </summary>
        public System.Drawing.Color GraphBackColor
        {
            get
            {
                return this.spotEllipseGraph1.GraphBackgroundColor;
            }
            set
            {
                this.spotEllipseGraph1.GraphBackgroundColor = value;
                this.lightBar1.BackColor = value;
            }
        }

        internal void IncreaseDecreaseLabelCount(bool increase)
        {
            this.spotEllipseGraph1.IncreaseDecreaseLabelCount(increase);
        }

        /// <summary>
        /// Redraws from stored state. The inner graph reloads with the stored list, then the bar
        /// image is rebuilt from the fields set by the last LoadData, through the six-argument
        /// overload with both flags off. The old image is always released first.
        /// </summary>
        public void ReloadData(int jobStdCount, bool showOneGraph = false)
        {

            this.spotEllipseGraph1.ReloadData(jobStdCount, false, this.m_drawDownsWithMeasData);

            // The disposed bar image is dropped, so the bar never paints it when no new one is drawn.
            if (this.lightBar1.BackgroundImage != null)
                this.lightBar1.BackgroundImage.Dispose();
            this.lightBar1.BackgroundImage = null;

            // Without a stored list the bar is left blank; an empty list also leaves it blank.
            if (this.m_drawDownsWithMeasData == null)
                return; 

            if(this.m_drawDownsWithMeasData.Count != 0)
            {
            this.lightBar1.BackgroundImage = this.imageForDeltaL(this.m_refL, this.m_measL, this.m_tolL, this.m_maxLVal, false, false);
            this.setAxisLabels(0, this.m_maxLVal, this.m_refL);
            }
            
        }

        /// <summary>
        /// Index 0 of each array is L*. Nothing happens unless both arrays are given. The tolerance
        /// is SL (slch[0]) times maxDE, and the bar range is the larger of reference plus two
        /// tolerances and 110% of the measured L*.
        /// </summary>
        public void LoadData(double[] refLABCH, double[] measLABCH, double maxDE, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmcRatio, bool drawDottedLine)
        {
            if ((measLABCH != null) && (refLABCH != null))
            {
                this.m_refL = refLABCH[0];
                this.m_measL = measLABCH[0];

                this.spotEllipseGraph1.DrawDottedLine = drawDottedLine; 
                this.spotEllipseGraph1.LoadData(refLABCH, measLABCH, maxDE, deForm, cmcRatio, false);
                double[] slch = this.spotEllipseGraph1.CalcSLCH(refLABCH, measLABCH, deForm, cmcRatio, -1);
                double toleranceL = slch[0] * maxDE;
                this.m_tolL = toleranceL;
                
                // Example: reference 50, tolerance 1.5, measured 52 gives max(53, 57.2) = 57.2;
                // the difference 7.2 rounds up to 8, already a multiple of 4, so maxL is 58.
                double maxL = Math.Max(refLABCH[0] + 2.0 * toleranceL, 1.10 * measLABCH[0]);
                // Keep 1E integers only for L* and make sure that if 
                // it is < 1 then it will be 1
                double lDiff = Math.Ceiling(maxL - refLABCH[0]);
                // Only a maxL at or below the reference gives a difference under 1; it is set to 1
                // and not rounded to 4. Example: reference 50, tolerance 0.3, measured 45 gives
                // max(50.6, 49.5) = 50.6, difference 1, rounded up to 4, so maxL is 54.
                if (lDiff < 1)
                {
                    lDiff = 1;
                }
                else
                {
                    lDiff = Math.Ceiling(lDiff);

                    if (lDiff % k_ticksPerDivision > 0)
                        lDiff += (k_ticksPerDivision - (lDiff % k_ticksPerDivision));
                }
                maxL = refLABCH[0] + lDiff;
                this.m_maxLVal = maxL; 
                // The bar must first take the graph rectangle's height, because imageForDeltaL
                // sizes the bitmap from lightBar1.Size.
                this.adjustLightBarForEllipseSizeAndLocation();

                if (this.lightBar1.BackgroundImage != null)
                    this.lightBar1.BackgroundImage.Dispose(); 

                // With four arguments this resolves to the four-parameter overload, which has no
                // standards-view colour or contrast border.
                this.lightBar1.BackgroundImage = this.imageForDeltaL(refLABCH[0], measLABCH[0], toleranceL, maxL);
                this.setAxisLabels(0, maxL, refLABCH[0]);
            }

        }


        /// <summary>
        /// Extended load used by the detail and report views. avgL of -1 means no average: the bar
        /// then shows the measured L*, otherwise it shows avgL. With noData only the inner graph is
        /// loaded, and the bar, labels and stored values are left as they were.
        /// </summary>
        public void LoadData(double[] refLABCH, double[] measLABCH, double maxDE, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmcRatio, bool drawDottedLine, int jobStdCount, 
            bool spotDetailsView = false, List<Tuple<Zalterix.Object.ColorObject, double[]>> drawDownsWithMeasData = null, bool noData = false, bool loadAllDetailsView = false,
            bool reportView = false, double avgL = -1, bool standardsDetailsView = false, Zalterix.Object.ColorObject color = null, int[] sampleIndexes = null) 
        {

            m_spotDetailsView = spotDetailsView;
            if (drawDownsWithMeasData != null)
            {
                // A new list is built so later changes to the caller's list do not reach the
                // stored copy; the tuples themselves are shared.
                m_drawDownsWithMeasData = new List<Tuple<Zalterix.Object.ColorObject, double[]>>(); 
                foreach (var t in drawDownsWithMeasData)
                    this.m_drawDownsWithMeasData.Add(t); 
            }
            if (noData)
                this.spotEllipseGraph1.LoadData(refLABCH, measLABCH, maxDE, deForm, cmcRatio, -1, false, spotDetailsView, drawDownsWithMeasData, noData);
            else if ((measLABCH != null) && (refLABCH != null))
            {
                this.m_refL = refLABCH[0]; 
                this.m_measL = measLABCH[0]; 

                this.m_stdColor = Zalterix.Object.ColorLib.LabToColor(new double[3] { refLABCH[0], refLABCH[1], refLABCH[2] }); 

                this.spotEllipseGraph1.DrawDottedLine = drawDottedLine;
                // Alpha 128 makes the ellipse and the tolerance band half transparent over the
                // graph background.
                this.spotEllipseGraph1.EllipseColor = Color.FromArgb(128, this.m_stdColor);
                this.spotEllipseGraph1.LoadData(refLABCH, measLABCH, maxDE, deForm, cmcRatio, jobStdCount, false, spotDetailsView, drawDownsWithMeasData, false, loadAllDetailsView, reportView, standardsDetailsView, color, sampleIndexes);
                double[] slch = this.spotEllipseGraph1.CalcSLCH(refLABCH, measLABCH, deForm, cmcRatio,  avgL);
                // Rounded to two decimals, e.g. SL 1.2345 times maxDE 1 gives 1.23. The average L*
                // goes to CalcSLCH here, where the short overload passes -1.
                double toleranceL = Math.Round(slch[0] * maxDE, 2);
                
                this.m_tolL = toleranceL; 
                this.adjustLightBarForEllipseSizeAndLocation();

                double avgL2;
                var avgLValid = false;
                if (avgL != -1)
                {
                    avgL2 = avgL;
                    avgLValid = true;
                }
                else
                    avgL2 = measLABCH[0]; 
                // Same range rule as the short overload, but with the average L* when one was
                // given. Example: reference 40, tolerance 1, average 44 gives max(42, 48.4) =
                // 48.4, difference 9, rounded up to 12, so maxL is 52.
                double maxL = Math.Max(refLABCH[0] + 2.0 * toleranceL, 1.10 * avgL2);
                // Make sure that if it is < 1 then it will be 1
                double lDiff = Math.Ceiling(maxL - refLABCH[0]);
                if (lDiff < 1)
                {
                    lDiff = 1;
                }
                else
                {
                    lDiff = Math.Ceiling(lDiff);

                    if (lDiff % k_ticksPerDivision > 0)
                        lDiff += (k_ticksPerDivision - (lDiff % k_ticksPerDivision));
                }
                maxL = refLABCH[0] + lDiff;
                this.m_maxLVal = maxL; 
                if (this.lightBar1.BackgroundImage != null)
                    this.lightBar1.BackgroundImage.Dispose(); 

                this.lightBar1.BackgroundImage = this.imageForDeltaL(refLABCH[0], avgL2, toleranceL, maxL, avgLValid, standardsDetailsView);
                this.setAxisLabels(0, maxL, refLABCH[0]);
            }
        }


        /// <summary>
        /// Resets the inner graph to its default margins, then builds new ones that line the plot
        /// up vertically with the bar and square up the plotting area. The extra room goes to
        /// whichever side is longer. Each side is then kept at least at its default value. Example:
        /// a 400 by 300 graph with vertical margins of 45 and horizontal of 65 leaves 355 by 235,
        /// so 60 is added to the top and to the bottom.
        /// </summary>
        private void adjustEllipseMarginsForSize()
        {
            Padding newEllipseMargins = new Padding();
            this.spotEllipseGraph1.RestoreDefaultMargins();

            Padding em = this.spotEllipseGraph1.Margins;

            // Realigns the bar with the default-margin rectangle before its top and bottom are
            // read for the new margins.
            this.adjustLightBarForEllipseSizeAndLocation();

            newEllipseMargins.Top = this.lightBar1.Top;
            newEllipseMargins.Bottom = this.Height - this.lightBar1.Bottom;
            newEllipseMargins.Left = this.spotEllipseGraph1.Margins.Left;
            newEllipseMargins.Right = this.spotEllipseGraph1.Margins.Right;
            
            int h = this.spotEllipseGraph1.Height - newEllipseMargins.Vertical;
            int w = this.spotEllipseGraph1.Width - newEllipseMargins.Horizontal;
            if (h > w)
            {
                newEllipseMargins.Top += (h - w) / 2;
                newEllipseMargins.Bottom += (h - w) / 2;
            }
            else if (w > h)
            {
                newEllipseMargins.Left += (w - h) / 2;
                newEllipseMargins.Right += (w - h) / 2;
            }

            newEllipseMargins.Top = Math.Max(newEllipseMargins.Top, em.Top);
            newEllipseMargins.Bottom = Math.Max(newEllipseMargins.Bottom, em.Bottom);
            newEllipseMargins.Left = Math.Max(newEllipseMargins.Left, em.Left);
            newEllipseMargins.Right = Math.Max(newEllipseMargins.Right, em.Right);

            this.spotEllipseGraph1.Margins = newEllipseMargins;
            
            // Runs again so the bar, title and labels follow the rectangle under the margins just
            // set.
            this.adjustLightBarForEllipseSizeAndLocation(); 
        }
    
        /// <summary>
        /// Left of the target label inside the bar panel, not in this control's coordinates.
        /// </summary>
        public int LightBarLeftOffset { get { return this.tgtL1.Left; } }

        /// <summary>
        /// The bar takes the top and height of the graph's plotting rectangle, and the title sits
        /// just above it. The panel is placed 50 pixels left of that rectangle, but never past this
        /// control's left edge.
        /// </summary>
        private void adjustLightBarForEllipseSizeAndLocation()
        {
            this.lightTitle1.Top = this.spotEllipseGraph1.GraphRect.Top - this.lightTitle1.Margin.Vertical - this.lightTitle1.Height;
            this.lightBar1.Top = this.spotEllipseGraph1.GraphRect.Top;
            this.lightBar1.Height = this.spotEllipseGraph1.GraphRect.Height;

            this.adjustLightBarLabelsForSize(); 

            this.lightBarPanel.Left = Math.Max(0, this.spotEllipseGraph1.GraphRect.Left - 50 - this.lightBarPanel.Width);
            this.AdjustedInternalControlSizes?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Centres each label on its quarter point of the bar. Example: bar top 15, height 200 and
        /// font height 12 put maxL1 at 9, tgtL1 at 109 and minL1 at 209. The lower middle label is
        /// offset by the target label's font height.
        /// </summary>
        private void adjustLightBarLabelsForSize()
        {
            this.maxL1.Top = this.lightBar1.Top - this.maxL1.Font.Height/2;
            this.topMidL1.Top = this.lightBar1.Top + this.lightBar1.Height / 4 - this.topMidL1.Font.Height/2;
            this.tgtL1.Top = this.lightBar1.Top + this.lightBar1.Height / 2 - this.tgtL1.Font.Height / 2;
            this.botMidL1.Top = this.lightBar1.Top + (this.lightBar1.Height * 3) / 4 - this.tgtL1.Font.Height / 2;
            this.minL1.Top = this.lightBar1.Top + this.lightBar1.Height - this.minL1.Font.Height/2;
        }

        /// <summary>
        /// Left and top come from the top label's position inside the bar panel, and bottom from
        /// the lowest label. Right adds the graph's right padding beyond its plotting rectangle to
        /// any gap between the graph and this control's right edge.
        /// </summary>
        public Padding GetInternalMargins()
        {
            Padding lightMargins = new Padding();

            lightMargins.Left = this.maxL1.Left;
            lightMargins.Top = this.maxL1.Top;
            lightMargins.Bottom = this.Height - this.minL1.Bottom;

            int ellipseRightMargin = this.spotEllipseGraph1.Width - this.spotEllipseGraph1.GraphRect.Right;

            lightMargins.Right = ellipseRightMargin + (this.Width - this.spotEllipseGraph1.Right);
            
            return lightMargins;
        }

        /// <summary>
        /// Positive values get a leading "+", and only positive values with a fractional part keep
        /// one decimal, e.g. 2.5 shows "+2.5", 4 shows "+4", 0 shows "0" and -4 shows "-4".
        /// </summary>
        private void setAxisLabel(System.Windows.Forms.Label label, double value)
        {
            String s = value > 0 ? "+" : ""; 
            if (value % 1 > 0)
                s += Math.Round(value, 1).ToString("F1");
            else
                s += Math.Round(value, 0).ToString("F0");
            label.Text = s;
        }

        /// <summary>
        /// Labels are symmetric about the target at 0. Example: maxL 58 and target 50 give offset 8
        /// and labels +8, +4, 0, -4, -8 from top to bottom.
        /// </summary>
        protected virtual void setAxisLabels(int panelIndex, double max_L, double tgt_L)
        {
            double offset = max_L - tgt_L;
            double tl = 0;


            this.setAxisLabel(this.maxL1, offset);
            this.setAxisLabel(this.topMidL1, (tl + offset) / 2);
            this.setAxisLabel(this.tgtL1, tl);
            this.setAxisLabel(this.botMidL1, tl - (offset - tl) / 2);
            this.setAxisLabel(this.minL1, tl - (offset - tl));
        }

        /// <summary>
        /// Draws three minor ticks, 5 pixels long from the left edge, inside each of the four
        /// quarters of the bar, at a quarter, a half and three quarters of each quarter. Example:
        /// height 200 gives ticks at 12.5, 25 and 37.5, then 62.5 to 87.5, and so on. The quarter
        /// lines themselves are drawn by imageForDeltaL.
        /// </summary>
        private void drawVerticalTickMarks(System.Drawing.Graphics g)
        {
            int numMajorTicks = 5;  // Including the zero tick at the 'center' line
            int lineLen = 5;   // Number of pixels, horizontal

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.lightBar1.Width, this.lightBar1.Height);

            double dH = (double)rect.Height / (double)(numMajorTicks - 1);  // Number of pixels between major ticks, vertical
            double dH_minor = dH / 4;  // Number of pixels between minor ticks, vertical
            System.Drawing.Pen pen = new System.Drawing.Pen(this.spotEllipseGraph1.GridColor);
            System.Drawing.PointF p1 = new PointF(rect.Left, rect.Top);
            System.Drawing.PointF p2 = new PointF(p1.X + (float)lineLen, p1.Y);
            for (int i = 0; i < numMajorTicks - 1; i++)
            {
                p1.Y = (float)(rect.Top + i * dH + dH_minor);
                p2.Y = p1.Y;
                for (int j = 0; j < 3; j++)
                {
                    g.DrawLine(pen, p1, p2);
                    p1.Y = (float)(p1.Y + dH_minor);
                    p2.Y = p1.Y;
                }

            }
        }

        /// <summary>
        /// Returns a new bitmap the size of lightBar1; the caller owns it, and the load methods
        /// dispose the previous one. The scale puts maxL at the top, the target at the middle and
        /// the target minus the same range at the bottom. Example: height 200 and range 8 give 12.5
        /// pixels per L unit.
        /// </summary>
        protected virtual System.Drawing.Image imageForDeltaL(double tgtL, double measL, double dLTolerance, double maxL)
        {
            System.Drawing.Size size = this.lightBar1.Size;
            int w = size.Width;
            int h = size.Height;
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(w, h);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
            g.Clear(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control));  // Needed to properly display the shades when in dark mode
            g.ResetTransform();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            double dim_per_L = h / (2 * (maxL - tgtL));

            // Draw background
            g.FillRectangle(new System.Drawing.SolidBrush(this.spotEllipseGraph1.GraphBackgroundColor), new Rectangle(0, 0, w, h));

            // Draw L* tolerance
            System.Drawing.Rectangle tolRect;
            // Tolerance band centred on the target line. Example: tolerance 1.5 at 12.5 pixels per
            // unit gives top 81 and height 37 after truncation.
            int tl = (int)(h / 2 - dim_per_L * dLTolerance);
            int bl = (int)(2 * dim_per_L * dLTolerance);

            tolRect = new System.Drawing.Rectangle(0, tl, w, bl);
            System.Drawing.Color ellipseColor = this.spotEllipseGraph1.EllipseColor;
            g.FillRectangle(new SolidBrush(ellipseColor), tolRect);

            // Draw delta L*
            System.Drawing.Color lBarColor = System.Drawing.Color.Black;
            if (this.spotEllipseGraph1.ShowPassFail)
                lBarColor = Math.Abs(measL - tgtL) > dLTolerance ? System.Drawing.Color.Red : System.Drawing.Color.Green;

            int _y1, _y2;
            // A lighter sample grows the bar up from the centre and a darker one grows it down;
            // both ends are clamped to the image. Example: measured 52 against target 50 at 12.5
            // pixels per unit gives a bar from 75 to 100.
            if (measL >= tgtL)
            {
                _y1 = h / 2; // center
                _y2 = Math.Max(0, _y1 - (int)(dim_per_L * (measL - tgtL)));
            }
            else
            {
                _y2 = h / 2; // center
                _y1 = Math.Min(h, _y2 + (int)(dim_per_L * (tgtL - measL)));
            }

            // Draw a vertical bar representing the color
            int bar_w = Math.Max(2, w / 2);
            // The +1 makes a zero difference still show as a one-pixel bar on the target line.
            System.Drawing.Rectangle barRect = new System.Drawing.Rectangle(w / 2 - (bar_w / 2), _y2, bar_w, (_y1 - _y2 + 1));
            g.FillRectangle(new System.Drawing.SolidBrush(lBarColor), barRect);
            
            g.DrawRectangle(System.Drawing.Pens.White, barRect);  // Define the border of the selected color bar.  Useful for stds with black colors that disappear on a black offset background

            // Draw +1 +2 -1 -2 dotted lines
            System.Drawing.Pen gridPen = new System.Drawing.Pen(this.spotEllipseGraph1.GridColor);
            g.DrawLine(gridPen, 0, h / 4, w - 1, h / 4);          // +1
            g.DrawLine(gridPen, 0, h / 2, w - 1, h / 2);          // target
            g.DrawLine(gridPen, 0, (3 * h) / 4, w - 1, (3 * h) / 4);  // -1

            this.drawVerticalTickMarks(g);

            // Draw a border around the whole thing
            g.DrawRectangle(new System.Drawing.Pen(this.spotEllipseGraph1.BorderColor), 0, 0, w - 1, h - 1);
            g.Flush();
            g.Save();
            g.Dispose();
            return image;
        }

        /// <summary>
        /// Same drawing as the four-parameter overload, with these differences: zero or negative
        /// sizes are raised to 1 so the bitmap can be made, and the standards view always paints
        /// the bar green. A second bar border follows the target's lightness, and the quarter lines
        /// and outer border use the border colour, with a white target line.
        /// </summary>
        protected virtual System.Drawing.Image imageForDeltaL(double tgtL, double measL, double dLTolerance, double maxL, bool useAvgLForGraph = false, bool standardDetailsView = false)
        {
            System.Drawing.Size size = this.lightBar1.Size;
            int w = size.Width;
            int h = size.Height;
            if (w <= 0)
                w = 1;
            if (h <= 0)
                h = 1; 

            System.Drawing.Bitmap image = new System.Drawing.Bitmap(w, h);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
            g.Clear(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control));  // Needed to properly display the shades when in dark mode
            g.ResetTransform();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            double dim_per_L = h / (2 * (maxL - tgtL));

            // Draw background
            g.FillRectangle(new System.Drawing.SolidBrush(this.spotEllipseGraph1.GraphBackgroundColor), new Rectangle(0, 0, w, h));

            // Draw L* tolerance
            System.Drawing.Rectangle tolRect;
            int tl = (int)(h / 2 - dim_per_L * dLTolerance);
            int bl = (int)(2 * dim_per_L * dLTolerance);

            tolRect = new System.Drawing.Rectangle(0, tl, w, bl);
            System.Drawing.Color ellipseColor = this.spotEllipseGraph1.EllipseColor;
            g.FillRectangle(new SolidBrush(ellipseColor), tolRect);

            // Draw delta L*
            System.Drawing.Color lBarColor =
                 System.Drawing.Color.Black;
            // When an average was loaded, measL here is that average, so pass/fail compares the
            // average with the tolerance.
            double deltaL = Math.Abs(measL - tgtL);
            if (this.spotEllipseGraph1.ShowPassFail)
            {
                if (standardDetailsView)
                    lBarColor = System.Drawing.Color.Green;
                else
                {
                    if (deltaL > dLTolerance)
                        lBarColor = System.Drawing.Color.Red;
                    else
                        lBarColor = System.Drawing.Color.Green; 
                }
            }

            int _y1, _y2;
            if (measL >= tgtL)
            {
                _y1 = h / 2; // center
                _y2 = Math.Max(0, _y1 - (int)(dim_per_L * (measL - tgtL)));
            }
            else
            {
                _y2 = h / 2; // center
                _y1 = Math.Min(h, _y2 + (int)(dim_per_L * (tgtL - measL)));
            }

            // Draw a vertical bar representing the color
            int bar_w = Math.Max(2, w / 2);
            System.Drawing.Rectangle barRect = new System.Drawing.Rectangle(w / 2 - (bar_w / 2), _y2, bar_w, (_y1 - _y2 + 1));
            g.FillRectangle(new System.Drawing.SolidBrush(lBarColor), barRect);

            g.DrawRectangle(System.Drawing.Pens.White, barRect);  // Define the border of the selected color bar.  Useful for stds with black colors that disappear on a black offset background
            // Drawn over the white border on the same rectangle, so a target above L* 70 ends up
            // with a black border and any other target keeps a white one.
            Color _selectedDetailBorderPen = tgtL > 70.0 ? Color.Black : Color.White; 
            g.DrawRectangle(new Pen(_selectedDetailBorderPen), barRect); 

            // Draw +1 +2 -1 -2 dotted lines
            System.Drawing.Pen gridPen = new System.Drawing.Pen(this.spotEllipseGraph1.BorderColor);

            g.DrawLine(gridPen, 0, h / 4, w - 1, h / 4);          // +1
            g.DrawLine(Pens.White, 0, h / 2, w - 1, h / 2);          // target
            g.DrawLine(gridPen, 0, (3 * h) / 4, w - 1, (3 * h) / 4);  // -1

            this.drawVerticalTickMarks(g);

            // Draw a border around the whole thing
            g.DrawRectangle(gridPen, 0, 0, w - 1, h - 1);
            g.Flush();
            g.Save();
            g.Dispose();
            return image;
        }


        private void spotEllipseGraph1_DoubleClick(object sender, EventArgs e)
        {
            if (this.EllipseDoubleClick != null)
                this.EllipseDoubleClick(this, new EventArgs());
        }

        private void lightBar1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightBarDoubleClick != null)
                this.LightBarDoubleClick(this, new EventArgs());
        }

        public Label LightTitle { get { return this.lightTitle1; } }

        public Label LBarLabel1 { get { return this.maxL1; } }
        public Label LBarLabel2 { get { return this.topMidL1; } }
        public Label LBarLabel3 { get { return this.tgtL1; } }
        public Label LBarLabel4 { get { return this.botMidL1; } }
        public Label LBarLabel5 { get { return this.minL1; } }


        private void lightTitle1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightTitleDoubleClick != null)
                this.LightTitleDoubleClick(this, new EventArgs());
        }

        /// <summary>
        /// Each axis label raises the title's event, so a double click anywhere on the bar's
        /// labelling gives the same event.
        /// </summary>
        private void maxL1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightTitleDoubleClick != null)
                this.LightTitleDoubleClick(this, new EventArgs());
        }

        private void topMidL1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightTitleDoubleClick != null)
                this.LightTitleDoubleClick(this, new EventArgs());
        }

        private void tgtL1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightTitleDoubleClick != null)
                this.LightTitleDoubleClick(this, new EventArgs());
        }

        private void botMidL1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightTitleDoubleClick != null)
                this.LightTitleDoubleClick(this, new EventArgs());
        }

        private void minL1_DoubleClick(object sender, EventArgs e)
        {
            if (this.LightTitleDoubleClick != null)
                this.LightTitleDoubleClick(this, new EventArgs());
        }

        /// <summary>
        /// Returns a new bitmap whose blue, green and red channels are multiplied by the given
        /// factors; the source bitmap is only read. Pixels are read as 32-bit ARGB, stored in
        /// memory as B, G, R, A, so each group of four bytes is one pixel and alpha is copied
        /// unchanged. Negative products are clamped to zero. Example: blue 200 with blueShade 0.5
        /// becomes 100.
        /// </summary>
        public System.Drawing.Bitmap ColorShade(System.Drawing.Bitmap sourceBitmap,
                                                  float blueShade, float greenShade, float redShade)
        {
            System.Drawing.Imaging.BitmapData sourceData = 
                sourceBitmap.LockBits(new System.Drawing.Rectangle(0, 0,
                sourceBitmap.Width, sourceBitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // The buffer holds the whole locked area row by row at the stride width, and the
            // result is written back with the same layout.
            byte[] pixelBuffer = new byte[sourceData.Stride *
                                          sourceData.Height];

            Marshal.Copy(sourceData.Scan0, pixelBuffer, 0,
                                       pixelBuffer.Length);

            sourceBitmap.UnlockBits(sourceData);

            float blue = 0;
            float green = 0;
            float red = 0;

            // The k + 3 test stops before a group of fewer than four bytes at the end of the
            // buffer.
            for (int k = 0; k + 3 < pixelBuffer.Length; k += 4)
            {
                blue = pixelBuffer[k] * blueShade;
                green = pixelBuffer[k + 1] * greenShade;
                red = pixelBuffer[k + 2] * redShade;

                if (blue < 0)
                {
                    blue = 0;
                }
                if (green < 0)
                {
                    green = 0;
                }
                if (red < 0)
                {
                    red = 0;
                }


                pixelBuffer[k] = (byte)blue;
                pixelBuffer[k + 1] = (byte)green;
                pixelBuffer[k + 2] = (byte)red;

            }

            Bitmap resultBitmap =
                        new Bitmap(sourceBitmap.Width, sourceBitmap.Height);

            System.Drawing.Imaging.BitmapData resultData =
                resultBitmap.LockBits(new System.Drawing.Rectangle(0, 0,
                resultBitmap.Width, resultBitmap.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Marshal.Copy(pixelBuffer, 0, resultData.Scan0,
                                                        pixelBuffer.Length);
            resultBitmap.UnlockBits(resultData);

            return resultBitmap;
        }



        /// <summary>
        /// Unlike the graph click handlers, this raises SingleClicked with this control as sender
        /// and empty EventArgs, so no mouse position reaches subscribers.
        /// </summary>
        private void lightBar1_MouseClick(object sender, MouseEventArgs e)
        {
            this.SingleClicked?.Invoke(this, new EventArgs()); 
        }

        private void lightTitle1_MouseClick(object sender, MouseEventArgs e)
        {
            this.SingleClicked?.Invoke(this, new EventArgs()); 
        }
    }
}
