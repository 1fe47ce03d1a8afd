/*
 * Paints a bar chart as a Windows Forms control: a title, a rounded plot area with optional shaded
 * good ranges, grid lines, one bar per entry in m_bars, a selection frame, an optional dark
 * overlay, and axis labels and titles. Callers size the bar list with BarCount or AddBar and then
 * fill entries through the setBar overloads, which can recompute the Y range and repaint when
 * AutoScaleY is on. Each drawing step takes its geometry from GraphRect and from a slot count,
 * which is ExpectedBarCount when nonzero and otherwise BarCount, so bars, labels, grid, selection
 * and hit testing line up. Mouse movement maps the pointer to a slot, shows that bar's tooltip and
 * stores the index in ToolTipIndex, whose setter repaints so the selection frame follows the
 * pointer. Fonts, axis titles and ScaleForReport all rewrite the margins, so the order in which
 * these are set changes the final layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Zalterix.Object;

namespace telraLor
{
    public partial class BarGraph : UserControl
    {
        /// <summary>
        /// The default of 50 matches YAxisLabelsWidth. The HideYAxisLabels and AxisTitleY setters
        /// rebuild this value, and ScaleForReport multiplies it.
        /// </summary>
        public int LeftMargin { get; private set; } = 50;
        /// <summary>
        /// Always equal to LeftMargin.
        /// </summary>
        public int RightMargin { get { return LeftMargin; } }
        /// <summary>
        /// Only grows: setTitle and the BarValueFont setter raise it to their font's height when it
        /// is smaller, and nothing here lowers it.
        /// </summary>
        public int TopMargin { get; private set; } = 14;
        public int BottomMargin { get; private set; } = 16;
        /// <summary>
        /// Drawn just left of the title text; with Near alignment the text box is pushed right by
        /// the image width to make room.
        /// </summary>
        public Image GraphTitleImage { get; set; } = null;
        public StringAlignment GraphTitleAlignment { get; set; } = StringAlignment.Center;

        /// <summary>
        /// True fills bars with a solid colour; false paints them with the two-part gradient from
        /// fillRectWithGradient.
        /// </summary>
        public bool IsFlatStyle { get; set; } = true;
        /// <summary>
        /// Number of leading slots covered by the dark overlay; zero or less draws no overlay, and
        /// a count at or above the slot count covers the whole plot.
        /// </summary>
        public int MakeReadyCount { get; set; } = 0;
        /// <summary>
        /// When true, every setBar call reruns autoScaleY, which can narrow MinY and MaxY to the
        /// data and repaint.
        /// </summary>
        public bool AutoScaleY { get; set; } = false;
        /// <summary>
        /// Draws each bar's numeric value near its top, but only for bars whose ToolTip text is
        /// non-empty.
        /// </summary>
        public bool ShowValue { get; set; } = false;
        public bool HideYAxisLabels
        {
            get
            {
                return m_hideYAxisLabels;
            }
            set
            {
                m_hideYAxisLabels = value;
                // LeftMargin is rebuilt from scratch rather than adjusted, so toggling never
                // accumulates. With the default widths, hidden labels plus a Y title give 14 + 14
                // = 28, shown labels plus a title give 50 + 14 = 64.
                if (m_hideYAxisLabels)
                    LeftMargin = YAxisHiddenWidth;
                else
                    LeftMargin = YAxisLabelsWidth;
                if (m_axisTitleY.Length > 0)
                    LeftMargin += YAxisTitleWidth;
            }
        }

        /// <summary>
        /// Every call multiplies the current values, so two calls with 2 give four times the
        /// original size, and pixel sizes are truncated by the int casts. TopMargin is not
        /// multiplied directly but can rise through the BarValueFont setter. Since the width fields
        /// are scaled too, a later AxisTitleY or HideYAxisLabels assignment rebuilds LeftMargin
        /// from the scaled widths, e.g. scale 2 turns 50 + 14 into 100 + 28.
        /// </summary>
        public void ScaleForReport(float inScale)
        {
            // Scale fonts and sizes by new scale factor

            Font = new Font(Font.FontFamily, Font.SizeInPoints * inScale, Font.Style);
            AxisTitleFont = new Font(AxisTitleFont.FontFamily, AxisTitleFont.SizeInPoints * inScale, AxisTitleFont.Style);
            AxisLabelFont = new Font(AxisLabelFont.FontFamily, AxisLabelFont.SizeInPoints * inScale, AxisLabelFont.Style);
            // Goes through the BarValueFont setter, so TopMargin may grow to fit the larger font.
            BarValueFont = new Font(BarValueFont.FontFamily, BarValueFont.SizeInPoints * inScale, BarValueFont.Style);
            GraphTitleFont = new Font(GraphTitleFont.FontFamily, GraphTitleFont.SizeInPoints * inScale, GraphTitleFont.Style);

            LeftMargin = (int)(inScale * LeftMargin);
            BottomMargin = (int)(inScale * BottomMargin);
            YAxisTitleWidth = (int)(inScale * YAxisTitleWidth);
            YAxisLabelsWidth = (int)(inScale * YAxisLabelsWidth);
            YAxisHiddenWidth = (int)(inScale * YAxisHiddenWidth);
            // Only CalcMinWidthToHoldBars and CalcMaxBarsForWidth read this value; bar drawing
            // does not.
            m_minBarWidth = (int)(inScale * m_minBarWidth);
        }

        // Backing variables for props with custom implementations
        private double m_maxY = 10;
        private string m_axisTitleX = "";
        private string m_axisTitleY = "";
        /// <summary>
        /// -1 means no bar is under the pointer and no selection frame is drawn.
        /// </summary>
        private int m_toolTipIndex = -1;

        public Font AxisLabelFont { get; set; }
        public Font AxisTitleFont { get; set; }
        public Font BarValueFont
        {
            get
            {
                return m_barValueFont;
            }
            set
            {
                m_barValueFont = value;
                // Keeps room above the plot for value text placed above a full-height bar.
                if (TopMargin < m_barValueFont.Height)
                    TopMargin = m_barValueFont.Height;
            }
        }
        public Font GraphTitleFont { get; set; }
        public int ToolTipIndex
        {
            get
            {
                return m_toolTipIndex;
            }
            set
            {
                // Repaints only on a real change, so mouse moves inside the same bar do not
                // trigger redraws.
                if (value != m_toolTipIndex)
                {
                    m_toolTipIndex = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// -1 marks the control-wide good range as unset. When both bounds differ from -1,
        /// drawGoodAreas draws one full-width band instead of per-bar bands; the shorter full
        /// setBar overload also copies these values into each bar.
        /// </summary>
        public double MinGoodY { get; private set; } = -1;
        public double MaxGoodY { get; private set; } = -1;
        /// <summary>
        /// Turned into a format string such as "F2" for the Y axis labels.
        /// </summary>
        public int LabelDecimalPlacesY { get; set; } = 2;


        /// <summary>
        /// -1 means autoScaleY has not produced a range yet; while so, MinY and MaxY return the
        /// values set through their own setters.
        /// </summary>
        private double m_scaledMinY = -1;
        private double m_scaledMaxY = -1;

        public Color GraphBackColor { get; set; } = Color.White;
        public bool UseCenterOrigin { get; set; } = false;
        /// <summary>
        /// Alpha 96 makes grid lines faint over bars and bands.
        /// </summary>
        public Color GridColor { get; set; } = Color.FromArgb(96, Color.Gainsboro);
        public Color BorderColor { get; set; } = Color.Gray;
        public Color SelectColor { get; set; } = Color.Gray;

        /// <summary>
        /// createRoundRect uses twice this value as the side of each corner arc's box.
        /// </summary>
        public int CornerRadius { get; set; } = 1;
        /// <summary>
        /// When nonzero, the plot is divided into this many slots regardless of how many bars
        /// exist, so with 10 expected and 3 present the bars fill the leftmost three slots at a
        /// fixed width.
        /// </summary>
        public int ExpectedBarCount { get; set; } = 0;
        /// <summary>
        /// Must be at least 2, since the grid and label spacing divide by LabelCountY - 1; 5 gives
        /// four intervals.
        /// </summary>
        public int LabelCountY { get; set; } = 5;
        /// <summary>
        /// Always returns true; the title is painted inside the top margin, which is raised to the
        /// title font's height if needed.
        /// </summary>
        public bool setTitle(string title)
        {
            m_title = title;
            var titleFont = GraphTitleFont;
            if (TopMargin < titleFont.Height)
                TopMargin = titleFont.Height;
            return true;
        }

        /// <summary>
        /// Changes only the value; colour, label, good range and tooltip stay as they were. Returns
        /// false for an index outside the list or a null entry.
        /// </summary>
        public bool setBar(int index, double value)
        {
            if (index < 0 || index >= BarCount)
                return false;
            if (m_bars[index] == null)
                return false;
            m_bars[index].Value = value;
            if (AutoScaleY)
                autoScaleY();
            return true;
        }

        /// <summary>
        /// Only stores the range; nothing repaints until the next paint.
        /// </summary>
        public void setGoodYRange(double minGoodY, double maxGoodY)
        {
            MinGoodY = minGoodY;
            MaxGoodY = maxGoodY;
        }

        public bool setBar(int index, double value,
                            double minGood, double maxGood,
                            Color color, string label,
                            string toolTip)
        {
            if (index < 0 || index >= BarCount)
                return false;
            if (m_bars[index] == null)
                return false;
            m_bars[index].Value = value;
            m_bars[index].Color = color;
            m_bars[index].Label = label;
            m_bars[index].MinGood = minGood;
            m_bars[index].MaxGood = maxGood;
            m_bars[index].ToolTip = toolTip;
            if (AutoScaleY)
                autoScaleY();
            return true;
        }

        /// <summary>
        /// Gives the bar the control-wide MinGoodY and MaxGoodY as its own good limits, which are
        /// -1 while that range is unset.
        /// </summary>
        public bool setBar(int index, double value,
                            Color color, string label,
                            string toolTip)
        {
            if (index < 0 || index >= BarCount)
                return false;
            if (m_bars[index] == null)
                return false;
            m_bars[index].Value = value;
            m_bars[index].Color = color;
            m_bars[index].Label = label;
            m_bars[index].MinGood = MinGoodY;
            m_bars[index].MaxGood = MaxGoodY;
            m_bars[index].ToolTip = toolTip;
            if (AutoScaleY)
                autoScaleY();
            return true;
        }

        /// <summary>
        /// Derives a Y range from valid bars' values and good limits. Example: values 4 to 6 with
        /// good range 3 to 7 give 3 and 7 as outer bounds; both are good limits, so each is padded
        /// by a quarter of the good span (1), giving 2 and 8. With values 2 to 8 and the same good
        /// range the values are outer, so no padding is added.
        /// </summary>
        private void autoScaleY()
        {
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;
            double minGoodValue = double.MaxValue;
            double maxGoodValue = double.MinValue;

            for (int i = 0; i < m_bars.Count; i++)
            {
                if (m_bars[i].IsValid)
                {
                    minValue = Math.Min(m_bars[i].Value, minValue);
                    maxValue = Math.Max(m_bars[i].Value, maxValue);
                    minGoodValue = Math.Min(m_bars[i].MinGood, minGoodValue);
                    maxGoodValue = Math.Max(m_bars[i].MaxGood, maxGoodValue);
                }
            }
            double scale_minY = Math.Min(minValue, minGoodValue);
            double scale_maxY = Math.Max(maxValue, maxGoodValue);
            // Padding is added only on a side where a good limit is the outermost bound, so the
            // shaded band does not touch the plot edge.
            if (scale_minY == minGoodValue)
                scale_minY -= (maxGoodValue - minGoodValue) / 4;
            if (scale_maxY == maxGoodValue)
                scale_maxY += (maxGoodValue - minGoodValue) / 4;
            // Rounds outward to multiples of 0.05: 2.03 becomes Floor(40.6)/20 = 2.0 and 7.97
            // becomes Ceiling(159.4)/20 = 8.0.
            scale_minY = Math.Floor(scale_minY * 20) / 20;
            scale_maxY = Math.Ceiling(scale_maxY * 20) / 20;
            // The auto range can only narrow the range set through MinY and MaxY, never widen it.
            scale_minY = Math.Max(m_minY, scale_minY);
            scale_maxY = Math.Min(m_maxY, scale_maxY);
            // With no valid bars the starting sentinels leave the span non-positive, so the range
            // stays as is; a repaint happens only when the range actually changes.
            if (scale_maxY - scale_minY > 0 &&
                (scale_minY != m_scaledMinY || scale_maxY != m_scaledMaxY))
            {
                m_scaledMinY = scale_minY;
                m_scaledMaxY = scale_maxY;
                Refresh();
            }
        }
        public string AxisTitleX
        {
            get
            {
                return m_axisTitleX;
            }
            set
            {
                m_axisTitleX = value;
                // BottomMargin doubles on each non-empty assignment, so setting a title twice
                // turns 16 into 64.
                if (m_axisTitleX.Length > 0)
                    BottomMargin *= 2;
            }
        }
        public string AxisTitleY
        {
            get
            {
                return m_axisTitleY;
            }
            set
            {
                // Rebuilds LeftMargin the same way the HideYAxisLabels setter does, adding the
                // title width only for a non-empty title.
                m_axisTitleY = value;
                if (m_hideYAxisLabels)
                    LeftMargin = YAxisHiddenWidth;
                else
                    LeftMargin = YAxisLabelsWidth;
                if (m_axisTitleY.Length > 0)
                    LeftMargin += YAxisTitleWidth;
            }
        }
        public int BarCount
        {
            get
            {
                if (m_bars == null)
                    return 0;
                return m_bars.Count;
            }
            // Replaces every bar with a new default Bar, discarding earlier values; zero or a
            // negative value leaves the list empty. Nothing repaints here.
            set
            {
                m_alertTripped = false;
                m_bars.Clear();
                for (int i = 0; i < value; i++)
                    m_bars.Add(new Bar());
            }
        }

        /// <summary>
        /// Neither AddBar nor DeleteBar repaints; DeleteBar ignores an out-of-range index, and
        /// later bars shift down one index.
        /// </summary>
        public void AddBar()
        {
            m_bars.Add(new Bar());
        }

        public void DeleteBar(int index)
        {
            if (index >= 0 && index < m_bars.Count)
                m_bars.RemoveAt(index);
        }

        /// <summary>
        /// The getter prefers the auto-scaled value; the setter writes only the manual bound, so
        /// once an auto range exists, a new MaxY is seen only as the clamp on the next autoScaleY
        /// run. MinY below works the same way.
        /// </summary>
        public double MaxY
        {
            get
            {
                if (m_scaledMaxY != -1)
                    return m_scaledMaxY;
                return m_maxY;
            }
            set => m_maxY = value;
        }
        public double MinY
        {
            get
            {
                if (m_scaledMinY != -1)
                    return m_scaledMinY;
                return m_minY;
            }
            set => m_minY = value;
        }


        /// <summary>
        /// Recomputed on every access. With the designer size 432 x 212 and default margins it is
        /// (50, 14, 381, 182): from LeftMargin to one pixel inside the right edge, between top and
        /// bottom margins.
        /// </summary>
        public Rectangle GraphRect
        {
            get
            {
                return new Rectangle(LeftMargin, TopMargin,
                        Width - LeftMargin - 1, Height - BottomMargin - TopMargin);
            }
        }


        /// <summary>
        /// Defaults to 0, so the unscaled Y range starts at 0 to 10.
        /// </summary>
        private double m_minY;
        private List<Bar> m_bars;
        private ToolTip m_toolTip;
        /// <summary>
        /// Width of the widest two-decimal value text, refreshed by each drawBars call and read by
        /// drawBarValue.
        /// </summary>
        private int m_maxValueTextWidth;
        private string m_title = string.Empty;
        private int m_minBarWidth = 30;
        private int YAxisTitleWidth = 14;
        private int YAxisLabelsWidth = 50;
        private int YAxisHiddenWidth = 14;
        private bool m_alertEnabled;
        private bool m_alertTripped;
        private Font m_barValueFont;
        private bool m_hideYAxisLabels;

        /// <summary>
        /// Double buffering keeps the frequent repaints from mouse movement from flickering.
        /// </summary>
        public BarGraph()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(BarGraph_Paint);
            this.MouseMove += new MouseEventHandler(BarGraph_MouseMove);
            this.MouseLeave += new System.EventHandler(this.BarGraph_MouseLeave);

            m_toolTip = new ToolTip();
            // Zero delays and no fading make the tooltip follow the pointer as soon as the bar
            // under it changes.
            m_toolTip.ReshowDelay = 0;
            m_toolTip.InitialDelay = 0;
            m_toolTip.UseFading = false;
            ExpectedBarCount = 0;
            AxisLabelFont = new Font("Segoe UI", 8f, FontStyle.Regular);
            AxisTitleFont = new Font("Segoe UI Semibold", 9f, FontStyle.Bold);
            // Assigned to the field rather than the property, so the constructor does not raise
            // TopMargin.
            m_barValueFont = new Font("Segoe UI", 8f, FontStyle.Regular);
            GraphTitleFont = new Font("Segoe UI", 11f, FontStyle.Regular);

            // BarGraph_Paint returns early while this list is still null.
            m_bars = new List<Bar>();
            m_toolTipIndex = -1;
        }

        /// <summary>
        /// Setting ToolTipIndex to -1 repaints, which removes the selection frame.
        /// </summary>
        private void BarGraph_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
            m_toolTip.Hide(this);
            ToolTipIndex = -1;
        }

        /// <summary>
        /// Hit boxes tile the plot: each bar plus half the gap on either side. Example: width 381
        /// and 3 slots give gap (int)38.1 = 38, bar width (381 - 114)/3 = 89, first bar at 50 +
        /// (381 - 343)/2 = 69; widened to 127 and moved left 19, the boxes are 50-177, 177-304 and
        /// 304-431. Only the plot's height counts, not the label area.
        /// </summary>
        private int mouseInBar(MouseEventArgs e)
        {
            if (BarCount == 0)
                return -1;
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            int gap = (int)(0.30 * GraphRect.Width / barCount);
            Rectangle barRect = GraphRect;
            barRect.Width = (GraphRect.Width - barCount * gap) / barCount;
            barRect.X = GraphRect.Left + (GraphRect.Width - (barCount * barRect.Width + ((barCount - 1) * gap))) / 2;
            barRect.Width = barRect.Width + gap;
            barRect.X = barRect.X - gap / 2;
            for (int i = 0; i < BarCount; i++)
            {
                if (barRect.Contains(e.Location))
                    return i;
                barRect.X = barRect.X + barRect.Width;
            }
            return -1;
        }

        private void BarGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // Work is done only when the pointer enters a different slot, so the tooltip is not
            // reshown on every move.
            int index = mouseInBar(e);
            if (index != ToolTipIndex)
            {
                int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
                if (index >= 0)
                {
                    Cursor = Cursors.Cross;
                    // Here slots are full-width with no gap; the tooltip sits at the slot's right
                    // edge, 40 pixels above the plot's middle, e.g. index 0 with slot 127 gives x
                    // = 50 + 127 = 177.
                    int barWidth = GraphRect.Width / barCount;
                    int offsetX = (GraphRect.Width - barCount * barWidth) / 2;
                    Point p = new Point(GraphRect.Left + offsetX + ((index + 1) * barWidth), GraphRect.Y + (GraphRect.Height / 2) - 40);
                    m_toolTip.Show(m_bars[index].ToolTip, this, p.X, p.Y);
                }
                else
                {
                    Cursor = Cursors.Arrow;
                    m_toolTip.Hide(this);
                }

                // Assigned after the tooltip update; the setter repaints so the selection frame
                // moves to the new slot.
                ToolTipIndex = index;
            }
        }

        /// <summary>
        /// Null when nothing is selected; drawSelection draws no frame when this is null.
        /// </summary>
        public string ToolTip
        {
            get
            {
                if (m_bars == null)
                    return null;
                if (ToolTipIndex < 0 || ToolTipIndex >= m_bars.Count)
                    return null;
                return m_bars[ToolTipIndex].ToolTip;
            }
        }

        /// <summary>
        /// Draws barCount - 1 separators at slot boundaries and none when a slot is under 20 pixels
        /// wide. With slot width 381/3 = 127 they fall at x = 177 and 304.
        /// </summary>
        private void drawVerticalGrid(Graphics g)
        {
            if (BarCount < 1)
                return;
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            int barWidth = GraphRect.Width / barCount;
            if (barWidth < 20)
                return;
            int offsetX = (GraphRect.Width - barCount * barWidth) / 2;
            PointF p1 = new PointF(GraphRect.Left + offsetX + barWidth, GraphRect.Top);
            PointF p2 = new PointF(GraphRect.Left + offsetX + barWidth, GraphRect.Bottom - 1);

            Pen pen = new Pen(GridColor);
            for (int i = 0; i < barCount - 1; i++)
            {
                g.DrawLine(pen, p1, p2);
                p1.X = p1.X + barWidth;
                p2.X = p1.X;
            }
        }
        private void drawHorizontalGrid(Graphics g)
        {
            // Lines start at the plot top and step by fractional heights: 182/4 = 45.5 puts them
            // at 14, 59, 105 and 150; the bottom edge is left to the border path.
            double yLineHeight = GraphRect.Height / (double)(LabelCountY - 1);
            Pen pen = new Pen(GridColor);
            PointF p1 = new PointF(GraphRect.Left, GraphRect.Top);
            PointF p2 = new PointF(GraphRect.Right - 1, GraphRect.Top);
            for (int i = 0; i < LabelCountY - 1; i++)
            {
                g.DrawLine(pen, p1, p2);
                p1.Y = (int)(GraphRect.Top + yLineHeight * (i + 1));
                p2.Y = p1.Y;
            }
        }

        /// <summary>
        /// Frames the selected slot using the gap-free slot width, inset by 2 pixels so the 2-pixel
        /// pen stays inside the plot.
        /// </summary>
        private void drawSelection(Graphics g)
        {
            if (BarCount == 0)
                return;
            if (ToolTipIndex < 0 || ToolTipIndex >= BarCount)
                return;
            if (ToolTip == null)
                return;
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            RectangleF selectRect = new RectangleF();
            selectRect.Width = (GraphRect.Width / barCount);
            selectRect.X = GraphRect.Left + ((GraphRect.Width - barCount * selectRect.Width) / 2);
            selectRect.X = selectRect.X + ToolTipIndex * selectRect.Width;
            selectRect.Y = GraphRect.Y;
            selectRect.Height = GraphRect.Height;
            // The first and last slots absorb the leftover pixels from integer division when that
            // leftover is under half a slot; the end check uses the last real bar, not the last
            // slot.
            if (ToolTipIndex == 0)
            {
                float size = selectRect.Right - GraphRect.Left;
                if (size < (selectRect.Width * 1.5))
                {
                    selectRect.Width = selectRect.Right - GraphRect.Left;
                    selectRect.X = GraphRect.Left;
                }
            }
            else if (ToolTipIndex == (BarCount - 1))
            {
                float size = GraphRect.Right - selectRect.X;
                if (size < (selectRect.Width * 1.5))
                    selectRect.Width = GraphRect.Right - selectRect.X;
            }

            // Alpha 96 keeps the frame from hiding the bar under it.
            Color penColor = Color.FromArgb(96, SelectColor);
            Pen pen = new Pen(penColor);
            pen.Width = 2;
            selectRect.Inflate(-2, -2);
            g.DrawRectangle(pen, selectRect.X, selectRect.Y, selectRect.Width + 1, selectRect.Height + 1);
        }

        private void drawFullWidthGoodArea(Graphics g)
        {
            Rectangle area = GraphRect;
            // Maps the good range to pixels: MinY 0, MaxY 10, good 3 to 7 and height 182 give
            // height (int)72.8 = 72 and Y = 196 - 54 - 72 = 70. A reversed range gives a
            // non-positive height and draws nothing.
            area.Height = (int)((MaxGoodY - MinGoodY) / (MaxY - MinY) * GraphRect.Height);
            area.Y = GraphRect.Bottom - (int)((MinGoodY - MinY) / (MaxY - MinY) * GraphRect.Height) - area.Height;
            if (area.Height > 0)
            {
                Color goodAreaColor = Color.FromArgb(128, Color.PaleGreen);
                g.FillRectangle(new SolidBrush(goodAreaColor), area);
            }
        }

        private void drawGoodAreas(Graphics g)
        {
            // The full-width band wins only when both control-wide bounds are set; otherwise each
            // bar gets its own band.
            if (MinGoodY != -1 && MaxGoodY != -1)
            {
                drawFullWidthGoodArea(g);
                return;
            }
            if (BarCount == 0)
                return;
            Rectangle area = new Rectangle();
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            area.Width = GraphRect.Width / barCount;
            area.X = GraphRect.Left + (GraphRect.Width - barCount * area.Width) / 2;
            for (int i = 0; i < BarCount; i++)
            {
                Bar bar = m_bars[i];
                // With UseCenterOrigin the band keeps its height but is centred on the plot's
                // middle instead of being placed by MinGood.
                area.Height = (int)((bar.MaxGood - bar.MinGood) / (MaxY - MinY) * GraphRect.Height);
                if (UseCenterOrigin)
                    area.Y = (GraphRect.Top + GraphRect.Bottom) / 2 - area.Height / 2;
                else
                    area.Y = GraphRect.Bottom - (int)((bar.MinGood - MinY) / (MaxY - MinY) * GraphRect.Height) - area.Height;
                if (area.Height > 0)
                {
                    Rectangle goodRect = area;
                    // The first and last bands stretch to the plot edges so the shading covers the
                    // side margins.
                    if (i == 0)
                    {
                        goodRect.Width = goodRect.Right - GraphRect.Left;
                        goodRect.X = GraphRect.Left;
                    }
                    else if (i == BarCount - 1)
                    {
                        goodRect.Width = GraphRect.Right - goodRect.X;
                    }
                    Color goodAreaColor = Color.FromArgb(128, Color.PaleGreen);
                    g.FillRectangle(new SolidBrush(goodAreaColor), goodRect);
                }
                area.X = area.X + area.Width;
            }
        }

        /// <summary>
        /// Measures valid bars only, in the control font's family at a fixed 8 points with two
        /// decimals; zero when no bar is valid.
        /// </summary>
        private int calcMaxValueTextWidth(Graphics g)
        {
            int maxWidth = 0;
            Font valueFont = new System.Drawing.Font(Font.FontFamily, 8f);
            for (int i = 0; i < BarCount; i++)
            {
                Bar bar = m_bars[i];
                if (bar.IsValid)
                {
                    SolidBrush brush = new SolidBrush(Color.Black);
                    string valueText = string.Format("{0:F2}", bar.Value);
                    SizeF valueSize = g.MeasureString(valueText, valueFont);
                    maxWidth = Math.Max(maxWidth, (int)Math.Ceiling(valueSize.Width));
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// Uses the same gap layout as drawBars, so the result is the left edge of that bar: with
        /// the 381-pixel, 3-slot example, index 1 is 69 + 127 = 196.
        /// </summary>
        public int CalcBarXLocation(int index)
        {
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            int gap = (int)(0.30 * GraphRect.Width / barCount);
            int barWidth = (GraphRect.Width - barCount * gap) / barCount;
            int x = GraphRect.Left + (GraphRect.Width - (barCount * barWidth + ((barCount - 1) * gap))) / 2;
            x = x + index * (barWidth + gap);
            return x;
        }

        /// <summary>
        /// Walks bars left to right, keeping a slot for invalid bars so later bars do not shift.
        /// Bars are filled, then outlined red or gray depending on the good range, and their value
        /// text is added last.
        /// </summary>
        private void drawBars(Graphics g)
        {
            if (BarCount == 0)
                return;
            m_maxValueTextWidth = calcMaxValueTextWidth(g);
            Rectangle barRect = new Rectangle();
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            int gap = (int)(0.30 * GraphRect.Width / barCount);
            barRect.Width = (GraphRect.Width - barCount * gap) / barCount;
            barRect.X = GraphRect.Left + (GraphRect.Width - (barCount * barRect.Width + ((barCount - 1) * gap))) / 2;
            for (int i = 0; i < BarCount; i++)
            {
                Bar bar = m_bars[i];
                if (!bar.IsValid)
                {
                    barRect.X = barRect.X + barRect.Width + gap;
                    continue;
                }
                if (UseCenterOrigin)
                {
                    // The middle of the Y range is the baseline: higher values grow upward, lower
                    // ones hang down, each half of the plot covering half the range. MinY -10,
                    // MaxY 10, value 5 and height 182 give (5/10) * 91 = 45, so Y = 105 - 45 = 60.
                    double centerOriginY = (MinY + MaxY) / 2;
                    if (bar.Value > centerOriginY)
                    {
                        barRect.Height = (int)(((bar.Value - centerOriginY) / (MaxY - centerOriginY) * GraphRect.Height / 2));
                        barRect.Y = ((GraphRect.Top + GraphRect.Bottom) / 2 - barRect.Height);
                    }
                    else if (bar.Value <= centerOriginY)
                    {
                        barRect.Height = (int)(((centerOriginY - bar.Value) / (centerOriginY - MinY) * GraphRect.Height / 2));
                        barRect.Y = (GraphRect.Top + GraphRect.Bottom) / 2;
                    }
                }
                else
                {
                    //Sometimes we are getting infinity as a value and instead of showing full bar, we want to show empty bar.
                    //Ideally data coming here should be free from any such infinity value...buggy code should be taken care of.
                    //but to avoid blank screen issue due to such issue, we need to take care of it.
                    if (MaxY == MinY)
                    {
                        //this will leave height zero for this bar and drawing code will skip drawing this bar
                        barRect.Height = 0;
                    }
                    else
                    if (bar.Value < MinY || double.IsInfinity(bar.Value) || double.IsNaN(bar.Value))
                    {
                        //this will leave height zero for this bar and drawing code will skip drawing this bar
                        barRect.Height = 0;
                    }
                    else
                        barRect.Height = (int)(Math.Abs((decimal)(bar.Value - MinY)) / (decimal)(MaxY - MinY) * GraphRect.Height);

                    barRect.Y = GraphRect.Bottom - barRect.Height;
                }

                // Zero-height bars get no fill or outline, but their value text can still be
                // drawn.
                if (barRect.Height > 0)
                {
                    if (IsFlatStyle)
                        g.FillRectangle(new SolidBrush(bar.Color), barRect);
                    else
                        fillRectWithGradient(g, barRect, bar.Color, false);
                    // Values outside the bar's own good limits get the red border, values within
                    // get a thin gray one.
                    if (bar.Value < bar.MinGood || bar.Value > bar.MaxGood)
                    {
                        drawThickRedBorder(g, barRect);
                    }
                    else
                    {
                        g.DrawRectangle(new Pen(Color.Gray), barRect);
                    }
                }
                if (ShowValue && (bar.ToolTip.Length > 0))
                    drawBarValue(g, bar, barRect);
                barRect.X = barRect.X + barRect.Width + gap;
            }
        }
        
        /// <summary>
        /// Trims the border to the plot vertically, then pulls it inward by the pen width minus one
        /// so the thick line stays on the bar. Bars under 10 pixels get width 1, under 25 get 2,
        /// others 3; a white 1-pixel line inside separates the red from the fill.
        /// </summary>
        private void drawThickRedBorder(Graphics g, Rectangle barRect)
        {
            Rectangle borderRect = new Rectangle(barRect.Location, barRect.Size);
            if (borderRect.Top < GraphRect.Top)
            {
                borderRect.Height = borderRect.Height - (GraphRect.Top - borderRect.Top);
                borderRect.Y = GraphRect.Top;
            }
            if (borderRect.Bottom > GraphRect.Bottom)
            {
                borderRect.Height = borderRect.Height - (borderRect.Bottom - GraphRect.Bottom);
            }
            int borderWidth = 3;
            if (barRect.Width < 10)
                borderWidth = 1;
            else if (barRect.Width < 25)
                borderWidth = 2;
            borderRect.Inflate(-(borderWidth - 1), -(borderWidth - 1));
            g.DrawRectangle(new Pen(Color.Red, borderWidth), borderRect);
            borderRect.Inflate(-1, -1);
            g.DrawRectangle(new Pen(Color.White, 1), borderRect);
        }

        private void fillRectWithGradient(Graphics g, Rectangle rect, Color color, bool isVertical)
        {
            // The third component of the array from ColorLib.ColorToHSB is set to 1.0 for the
            // lightest stop, to halfway between its value and 1.0 for the second stop, and to 70
            // percent of its value for the dark stop.
            double[] hsb = ColorLib.ColorToHSB(color);
            double hueVal_inbetween = hsb[2];
            hsb[2] = 1.0;
            Color c1 = ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);
            hsb[2] = hueVal_inbetween + (1.0 - hueVal_inbetween) / 2;
            Color c2 = ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);
            hsb[2] = hueVal_inbetween * 0.70;
            Color c3 = ColorLib.HSBToColor(hsb[0], hsb[1], hsb[2]);

            // The bright half and the dark half overlap by 2 pixels so no seam shows; a width of
            // 89 gives a bright part of 44 and a dark part of 47 starting at X + 42.
            Rectangle brightRect = rect;
            if (isVertical)
                brightRect.Height /= 2;
            else
                brightRect.Width /= 2;
            Rectangle darkRect = rect;
            if (isVertical)
            {
                darkRect.Height = rect.Height - brightRect.Height + 2;
                darkRect.Y = brightRect.Bottom - 2;
            }
            else
            {
                darkRect.Width = rect.Width - brightRect.Width + 2;
                darkRect.X = brightRect.Right - 2;
            }


            // A gradient brush cannot be built on an empty rectangle, so very thin bars are left
            // unfilled.
            if (brightRect.Width == 0 || darkRect.Width == 0 || brightRect.Height == 0 || darkRect.Height == 0)
                return;
            LinearGradientMode mode = isVertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
            LinearGradientBrush brush1 = new LinearGradientBrush(brightRect, c1, c2, mode);
            LinearGradientBrush brush2 = new LinearGradientBrush(darkRect, color, c3, mode);

            g.FillRectangle(brush1, brightRect);
            g.FillRectangle(brush2, darkRect);
        }

        private void drawBarValue(Graphics g, Bar bar, Rectangle barRect)
        {
            // All bars share one width, so value text appears either on every bar or on none,
            // depending on the widest measured value.
            if (m_maxValueTextWidth > barRect.Width)
                return;
            Rectangle valueRect = barRect;

            // Green within the bar's good limits, red outside.
            Color color = bar.Value < bar.MinGood || bar.Value > bar.MaxGood ? Color.Red : Color.Green;
            Font valueFont = m_barValueFont;
            SolidBrush brush = new SolidBrush(color);
            string valueText = String.Format("{0:F2}", Math.Round(bar.Value, 2));
            SizeF valueSize = g.MeasureString(valueText, valueFont);
            valueRect.Height = (int)Math.Ceiling(valueSize.Height);
            Color dataLabelBackColor = bar.Color;

            // Text goes just above the bar when there is room inside the plot, otherwise above the
            // plot top in the margin. In centre-origin mode, negative values are placed below the
            // bar and kept inside the plot bottom.
            if (UseCenterOrigin)
            {
                if (bar.Value >= 0)
                {
                    if (barRect.Top - GraphRect.Top > valueRect.Height)
                    {
                        valueRect.Y = barRect.Top - valueRect.Height;
                        valueRect.Y = Math.Max(GraphRect.Top, valueRect.Y);
                    }
                    else
                    {
                        valueRect.Y = (GraphRect.Top - valueRect.Height);
                    }
                }
                else
                {
                    if (GraphRect.Bottom - barRect.Bottom > valueRect.Height)
                    {
                        valueRect.Y = barRect.Bottom + 2;
                    }
                    else
                    {
                        valueRect.Y = barRect.Bottom - valueRect.Height;
                    }
                    valueRect.Y = Math.Min(GraphRect.Bottom - valueRect.Height, valueRect.Y);
                }
            }
            else
            {
                if (barRect.Top - GraphRect.Top > valueRect.Height)
                {
                    valueRect.Y = barRect.Top - valueRect.Height;
                    valueRect.Y = Math.Max(GraphRect.Top, valueRect.Y);
                }
                else
                {
                    valueRect.Y = (GraphRect.Top - valueRect.Height);
                }
            }

            StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = StringAlignment.Far;

            // The clip is narrowed to the text box and restored afterwards, so text cannot spill
            // outside its box.
            Region r = g.Clip;
            g.Clip = new Region(valueRect);

            g.DrawString(valueText, valueFont, brush, valueRect, format);

            g.Clip = r;
        }

        /// <summary>
        /// Centres each label under its bar with the box limited to the bar width; a label whose
        /// box overlaps the last drawn one is skipped. In the 3-slot example the first label centre
        /// is 69 + 44 = 113.
        /// </summary>
        private void drawXAxisLabels(Graphics g)
        {
            if (BarCount < 1)
                return;
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            Font labelFont = AxisLabelFont;
            SolidBrush brush = new SolidBrush(ForeColor);
            StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisPath;
            format.FormatFlags = StringFormatFlags.LineLimit;
            int gap = (int)(0.30 * GraphRect.Width / barCount);
            int barWidth = (GraphRect.Width - barCount * gap) / barCount;
            int barX = GraphRect.Left + (GraphRect.Width - (barCount * barWidth + ((barCount - 1) * gap))) / 2 + barWidth / 2;

            RectangleF lastDrawn = new RectangleF();
            for (int i = 0; i < BarCount; i++)
            {
                SizeF size = g.MeasureString(m_bars[i].Label, labelFont);
                // Limit the label to the bar width
                size.Width = barWidth;
                RectangleF rect = new RectangleF(new PointF(0, GraphRect.Bottom + 1), size);
                rect.X = barX - rect.Width / 2;
                if (!rect.IntersectsWith(lastDrawn))
                {
                    g.DrawString(m_bars[i].Label, labelFont, brush, rect, format);
                    lastDrawn = rect;
                }
                barX = barX + barWidth + gap;
            }
        }

        private void drawYAxisLabels(Graphics g)
        {
            if (m_hideYAxisLabels)
                return;
            int labelCount = LabelCountY;
            Font labelFont = AxisLabelFont;
            // Each label box is one grid interval tall and starts half a font height above the
            // plot top, so each label's first line centres on its grid line.
            RectangleF labelRect = (RectangleF)new Rectangle(0, (int)(GraphRect.Top - labelFont.GetHeight() / 2), GraphRect.Left, GraphRect.Height / (labelCount - 1));

            SolidBrush brush = new SolidBrush(ForeColor);
            StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = StringAlignment.Far;
            // Labels run from MaxY down in equal steps: 0 to 10 with 5 labels and 2 decimals gives
            // 10.00, 7.50, 5.00, 2.50, 0.00.
            double yValue = (MaxY - MinY) / (labelCount - 1);

            double y = MaxY;
            string yFormat = string.Format("F{0:D}", LabelDecimalPlacesY);
            for (int i = 0; i < labelCount; i++)
            {
                g.DrawString(y.ToString(yFormat), labelFont, brush, labelRect, format);
                labelRect.Y = labelRect.Y + labelRect.Height;
                y = y - yValue;
            }
        }

        /// <summary>
        /// After moving the origin to the plot bottom and rotating -90 degrees, the box runs up
        /// along the plot height and across the left margin, so the title reads bottom to top,
        /// centred on the plot. Save and Restore undo the transform.
        /// </summary>
        private void drawYAxisTitle(Graphics g)
        {
            if (AxisTitleY.Length < 1)
                return;
            Font titleFont = AxisTitleFont;
            SizeF size = g.MeasureString(AxisTitleY, titleFont);
            RectangleF rect = new RectangleF(0f, 0f, (float)GraphRect.Height, (float)LeftMargin);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            GraphicsState state = g.Save();
            g.TranslateTransform(0, GraphRect.Height + TopMargin);
            g.RotateTransform(-90);
            g.DrawString(AxisTitleY, titleFont, new SolidBrush(ForeColor), rect, format);
            g.Restore(state);
        }

        /// <summary>
        /// Sits at the very bottom of the control, one text line tall, centred across the plot
        /// width.
        /// </summary>
        private void drawXAxisTitle(Graphics g)
        {
            if (AxisTitleX.Length < 1)
                return;
            Font titleFont = AxisTitleFont;
            SizeF size = g.MeasureString(AxisTitleX, titleFont);
            RectangleF rect = new RectangleF(GraphRect.Left, this.Size.Height - size.Height, GraphRect.Width, size.Height);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            g.DrawString(AxisTitleX, titleFont, new SolidBrush(ForeColor), rect, format);
        }

        /// <summary>
        /// The title box is at least 150 pixels wide and fills the top margin. A 100-pixel title
        /// centred on the 381-pixel plot gets a 150 box at x = 50 + 190 - 75 = 165. For Far and
        /// Center the box is moved and the text then drawn Near inside it.
        /// </summary>
        private void drawTitle(Graphics g)
        {
            if (m_title.Length == 0)
                return;
            StringFormat format = new StringFormat();
            format.Alignment = GraphTitleAlignment;
            SizeF size = g.MeasureString(m_title, GraphTitleFont);
            int width = Math.Max(150, (int)Math.Ceiling(size.Width));
            Rectangle rect = new Rectangle(GraphRect.Left, 0, width, GraphRect.Top);
            if (format.Alignment == StringAlignment.Far)
            {
                rect.X = GraphRect.Right - rect.Width;
                format.Alignment = StringAlignment.Near;

            }
            else if (format.Alignment == StringAlignment.Center)
            {
                rect.X = GraphRect.Left + GraphRect.Width / 2 - rect.Width / 2;
                format.Alignment = StringAlignment.Near;
            }
            else if (format.Alignment == StringAlignment.Near)
            {
                if (GraphTitleImage != null)
                    rect.X += GraphTitleImage.Width;
            }

            g.DrawString(m_title, GraphTitleFont, new SolidBrush(ForeColor), (System.Drawing.RectangleF)rect, format);

            if (GraphTitleImage != null)
            {
                // The image sits 4 pixels left of the text box, vertically centred in it.
                Rectangle imgRect = new Rectangle(rect.Left - GraphTitleImage.Width - 4, rect.Top + rect.Height / 2 - GraphTitleImage.Height / 2, GraphTitleImage.Width, GraphTitleImage.Height);
                g.DrawImage(GraphTitleImage, imgRect);
            }
        }

        /// <summary>
        /// Darkens the first MakeReadyCount slots, including the leftover offset at the left, and
        /// writes the MakeReady text at the overlay's top right. With 127-pixel slots and a count
        /// of 1 the overlay spans x = 50 to 177.
        /// </summary>
        private void drawMakeReadyEffect(Graphics g)
        {
            if (MakeReadyCount < 1)
                return;
            int barCount = ExpectedBarCount == 0 ? BarCount : ExpectedBarCount;
            if (barCount < 1)
                return;
            int barWidth = GraphRect.Width / barCount;
            int offsetX = (GraphRect.Width - barCount * barWidth) / 2;
            Rectangle overlayRect = GraphRect;
            if (MakeReadyCount < barCount)
                overlayRect.Width = offsetX + barWidth * MakeReadyCount;

            g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.Black)), overlayRect);

            string text = telraLor.Strings.StringConstants.MakeReady;
            Font textFont = new Font(Font, FontStyle.Bold);
            SizeF size = g.MeasureString(text, textFont);
            size.Width = (float)Math.Ceiling(size.Width);
            size.Height = (float)Math.Ceiling(size.Height);
            Rectangle textRect = new Rectangle(overlayRect.Right - (int)size.Width, overlayRect.Y, (int)size.Width, (int)size.Height);
            g.DrawString(text, textFont, Brushes.White, textRect);
        }

        /// <summary>
        /// Layers are painted in this order, each over the last, all inside the rounded clip: good
        /// areas, horizontal grid, bars, vertical grid, centre line, selection, overlay.
        /// </summary>
        private void drawGraph(Graphics g)
        {
            g.FillRectangle(new SolidBrush(BackColor), GraphRect);
            Region graphRegion = g.Clip;
            GraphicsPath path = createRoundRect(GraphRect, CornerRadius);
            g.Clip = new Region(path);
            // Fills the rounded area with GraphBackColor over the BackColor fill, which stays
            // visible only at the cut corners.
            g.FillRegion(new SolidBrush(GraphBackColor), g.Clip);

            drawGoodAreas(g);
            drawHorizontalGrid(g);
            drawBars(g);
            drawVerticalGrid(g);
            if (UseCenterOrigin)
            {
                int originY = (GraphRect.Top + GraphRect.Bottom) / 2;
                g.DrawLine(new Pen(BorderColor), GraphRect.Left, originY, GraphRect.Right - 1, originY);
            }
            drawSelection(g);

            drawMakeReadyEffect(g);
            // The clip is restored before the border so the outline is not trimmed by its own
            // path.
            g.Clip = graphRegion;

            g.DrawPath(new Pen(BorderColor), path);
        }

        /// <summary>
        /// The title comes first, then the plot, then labels and axis titles, which lie outside the
        /// plot's clip.
        /// </summary>
        private void BarGraph_Paint(object sender, PaintEventArgs e)
        {
            if (m_bars == null)
                return;
            Graphics g = e.Graphics;
            drawTitle(g);
            drawGraph(g);
            drawXAxisLabels(g);
            drawYAxisLabels(g);
            drawYAxisTitle(g);
            drawXAxisTitle(g);
        }

        /// <summary>
        /// Builds the outline from four corner arcs in clockwise order with straight edges between
        /// them.
        /// </summary>
        private GraphicsPath createRoundRect(Rectangle rect, int cornerRadius)
        {
            GraphicsPath path = new GraphicsPath();
            int r = cornerRadius * 2;

            // Track rect for lines
            Rectangle rt = rect;

            // Track rect for arcs
            Rectangle rtArc = rt;

            // Each arc lies in a box of twice the radius, so the default radius 1 gives 2 x 2
            // boxes.
            rtArc.Width = r;
            rtArc.Height = r;

            // top left arc
            path.AddArc(rtArc, 180, 90);

            // draw line over width
            path.AddLine(new Point(rt.Left + cornerRadius, rt.Top), new Point(rt.Right - cornerRadius, rt.Top));

            // top right arc
            rtArc.X = rt.Right - r;
            path.AddArc(rtArc, 270, 90);

            // line down the right height
            path.AddLine(new Point(rt.Right, rt.Top + cornerRadius), new Point(rt.Right, rt.Bottom - cornerRadius));

            // bottom right arc
            rtArc.Y = rt.Bottom - r;
            // X still holds the top-right position, so only Y moves down for the bottom-right arc.
            path.AddArc(rtArc, 00, 90);

            // line accross bottom back to bottom left.
            path.AddLine(new Point(rt.Left + cornerRadius, rt.Bottom), new Point(rt.Right - cornerRadius, rt.Bottom));

            // bottom left arc 
            rtArc.X = rt.Left;
            // Y still holds the bottom position, so only X moves left for the bottom-left arc.
            path.AddArc(rtArc, 90, 90);

            // finish the left (back to arc start)
            path.AddLine(new Point(rt.Left, rt.Top + cornerRadius), new Point(rt.Left, rt.Bottom - cornerRadius));

            return path;
        }

        /// <summary>
        /// Minimum control width needed to hold the given number of bars: LeftMargin + numBars * minimum bar width.
        /// </summary>
        /// <param name="numBars"></param>
        /// <returns></returns>
        public int CalcMinWidthToHoldBars(int numBars)
        {
            int minBarWidth = m_minBarWidth;
            // Uses the possibly scaled minimum bar width: 5 bars with default sizes need 50 + 150
            // = 200 pixels.
            return LeftMargin + (numBars * minBarWidth);
        }

        /// <summary>
        /// Maximum number of bars of minimum bar width that fit in the given width.
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        public int CalcMaxBarsForWidth(int width)
        {
            int minBarWidth = m_minBarWidth;
            int barCount;
            // Integer division rounds down, e.g. 432 gives 382/30 = 12; a width below LeftMargin
            // gives zero or less.
            barCount = (width - LeftMargin) / minBarWidth;

            return barCount;
        }
    }
}
