/*
 * A vertical lightness bar that maps L values 0 to 100 from the bar's bottom edge to its top and
 * paints markers for a current value, an optional second value and a reference value with its
 * tolerance band. Setting Value, Value2, ReferenceValue or ReferenceDelta calls Refresh, so each
 * change repaints at once through LightnessIndicator_Paint. That handler picks the markers from
 * ShowRefTolerance and from which values hold the -1 "hidden" sentinel. When the edit mode is
 * EnabledEditable, mouse moves show the L under the cursor in a tooltip, and left clicks set Value
 * and raise ValueChanged. All pixel and data conversions go through GraphRect, so the markers, hit
 * tests and the "L" label stay aligned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Zalterix;
using PelvaNix;

namespace Zalterix.GUI
{
    using Math = System.Math;
    public class LightnessIndicator : UserControl
    {
        #region Public Data Members

        /// <summary>
        /// Notification of new value (if the user updates the indicator via moving the cursor by hand)
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Show a band around the reference pointer which indicates how much variation there can be in the reference value
        /// for the sample to be considered good
        /// </summary>
        public bool ShowRefTolerance
        {
            get { return m_showRefTolerance; }
            // Unlike the value setters, this does not call Refresh, so the change shows at the
            // next paint.
            set { m_showRefTolerance = value; }
        }

        /// <summary>
        /// Margin between entire control and the indicator bar within the control
        /// </summary>
        public int BarMargin
        {
            get { return m_margin; }
            // Read by GraphRect on every paint and hit test. The setter does not repaint, so call
            // Refresh after changing it.
            set { m_margin = value; }
        }

        /// <summary>
        /// If true, handle cursor movement and clicks for setting a value.  If false, indicator position will be driven
        /// by Value and ReferenceValue properties
        /// </summary>
        public bool HandleMouseClicks
        {
            get { return m_handleMouseClicks; }
            set { m_handleMouseClicks = value; }
        }

        /// <summary>
        /// Set the threshold value when an L value is considered good from a print quality perspective (above 50, for example).
        /// </summary>
        public float GoodValue
        {
            get { return m_goodVal; }
            set { m_goodVal = value; }
        }
        /// <summary>
        /// Lightness value to display (0 - 100)
        /// </summary>
        public float Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                Refresh();  // force a Paint event
            }
        }
        /// <summary>
        /// Second lightness value to display (0 - 100)
        /// </summary>
        public float Value2
        {
            get { return m_value2; }
            set
            {
                m_value2 = value;
                Refresh();  // force a Paint event
            }
        }
        /// <summary>
        /// Reference value on the same scale as the Value property
        /// </summary>
        public float ReferenceValue
        {
            get { return m_refValue; }
            set
            {
                m_refValue = value;
                Refresh();  // force a Paint event
            }
        }
        /// <summary>
        /// Delta from the reference value which is still considered acceptable
        /// </summary>
        public float ReferenceDelta
        {
            get { return m_refDelta; }
            set
            {
                m_refDelta = value;
                Refresh();  // force a Paint event
            }
        }

        /// <summary>
        /// Edit mode of the indicator; only when editable are cursor movement and clicks handled
        /// </summary>
        public telraLor.EditEnabledEnum LightnessIndicatorEditEnabled
        {
            get { return m_LightnessIndicatorEditEnabled; }
            set { m_LightnessIndicatorEditEnabled = value; }
        }

        private int m_margin = 10;
        private float m_goodVal = 0;
        private ToolTip m_toolTip= null;    // for displaying the value of the cursor
        private float m_indicatorSize = 12;

        #endregion

        #region Private Member Data
        private float m_value = -1;     // -1 means don't display current value
        private float m_value2 = -1;    // -1 means don't display second value
        private float m_refValue = -1;  // -1 means don't display reference value
        private float m_refDelta = 0;

        private bool m_handleMouseClicks = false;   // if true, handle cursor movement
        private bool m_showRefTolerance = true;     // if true, show the band indicating the allowed reference tolerance

        private System.ComponentModel.IContainer components = null;
        #endregion

        public LightnessIndicator()
        {
            InitializeComponent();
            DoubleBuffered = true;
            Paint += new PaintEventHandler(LightnessIndicator_Paint);
            MouseMove += new MouseEventHandler(LightnessIndicator_MouseMove);
            MouseLeave += new EventHandler(LightnessIndicator_MouseLeave);
            MouseClick += new MouseEventHandler(LightnessIndicator_MouseClick);

            m_toolTip = new ToolTip();
            m_toolTip.ReshowDelay = 0;
            m_toolTip.InitialDelay = 0;
            m_toolTip.UseFading = false;
        }

        private void LightnessIndicator_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_LightnessIndicatorEditEnabled == telraLor.EditEnabledEnum.EnabledEditable)
            {
                if (!Enabled)
                    return;

                if (!m_handleMouseClicks)
                    return;

                if (e.Button != MouseButtons.Left)
                    return;

                if (!IsPointInIndicator(e.Location))
                    return;

                // Only the Y of the converted point is used, so the click's height alone sets the
                // value. For example, with the bar bottom at 121 and a height of 111, a click at y
                // = 65.5 gives ratio 0.5 and Value 50.
                var pt = displayToDataPoint(new PointF(e.X, e.Y));
                Value = pt.Y;
                // The event is raised after Value has already repainted the control, so handlers
                // read the new value.
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }

        }

        private void LightnessIndicator_MouseLeave(object sender, EventArgs e)
        {
            // Hides a tooltip left over from MouseMove and restores the cross cursor that
            // MouseMove set, once the pointer leaves the control.
            m_toolTip.Hide(this);
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Hit test for mouse handling. RectangleF.Inflate adds m_indicatorSize (12) to both the
        /// left and the right sides, so the active area reaches 12 px past each side of the bar.
        /// The vertical extent is unchanged, and Contains excludes the bottom edge, so a hit maps
        /// to a value above 0 and up to 100.
        /// </summary>
        private bool IsPointInIndicator(Point pt)
        {
            Rectangle rect = GraphRect;
            RectangleF rectF = rect;
            rectF.Inflate(m_indicatorSize, 0);
            return rectF.Contains(pt);
        }

        private void LightnessIndicator_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_LightnessIndicatorEditEnabled == telraLor.EditEnabledEnum.EnabledEditable)
            {
                if (IsPointInIndicator(e.Location))
                {
                    Cursor = Cursors.Cross;
                    var pt = displayToDataPoint(e.Location);
                    // The converted X is always the bar's centre, so this compares only the
                    // lightness. The tooltip is shown again only when the mapped value changes,
                    // not on every pixel of movement.
                    if (pt.Equals(m_toolTipPt))
                        return;
                    m_toolTipPt = pt;

                    // indicator value display
                    string s = string.Format(PelvaNix.Culture.USCultInfo, "L = {0:F2}", pt.Y);
                    // The offsets place the tooltip above and to the left of the cursor.
                    m_toolTip.Show(s, this, e.X - 30, e.Y - 40);
                }
                else
                {
                    Cursor = Cursors.Arrow;
                    m_toolTip.Hide(this);
                }
            }
        }

        /// <summary>
        /// Last point shown in the tooltip. It starts at (0,0) and is compared in MouseMove to skip
        /// redundant Show calls.
        /// </summary>
        PointF m_toolTipPt;

        private void LightnessIndicator_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The bar is painted first, and every marker is drawn on top of it.
            drawBar(g);
            if (m_showRefTolerance)
            {
                // When a second value is present, both values are drawn as plain circles, and the
                // colour-coded band from drawIndicator is not used.
                if (m_value2 > -1)
                {
                    drawCircle(g, m_value);
                    drawCircle(g, m_value2);
                }
                else
                {
                    drawIndicator(g);
                }
                // Drawn last so the tolerance outline sits over the value marker.
                drawReferenceIndicator(g);
            }
            else
            {
                // Without the tolerance view, the reference becomes a circle and the value a
                // crosshair. Each is drawn only when it is not negative.
                if (m_refValue >= 0)
                    drawCircle(g, m_refValue);
                if (m_value >= 0)
                    drawCrossHair(g, m_value);
            }
        }

        /// <summary>
        /// Inner bar rectangle, inset by m_margin on every side. When the margin is under 16, the
        /// height is cut further so the bottom always ends 16 px above the control's edge, which
        /// leaves room for the "L" label. For example, margin 10 on a 41x137 control gives
        /// (10,10,21,111) with Bottom 121.
        /// </summary>
        private Rectangle GraphRect
        {
            get
            {
                Rectangle rect = new Rectangle(m_margin, m_margin,
                    Size.Width - 2 * m_margin, Size.Height - 2 * m_margin);
                if (m_margin < 16)
                    rect.Height -= 16 - m_margin;
                return rect;
            }
        }

        private void drawBar(Graphics g)
        {
            Rectangle rect = GraphRect;
            // The vertical gradient runs from white at the top, where L is high, to near-black at
            // the bottom. Disabled colours are lighter so the bar reads as inactive.
            Color c1 = Enabled ? Color.White : Color.WhiteSmoke;
            Color c2 = Enabled ? Color.FromArgb(0xFF, 0x1E, 0x1E, 0x1E) : Color.Gray;
            System.Drawing.Drawing2D.LinearGradientBrush brush =
                new System.Drawing.Drawing2D.LinearGradientBrush(rect, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(brush, rect);
            var c = Enabled ? Color.Gray : Color.Silver;
            g.DrawRectangle(new Pen(c), rect);

            // draw L
            Color fc = Enabled ? ForeColor : Color.Silver;
            var sz = g.MeasureString("L", Font);
            // Centres the "L" under the bar, 2 px below it, inside the strip that GraphRect
            // reserves.
            PointF pt = new PointF(rect.Left + rect.Width / 2 - sz.Width / 2, rect.Bottom + 2);
            g.DrawString("L", Font, new SolidBrush(fc), pt);
        }

        /// <summary>
        /// Inverse of dataToDisplayPoint. The distance above the bar bottom divided by the bar
        /// height, times 100, gives L. The float Y keeps the division from being integer division.
        /// X is set to the bar's centre and callers ignore it.
        /// </summary>
        private PointF displayToDataPoint(PointF pt)
        {
            PointF dataPt = new PointF();
            double ratio = (GraphRect.Bottom - pt.Y) / GraphRect.Height;
            dataPt.X = GraphRect.X + GraphRect.Width / 2;
            dataPt.Y = (float)(ratio * 100.0);
            return dataPt;
        }


        /// <summary>
        /// Maps L to a pixel Y at the bar's horizontal centre, rounding to the nearest pixel. For
        /// example, a height of 111 and L = 50 give 55.5 + 0.5 → 56, so Y = 121 − 56 = 65.
        /// </summary>
        private PointF dataToDisplayPoint(float value)
        {
            return new PointF()
            {
                X = GraphRect.X + GraphRect.Width / 2,
                Y = GraphRect.Bottom - (int)((GraphRect.Height * value / 100.0) + 0.5),
            };
        }

        private void drawCircleAndCrossHair (Graphics g, float value)
        {

            // Negative values are the hide sentinel, so nothing is drawn.
            if (value < 0)	// don't draw?
                return;
            var prevSmooth = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // The bar is light where L is high and dark where it is low, so a black stroke above
            // 50 and a white one otherwise keep the marker visible.
            Color col = (value > 50) ? Color.Black : Color.White;
            Size sampleSize = new Size((int)m_indicatorSize, (int)m_indicatorSize);
            Rectangle sampleR = new Rectangle()
                {
                    X = GraphRect.X + GraphRect.Width / 2 - sampleSize.Width / 2,
                    Y = GraphRect.Bottom - (int)(GraphRect.Height * value / 100.0) - sampleSize.Height / 2,
                  
                };
            sampleR.Size = sampleSize;
            Pen pen = new Pen(col, 2);
            g.DrawEllipse(pen, sampleR);

            // inflate the ellipse bounds and get points
            // for drawing the crosshair
            Rectangle rSmall = sampleR;
            rSmall.Inflate(-sampleSize.Width / 4, -sampleSize.Height / 4);
            // The crosshair arms reach 5 px beyond the 12 px circle on each side.
            int inflateAmt = 5;
            Point pt1 = new Point((sampleR.Left + sampleR.Right) / 2, sampleR.Top - inflateAmt);
            Point pt2 = new Point(pt1.X, sampleR.Bottom + inflateAmt);
            g.DrawLine(pen, pt1, pt2);

            pt1.X = sampleR.Left - inflateAmt;
            pt1.Y = (sampleR.Top + sampleR.Bottom) / 2;
            pt2.X = sampleR.Right + inflateAmt;
            pt2.Y = pt1.Y;
            g.DrawLine(pen, pt1, pt2);

            // Restores the caller's smoothing mode so the other markers draw with the mode the
            // Graphics already had.
            g.SmoothingMode = prevSmooth;
        }

        /// <summary>
        /// Draws a black plus sign 18 px across and 3 px thick, with a 1 px white line down the
        /// middle of each arm, so it shows on both the light and the dark parts of the bar. Integer
        /// division makes thickness / 2 equal 1.
        /// </summary>
        private void drawCrossHair(Graphics g, float L_val)
        {
            int thickness = 3;
            Size sampleSize = new Size(18, 18);

            PointF pt = dataToDisplayPoint(L_val);
            Rectangle sampleRVert = new Rectangle(
                (int)(pt.X - thickness /  2),
                (int)(pt.Y - sampleSize.Height / 2),
                thickness,
                sampleSize.Height
                );
            Rectangle sampleRHorz = new Rectangle(
                (int)(pt.X - sampleSize.Width / 2),
                (int)(pt.Y - thickness / 2),
                sampleSize.Width,
                thickness
                );
            g.FillRectangle(Brushes.Black, sampleRVert);
            g.FillRectangle(Brushes.Black, sampleRHorz);

            Point pt1 = new Point((sampleRVert.Left + sampleRVert.Right) / 2, sampleRVert.Top + 1);
            Point pt2 = new Point(pt1.X, sampleRVert.Bottom - 2);
            g.DrawLine(Pens.White, pt1, pt2);

            pt1.X = sampleRHorz.Left + 1;
            pt1.Y = (sampleRHorz.Top + sampleRHorz.Bottom) / 2;
            pt2.X = sampleRHorz.Right - 2;
            pt2.Y = pt1.Y;
            g.DrawLine(Pens.White, pt1, pt2);
        }

        /// <summary>
        /// Draws a white disc 10 px across with a black outline, centred on L. This method does not
        /// check for negative values, so callers decide when to skip it.
        /// </summary>
        private void drawCircle(Graphics g, float L_val)
        {
            var prevSmooth = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Size sampleSize = new Size(SAMPLE_HT, SAMPLE_HT);

            PointF pt = dataToDisplayPoint(L_val);
            Rectangle sampleR = new Rectangle(
                (int)(pt.X - sampleSize.Width / 2),
                (int)(pt.Y - sampleSize.Height / 2),
                sampleSize.Width,
                sampleSize.Height
                );
            g.FillEllipse(Brushes.White, sampleR);
            g.DrawEllipse(new Pen(Color.Black, 1), sampleR);
            g.SmoothingMode = prevSmooth;
        }

        const int SAMPLE_HT = 10;

        /// <summary>
        /// With no reference, the value is shown as a circle and crosshair. With a reference, it
        /// becomes a full-width 10 px band centred on the value, clamped inside the bar and shrunk
        /// 1 px per side. The band is lime when |value − reference| ≤ ReferenceDelta and red
        /// otherwise.
        /// </summary>
        private void drawIndicator(Graphics g)
        {
            if (m_value < 0)
                return;
            if (m_refValue < 0)
            {
                drawCircleAndCrossHair(g, m_value);
            }
            else
            {
                PointF p = dataToDisplayPoint(m_value);
                Rectangle r = GraphRect;
                r.Height = SAMPLE_HT;
                r.Y = (int)(p.Y - 5);
                // don't let it go off top or bottom
                if (r.Top < GraphRect.Top)
                    r.Y = GraphRect.Top;
                if (r.Bottom > GraphRect.Bottom)
                    r.Y = GraphRect.Bottom - SAMPLE_HT;
                r.Inflate(-1, -1);
                if (calcPlotRefDelta() <= m_refDelta)
                    g.FillRectangle(Brushes.Lime, r);
                else
                    g.FillRectangle(Brushes.Red, r);
                // Outline contrast follows the same rule as the gradient: white over the darker
                // lower half and black over the lighter upper half.
                if (m_value < 50)
                    g.DrawRectangle(Pens.White, r);
                else
                    g.DrawRectangle(Pens.Black, r);
            }
        }

        /// <summary>
        /// Outlines the tolerance band around the reference. Its height is the pixel span of 2 ×
        /// ReferenceDelta plus SAMPLE_HT, so the ±delta range and the value band's own 10 px both
        /// fit. For example, with delta 5 and height 111, the span is 121 − 110 = 11, giving 21 px.
        /// The band is centred on the reference and clamped inside the bar.
        /// </summary>
        private void drawReferenceIndicator(Graphics g)
        {
            if (m_refValue < 0)
                return;
            PointF p = dataToDisplayPoint(m_refValue);
            // Measures the span of 2·delta from L = 0, because dataToDisplayPoint gives absolute
            // positions and a span needs two of them.
            PointF pt = dataToDisplayPoint(2 * m_refDelta);
            PointF pt0 = dataToDisplayPoint(0);
            int h = (int)(pt0.Y - pt.Y);
            Rectangle r = GraphRect;
            r.Height = h + SAMPLE_HT;
            r.Y = (int)(p.Y - r.Height / 2.0);
            // don't let it go off top or bottom
            if (r.Top < GraphRect.Top)
                r.Y = GraphRect.Top;
            if (r.Bottom > GraphRect.Bottom)
                r.Y = GraphRect.Bottom - r.Height;
            r.Inflate(-1, -1);
            if (m_refValue < 50)
                g.DrawRectangle(Pens.White, r);
            else
                g.DrawRectangle(Pens.Black, r);
        }

        private void drawSamplePoint(Graphics g)
        {
            Size sampleSize = new Size(13, 13);

            PointF p = dataToDisplayPoint(m_value);
            Rectangle sampleR = new Rectangle(
                (int)(p.X - sampleSize.Width / 2),
                (int)(p.Y - sampleSize.Height / 2),
                sampleSize.Width,
                sampleSize.Height
                );
            Color col = (m_value > 50) ? Color.Black : Color.White;
            Pen pen = new Pen(col);
            Point pt1 = new Point((sampleR.Left + sampleR.Right) / 2, sampleR.Top);
            Point pt2 = new Point((sampleR.Left + sampleR.Right) / 2, sampleR.Bottom);
            g.DrawLine(pen, pt1, pt2);

            pt1.X = sampleR.Left;
            pt1.Y = (sampleR.Top + sampleR.Bottom) / 2;
            pt2.X = sampleR.Right;
            pt2.Y = pt1.Y;
            g.DrawLine(pen, pt1, pt2);

            Font f = new Font(Font, FontStyle.Bold);
            Point ptChar = new Point((int)p.X + 2, (int)p.Y - f.Height);
            g.DrawString("S", f, new SolidBrush(col), ptChar);
        }

        private void drawSamplePoint2(Graphics g)
        {
            if (m_value < 0)
                return;
            Size sampleSize = new Size(SAMPLE_HT, SAMPLE_HT);

            PointF p = dataToDisplayPoint(m_value);
            Rectangle sampleR = new Rectangle(
                (int)(p.X - sampleSize.Width / 2),
                (int)(p.Y - sampleSize.Height / 2),
                sampleSize.Width,
                sampleSize.Height
                );
            SolidBrush brush = new SolidBrush(Color.White);
            var prevSmooth = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.FillEllipse(brush, sampleR);
            g.DrawEllipse(new Pen(Color.Black), sampleR);
            g.SmoothingMode = prevSmooth;
        }

        private void drawRefPoint(Graphics g)
        {
            Size sampleSize = new Size(13, 13);

            PointF p = dataToDisplayPoint(m_refValue);
            Rectangle sampleR = new Rectangle(
                (int)(p.X - sampleSize.Width / 2),
                (int)(p.Y - sampleSize.Height / 2),
                sampleSize.Width,
                sampleSize.Height
                );
            Color col = (m_refValue > 50) ? Color.Black : Color.White;
            Pen pen = new Pen(col);
            Point pt1 = new Point((sampleR.Left + sampleR.Right) / 2, sampleR.Top);
            Point pt2 = new Point((sampleR.Left + sampleR.Right) / 2, sampleR.Bottom);
            g.DrawLine(pen, pt1, pt2);

            pt1.X = sampleR.Left;
            pt1.Y = (sampleR.Top + sampleR.Bottom) / 2;
            pt2.X = sampleR.Right;
            pt2.Y = pt1.Y;
            g.DrawLine(pen, pt1, pt2);

            Font f = new Font(Font, FontStyle.Bold);
            Point ptChar = new Point((int)p.X + 2, (int)p.Y - f.Height);
            g.DrawString("R", f, new SolidBrush(col), ptChar);
        }
        private void drawRefPoint2(Graphics g)
        {
            if (m_refValue < 0)
                return;
            Size sampleSize = new Size(SAMPLE_HT, SAMPLE_HT);

            PointF p = dataToDisplayPoint(m_refValue);
            Rectangle sampleR = new Rectangle(
                (int)(p.X - sampleSize.Width / 2),
                (int)(p.Y - sampleSize.Height / 2),
                sampleSize.Width,
                sampleSize.Height
                );
            SolidBrush brush = new SolidBrush(Color.Black);
            var prevSmooth = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.FillRectangle(brush, sampleR);
            g.SmoothingMode = prevSmooth;
        }

        /// <summary>
        /// Gives the absolute difference between value and reference, or 0 if either is hidden. A
        /// hidden side therefore counts as within tolerance.
        /// </summary>
        private float calcPlotRefDelta()
        {
            if (m_value < 0)
                return 0;
            if (m_refValue < 0)
                return 0;
            return Math.Abs(m_value - m_refValue);
        }

        /// <summary>
        /// Releases the designer container if one was created. The base class then disposes the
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

        /// <summary>
        /// Designer-style setup. It turns autoscaling off, so the pixel sizes above are not
        /// rescaled for the system DPI. It also sets a transparent background and a default 41x137
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LightnessIndicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LightnessIndicator";
            this.Size = new System.Drawing.Size(41, 137);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Only EnabledEditable turns on the hover tooltip and click handling. Any other mode
        /// leaves the indicator display-only.
        /// </summary>
        telraLor.EditEnabledEnum m_LightnessIndicatorEditEnabled;

    }
}
