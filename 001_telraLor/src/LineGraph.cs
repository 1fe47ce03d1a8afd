/*
 * Draws one or more curves inside a round-cornered plot rectangle set in from the control edges by
 * margins, with axis labels and titles, and optionally tolerance shading built from ink-check
 * curve arrays, dashed vertical markers for anilox values, a colour-gradient strip and a
 * density-spread bracket. Callers size the curve array through CurveCount, fill it with setCurve
 * and set ranges, envelopes or ink-check arrays; the Paint handler then draws every layer in a
 * fixed order. All drawing maps data to pixels through dataToDisplayPoints, and the mouse handlers
 * use the inverse, displayToDataPoint, for tooltips, double-click capture and a right-click Delete
 * menu that raises DeleteMenuItemClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;

using DaldaVex.Extensions;

namespace telraLor
{
    public class LineGraph : UserControl
    {
        /// <summary>
        /// Data-space axis range used by both coordinate mappings. The Y pair is read directly,
        /// while the X pair is read through MinX and MaxX, which can substitute the first and last
        /// X of curve 0.
        /// </summary>
        double m_maxY = 50;
        double m_minY = 0;
        double m_maxX = 100;
        double m_minX = 0;

        // ink check variables
        private Curve m_goodCurveMax;
        private Curve m_goodCurveMin;
        /// <summary>
        /// Points where the ink-check curves cross. The spread labels, the spread bracket and the
        /// green tolerance rectangle need at least two of them. The ink-check routines read Count
        /// directly, so this must be assigned before tolerance or spread drawing runs.
        /// </summary>
        private List<PointF> m_curveIntersection;
        private PointF[] m_inkCheckCurve;
        private PointF[] m_AInkCheckCurve;
        private PointF[] m_BInkCheckCurve;
        private PointF[] m_middleInkCheckCurve;
        /// <summary>
        /// While this is -1, drawGraph skips all tolerance shading. Any other value turns on the
        /// ink-check fills, the grid drawn over them and the best-match line; a value above MaxY
        /// selects the variants meant for a tolerance above the plot.
        /// </summary>
        private double m_toleranceDE = -1;
        private float m_integral = -1;
        bool m_showPoints = true;
        private bool m_showToolTip = true;
        private bool m_smoothCurve = true;
        /// <summary>
        /// Pixel gaps between the control edges and GraphRect. AdjustForReport triples them, and
        /// updateBottomMargin and the AxisTitleY setter recompute the bottom and left ones from
        /// scratch.
        /// </summary>
        int m_bottomMargin = 14;
        int m_leftMargin = 50;
        int m_topMargin = 8;
        int m_rightMargin = 10;
        /// <summary>
        /// The constructor makes this an empty array, and the CurveCount setter replaces it
        /// wholesale. setCurve therefore only succeeds for indexes below the last CurveCount
        /// written.
        /// </summary>
        private Curve[] m_curves = null;
        private string m_axisTitleX = "";
        private string m_axisTitleY = "";
        private int m_labelCountY = 5;
        private int m_labelCountX = 10;
        private int m_labelDecimalPlacesY = 2;
        private int m_labelDecimalPlacesX = 0;
        ToolTip m_toolTip = null;
        PointF m_toolTipPt;
        PointF m_displayDataPt;
        PointF m_doubleClickDataPt;
        PointF m_clickClickDataPt;
        bool m_showSpectrumOnXAxis = false;
        /// <summary>
        /// Height of the gradient strip under the X axis. drawXAxisLabels moves its labels down by
        /// the same amount whenever the strip is on.
        /// </summary>
        int m_spectrumHeight = 8;
        Color m_graphBackColor = Color.White;
        Color m_gridColor = Color.FromArgb(96, Color.Gainsboro);
        Color m_borderColor = Color.Gray;
        int m_cornerRadius = 1;
        bool m_showValues = false;
        bool m_alertEnabled = false;
        bool m_alertTripped = false;
        /// <summary>
        /// Allowed distance beyond the envelope curves before calcIsAlertTripped reports an alert.
        /// </summary>
        double m_alertThreshold = 0;
        Font m_axisLabelFont;
        Font m_axisTitleFont;
        /// <summary>
        /// When non-null, the control draws a dashed marker per value and suppresses the normal X
        /// labels, the sample and best-match lines and the spread bracket. The X title is then
        /// taken from the first value's label.
        /// </summary>
        public InkCheckAniloxValue[] AniloxValues { get; set; }
        private static CultureInfo s_usCultInfo;
        private string m_ToolTipText = null;
        private int m_PageIndex = 0;
        private int m_ScansPerPage = 0;
        string m_inkCheckToleranceLabel = "";
        /// <summary>
        /// Switches the X axis from a value scale to one evenly spaced slot per point of curve 0.
        /// This affects MinX and MaxX, both coordinate mappings and the X labels.
        /// </summary>
        bool m_useCurvePointsToLabelXAxis = false;
        bool m_showDensitySpread = false;
        /// <summary>
        /// Height of the band that holds the spread bracket; updateBottomMargin adds it when the
        /// spread or anilox values are on.
        /// </summary>
        int m_densitySpreadHeight = 12;
        /// <summary>
        /// Bounds of the last anilox label laid out, kept between calls to drawInkCheckAniloxLine
        /// so the next label can be moved down when the two overlap.
        /// </summary>
        RectangleF m_prevAniloxLabelRect;
    
        /// <summary>
        /// Data-space point and colour of the highlight dot. LineGraph_Paint draws it last,
        /// HighlightPoint turns it on and UnhilightPoint turns it off.
        /// </summary>
        PointF m_ellipsePoint = new PointF();
        bool m_drawEllipse = false;
        Color m_ellipseColor = new Color();
        /// <summary>
        /// Set by AdjustForReport. Afterwards the margin recalculations multiply by three, and
        /// point markers, curve lines and the border use their larger sizes.
        /// </summary>
        bool m_adjustForReport = false;

        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteToolStripMenuItem;


        /// <summary>
        /// Lazily built en-US culture with no group separator and '.' as the decimal point, so
        /// labels format the same on any machine. For example, 1234.5 with F2 gives "1234.50"
        /// rather than a grouped or comma-decimal form. The field is static, so every LineGraph
        /// shares the one instance.
        /// </summary>
        private static CultureInfo USCultInfo
        {
            get
            {
                if (s_usCultInfo == null)
                {
                    s_usCultInfo = CultureInfo.CreateSpecificCulture("en-US");

                    s_usCultInfo.NumberFormat.NumberGroupSeparator = "";
                    s_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
                }
                return s_usCultInfo;
            }
        }

        /// <summary>
        /// Scales the control for a larger rendering. The control font, both axis fonts and all
        /// four margins are multiplied by 3, so the default left margin of 50 becomes 150. Colours
        /// change to a white background with a silver grid. The flag set at the end makes later
        /// margin recalculations, point sizes and line widths use the same factor.
        /// </summary>
        public void AdjustForReport()
        {
            float scaleFactor = 3.0f;
            Font = new Font(Font.FontFamily, scaleFactor * Font.SizeInPoints, Font.Style);
            AxisLabelFont = new Font(AxisLabelFont.FontFamily, scaleFactor * AxisLabelFont.SizeInPoints, AxisLabelFont.Style);
            AxisTitleFont = new Font(AxisTitleFont.FontFamily, scaleFactor * AxisTitleFont.SizeInPoints, AxisTitleFont.Style);
            BackColor = Color.White;
            GraphBackColor = Color.White;
            GridColor = Color.Silver;
            m_leftMargin = (int)(scaleFactor * m_leftMargin);
            m_rightMargin = (int)(scaleFactor * m_rightMargin);
            m_topMargin = (int)(scaleFactor * m_topMargin);
            m_bottomMargin = (int)(scaleFactor * m_bottomMargin);
            m_adjustForReport = true;

        }

        public int LeftMargin { get { return m_leftMargin; } set { m_leftMargin = value; } }
        public int RightMargin { get { return m_rightMargin; } set { m_rightMargin = value; } }
        public int TopMargin { get { return m_topMargin; } set { m_topMargin = value; } }
        /// <summary>
        /// A value written here is tripled once report mode is on. It is overwritten whenever
        /// updateBottomMargin runs through the AxisTitleX, ShowDensitySpread or ShowSpectrumOnXAxis
        /// setters.
        /// </summary>
        public int BottomMargin
        {
            get { return m_bottomMargin; }
            set
            {
                m_bottomMargin = value;
                if(m_adjustForReport)
                    m_bottomMargin *= 3;
            }
        }

        /// <summary>
        /// Setting this recomputes the bottom margin, so GraphRect shrinks to leave room for the
        /// bracket band.
        /// </summary>
        public bool ShowDensitySpread { get { return m_showDensitySpread; } set { m_showDensitySpread = value;updateBottomMargin(); } }

        public bool UseCurvePointsToLabelXAxis { get { return m_useCurvePointsToLabelXAxis; } set { m_useCurvePointsToLabelXAxis = value; } }

        /// <summary>
        /// Write-only text that drawInkCheckToleranceGoodArea draws just above the left end of the
        /// tolerance line.
        /// </summary>
        public string InkCheckToleranceLabel { set { m_inkCheckToleranceLabel = value; } }

        public Font AxisLabelFont { get { return m_axisLabelFont; } set { m_axisLabelFont = value; } }
        public Font AxisTitleFont { get { return m_axisTitleFont; } set { m_axisTitleFont = value; } }


        bool m_deletePoint = false;
        /// <summary>
        /// Becomes true when the Delete menu item is clicked and is reset to false each time the
        /// context menu opens.
        /// </summary>
        public bool DeletePoint { get { return m_deletePoint; } }
        public bool SmoothCurve { set { m_smoothCurve = value; } }

        /// <summary>
        /// Data point tracked at the last double-click. It is copied from DisplayDataPt, so it
        /// holds the position of the last mouse move inside GraphRect rather than the exact click
        /// position.
        /// </summary>
        public PointF DoubleClickDataPt { get { return m_doubleClickDataPt; } }
        public PointF ClickDataPt { get { return m_clickClickDataPt; } }

        /// <summary>
        /// Together these offset the tooltip lookup in LineGraph_MouseMove2: the hovered X minus
        /// ScansPerPage × PageIndex selects the tooltip entry.
        /// </summary>
        public int PageIndex { get { return m_PageIndex; } set { m_PageIndex = value; } }
        public int ScansPerPage { get { return m_ScansPerPage; } set { m_ScansPerPage = value; } }

        public PointF DisplayDataPt { get { return m_displayDataPt; } }

        /// <summary>
        /// InitializeComponent runs first so the designer-built context menu and MouseDown handler
        /// exist. The control then starts with zero curves and empty ink-check markers, and uses
        /// double buffering for repaints. The tooltip has no initial or reshow delay, and the label
        /// and title fonts are Segoe UI.
        /// </summary>
        public LineGraph()
        {
            InitializeComponent();

            InkCheckSampleLine = Point.Empty;
            InkCheckBestMatch = Point.Empty;

            m_curves = new Curve[0];
            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(this.LineGraph_Paint);
            this.MouseMove += new MouseEventHandler(this.LineGraph_MouseMove2);
            this.MouseLeave += new EventHandler(this.LineGraph_MouseLeave);
            this.DoubleClick += new EventHandler(this.LineGraph_DoubleClick);
            m_toolTip = new ToolTip();
            m_toolTip.ReshowDelay = 0;
            m_toolTip.InitialDelay = 0;
            m_toolTip.UseFading = false;

            m_axisLabelFont = new Font("Segoe UI", 8.0f, FontStyle.Regular);
            m_axisTitleFont = new Font("Segoe UI", 9.0f, FontStyle.Bold);
        }

        /// <summary>
        /// Keeps the data point last tracked by the mouse-move handler; readers get it through
        /// DoubleClickDataPt.
        /// </summary>
        void LineGraph_DoubleClick(object sender, EventArgs e)
        {
            m_doubleClickDataPt = m_displayDataPt;
        }


        void LineGraph_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            m_toolTip.Hide(this);
        }

        /// <summary>
        /// Returns the index of the first curve that holds a point within 5% of the query on both
        /// axes, or -1 if there is none. The bounds are rounded to two decimals through a string
        /// round trip before comparing, so query (20, 10) accepts X from 19.00 to 21.00 and Y from
        /// 9.50 to 10.50. Curves whose Points are null are skipped but still counted, so the result
        /// indexes m_curves directly. A query coordinate of 0 collapses that axis's window to
        /// exactly 0.
        /// </summary>
        public int FindCurveFromDataPoint(PointF _point)
        {

            int index = 0;
            foreach (Curve curve in m_curves)
            {
                PointF[] pts = curve.Points;
                if (pts != null)
                {
                    foreach (PointF pt in pts)
                    {
                        // fuzz outside limit (5%) of point - seem accurate  enough.
                        double xfuzzMin = _point.X - .05 * _point.X;
                        double xfuzzMax = _point.X + .05 * _point.X;
                        double yfuzzMin = _point.Y - .05 * _point.Y;
                        double yfuzzMax = _point.Y + .05 * _point.Y;

                        decimal xMin = Convert.ToDecimal(string.Format("{0:F2}", xfuzzMin));
                        decimal xMax = Convert.ToDecimal(string.Format("{0:F2}", xfuzzMax));
                        decimal yMin = Convert.ToDecimal(string.Format("{0:F2}", yfuzzMin));
                        decimal yMax = Convert.ToDecimal(string.Format("{0:F2}", yfuzzMax));

                        if (pt.X >= (float)xMin && pt.X <= (float)xMax && pt.Y >= (float)yMin && pt.Y <= (float)yMax)
                            return index;
                    }
                }
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Mouse-move handler wired in the constructor. Inside GraphRect it records the hovered
        /// data point and, when tooltips are on, shows the tooltip stored on the curve found near
        /// that point. Outside GraphRect it restores the arrow cursor and hides the tooltip.
        /// </summary>
        void LineGraph_MouseMove2(object sender, MouseEventArgs e)
        {
            if (GraphRect.Contains(e.Location))
            {

                m_displayDataPt = displayToDataPoint(e.Location);
                if (m_showToolTip)
                {
                    this.Cursor = Cursors.Default;
                    m_toolTipPt = m_displayDataPt;
                    int curveIdx = FindCurveFromDataPoint(m_toolTipPt);
                    if (curveIdx == -1)
                        return;

                    // Turns the hovered X into a tooltip index. X is rounded to the nearest
                    // integer (halves go to even), and the page offset ScansPerPage × PageIndex is
                    // removed. For example, ScansPerPage 20, PageIndex 1 and X 23.4 give 23 − 20 =
                    // 3, which shows ToolTips[2]. An index of 0 or less, or one at or past Count,
                    // shows nothing.
                    int PointsPerPage = ScansPerPage * PageIndex;
                    int indx = (Convert.ToInt32(m_toolTipPt.X)) - PointsPerPage;

                    if (m_curves[curveIdx].ToolTips.Count > 0)
                    {
                        if (indx > 0 && indx < m_curves[curveIdx].ToolTips.Count)
                        {
                            string tip = m_curves[curveIdx].ToolTips[indx - 1];
                            m_toolTip.Show(tip, this, e.X - 30, e.Y - 50);
                        }
                    }
                }
            }
            else
            {
                this.Cursor = Cursors.Arrow;
                m_toolTip.Hide(this);
            }


        }


        /// <summary>
        /// Alternative mouse-move handler that shows the raw hovered coordinates through a
        /// localized format string, with a crosshair cursor. It returns without re-showing when the
        /// data point is unchanged since the previous move.
        /// </summary>
        void LineGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (GraphRect.Contains(e.Location))
            {
                m_displayDataPt = displayToDataPoint(e.Location);
                if (m_showToolTip)
                {
                    this.Cursor = Cursors.Cross;
                    
                    PointF dataPt = displayToDataPoint(e.Location);
                    if (dataPt.Equals(m_toolTipPt))
                        return;
                    m_toolTipPt = dataPt;
                    string toolTipStr = String.Format(Strings.MessageBoxStrings.DotValueDotGain, dataPt.X, dataPt.Y);
                    m_toolTip.Show(toolTipStr, this, e.X - 30, e.Y - 50);
                }
            }
            else
            {
                this.Cursor = Cursors.Arrow;
                m_toolTip.Hide(this);
            }
        }

        /// <summary>
        /// Returns true as soon as any curve point lies outside the envelope by more than
        /// m_alertThreshold. A point is matched to the envelope point at the same array index and
        /// is compared only when the two X values are exactly equal, so curves must share the
        /// envelope's X sampling. For example, with envelope minimum 20 at that index and threshold
        /// 2, Y 17.5 is below 18 and trips, while 18.5 does not. With no curves or without both
        /// envelope curves, the result is false.
        /// </summary>
        bool calcIsAlertTripped()
        {
            if (m_curves == null) return false;
            if (m_goodCurveMin == null || m_goodCurveMax == null) return false;

            for (int i = 0; i < m_curves.Length; i++)
            {
                if (m_curves[i].Points != null)
                {
                    for (int j = 0; j < m_curves[i].Points.Length; j++)
                    {
                        if (j < m_goodCurveMin.Points.Length &&
                              m_curves[i].Points[j].X == m_goodCurveMin.Points[j].X)
                        {
                            if (m_curves[i].Points[j].Y < m_goodCurveMin.Points[j].Y - m_alertThreshold)
                                return true;
                        }
                        if (j < m_goodCurveMax.Points.Length &&
                              m_curves[i].Points[j].X == m_goodCurveMax.Points[j].X)
                        {
                            if (m_curves[i].Points[j].Y > m_goodCurveMax.Points[j].Y + m_alertThreshold)
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Draws in layers. First comes the plot area with its fills, curves and border. Then come
        /// the items around it: gradient strip, spread bracket, axis labels and titles. The
        /// highlight dot is drawn last so it sits above everything. The spread bracket is skipped
        /// whenever anilox values are set, as are the normal X labels.
        /// </summary>
        private void LineGraph_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            drawGraph(g);

            // labels along X
            if (ShowSpectrumOnXAxis) drawXAxisSpectrum(g);

            if (ShowDensitySpread && AniloxValues == null)
                drawDensitySpread(g);

            drawXAxisLabels(g);

            // Y axis labels
            drawYAxisLabels(g);

            // y axis title
            drawYAxisTitle(g);

            // axis title
            drawXAxisTitle(g);


            if(m_drawEllipse)
            {
                PointF[] pts = new PointF[]{m_ellipsePoint };
                PointF[] dispPts = dataToDisplayPoints(pts);
                // The highlight point is mapped from data units like any curve point. A 12 px dot
                // is centred on it over a yellow disc inflated by 2 px per side to 16 px, which
                // leaves a 2 px ring.
                RectangleF ellipseRect = new RectangleF(dispPts[0].X - 6, dispPts[0].Y - 6, 12, 12);

                SolidBrush brush = new SolidBrush(m_ellipseColor);

                // draw a yellow surround
                RectangleF surroundRect = new RectangleF(dispPts[0].X - 6, dispPts[0].Y - 6, 12, 12);
                surroundRect.Inflate(2, 2);
                e.Graphics.FillEllipse(Brushes.Yellow, surroundRect);

                // draw the ellipse.
                e.Graphics.FillEllipse(brush, ellipseRect);
            }
        }

        public string ToolTipText
        {
            get { return m_ToolTipText; }
            set { m_ToolTipText = value; }
        }

        public bool ShowValues
        {
            get { return m_showValues; }
            set { m_showValues = value; }
        }


        /// <summary>
        /// The alert state is not recomputed when curves or envelopes change; this call
        /// re-evaluates it, while the CurveCount setter only clears it.
        /// </summary>
        public void refreshAlert()
        {
            m_alertTripped = calcIsAlertTripped();
        }


        /// <summary>
        /// Replaces the curve at index. It returns false and changes nothing when the index is
        /// outside the array sized by CurveCount. The PointF overloads differ only in that one also
        /// attaches per-point tooltip strings that LineGraph_MouseMove2 reads.
        /// </summary>
        public bool setCurve(int index, double[] xVals, double[] yVals, Color color, bool showSpectrum)
        {
            if (m_curves == null) return false;
            if (index < 0 || index >= m_curves.Length)
                return false;

            m_curves[index] = new Curve(xVals, yVals, color);
            m_curves[index].ShowSpectrum = showSpectrum;
            return true;
        }

        public bool setCurve(int index, PointF[] pts, Color color, bool showSpectrum)
        {
            if (m_curves == null) return false;
            if (index < 0 || index >= m_curves.Length)
                return false;

            m_curves[index] = new Curve(pts, color);
            m_curves[index].ShowSpectrum = showSpectrum;

            return true;
        }

        public bool setCurve(int index, PointF[] pts, Color color, List<string> toolTips, bool showSpectrum)
        {
            if (m_curves == null) return false;
            if (index < 0 || index >= m_curves.Length)
                return false;

            m_curves[index] = new Curve(pts, color);
            m_curves[index].ShowSpectrum = showSpectrum;
            m_curves[index].setToolTips(toolTips);

            return true;
        }

        /// <summary>
        /// A null array clears the lower envelope. This and the other envelope setters always
        /// return true. drawGoodArea fills with a translucent version of the lower envelope's
        /// colour.
        /// </summary>
        public bool setGoodCurveMin(PointF[] pts)
        {
            if (pts == null)
                m_goodCurveMin = null;
            else
                m_goodCurveMin = new Curve(pts, Color.PaleGreen);

            return true;
        }

        public bool setGoodCurveMax(PointF[] pts)
        {
            if (pts == null)
                m_goodCurveMax = null;
            else
                m_goodCurveMax = new Curve(pts, Color.PaleGreen);

            return true;
        }

        /// <summary>
        /// Sets both envelope curves with one colour, or clears both if either array is null.
        /// </summary>
        public bool setGoodCurve(PointF[] minPts, PointF[] maxPts, Color color)
        {
            if (minPts == null || maxPts == null)
            {
                m_goodCurveMin = null;
                m_goodCurveMax = null;
                return true;
            }

            m_goodCurveMin = new Curve(minPts, color);
            m_goodCurveMax = new Curve(maxPts, color);

            return true;
        }

        public bool setGoodCurveMin(double[] xVals, double[] yVals)
        {
            if (xVals == null || yVals == null)
            {
                m_goodCurveMin = null;
                return true;
            }

            m_goodCurveMin = new Curve(xVals, yVals, Color.PaleGreen);

            return true;
        }

        public bool setGoodCurveMax(double[] xVals, double[] yVals)
        {
            if (xVals == null || yVals == null)
            {
                m_goodCurveMax = null;
                return true;
            }
            m_goodCurveMax = new Curve(xVals, yVals, Color.PaleGreen);
            return true;
        }
        #region Properties

        public bool ShowSpectrumOnXAxis { get { return m_showSpectrumOnXAxis; } set { m_showSpectrumOnXAxis = value;updateBottomMargin(); } }

        public int LabelDecimalPlacesX { get { return m_labelDecimalPlacesX; } set { m_labelDecimalPlacesX = value; } }
        public int LabelDecimalPlacesY { get { return m_labelDecimalPlacesY; } set { m_labelDecimalPlacesY = value; } }
        public Curve GoodCurveMax { get { return m_goodCurveMax; } }
        public PointF[] A_InkCheckCurve { get { return m_AInkCheckCurve; } set { m_AInkCheckCurve = value; } }
        public PointF[] B_InkCheckCurve { get { return m_BInkCheckCurve; } set { m_BInkCheckCurve = value; } }
        public PointF[] Middle_InkCheckCurve { get { return m_middleInkCheckCurve; } set { m_middleInkCheckCurve = value; } }
        public PointF[] InkCheckCurve { get { return m_inkCheckCurve; } set { m_inkCheckCurve = value; } }
        public List<PointF> CurveIntersection { get { return m_curveIntersection; } set { m_curveIntersection = value; } }
        public PointF InkCheckBestMatch { get; set; }
        public PointF InkCheckSampleLine { get; set; }
        public double ToleranceDE { get { return m_toleranceDE; } set { m_toleranceDE = value; } }
        public Curve GoodCurveMin { get { return m_goodCurveMin; } }
        public Curve[] Curves { get { return m_curves; } }

        /// <summary>
        /// Reading gives the array length. Writing discards every existing curve, builds that many
        /// default Curve objects and clears the alert flag, so it has to come before any setCurve
        /// call. A negative value makes the array allocation throw OverflowException.
        /// </summary>
        public int CurveCount
        {
            get
            {
                if (m_curves == null) return 0;
                else return m_curves.Length;
            }
            set
            {

                m_alertTripped = false;

                m_curves = new Curve[value];

                for (int i = 0; i < m_curves.Length; i++) m_curves[i] = new Curve();
            }
        }

        public double MaxY
        {
            get { return m_maxY; }
            set
            {
                m_maxY = value;
            }
        }
        public double MinY
        {
            get
            {
                return m_minY;
            }
            set
            {
                m_minY = value;
            }
        }
        /// <summary>
        /// In curve-points mode, when curve 0 has points, the range ends at that curve's last X
        /// instead of the stored value. For example, points at X 3, 7 and 12 give MaxX 12 and MinX
        /// 3. The stored m_maxX is kept and returns once the mode is off.
        /// </summary>
        public double MaxX
        {
            get
            {
                double maxX = m_maxX;
                if (m_useCurvePointsToLabelXAxis)
                {
                    if (m_curves.Length != 0 && m_curves[0].Points != null && m_curves[0].Points.Length != 0)
                    {
                        maxX = m_curves[0].Points[m_curves[0].Points.Length - 1].X;
                    }
                }

                return maxX;
            }
            set

            {
                m_maxX = value;
            }
        }
        public double MinX
        {
            get
            {
                double minX = m_minX;
                if (m_useCurvePointsToLabelXAxis)
                {
                    if (m_curves.Length != 0 && m_curves[0].Points != null && m_curves[0].Points.Length != 0)
                    {
                        minX = m_curves[0].Points[0].X;
                    }
                }

                return minX;
            }
            set
            {
                m_minX = value;
            }
        }
        public int LabelCountY { get { return m_labelCountY; } set { m_labelCountY = value; } }
        public int LabelCountX { get { return m_labelCountX; } set { m_labelCountX = value; } }
        public string AxisTitleX { get { return m_axisTitleX; } set { m_axisTitleX = value; updateBottomMargin(); } }

        /// <summary>
        /// Recomputes the bottom margin from scratch. It starts at 14 px with no X title, or 16
        /// plus the title font height with one. It then adds the 12 px bracket band when the spread
        /// or anilox values are on and the 8 px gradient strip when shown, and triples the total in
        /// report mode. Example: a 16 px title font with spread and strip gives 16 + 16 + 12 + 8 =
        /// 52. AniloxValues is a plain property, so its effect appears only at the next call
        /// through one of these setters.
        /// </summary>
        void updateBottomMargin()
        {
            m_bottomMargin = m_axisTitleX.Length > 0 ? 16 + m_axisTitleFont.Height : 14;
            if (m_showDensitySpread || AniloxValues != null)
                m_bottomMargin += m_densitySpreadHeight;
            if (m_showSpectrumOnXAxis)
                m_bottomMargin += m_spectrumHeight;
            if (m_adjustForReport)
                m_bottomMargin *= 3;
        }

        /// <summary>
        /// Widens the left margin from 50 to 64 px while a Y title is set, giving the rotated title
        /// room beside the labels; tripled in report mode.
        /// </summary>
        public string AxisTitleY { get { return m_axisTitleY; }
            set {
                m_axisTitleY = value;
                m_leftMargin = m_axisTitleY.Length > 0 ? 64 : 50;
                if (m_adjustForReport) m_leftMargin *= 3;
            } }
        public bool ShowPoints { get { return m_showPoints; } set { m_showPoints = value; } }
        public bool ShowToolTip { get { return m_showToolTip; } set { m_showToolTip = value; } }
        public Color GraphBackColor { get { return m_graphBackColor; } set { m_graphBackColor = value; } }
        public Color GridColor { get { return m_gridColor; } set { m_gridColor = value; } }
        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; } }
        public int CornerRadius { get { return m_cornerRadius; } set { m_cornerRadius = value; } }

        double m_maxGoodY = 0f;
        /// <summary>
        /// Upper bound of the horizontal good band. drawGoodArea uses the band only when this value
        /// is above MinY and otherwise falls back to the envelope curves. MinGoodY likewise bounds
        /// the band only when it is above MinY.
        /// </summary>
        public double MaxGoodY
        {
            get
            {
                return m_maxGoodY;
            }
            set
            {
                m_maxGoodY = value;
            }
        }

        double m_minGoodY = 0f;
        public double MinGoodY
        {
            get
            {
                return m_minGoodY;
            }
            set
            {
                m_minGoodY = value;
            }
        }



        /// <summary>
        /// Plot area in control pixels, rebuilt from the current size and margins on every read.
        /// With the designer size 431×246 and default margins 50/10/8/14 it is at X 50, Y 8, 371
        /// wide and 224 high, with its bottom at 232.
        /// </summary>
        public Rectangle GraphRect
        {
            get
            {
                return new Rectangle(m_leftMargin, m_topMargin,
                    this.Width - m_leftMargin - m_rightMargin,
                    this.Height - m_bottomMargin - m_topMargin);
            }
        }

        /// <summary>
        /// Width needed to give numDataPts 10 px each plus both side margins; 30 points with
        /// default margins need 50 + 300 + 10 = 360.
        /// </summary>
        public int CalcMinWidthToHoldDataPts(int numDataPts)
        {
            int dataSpacing = 10;
            return m_leftMargin + numDataPts * dataSpacing + m_rightMargin;
        }
        /// <summary>
        /// Inverse of CalcMinWidthToHoldDataPts using integer division; width 431 gives (431 − 60)
        /// / 10 = 37 points.
        /// </summary>
        public int CalcMaxDataPtsForWidth(int width)
        {

            int dataSpacing = 10;
            return (width - m_leftMargin - m_rightMargin) / dataSpacing;
        }



        PointF m_pointClicked = new PointF();
        PointF m_mouseClickLocation = new PointF();
        /// <summary>
        /// Flags the deletion and raises DeleteMenuItemClicked with the right-clicked X truncated
        /// and reduced by one, so a click at data X 5.8 passes 4.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_deletePoint = true;

            if (DeleteMenuItemClicked != null)
                DeleteMenuItemClicked(this, new SampleClickEventArgs((int)m_pointClicked.X - 1, null));
        }

        public event EventHandler DeleteMenuItemClicked;


        #endregion
        
        #region Drawing related routines

        /// <summary>
        /// Shades the acceptable region in one of two modes. When MaxGoodY is above MinY, it fills
        /// a translucent green band from MaxGoodY down to the plot bottom, or down to MinGoodY when
        /// that is also above MinY, and edges the band with green lines. Otherwise it fills a path
        /// joining the lower and upper envelope curves, provided both exist and map to pixels.
        /// </summary>
        void drawGoodArea(Graphics g)
        {

            if (m_maxGoodY > MinY)
            {
                // top rectangle part
                Rectangle goodRect = GraphRect;
                // Example with Y range 0–50 and GraphRect top 8, height 224: MaxGoodY 40 maps to
                // row 232 − 0.8 × 224 = 52, and MinGoodY 20 maps to row 142. The band is therefore
                // 90 px high starting at row 52.
                PointF[] goodMax = new PointF[1];
                goodMax[0] = new PointF((float)MinX, (float)m_maxGoodY);
                PointF[] goodMaxG = dataToDisplayPoints(goodMax);
                goodRect.Height = goodRect.Bottom - (int)(goodMaxG[0]).Y;
                goodRect.Y = (int)(goodMaxG[0]).Y;

                if (m_minGoodY > MinY)
                {
                    PointF[] goodMin = new PointF[1];
                    goodMin[0] = new PointF((float)MinX, (float)m_minGoodY);

                    PointF[] goodMinG = dataToDisplayPoints(goodMin);

                    goodRect.Height = (int)(goodMinG[0]).Y - goodRect.Top;
                }

                Color drkcolor = Color.FromArgb(75, Color.Green);
                Color lcolor = Color.FromArgb(50, Color.Green);

                g.FillRectangle(new SolidBrush(lcolor), goodRect);
                g.DrawLine(new Pen(Color.Green), new Point(goodRect.Left, goodRect.Top), new Point(goodRect.Right, goodRect.Top));

                if (m_minGoodY > MinY)
                    g.DrawLine(new Pen(Color.Green), new Point(goodRect.Left, goodRect.Bottom), new Point(goodRect.Right, goodRect.Bottom));
            }
            else
            {
                if (GoodCurveMin == null || GoodCurveMax == null)
                    return;


                PointF[] minPts = dataToDisplayPoints(GoodCurveMin.Points);
                PointF[] maxPts = dataToDisplayPoints(GoodCurveMax.Points);

                if (minPts == null || maxPts == null)
                    return;

                // Anti-aliasing is turned on only for the envelope fill, and the caller's mode is
                // restored afterwards so later drawing is unaffected.
                SmoothingMode mode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Both envelope curves go into one figure that FillPath closes, and the 64 alpha
                // keeps the fill translucent.
                GraphicsPath path = new GraphicsPath();
                path.AddCurve(minPts);
                path.AddCurve(maxPts);

                g.FillPath(new SolidBrush(Color.FromArgb(64, m_goodCurveMin.Color)), path);
                g.SmoothingMode = mode;
            }
        }

        /// <summary>
        /// Draws LabelCountX − 1 vertical lines at equal spacing, starting at the left edge; the
        /// right edge is left to the border. With width 371 and 10 labels the spacing is 41.22, so
        /// lines fall at X 50, 91, 132 and so on up to 380. With LabelCountX 1, the floating-point
        /// division gives infinity and the loop draws nothing.
        /// </summary>
        void drawVerticalGrid(Graphics g)
        {
            double dx = (double)GraphRect.Width / (m_labelCountX - 1);
            Pen gridPen = new Pen(GridColor);
            PointF p1 = new PointF(GraphRect.Left, GraphRect.Top);
            PointF p2 = new PointF(GraphRect.Left, GraphRect.Bottom - 1);

            for (int i = 1; i < m_labelCountX; i++)
            {
                if (i > 0)
                    g.DrawLine(gridPen, p1, p2);

                p1.X = GraphRect.Left + (int)Math.Round(dx * i);
                p2.X = p1.X;
            }
        }
        /// <summary>
        /// Same scheme for horizontal lines: it starts at the top edge and steps down by
        /// Height/(LabelCountY − 1), the spacing drawYAxisLabels uses for its labels.
        /// </summary>
        void drawHorizontalGrid(Graphics g)
        {
            double dy = (double)GraphRect.Height / (m_labelCountY - 1);
            Pen gridPen = new Pen(GridColor);
            PointF p1 = new PointF(GraphRect.Left, GraphRect.Top);
            PointF p2 = new PointF(GraphRect.Right - 1, GraphRect.Top);

            for (int i = 1; i < m_labelCountY; i++)
            {
                if (i > 0)
                    g.DrawLine(gridPen, p1, p2);

                p1.Y = GraphRect.Top + (int)Math.Round(dy * i);
                p2.Y = p1.Y;
            }
        }

        /// <summary>
        /// Maps data to pixels linearly. x = Left + (X − MinX)/(MaxX − MinX) × Width, and y =
        /// Bottom − (Y − MinY)/(MaxY − MinY) × Height, which flips Y so larger values sit higher.
        /// Example: with X range 0–100, Y range 0–50 and GraphRect (50, 8, 371, 224), the point
        /// (25, 10) becomes (142.75, 187.2). It returns null for a null or empty array and when the
        /// Y range is zero, so every caller has to handle null.
        /// </summary>
        PointF[] dataToDisplayPoints(PointF[] pts)
        {
            if (pts == null || pts.Length < 1) return null;

            PointF[] retVal = new PointF[pts.Length];

            for (int i = 0; i < pts.Length; i++)
            {
                double xRatio = (pts[i].X - MinX) / (MaxX - MinX);
                // In curve-points mode, arrays of two or more points ignore their X values and are
                // spaced evenly by index: 5 points land at 0, ¼, ½, ¾ and all of the width.
                // Single-point marker arrays still map by value.
                if (m_useCurvePointsToLabelXAxis && pts.Length > 1)
                {
                    xRatio = (double)i / (pts.Length - 1);
                }
                retVal[i].X = (float)(GraphRect.Left + xRatio * GraphRect.Width);

                double yRatio = (pts[i].Y - m_minY) / (m_maxY - m_minY);
                // The zero-range check comes after the division, which for doubles yields infinity
                // or NaN rather than throwing; the null return is what reaches callers.
                if (m_maxY - m_minY == 0) return null;

                retVal[i].Y = (float)(GraphRect.Bottom - yRatio * GraphRect.Height);
            }

            return retVal;
        }

        /// <summary>
        /// Inverse mapping for one pixel; pixel X 142.75 in the example above maps back to 25.
        /// Pixels outside GraphRect give values outside the axis range.
        /// </summary>
        PointF displayToDataPoint(PointF pt)
        {
            PointF retPt = new PointF();
            double xRatio = (pt.X - GraphRect.Left) / GraphRect.Width;
            double yRatio = (GraphRect.Bottom - pt.Y) / GraphRect.Height;

            retPt.X = (float)(MinX + xRatio * (MaxX - MinX));
            // In curve-points mode X snaps to the nearest point of curve 0 by index, matching the
            // even spacing used for drawing. A ratio of 0.6 over 5 points gives Round(2.4) = 2, so
            // Points[2].X is returned.
            if (m_useCurvePointsToLabelXAxis)
            {
                if (m_curves.Length != 0 && m_curves[0].Points.Length > 1)
                {
                    int nearest = (int)Math.Round(xRatio * (m_curves[0].Points.Length - 1));
                    retPt.X = (float)(m_curves[0].Points[nearest].X);
                }
            }

            retPt.Y = (float)(m_minY + yRatio * (m_maxY - m_minY));

            return retPt;
        }

        /// <summary>
        /// Draws a filled square of 6 px, or 18 px in report mode, centred on each display point;
        /// for 6 px the square starts 3 px left of and above the point.
        /// </summary>
        void drawPoints(Graphics g, Color color, PointF[] pts)
        {
            int pointWidth = m_adjustForReport ? 18 : 6;

            for (int i = 0; i < pts.Length; i++)
            {

                // square rect centered around point:
                Rectangle rect = new Rectangle((int)(pts[i].X) - pointWidth / 2,
                    (int)(pts[i].Y) - pointWidth / 2, pointWidth, pointWidth);
                g.FillRectangle(new SolidBrush(color), rect);
            }
        }

        /// <summary>
        /// Labels interior points with their data coordinates as "(X, Y)" in the US culture with
        /// two decimals. The first and last points are skipped, so a two-point curve gets no
        /// labels. Each label is centred two text heights above its point, then moved back inside
        /// GraphRect if it would cross an edge.
        /// </summary>
        void drawValues(Graphics g, Curve curve, PointF[] displayPts)
        {
            if (displayPts.Length < 2)
                return;

            for (int i = 1; i < displayPts.Length - 1; i++)
            {
                string str = String.Format(USCultInfo, "({0:F2}, {1:F2})", curve.Points[i].X, curve.Points[i].Y);
                SizeF strSize = g.MeasureString(str, this.Font);
                RectangleF strRect = new RectangleF(displayPts[i], strSize);
                strRect.Offset(-strSize.Width / 2, -2.0f * strSize.Height);

                if (strRect.Top < GraphRect.Top)
                    strRect.Y = GraphRect.Top;
                if (strRect.Bottom > GraphRect.Bottom)
                    strRect.Y = GraphRect.Bottom - strRect.Height;
                if (strRect.Left < GraphRect.Left)
                    strRect.X = GraphRect.Left;
                if (strRect.Right > GraphRect.Right)
                    strRect.X = GraphRect.Right - strRect.Width;

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;


                g.DrawString(str, this.Font, Brushes.Black, strRect, format);
            }
        }

        /// <summary>
        /// Builds a closed outline with arcs of the given radius at the four corners, added
        /// clockwise from the top-left and joined by straight edges. drawGraph uses it both as the
        /// plot clip and as the border path.
        /// </summary>
        private GraphicsPath createRoundRect(Rectangle rect, int cornerRadius)
        {
            GraphicsPath path = new GraphicsPath();

            int diameter = cornerRadius * 2;
            Rectangle outerRect = rect;
            Rectangle corner = outerRect;
            corner.Width = diameter;
            corner.Height = diameter;

            path.AddArc(corner, 180, 90);
            path.AddLine(new Point(outerRect.Left + cornerRadius, outerRect.Top),
                new Point(outerRect.Right - cornerRadius, outerRect.Top));


            corner.X = outerRect.Right - diameter;
            path.AddArc(corner, 270, 90);
            path.AddLine(new Point(outerRect.Right, outerRect.Top + cornerRadius),
                new Point(outerRect.Right, outerRect.Bottom - cornerRadius));

            corner.Y = outerRect.Bottom - diameter;
            path.AddArc(corner, 0, 90);
            path.AddLine(new Point(outerRect.Left + cornerRadius, outerRect.Bottom),
                new Point(outerRect.Right - cornerRadius, outerRect.Bottom));

            corner.X = outerRect.Left;
            path.AddArc(corner, 90, 90);
            path.AddLine(new Point(outerRect.Left, outerRect.Top + cornerRadius),
                new Point(outerRect.Left, outerRect.Bottom - cornerRadius));


            return path;
        }

        /// <summary>
        /// Region between a curve and the plot bottom: the smoothed curve, then straight lines to
        /// the bottom-right corner, along the bottom, and back up to the first point. It returns
        /// null when there are no curves or the curve maps to no display points.
        /// </summary>
        Region createUnderCurveRegion(Curve curve)
        {
            if (m_curves.Length < 1) return null;

            PointF[] pts = dataToDisplayPoints(curve.Points);

            if (pts == null) return null;

            GraphicsPath path = new GraphicsPath();
            path.AddCurve(pts);
            path.AddLine(pts[pts.Length - 1], new Point(GraphRect.Right, GraphRect.Bottom));
            path.AddLine(new Point(GraphRect.Right, GraphRect.Bottom), new Point(GraphRect.Left, GraphRect.Bottom));
            path.AddLine(new Point(GraphRect.Left, GraphRect.Bottom), pts[0]);

            return new Region(path);
        }


        /// <summary>
        /// Fills the plot area with BackColor, then draws everything else clipped to the rounded
        /// rectangle, and draws the border after restoring the clip so its full width shows. The
        /// ink-check markers come before the curves. Within each curve's pass, the under-curve
        /// fill, tolerance shading and grid come before the curve line, points and values, so the
        /// line stays on top.
        /// </summary>
        void drawGraph(Graphics g)
        {
            g.FillRectangle(new SolidBrush(this.BackColor), GraphRect);

            // keep the overall region for restoring
            Region prevRegion = g.Clip;

            // construct rounded region and start drawing
            GraphicsPath roundRect = createRoundRect(GraphRect, CornerRadius);
            g.Clip = new Region(roundRect);
            g.FillRegion(new SolidBrush(GraphBackColor), g.Clip);

            // Curve lines are 2 px, or 6 px in report mode; the variable is reused below for the 1
            // or 3 px border.
            float lineThickness = m_adjustForReport ? 6 : 2;
            if (m_curves.Length != 0)
            {

                // Comparing a PointF with Point.Empty goes through the implicit Point-to-PointF
                // conversion, so "empty" here means exactly (0, 0).
                if (InkCheckSampleLine == Point.Empty)
                    drawGoodArea(g);


                // While AniloxValues is set, the sample and best-match lines are suppressed and
                // only the anilox markers are drawn.
                if (AniloxValues != null)
                    drawInkCheckAniloxLines(g);
                if (InkCheckSampleLine != Point.Empty && AniloxValues == null)
                    drawInkCheckSampleLine(g);
                if (InkCheckBestMatch != Point.Empty && AniloxValues == null)
                    drawInkCheckBestMatch(g);

                SmoothingMode prevMode = g.SmoothingMode;
                g.SmoothingMode = m_smoothCurve ? SmoothingMode.AntiAlias : SmoothingMode.None;

                // Each visible curve can get a gradient fill under it, which takes precedence over
                // a plain UnderRegionColor fill; a curve with neither gets no fill.
                for (int i = 0; i < m_curves.Length; i++)
                {
                    // Skip curves that should not be shown
                    if (!m_curves[i].Visible)
                        continue;

                    // if envelope is needed, do it under curves
                    if(m_curves[i].ShowSpectrum)
                        drawSpectrumUnderCurveRegion(g, m_curves[i]);
                    else if (m_curves[i].UnderRegionColor != Color.Empty)
                        fillUnderCurveRegion(g, m_curves[i], m_curves[i].UnderRegionColor);

                    PointF[] pts = dataToDisplayPoints(m_curves[i].Points);
                    // A curve with no points, or a zero Y range, is skipped, and so is the grid
                    // drawing in that pass.
                    if (pts == null) continue;


                    // With a tolerance set, the green and pink areas are filled first and the grid
                    // is drawn over them; a tolerance above MaxY uses the variants that cover the
                    // whole plot. The best-match line comes after the fills so it stays visible.
                    if (m_toleranceDE != -1)
                    {
                        if (m_toleranceDE > MaxY)
                        {
                            drawInkCheckDarkGreenIfToleranceOffGraph(g);
                        }
                        else
                        {
                            drawInkCheckDarkGreenArea(g);
                            drawInkCheckToleranceBadArea(g);
                        }

                        drawVerticalGrid(g);
                        drawHorizontalGrid(g);

                        if (m_toleranceDE > MaxY)
                            drawInkCheckToleranceGoodAreaIfToleranceLineAboveGraph(g);
                        else
                            drawInkCheckToleranceGoodArea(g);

                        drawInkCheckBestDeltaELine(g);

                    }
                    else
                    {
                        drawVerticalGrid(g);
                        drawHorizontalGrid(g);
                    }

                    // DrawCurve draws a cardinal spline, so the line passes through every point
                    // but can overshoot between them.
                    g.DrawCurve(new Pen(m_curves[i].Color, lineThickness), pts);

                    if (m_showPoints)
                        drawPoints(g, m_curves[i].Color, pts);

                    if (m_showValues)
                        drawValues(g, m_curves[i], pts);

                }

                g.SmoothingMode = prevMode;
            }

            g.Clip = prevRegion;

            // border
            lineThickness = m_adjustForReport ? 3 : 1;
            g.DrawPath(new Pen(BorderColor, lineThickness), roundRect);

        }

        /// <summary>
        /// Draws a dashed 2 px black vertical line at the sample's X from the top of the Y range to
        /// the bottom.
        /// </summary>
        private void drawInkCheckSampleLine(Graphics g)
        {
            PointF[] maxPoints = new PointF[1];
            maxPoints[0] = new PointF((float)InkCheckSampleLine.X, (float)m_maxY);
            PointF[] inkCheckMaxPoints = dataToDisplayPoints(maxPoints);

            if (inkCheckMaxPoints == null) return;

            PointF[] minPoints = new PointF[1];
            minPoints[0] = new PointF((float)InkCheckSampleLine.X, (float)m_minY);
            PointF[] inkCheckMinPoints = dataToDisplayPoints(minPoints);

            Pen pen = new Pen(Color.Black, 2);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawLine(pen, new Point((int)inkCheckMaxPoints[0].X, (int)inkCheckMaxPoints[0].Y),
                new Point((int)inkCheckMinPoints[0].X, (int)inkCheckMinPoints[0].Y));
        }

        /// <summary>
        /// Draws one dashed vertical marker at the value's Density, with its label below the axis.
        /// The marker is silver by default, black for the current value and green for the best, and
        /// green wins when both flags are set.
        /// </summary>
        private void drawInkCheckAniloxLine(Graphics g, int index)
        {
            InkCheckAniloxValue value = AniloxValues[index];

            PointF[] points = new PointF[1];
            points[0] = new PointF((float)value.Density, (float)m_maxY);
            PointF[] p1 = dataToDisplayPoints(points);

            if (p1 == null) return;

            PointF[] points1 = new PointF[1];
            points1[0] = new PointF((float)value.Density, (float)m_minY);
            PointF[] p2 = dataToDisplayPoints(points1);

            Color color = Color.Silver;
            if (value.IsCurrent) color = Color.Black;
            if (value.IsBest) color = Color.Green;

            Pen pen = new Pen(color, 2);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawLine(pen, new Point((int)p1[0].X, (int)p1[0].Y),
                new Point((int)p2[0].X, (int)p2[0].Y));


            // The clip is extended down through the bottom margin so the label, which sits below
            // GraphRect, can show; the previous clip is restored afterwards.
            Region prevClip = g.Clip;
            Rectangle clipRect = GraphRect;
            clipRect.Height += m_bottomMargin;
            g.Clip = new Region(clipRect);

            // Only the first space-separated word of VolumeLabel is drawn here; drawXAxisTitle
            // takes the second word of the first value's label for the title.
            string str = value.VolumeLabel;
            string[] arr = str.Split(' ');
            str = arr[0];
            SizeF strSize = g.MeasureString(str, m_axisLabelFont);
            RectangleF actualStrRect = new RectangleF(p2[0].X - strSize.Width / 2, GraphRect.Bottom, strSize.Width, strSize.Height);

            // A label overlapping the previous one moves down by three quarters of a font height,
            // 12 px for a 16 px font, so neighbouring labels are staggered. It is drawn over a
            // BackColor patch only if it still fits inside the extended clip.
            if (!m_prevAniloxLabelRect.IsEmpty && actualStrRect.IntersectsWith(m_prevAniloxLabelRect))
                actualStrRect.Y += 3 * m_axisLabelFont.Height / 4;

            if (g.ClipBounds.Contains(actualStrRect))
            {
                g.FillRectangle(new SolidBrush(BackColor), actualStrRect);
                g.DrawString(str, m_axisLabelFont, Brushes.Black, actualStrRect);
            }

            g.Clip = prevClip;

            // Stored even when the label was not drawn, so the next comparison uses this position.
            m_prevAniloxLabelRect = actualStrRect;
        }

        private void drawInkCheckAniloxLines(Graphics g)
        {
            // Zero width makes the rectangle report IsEmpty, so the first label of a pass is not
            // compared and not moved.
            m_prevAniloxLabelRect.Width = 0;
            for (int i = 0; i < AniloxValues.Length; i++)
            {
                drawInkCheckAniloxLine(g, i);
            }

        }

        /// <summary>
        /// Draws a dashed horizontal line at the best match's Y, from that point to the right edge
        /// of the plot. The line is green when the tolerance is at least that Y and red otherwise,
        /// with a gray text label right-aligned just above it. Example: tolerance 2.0 with
        /// best-match Y 1.5 gives green and a label ending in "= 1.50".
        /// </summary>
        private void drawInkCheckBestDeltaELine(Graphics g)
        {
            Rectangle deltaERect = GraphRect;


            PointF[] maxPoints = new PointF[1];
            maxPoints[0] = new PointF((float)InkCheckBestMatch.X, (float)m_maxY);
            PointF[] inkCheckMaxPoints = dataToDisplayPoints(maxPoints);

            if (inkCheckMaxPoints == null) return;

            deltaERect.Height = deltaERect.Bottom - (int)(inkCheckMaxPoints[0]).Y;
            deltaERect.Y = (int)(inkCheckMaxPoints[0]).Y;

            PointF[] minPoints = new PointF[1];
            minPoints[0] = new PointF((float)InkCheckBestMatch.X, (float)m_minY);
            PointF[] inkCheckMinPoints = dataToDisplayPoints(minPoints);

            deltaERect.Height = (int)(inkCheckMinPoints[0]).Y - deltaERect.Top;

            PointF[] sampleInkCheckCurve = new PointF[1];
            sampleInkCheckCurve[0] = new PointF((float)InkCheckBestMatch.X, (float)InkCheckBestMatch.Y);

            PointF[] points5 = new PointF[1];
            points5 = dataToDisplayPoints(sampleInkCheckCurve);

            float toleranceDE = InkCheckBestMatch.Y;

            Color bestColor = (m_toleranceDE >= toleranceDE) ? Color.Green : Color.Red;

            Pen pen = new Pen(bestColor, 2);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawLine(pen, new Point((int)(points5[0]).X, (int)(points5[0]).Y),
                new Point(deltaERect.Right, (int)(points5[0]).Y));

            string bestLabel = string.Format("{0:S} = {1:F2}", Strings.MasterLocalizationList.DeltaEBestMatch, toleranceDE);
            SizeF bestSize = g.MeasureString(bestLabel, this.Font);
            g.DrawString(bestLabel, this.Font, Brushes.Gray, new Point(deltaERect.Right - (int)bestSize.Width, (int)(points5[0]).Y - this.Font.Height));
        }

        /// <summary>
        /// Draws a dashed green vertical line at the best match's X, spanning from the top of the Y
        /// range to the bottom.
        /// </summary>
        private void drawInkCheckBestMatch(Graphics g)
        {
            Rectangle deltaERect = GraphRect;


            PointF[] maxPoints = new PointF[1];
            maxPoints[0] = new PointF((float)InkCheckBestMatch.X, (float)m_maxY);
            PointF[] inkCheckMaxPoints = dataToDisplayPoints(maxPoints);

            if (inkCheckMaxPoints == null) return;

            deltaERect.Height = deltaERect.Bottom - (int)(inkCheckMaxPoints[0]).Y;
            deltaERect.Y = (int)(inkCheckMaxPoints[0]).Y;

            PointF[] minPoints = new PointF[1];
            minPoints[0] = new PointF((float)InkCheckBestMatch.X, (float)m_minY);
            PointF[] inkCheckMinPoints = dataToDisplayPoints(minPoints);

            deltaERect.Height = (int)(inkCheckMinPoints[0]).Y - deltaERect.Top;


            Pen pen = new Pen(Color.Green, 2);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawLine(pen, new Point((int)(inkCheckMaxPoints[0]).X, (int)(inkCheckMaxPoints[0]).Y),
                new Point((int)(inkCheckMinPoints[0]).X, (int)(inkCheckMinPoints[0]).Y));
        }

        /// <summary>
        /// Fills light green the shape formed by the plot's top edge followed by the smoothed
        /// ink-check curve, which FillPath closes. It returns early when the tolerance is off or
        /// the middle curve has fewer than two points.
        /// </summary>
        private void drawInkCheckDarkGreenArea(Graphics g)
        {
            if (m_toleranceDE == -1) return;

            if (m_middleInkCheckCurve.Length < 2) return;


            PointF[] firstInkCheckCurve = new PointF[1];
            PointF[] secondInkCheckCurve = new PointF[1];
            PointF[] firstInkCheckPoint = new PointF[1];
            PointF[] secondInkCheckPoint = new PointF[1];

            // Orders the two intersections by X before mapping them, as the other ink-check
            // routines do.
            if (m_curveIntersection.Count >= 2)
            {
                if (m_curveIntersection[0].X > m_curveIntersection[1].X)
                {
                    firstInkCheckCurve[0] = m_curveIntersection[1];
                    secondInkCheckCurve[0] = m_curveIntersection[0];
                }
                else
                {
                    firstInkCheckCurve[0] = m_curveIntersection[0];
                    secondInkCheckCurve[0] = m_curveIntersection[1];
                }

                firstInkCheckPoint = dataToDisplayPoints(firstInkCheckCurve);
                secondInkCheckPoint = dataToDisplayPoints(secondInkCheckCurve);
            }




            PointF[] pts = new PointF[1];
            pts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] pts1 = new PointF[1];
            pts1 = dataToDisplayPoints(pts);

            PointF[] points2 = dataToDisplayPoints(m_middleInkCheckCurve);



            Rectangle redRect = GraphRect;
            GraphicsPath roundRect = new GraphicsPath();
            roundRect.AddLine(new Point(redRect.Left, redRect.Top), new Point(redRect.Right, redRect.Top));

            PointF[] points = dataToDisplayPoints(m_inkCheckCurve);
            if (points != null) roundRect.AddCurve(points);


            Color backGreen = Color.LightGreen;
            g.FillPath(new SolidBrush(backGreen), roundRect);
        }

        /// <summary>
        /// Draws the same light-green fill as drawInkCheckDarkGreenArea, paints the outline from
        /// GetInkCheckRedGraphicsPath over it in white, and returns the green path.
        /// </summary>
        private GraphicsPath drawInkCheckToleranceDarkGREENTEST(Graphics g)
        {
            if (m_toleranceDE == -1) return null;

            if (m_middleInkCheckCurve.Length < 2) return null;


            PointF[] firstInkCheckCurve = new PointF[1];
            PointF[] secondInkCheckCurve = new PointF[1];
            PointF[] firstInkCheckPoint = new PointF[1];
            PointF[] secondInkCheckPoint = new PointF[1];

            if (m_curveIntersection.Count >= 2)
            {
                if (m_curveIntersection[0].X > m_curveIntersection[1].X)
                {
                    firstInkCheckCurve[0] = m_curveIntersection[1];
                    secondInkCheckCurve[0] = m_curveIntersection[0];
                }
                else
                {
                    firstInkCheckCurve[0] = m_curveIntersection[0];
                    secondInkCheckCurve[0] = m_curveIntersection[1];
                }

                firstInkCheckPoint = dataToDisplayPoints(firstInkCheckCurve);
                secondInkCheckPoint = dataToDisplayPoints(secondInkCheckCurve);
            }




            PointF[] pts = new PointF[1];
            pts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] pts1 = new PointF[1];
            pts1 = dataToDisplayPoints(pts);

            PointF[] points2 = dataToDisplayPoints(m_middleInkCheckCurve);



            Rectangle redRect = GraphRect;
            GraphicsPath roundRect = new GraphicsPath();
            roundRect.AddLine(new Point(redRect.Left, redRect.Top), new Point(redRect.Right, redRect.Top));

            PointF[] points = dataToDisplayPoints(m_inkCheckCurve);
            if (points != null) roundRect.AddCurve(points);


            Color backGreen = Color.LightGreen;
            g.FillPath(new SolidBrush(backGreen), roundRect);


            GraphicsPath path = GetInkCheckRedGraphicsPath(g);
            g.FillPath(new SolidBrush(Color.White), path);

            return roundRect;
        }



        /// <summary>
        /// Variant for a tolerance above the plot: draws a 2 px red horizontal line across the plot
        /// width at pixel row (int)m_toleranceDE.
        /// </summary>
        private void drawInkCheckDarkGreenIfToleranceOffGraph(Graphics g)
        {
            if (m_toleranceDE == -1) return;

            Rectangle toleranceRedRect = GraphRect;

            PointF[] tolerancePts = new PointF[1];
            tolerancePts[0] = new PointF((float)MaxX, (float)m_toleranceDE);

            PointF[] tolerancePts1 = new PointF[1];
            tolerancePts1 = dataToDisplayPoints(tolerancePts);

            toleranceRedRect.Height = (int)(tolerancePts1[0]).Y - toleranceRedRect.Top;
            toleranceRedRect.Y = toleranceRedRect.Top;

            PointF[] secondTolerancePts = new PointF[1];
            secondTolerancePts[0] = new PointF((float)MinX, (float)m_maxY);

            PointF[] secondTolerancePts1 = new PointF[1];
            secondTolerancePts1 = dataToDisplayPoints(secondTolerancePts);


            PointF[] pts = new PointF[1];
            pts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] pts1 = new PointF[1];
            pts1 = dataToDisplayPoints(pts);



            g.DrawLine(new Pen(Color.Red, 2), new Point(toleranceRedRect.Left, (int)m_toleranceDE),
                new Point(toleranceRedRect.Right, (int)m_toleranceDE));

            PointF[] firstInkCheckCurve = new PointF[1];
            PointF[] secondInkCheckCurve = new PointF[1];
            PointF[] firstInkCheckPoint = new PointF[1];
            PointF[] secondInkCheckPoint = new PointF[1];

            if (m_curveIntersection.Count >= 2)
            {
                if (m_curveIntersection[0].X > m_curveIntersection[1].X)
                {
                    firstInkCheckCurve[0] = m_curveIntersection[1];
                    secondInkCheckCurve[0] = m_curveIntersection[0];
                }
                else
                {
                    firstInkCheckCurve[0] = m_curveIntersection[0];
                    secondInkCheckCurve[0] = m_curveIntersection[1];
                }

                firstInkCheckPoint = dataToDisplayPoints(firstInkCheckCurve);
                secondInkCheckPoint = dataToDisplayPoints(secondInkCheckCurve);
            }
        }

        /// <summary>
        /// Draws the same red line as the off-graph variant, then fills light pink an outline built
        /// from the A and B ink-check curves. The outline takes one of three shapes, chosen by the
        /// intersection count and which curves are present.
        /// </summary>
        private void drawInkCheckToleranceBadArea(Graphics g)
        {
            if (m_toleranceDE == -1) return;

            Rectangle toleranceRedRect = GraphRect;

            PointF[] tolerancePts = new PointF[1];
            tolerancePts[0] = new PointF((float)MaxX, (float)m_toleranceDE);

            PointF[] tolerancePts1 = new PointF[1];
            tolerancePts1 = dataToDisplayPoints(tolerancePts);

            toleranceRedRect.Height = (int)(tolerancePts1[0]).Y - toleranceRedRect.Top;
            toleranceRedRect.Y = toleranceRedRect.Top;

            PointF[] secondTolerancePts = new PointF[1];
            secondTolerancePts[0] = new PointF((float)MinX, (float)m_maxY);

            PointF[] secondTolerancePts1 = new PointF[1];
            secondTolerancePts1 = dataToDisplayPoints(secondTolerancePts);


            PointF[] pts = new PointF[1];
            pts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] pts1 = new PointF[1];
            pts1 = dataToDisplayPoints(pts);



            g.DrawLine(new Pen(Color.Red, 2), new Point(toleranceRedRect.Left, (int)m_toleranceDE),
                new Point(toleranceRedRect.Right, (int)m_toleranceDE));

            PointF[] firstInkCheckCurve = new PointF[1];
            PointF[] secondInkCheckCurve = new PointF[1];
            PointF[] firstInkCheckPoint = new PointF[1];
            PointF[] secondInkCheckPoint = new PointF[1];

            // Orders the two intersections by X so that "first" is the left one once they are
            // display points. With fewer than two intersections, both arrays keep a default (0, 0)
            // point.
            if (m_curveIntersection.Count >= 2)
            {
                if (m_curveIntersection[0].X > m_curveIntersection[1].X)
                {
                    firstInkCheckCurve[0] = m_curveIntersection[1];
                    secondInkCheckCurve[0] = m_curveIntersection[0];
                }
                else
                {
                    firstInkCheckCurve[0] = m_curveIntersection[0];
                    secondInkCheckCurve[0] = m_curveIntersection[1];
                }

                firstInkCheckPoint = dataToDisplayPoints(firstInkCheckCurve);
                secondInkCheckPoint = dataToDisplayPoints(secondInkCheckCurve);
            }



            GraphicsPath path = new GraphicsPath();

            PointF[] AInkCheckPoints = dataToDisplayPoints(m_AInkCheckCurve);
            PointF[] BInkCheckPoints = dataToDisplayPoints(m_BInkCheckCurve);
            PointF[] inkCheckPoints = dataToDisplayPoints(m_inkCheckCurve);
            int lowestValueY = 0, highestValueY = 0, lowestValueX = 0, highestValueX = 0, lowestIndex = 0;


            int minX = toleranceRedRect.Left;
            int maxX = toleranceRedRect.Right;
            int minY = toleranceRedRect.Top;
            int maxY = toleranceRedRect.Top;

            // Corner points for joining the curves: maxX and minY take A's first display point,
            // minX and maxY take B's last, and lowestIndex holds the X of A's last point for the
            // single-intersection shape.
            if (AInkCheckPoints != null)
            {
                lowestValueY = AInkCheckPoints.GetLowerBound(0);
                highestValueY = AInkCheckPoints.GetUpperBound(0);
                lowestIndex = (int)(AInkCheckPoints[highestValueY].X);
                lowestValueX = (int)(AInkCheckPoints[lowestValueY].X);
                maxX = lowestValueX;
                minY = (int)(AInkCheckPoints[lowestValueY].Y);
            }


            if (BInkCheckPoints != null)
            {
                int highestValueY2 = 0;
                highestValueY2 = BInkCheckPoints.GetUpperBound(0);

                highestValueX = (int)(BInkCheckPoints[highestValueY2].X);
                minX = highestValueX;
                maxY = (int)(BInkCheckPoints[highestValueY2].Y);
            }

            // Two intersections, with both curves having at least two points: the outline follows
            // curve B, adds a straight segment between A's first point and B's last, follows curve
            // A, then adds the tolerance row between the left and right intersections, and
            // FillPath closes the figure.
            if (m_curveIntersection.Count >= 2 &&
                BInkCheckPoints != null && AInkCheckPoints != null &&
                BInkCheckPoints.Length > 1 && AInkCheckPoints.Length > 1)
            {
                path.AddCurve(BInkCheckPoints);
                path.AddLine(new Point(maxX, minY), new Point(minX, maxY));
                path.AddCurve(AInkCheckPoints);

                path.AddLine(new Point(((int)(firstInkCheckPoint[0]).X), (int)(pts1[0]).Y),
                    new Point(((int)(secondInkCheckPoint[0]).X), (int)(pts1[0]).Y));
            }
            // EXTREME CASE - two closest points are on the beginning or end 
            // Happens with high tolerance levels
            // A.) sample off tolerance + is still closest
            // B.) sample off tolerance - is so far off that it is not cloud A or B - sample selects bestmatch/closest
            // C.) sample off tolerance - TWO bestmatches less then sample (closest)
            else if (m_curveIntersection.Count == 1 && BInkCheckPoints == null
                && AInkCheckPoints != null && AInkCheckPoints.Length > 1
                && InkCheckBestMatch.Y < m_toleranceDE)
            {
                // The outline follows curve A, then adds straight segments to the right edge along
                // A's first row and along the tolerance row from A's last X, and closes up the
                // right edge.
                path.AddCurve(AInkCheckPoints);

                path.AddLine(new Point(maxX, minY), new Point(toleranceRedRect.Right, minY));
                path.AddLine(new Point(lowestIndex, (int)pts1[0].Y), new Point(toleranceRedRect.Right, (int)pts1[0].Y));

                path.AddLine(new Point(toleranceRedRect.Right, (int)pts1[0].Y), new Point(toleranceRedRect.Right, minY));
            }
            else
            {
                // Fallback: the plot's top edge followed by the whole ink-check curve, the same
                // shape as the light-green fill.
                path.AddLine(new Point(GraphRect.Left, GraphRect.Top), new Point(GraphRect.Right, GraphRect.Top));
                if (inkCheckPoints != null && inkCheckPoints.Length > 1)
                    path.AddCurve(inkCheckPoints);
            }

            Color redColor = Color.LightPink;
            g.FillPath(new SolidBrush(redColor), path);

        }

        /// <summary>
        /// Builds the pink outline without drawing it. With two intersections it uses the same
        /// shape as drawInkCheckToleranceBadArea; otherwise it uses the top edge plus the ink-check
        /// curve. There is no single-intersection shape here.
        /// </summary>
        private GraphicsPath GetInkCheckRedGraphicsPath(Graphics g)
        {
            Rectangle toleranceRedRect = GraphRect;

            PointF[] tolerancePts = new PointF[1];
            tolerancePts[0] = new PointF((float)MaxX, (float)m_toleranceDE);

            PointF[] tolerancePts1 = new PointF[1];
            tolerancePts1 = dataToDisplayPoints(tolerancePts);

            toleranceRedRect.Height = (int)(tolerancePts1[0]).Y - toleranceRedRect.Top;
            toleranceRedRect.Y = toleranceRedRect.Top;

            PointF[] secondTolerancePts = new PointF[1];
            secondTolerancePts[0] = new PointF((float)MinX, (float)m_maxY);

            PointF[] secondTolerancePts1 = new PointF[1];
            secondTolerancePts1 = dataToDisplayPoints(secondTolerancePts);


            PointF[] pts = new PointF[1];
            pts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] pts1 = new PointF[1];
            pts1 = dataToDisplayPoints(pts);

            PointF[] firstInkCheckCurve = new PointF[1];
            PointF[] secondInkCheckCurve = new PointF[1];
            PointF[] firstInkCheckPoint = new PointF[1];
            PointF[] secondInkCheckPoint = new PointF[1];

            if (m_curveIntersection.Count >= 2)
            {
                if (m_curveIntersection[0].X > m_curveIntersection[1].X)
                {
                    firstInkCheckCurve[0] = m_curveIntersection[1];
                    secondInkCheckCurve[0] = m_curveIntersection[0];
                }
                else
                {
                    firstInkCheckCurve[0] = m_curveIntersection[0];
                    secondInkCheckCurve[0] = m_curveIntersection[1];
                }

                firstInkCheckPoint = dataToDisplayPoints(firstInkCheckCurve);
                secondInkCheckPoint = dataToDisplayPoints(secondInkCheckCurve);
            }



            GraphicsPath path = new GraphicsPath();

            PointF[] EmptyInkCheckCurve = dataToDisplayPoints(m_AInkCheckCurve);
            PointF[] BInkCheckPoints = dataToDisplayPoints(m_BInkCheckCurve);
            PointF[] inkCheckPoints = dataToDisplayPoints(m_inkCheckCurve);
            int lowestValueY = 0, highestValueY = 0, lowestValueX = 0, highestValueX = 0;


            int minX = toleranceRedRect.Left;
            int maxX = toleranceRedRect.Right;
            int minY = toleranceRedRect.Top;
            int maxY = toleranceRedRect.Top;

            if (EmptyInkCheckCurve != null)
            {
                lowestValueY = EmptyInkCheckCurve.GetLowerBound(0);

                maxX = (int)(EmptyInkCheckCurve[lowestValueY].X);
                minY = (int)(EmptyInkCheckCurve[lowestValueY].Y);
            }


            if (BInkCheckPoints != null)
            {
                highestValueY = BInkCheckPoints.GetUpperBound(0);

                minX = (int)(BInkCheckPoints[highestValueY].X);
                maxY = (int)(BInkCheckPoints[highestValueY].Y);
            }

            if ((m_curveIntersection.Count >= 2) && (BInkCheckPoints != null)
                && (EmptyInkCheckCurve != null) && (BInkCheckPoints.Length > 1) && (EmptyInkCheckCurve.Length > 1))
            {
                path.AddCurve(BInkCheckPoints);
                path.AddLine(new Point(maxX, minY), new Point(minX, maxY));
                path.AddCurve(EmptyInkCheckCurve);

                path.AddLine(new Point(((int)(firstInkCheckPoint[0]).X), (int)(pts1[0]).Y),
                    new Point(((int)(secondInkCheckPoint[0]).X), (int)(pts1[0]).Y));
            }
            else
            {
                path.AddLine(new Point(GraphRect.Left, GraphRect.Top), new Point(GraphRect.Right, GraphRect.Top));
                path.AddCurve(inkCheckPoints);
            }

            return path;
        }

        /// <summary>
        /// Draws the red tolerance line across the plot at the tolerance row and writes the
        /// tolerance label just above its left end. It then fills translucent green a rectangle
        /// spanning from the left to the right intersection X, and from that row down to the plot
        /// bottom. Example: tolerance 2 on a 0–10 range with bottom 232 and height 224 puts the row
        /// at 187 and makes the rectangle 45 px high. With fewer than two intersections, both X
        /// bounds stay 0 and the rectangle has no width.
        /// </summary>
        private void drawInkCheckToleranceGoodArea(Graphics g)
        {
            if (m_toleranceDE == -1)
                return;

            Rectangle toleranceGoodRect = GraphRect;

            PointF[] tolerancePts = new PointF[1];
            tolerancePts[0] = new PointF((float)MaxX, (float)m_toleranceDE);

            PointF[] tolerancePts1 = new PointF[1];
            tolerancePts1 = dataToDisplayPoints(tolerancePts);

            toleranceGoodRect.Height = toleranceGoodRect.Bottom - (int)(tolerancePts1[0]).Y;
            toleranceGoodRect.Y = (int)(tolerancePts1[0]).Y;

            PointF[] secondTolerancePts = new PointF[1];
            secondTolerancePts[0] = new PointF((float)MinX, (float)m_toleranceDE);

            PointF[] sencondTolerancePts1 = new PointF[1];
            sencondTolerancePts1 = dataToDisplayPoints(secondTolerancePts);


            PointF[] firstInkCheckCurve = new PointF[1];
            PointF[] secondInkCheckCurve = new PointF[1];
            PointF[] firstInkCheckPoint = new PointF[1];
            PointF[] secondInkCheckPoint = new PointF[1];

            if (m_curveIntersection.Count >= 2)
            {
                if (m_curveIntersection[0].X > m_curveIntersection[1].X)
                {
                    firstInkCheckCurve[0] = m_curveIntersection[1];
                    secondInkCheckCurve[0] = m_curveIntersection[0];
                }
                else
                {
                    firstInkCheckCurve[0] = m_curveIntersection[0];
                    secondInkCheckCurve[0] = m_curveIntersection[1];
                }

                firstInkCheckPoint = dataToDisplayPoints(firstInkCheckCurve);
                secondInkCheckPoint = dataToDisplayPoints(secondInkCheckCurve);
            }

            PointF[] pts = new PointF[1];
            pts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] pts1 = new PointF[1];
            pts1 = dataToDisplayPoints(pts);


            Rectangle goodRect = new Rectangle((int)(firstInkCheckPoint[0]).X, (int)(pts1[0]).Y,
                (int)((secondInkCheckPoint[0]).X - (firstInkCheckPoint[0]).X + .007), toleranceGoodRect.Height);

            g.DrawLine(new Pen(Color.Red, 2), new Point(toleranceGoodRect.Left, toleranceGoodRect.Top),
                new Point(toleranceGoodRect.Right, toleranceGoodRect.Top));


            g.DrawString(m_inkCheckToleranceLabel, this.Font, Brushes.Gray, new Point(toleranceGoodRect.Left + 2, toleranceGoodRect.Top - this.Font.Height));
            Color backGreen = Color.FromArgb(50, Color.Green);
            g.FillRectangle(new SolidBrush(backGreen), goodRect);
        }

        /// <summary>
        /// Used when the tolerance exceeds MaxY, so the tolerance row lies above the plot: 60 on a
        /// 0–50 range maps to row −36. The green rectangle runs from there to the bottom, and the
        /// rounded clip trims it to the whole plot.
        /// </summary>
        private void drawInkCheckToleranceGoodAreaIfToleranceLineAboveGraph(Graphics g)
        {
            if (m_toleranceDE == -1) return;

            Rectangle toleranceGoodRect = GraphRect;

            PointF[] goodPoints = new PointF[1];
            goodPoints[0] = new PointF((float)MaxX, (float)m_toleranceDE);

            PointF[] goodPoints1 = new PointF[1];
            goodPoints1 = dataToDisplayPoints(goodPoints);

            toleranceGoodRect.Height = toleranceGoodRect.Bottom - (int)(goodPoints1[0]).Y;
            toleranceGoodRect.Y = (int)(goodPoints1[0]).Y;

            PointF[] secondPts = new PointF[1];
            secondPts[0] = new PointF(0, (float)m_toleranceDE);

            PointF[] secondPts1 = new PointF[1];
            secondPts1 = dataToDisplayPoints(secondPts);


            Color backGreen = Color.FromArgb(50, Color.Green);
            g.FillRectangle(new SolidBrush(backGreen), toleranceGoodRect);
        }

        /// <summary>
        /// Writes LabelCountY values from MaxY down to MinY, right-aligned in the left margin. Each
        /// sits in a band GraphRect.Height/(n − 1) px high, starting half a font height above the
        /// top so each value lines up with its grid row. Example: range 0–50 with 5 labels and 2
        /// decimals gives 50.00, 37.50, 25.00, 12.50 and 0.00 in 56 px bands. LabelCountY 1 makes
        /// the integer band-height division throw.
        /// </summary>
        private void drawYAxisLabels(Graphics g)
        {
            int nLabels = m_labelCountY;

            Font font = m_axisLabelFont;
            RectangleF labelRect = new Rectangle(0, (int)((float)GraphRect.Top - font.GetHeight() / 2)
                , GraphRect.Left, GraphRect.Height / (nLabels - 1));
            Pen textPen = new Pen(this.ForeColor);
            SolidBrush textBrush = new SolidBrush(this.ForeColor);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            double dy = (m_maxY - m_minY) / (nLabels - 1);
            double yy = m_maxY;
            string str;

            // Builds a standard numeric format such as "F2" from the decimal-place count.
            string s = String.Format("F{0:D}", m_labelDecimalPlacesY);
            for (int i = 0; i < nLabels; i++)
            {
                str = yy.ToString(s, USCultInfo);
                 g.DrawString(str, font, textBrush, labelRect, format);
                labelRect.Y += labelRect.Height;
                yy -= dy;
            }
        }

        /// <summary>
        /// Labels only the first two intersection X values, each centred under its display position
        /// just below the plot; the caller has already checked that two exist.
        /// </summary>
        private void drawXAxisLabelsForDensitySpread(Graphics g)
        {
            Font font = m_axisLabelFont;
            SolidBrush textBrush = new SolidBrush(this.ForeColor);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            string s = String.Format("F{0:D}", m_labelDecimalPlacesX);
            

            PointF[] inkCheckCurve = dataToDisplayPoints(m_curveIntersection.ToArray());

            string str = m_curveIntersection[0].X.ToString(s, USCultInfo);
            SizeF strsSize = g.MeasureString(str, font);
            RectangleF labelRect = new RectangleF(new PointF(inkCheckCurve[0].X - strsSize.Width / 2, GraphRect.Bottom + 1), g.MeasureString(str, font));
            g.DrawString(str, font, textBrush, labelRect, format);

            str = m_curveIntersection[1].X.ToString(s, USCultInfo);
            strsSize = g.MeasureString(str, font);
            labelRect = new RectangleF(new PointF(inkCheckCurve[1].X - strsSize.Width / 2, GraphRect.Bottom + 1), g.MeasureString(str, font));
            g.DrawString(str, font, textBrush, labelRect, format);

        }

        /// <summary>
        /// Writes X labels centred on evenly spaced positions across the plot. Nothing is drawn
        /// without curves or while anilox values are set, and the spread labels take over when at
        /// least two intersections exist. In curve-points mode there is one label per point of
        /// curve 0 showing its X; otherwise there are LabelCountX values interpolated across the X
        /// range.
        /// </summary>
        private void drawXAxisLabels(Graphics g)
        {
            Font font = m_axisLabelFont;
            SolidBrush textBrush = new SolidBrush(this.ForeColor);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            if (m_curves == null)
                return;

            if (m_curves.Length == 0)
                return;

            if (AniloxValues != null)
                return;

            if (m_showDensitySpread)
            {
                if (CurveIntersection.Count >= 2)
                {
                    drawXAxisLabelsForDensitySpread(g);
                    return;
                }
            }

            int labelCount = m_labelCountX;
            if (m_useCurvePointsToLabelXAxis)
            {
                if (m_curves.Length != 0)
                {
                    if (m_curves[0].Points == null)
                        return;

                    labelCount = m_curves[0].Points.Length;
                }
            }

            double dx = (double)GraphRect.Width / (labelCount - 1);
            double xx = GraphRect.Left;
            RectangleF labelRect = new RectangleF();
            string s = String.Format("F{0:D}", m_labelDecimalPlacesX);
            string str;

            for (int i = 0; i < labelCount; i++)
            {
                // Example: range 0–100 with 10 labels and 0 decimals. i = 1 gives 11.11, printed
                // as "11" and centred at X 50 + 41.22.
                double val = m_useCurvePointsToLabelXAxis ? m_curves[0].Points[i].X : m_minX + ((double)i / (labelCount - 1)) * (MaxX - MinX);
                str = val.ToString(s, USCultInfo);
                RectangleF strRect = new RectangleF(new PointF(0, GraphRect.Bottom + 1), g.MeasureString(str, font));
                if (m_showSpectrumOnXAxis)
                    strRect.Y += m_spectrumHeight;
                strRect.X = (int)Math.Round(xx - strRect.Width / 2);

                // A label that overlaps the last one drawn is skipped, so a crowded axis thins out
                // instead of overprinting. labelRect starts as an empty rectangle at the origin.
                if (!strRect.IntersectsWith(labelRect))
                {
                    g.DrawString(str, font, textBrush, strRect, format);
                    labelRect = strRect;
                }

                xx += dx;
            }
        }

        /// <summary>
        /// Draws the Y title rotated to read bottom to top. The origin moves to the plot's bottom
        /// row at the control's left edge and turns −90°. The layout box is GraphRect.Height long
        /// and as deep as the left margin, so the title centres along the plot height. Save and
        /// Restore put the transform back for the drawing that follows.
        /// </summary>
        private void drawYAxisTitle(Graphics g)
        {
            if (AxisTitleY.Length < 1)
                return;
            // Y axis title
            Font font = m_axisTitleFont;

            SizeF titleSize = g.MeasureString(AxisTitleY, font);
            RectangleF titleRect = new RectangleF(0, 0, GraphRect.Height, m_leftMargin);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            GraphicsState state = g.Save();
            g.TranslateTransform(0, GraphRect.Height + m_topMargin);
            g.RotateTransform(-90);
            g.DrawString(AxisTitleY, font, new SolidBrush(this.ForeColor), titleRect, format);

            g.Restore(state);
        }

        /// <summary>
        /// Chooses the X title. With anilox values, it is the localized anilox volume title plus,
        /// in parentheses, the second word of the first value's label, so a label "4.5 unit" adds "
        /// (unit)". Otherwise it is the spread title when the spread is on, else AxisTitleX. The
        /// title is centred over the plot width at the very bottom of the control, and a blank
        /// title draws nothing.
        /// </summary>
        private void drawXAxisTitle(Graphics g)
        {
            string xTitle = String.Empty;
            if (AniloxValues != null && AniloxValues.Length != 0)
            {
                xTitle = Strings.MasterLocalizationList.AniloxVolumeTitle;
                string[] arr = AniloxValues[0].VolumeLabel.Split(' ');
                if (arr.Length > 1)
                    xTitle += String.Format(" ({0:S})", arr[1]);
            }

            if (string.IsNullOrEmpty(xTitle))
                xTitle = (m_showDensitySpread ? Strings.MasterLocalizationList.DensitySpread : AxisTitleX);

            if (string.IsNullOrWhiteSpace(xTitle))
                return;

            Font font = m_axisTitleFont;
            SizeF titleSize = g.MeasureString(xTitle, font);
            RectangleF titleRect = new RectangleF(GraphRect.Left, this.Size.Height - titleSize.Height, GraphRect.Width, titleSize.Height);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            g.DrawString(xTitle, font, new SolidBrush(this.ForeColor), titleRect, format);
        }

        /// <summary>
        /// Clips to the under-curve region intersected with the current rounded clip, so the fill
        /// stays inside the plot corners. It then fills the whole plot rectangle in the colour and
        /// restores the clip.
        /// </summary>
        void fillUnderCurveRegion(Graphics g, Curve curve, Color fillColor)
        {
            Region undetCurveRegion = createUnderCurveRegion(curve);
            if (undetCurveRegion == null) return;
            undetCurveRegion.Intersect(g.Clip);

            Region prevRegion = g.Clip;
            g.Clip = undetCurveRegion;

            RectangleF clipRect = GraphRect;
            SolidBrush brush = new SolidBrush(fillColor);
            g.FillRectangle(brush, clipRect);

            g.Clip = prevRegion;
        }

        /// <summary>
        /// Works like fillUnderCurveRegion but paints four horizontal gradient segments, blue to
        /// lime green to yellow to orange to red. Each segment is a quarter of the plot width,
        /// 92.75 px for a width of 371.
        /// </summary>
        void drawSpectrumUnderCurveRegion(Graphics g, Curve curve)
        {
            Region undetCurveRegion = createUnderCurveRegion(curve);
            if (undetCurveRegion == null) return;
            undetCurveRegion.Intersect(g.Clip);

            Region prevRegion = g.Clip;
            g.Clip = undetCurveRegion;

            Color[] colors = new Color[] { Color.Blue, Color.LimeGreen, Color.Yellow, Color.Orange, Color.Red };
            RectangleF rect = GraphRect;
            rect.Width /= colors.Length - 1;

            for (int i = 0; i < colors.Length - 1; i++)
            {
                LinearGradientBrush brush = new LinearGradientBrush(rect, colors[i], colors[i + 1], 0f);
                g.FillRectangle(brush, rect);
                rect.Offset(rect.Width, 0);
            }
            g.Clip = prevRegion;
        }

        /// <summary>
        /// Paints the same four-segment gradient as a strip m_spectrumHeight high directly below
        /// the plot, after drawGraph has restored the clip.
        /// </summary>
        void drawXAxisSpectrum(Graphics g)
        {
            Color[] colors = new Color[] { Color.Blue, Color.LimeGreen, Color.Yellow, Color.Orange, Color.Red };

            RectangleF rect = GraphRect;
            rect.Y = rect.Bottom;
            rect.Height = m_spectrumHeight;
            rect.Width /= colors.Length - 1;

            for (int i = 0; i < colors.Length - 1; i++)
            {
                LinearGradientBrush brush = new LinearGradientBrush(rect, colors[i], colors[i + 1], 0f);
                g.FillRectangle(brush, rect);
                rect.Offset(rect.Width, 0);
            }
        }

        /// <summary>
        /// Draws a bracket below the X labels marking the span between the first two intersections.
        /// A horizontal line runs at mid-height of a 12 px band that starts one label height plus 2
        /// px below the plot, and vertical ticks rise from each end to the band's top. Nothing is
        /// drawn with fewer than two intersections.
        /// </summary>
        void drawDensitySpread(Graphics g)
        {
            if (CurveIntersection.Count >= 2)
            {
                SizeF szLabel = g.MeasureString("0", m_axisLabelFont);
                RectangleF rect = GraphRect;
                rect.Y = GraphRect.Bottom + szLabel.Height + 2;
                rect.Height = m_densitySpreadHeight;

                PointF[] pts = dataToDisplayPoints(CurveIntersection.ToArray());
                if (pts == null) return;

                PointF start = new PointF(pts[0].X, rect.Top + rect.Height / 2);
                PointF end = new PointF(pts[1].X, rect.Top + rect.Height / 2);
                g.DrawLine(Pens.Black, start, end);

                start = new PointF(pts[0].X, rect.Top + rect.Height / 2);
                end = new PointF(pts[0].X, rect.Top);
                g.DrawLine(Pens.Black, start, end);

                start = new PointF(pts[1].X, rect.Top + rect.Height / 2);
                end = new PointF(pts[1].X, rect.Top);
                g.DrawLine(Pens.Black, start, end);
            }
        }
        #endregion

        /// <summary>
        /// Acts only when the control's grandparent is a SpotTrendDetailsPanel. A right click
        /// records the data point under the cursor, which the context-menu Opening handler and the
        /// Delete click then read.
        /// </summary>
        private void LineGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (!(Parent.Parent is SpotTrendDetailsPanel)) return;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                PointF mouseLoc = e.Location;
                m_pointClicked = displayToDataPoint(mouseLoc);
                m_mouseClickLocation = e.Location;
            }
        }

        /// <summary>
        /// Only stores the point and colour; the dot appears at the next repaint, so the caller has
        /// to invalidate the control to see it. UnhilightPoint likewise clears the flag without
        /// repainting.
        /// </summary>
        internal void HighlightPoint(PointF ellipsePoint, Color ellipseColor)
        {
            m_ellipsePoint = ellipsePoint;
            m_ellipseColor = ellipseColor;
            m_drawEllipse = true;
        }

        internal void UnhilightPoint()
        {
            m_drawEllipse = false;
        }

        /// <summary>
        /// Cancels the menu outside a SpotTrendDetailsPanel grandparent, or when the right-clicked
        /// X truncates to 0 (such as X 0.7), which would give point index −1. Otherwise it clears
        /// DeletePoint so the flag becomes true only if Delete is then chosen.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(Parent.Parent is SpotTrendDetailsPanel))
            {
                e.Cancel = true;
                return;
            }

            m_deletePoint = false;

            int pointIndex = (int)m_pointClicked.X - 1;
            if (pointIndex == -1)
            {
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Disposing the designer container also disposes the context menu created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built setup: a context menu with a single Delete item wired to the Opening and
        /// Click handlers, the MouseDown handler, a transparent background, no automatic scaling
        /// and a 431×246 default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // LineGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "LineGraph";
            this.Size = new System.Drawing.Size(431, 246);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LineGraph_MouseDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
