/*
 * Draws an interactive a/b chromaticity chart in a square area centred in the control, with data
 * coordinates spanning ±128 (or ±32 when zoomed). Callers add gamut polygons, measured points, a
 * plot point and a reference point, and each setter that calls Refresh triggers ColorWheel_Paint.
 * The paint handler draws in this order: background image, grid, chroma rings, polygons, polygon
 * dots, axes, numbered measurements, then the plot and reference markers. Every drawing step maps
 * data to pixels through dataToDisplayPoint, which depends on GraphRect, m_zoomFactor and
 * m_zoomOffset. Mouse handlers map pixels back with displayToDataPoint to show tooltips and to set
 * PlotPoint on a left click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using PelvaNix;
using Zalterix.Extensions;

namespace Zalterix.GUI
{
    using Math = System.Math;
    public class ColorWheel : UserControl
    {
        private ToolTip m_toolTip = null;
        /// <summary>
        /// A negative value means no tolerance is set: the plot point then gets a circle and
        /// crosshair, and no tolerance ring is drawn around the reference.
        /// </summary>
        private float m_refDelta = -1f;
        private bool m_handleMouseClicks = false;
        /// <summary>
        /// Marker diameter in pixels, also used as padding around the tolerance ring and around the
        /// zoom offset.
        /// </summary>
        private const int SAMPLE_DIAM = 10;
        private const double NewScaleWidth = 0.11;
        private const double NewScaleHeight = 0.12;
        private bool m_showRefTolerance = true;

        public bool ShowAxisLabels
        {
            get { return m_showAxisLabels; }
            // The margin holds the "+a"/"-a"/"+b"/"-b" labels outside GraphRect, and the tick
            // numbers drawn to their side need the wider 35 px margin.
            set
            {
                m_showAxisLabels = value;
                m_margin.All = m_showAxisLabels ? 35 : 18;
            }
        }

        public bool ShowGrid { get; set; }

        public bool AutoZoom { get; set; }

        /// <summary>
        /// Raised only by a left click inside the wheel, after PlotPoint has already been updated
        /// and repainted.
        /// </summary>
        public event EventHandler PlotPointChanged;

        private double m_zoomFactor = 1.0;
        public bool IsZoomedIn
        {
            get { return m_isZoomedIn; }
            set
            {
                m_isZoomedIn = value;
            }
        }

        public bool ShowRefTolerance
        {
            get { return m_showRefTolerance; }
            set { m_showRefTolerance = value; }
        }

        public bool HandleMouseClicks { get { return m_handleMouseClicks; } set { m_handleMouseClicks = value; } }

        private Size m_origSize;
        private System.Collections.ArrayList m_polygons;
        private System.Windows.Forms.Padding m_margin;   // Padding
        private PointF m_toolTipPt;

        bool m_isZoomedIn = false;
        bool m_showAxisLabels = true;
        private PointF m_plotPoint;
        private PointF m_refPoint;
        private PointF m_zoomOffset;
        /// <summary>
        /// PointF.IsEmpty is true at (0,0), so every draw routine treats a plot point at the origin
        /// as unset and draws nothing for it.
        /// </summary>
        public PointF PlotPoint
        {
            get { return m_plotPoint; }
            set
            {
                m_plotPoint = value;
                this.Refresh();
            }
        }
        private List<PointF> m_measPoints;
        /// <summary>
        /// Setting this list does not repaint; the new points appear on the next Refresh.
        /// </summary>
        public List<PointF> MeasPoints
        {
            get { return m_measPoints; }
            set { m_measPoints = value; }
        }

        public PointF ReferencePoint
        {
            get { return m_refPoint; }
            set
            {
                m_refPoint = value;
                this.Refresh();
            }
        }
        public float ReferenceDelta
        {
            get { return m_refDelta; }
            set
            {
                m_refDelta = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Resets m_zoomOffset to zero first, so the dataToDisplayPoint calls below give unshifted
        /// pixel positions. It then returns the top-left corner of the measured points' bounding
        /// box, padded by SAMPLE_DIAM. With no measured points it returns (0,0).
        /// </summary>
        private PointF calcZoomOffset()
        {
            PointF ofs = new PointF(0, 0);
            if (MeasPoints.Count > 0)
            {
                m_zoomOffset.X = m_zoomOffset.Y = 0;
                float minX = float.MaxValue, maxX = float.MinValue;
                float minY = float.MaxValue, maxY = float.MinValue;
                foreach (PointF pt in MeasPoints)
                {
                    PointF dpt = dataToDisplayPoint(pt);
                    minX = Math.Min(minX, dpt.X);
                    maxX = Math.Max(maxX, dpt.X);
                    minY = Math.Min(minY, dpt.Y);
                    maxY = Math.Max(maxY, dpt.Y);
                }
                ofs.X = minX - SAMPLE_DIAM;
                ofs.Y = minY - SAMPLE_DIAM;
            }
            return ofs;
        }

        public telraLor.EditEnabledEnum ColorWheelEditEnabled { get; set; }

        /// <summary>
        /// m_origSize is read after InitializeComponent has set the 400x400 size. The 35 px margin
        /// matches the default of ShowAxisLabels being true.
        /// </summary>
        public ColorWheel()
        {
            InitializeComponent();

            m_measPoints = new List<PointF>();
            m_zoomOffset = new PointF(0, 0);
            
            // record the original size of the control
            m_origSize = this.Size;
            m_margin.All = 35;

            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(ColorWheel_Paint);
            this.MouseMove += new MouseEventHandler(ColorWheel_MouseMove);
            this.MouseLeave += new EventHandler(ColorWheel_MouseLeave);
            this.MouseClick += new MouseEventHandler(ColorWheel_MouseClick);
            zoomButton.Click += new EventHandler(zoomButton_Click);

            m_polygons = new System.Collections.ArrayList();
            m_toolTip = new ToolTip();
            // Zero delays let the tooltip follow the cursor at once instead of waiting before each
            // show.
            m_toolTip.ReshowDelay = 0;
            m_toolTip.InitialDelay = 0;
            m_toolTip.UseFading = false;

            // The cursors are static and created only once, the first time any instance is
            // constructed, then shared by all instances.
            if (s_zoomInCursor == null)
                s_zoomInCursor = new Cursor(telraLor.Properties.Resources.zoom_in.GetHicon());
            if (s_zoomOutCursor == null)
                s_zoomOutCursor = new Cursor(telraLor.Properties.Resources.zoom_out.GetHicon());
        }

        /// <summary>
        /// Accepts a click only when editing is enabled, click handling is switched on, the control
        /// is enabled, the left button was used and the point lies inside the wheel. Setting
        /// PlotPoint repaints before PlotPointChanged fires, so handlers see the new marker already
        /// drawn.
        /// </summary>
        private void ColorWheel_MouseClick(object sender, MouseEventArgs e)
        {

            if(ColorWheelEditEnabled == telraLor.EditEnabledEnum.EnabledEditable)
            {
                if (!m_handleMouseClicks) return;
                if (!this.Enabled) return;
                if (e.Button != MouseButtons.Left) return;
                if (!IsPointInWheel(e.Location)) return;
                PlotPoint = displayToDataPoint(new PointF(e.X, e.Y));
                if (PlotPointChanged != null) PlotPointChanged(this, new EventArgs());
            }
        }

        private void ColorWheel_MouseLeave(object sender, EventArgs e)
        {
            m_toolTip.Hide(this);
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Hit test against the circle inscribed in the square GraphRect. The centre and radius use
        /// integer division, so results are in whole pixels. Example: GraphRect (35,35,330,330)
        /// gives centre (200,200) and radius 165.
        /// </summary>
        public bool IsPointInWheel(Point pt)
        {
            PointF center = new PointF((GraphRect.Left + GraphRect.Right) / 2, (GraphRect.Top + GraphRect.Bottom) / 2);
            double dist = Math.Sqrt((pt.X-center.X)*(pt.X-center.X) + (pt.Y-center.Y)*(pt.Y-center.Y));
            return (dist <= GraphRect.Width / 2);
        }

        /// <summary>
        /// Outside the editable mode, neither the cursor nor the tooltip changes.
        /// </summary>
        private void ColorWheel_MouseMove(object sender, MouseEventArgs e)
        {
            if(ColorWheelEditEnabled == telraLor.EditEnabledEnum.EnabledEditable)
            {
                if (IsPointInWheel(e.Location))
                {
                    Cursor = Cursors.Cross;
                    PointF pt = displayToDataPoint(e.Location);
                    // Skipping an unchanged data point avoids calling Show again on every mouse
                    // move within the same position.
                    if (pt.Equals(m_toolTipPt)) return;
                    m_toolTipPt = pt;
                    // Formatting uses a fixed culture so the decimal separator does not vary with
                    // the user's locale.
                    string ptStr = string.Format(Culture.USCultInfo, "a = {0:F2}\nb = {1:F2}", pt.X, pt.Y);
                    m_toolTip.Show(ptStr, this, e.X - 30, e.Y - 60);
                }
                else
                {
                    Cursor = Cursors.Arrow;
                    m_toolTip.Hide(this);
                }
            }
        }

        /// <summary>
        /// Left empty so the base class paints no background; ColorWheel_Paint fills BackColor
        /// itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Later steps paint over earlier ones, so the markers drawn last stay visible above the
        /// polygons and axes.
        /// </summary>
        private void ColorWheel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            double ratioWidth = (double)this.Width / (double)m_origSize.Width;
            double ratioHeight = (double)this.Height / (double)m_origSize.Height;
            double ratio = Math.Min(ratioWidth, ratioHeight);

            Size newSize = new Size((int)(ratio * m_origSize.Width), (int)(ratio * m_origSize.Height));
            Point topLeft = new Point();
            if (Height > newSize.Height) topLeft.Y = (Height - newSize.Height) / 2;
            if (Width > newSize.Width) topLeft.X = (Width - newSize.Width) / 2;

            Rectangle graphRect = GraphRect;
            double scaleWidthRows = (double)(graphRect.Width) * NewScaleWidth;
            double scaleHeightRows = (double)(graphRect.Height) * NewScaleHeight;

            g.FillRectangle(new SolidBrush(BackColor), e.ClipRectangle);

            if (BackgroundImage != null)
            {
                if (Enabled)
                {
                    g.DrawImage(BackgroundImage, graphRect);
                }
                else
                {
                    // An identity colour matrix with Matrix33 set to 0.5 halves the image's alpha,
                    // so a disabled control shows it faded.
                    ColorMatrix cm = new ColorMatrix();
                    cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = cm.Matrix44 = 1;
                    cm.Matrix33 = 0.5f;
                    ImageAttributes ia = new ImageAttributes();
                    ia.SetColorMatrix(cm);
                    g.DrawImage(BackgroundImage, graphRect,
                        0, 0, BackgroundImage.Width, BackgroundImage.Height,
                        GraphicsUnit.Pixel, ia);
                }
            }

            if (ShowGrid)
                drawGrid(g);
            drawChromaRings(g);

            drawPolygons(g);
            drawPolygonPoints(g);

            drawXYAxis(g);

            
            // markCount is incremented before drawNumberedCircle checks for an empty point. A
            // measured point at (0,0) therefore uses up a number without drawing anything. Points
            // equal to the plot point are skipped and do not use a number.
            int markCount = 0;
            foreach (PointF pt in MeasPoints)
            {
                if (!pt.Equals(m_plotPoint))
                    drawNumberedCircle(g, pt, ++markCount);
            }

            // With the tolerance view on, the plot point is coloured by its distance from the
            // reference. Otherwise the reference is a plain white circle and the plot point a
            // crosshair.
            if (m_showRefTolerance)
            {
                drawPlotPoint(g);
                drawReferencePoint(g);
            }
            else
            {
                drawCircle(g, m_refPoint);
                drawCrossHair(g, m_plotPoint);
            }
        }

        /// <summary>
        /// Sorts the caller's array in place by hue before converting, so the polygon edges join
        /// neighbouring hues rather than following the input order.
        /// </summary>
        public void addGamut(Lab[] labVals, Color color)
        {
            Array.Sort<Lab>(labVals, ColorLib.compareLabByHue);
            PointF[] pts = new PointF[labVals.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = new PointF((float)labVals[i].a, (float)labVals[i].b);
            }
            addPolygon(pts, color);
        }

        /// <summary>
        /// Keeps the caller's order, so the points must already be in drawing order.
        /// </summary>
        public void addGamutAve(Lab[] labVals, Color color)
        {
            PointF[] pts = new PointF[labVals.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = new PointF((float)labVals[i].a, (float)labVals[i].b);
            }
            addPolygon(pts, color);
        }
        /// <summary>
        /// Takes flat L, a, b triples and, like the Lab overload, sorts the caller's array in place
        /// by hue.
        /// </summary>
        public void addGamut(double[] labVals, Color color)
        {
            ColorLib.sortByHue(labVals).CopyTo(labVals, 0);
            // Each point takes a and b from one triple and ignores L. Integer division drops a
            // trailing partial triple, so a length of 7 gives 2 points.
            PointF[] pts = new PointF[labVals.Length / 3];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = new PointF((float)labVals[i * 3 + 1], (float)labVals[i * 3 + 2]);
            }
            addPolygon(pts, color);
        }

        /// <summary>
        /// Builds "x,y" strings with the current culture's number format.
        /// </summary>
        private System.Collections.Generic.List<string> AddPointsToList(PointF[] pts)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (var itr in pts)
            {
                string end = itr.X.ToString() + "," + itr.Y.ToString();
                list.Add(end);
            }
            return list;
        }

        /// <summary>
        /// Polygons with fewer than 3 points are stored too; they get larger dots from
        /// drawPolygonPoints but no outline.
        /// </summary>
        public void addPolygon(PointF[] points, Color color)
        {
            m_polygons.Add(new Polygon(points, color));
        }

        public void clearPolygons()
        {
            m_polygons.Clear();
        }


        public int PolygonCount
        {
            get { return m_polygons.Count; }
        }

        /// <summary>
        /// Draws 17 vertical and 17 horizontal lines, one every 16 units from -128 to 128, in the
        /// control's BackColor.
        /// </summary>
        private void drawGrid(Graphics g)
        {
            Pen p = new Pen(BackColor, 0.5f);
            int c = 16;
            for (int a = -128; a <= 128; a += c)
            {
                var p1 = new PointF(a, -128);
                var p2 = new PointF(a, 128);
                p1 = dataToDisplayPoint(p1);
                p2 = dataToDisplayPoint(p2);
                g.DrawLine(p, p1, p2);
            }
            for (int b = -128; b <= 128; b += c)
            {
                var p1 = new PointF(-128, b);
                var p2 = new PointF(128, b);
                p1 = dataToDisplayPoint(p1);
                p2 = dataToDisplayPoint(p2);
                g.DrawLine(p, p1, p2);
            }
        }

        private void drawChromaRings(Graphics g)
        {
            drawChromaRing(g, 32);
            drawChromaRing(g, 64);
            drawChromaRing(g, 96);
            drawChromaRing(g, 128);
        }

        /// <summary>
        /// The bounding box runs from data (-c, c) to (c, -c) because display Y grows downward. Its
        /// width and height therefore come out positive, and the ellipse is a circle of chroma c.
        /// </summary>
        private void drawChromaRing(Graphics g, int chromaVal)
        {
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            PointF p1 = dataToDisplayPoint(new PointF(-chromaVal, chromaVal));
            PointF p2 = dataToDisplayPoint(new PointF(chromaVal, -chromaVal));
            RectangleF r = new RectangleF(p1, new SizeF(p2.X - p1.X, p2.Y - p1.Y));

            g.DrawEllipse(new Pen(Brushes.DimGray), r);
            g.SmoothingMode = mode;
        }

        /// <summary>
        /// Places the text to the left of the b-axis tick. Positive values are raised by the text
        /// height so the label ends at the tick instead of starting there.
        /// </summary>
        private void drawYLabel(Graphics g, int value)
        {
            string txt = value > 0 ? "+" + value.ToString() : value.ToString();
            SizeF txtSz = g.MeasureString(txt, this.Font);
            PointF p = dataToDisplayPoint(new PointF(0, value));
            p.X -= txtSz.Width;
            if (value > 0)
                p.Y -= txtSz.Height;

            Color clr = Enabled ? ForeColor : Color.Silver;
            g.DrawString(txt, this.Font, new SolidBrush(clr), p);
        }

        /// <summary>
        /// Puts the label just above the a axis. Negative values are shifted left by their width so
        /// they end at the tick point.
        /// </summary>
        private void drawXLabel(Graphics g, int value)
        {
            string txt = value > 0 ? "+" + value.ToString() : value.ToString();
            SizeF txtSz = g.MeasureString(txt, this.Font);
            PointF p = dataToDisplayPoint(new PointF(value, 0));
            p.Y -= txtSz.Height;
            if (value < 0)
                p.X -= txtSz.Width;

            Color clr = Enabled ? ForeColor : Color.Silver;
            g.DrawString(txt, this.Font, new SolidBrush(clr), p);
        }

        private void drawXYAxis(Graphics g)
        {
            Color clr = Enabled ? ForeColor : Color.Silver;
            Pen p = new Pen(clr);
            Pen axsPen = new Pen(Brushes.DimGray, 2);

            // assuming the graph has x and y axis
            Point pt1 = new Point();
            Point pt2 = new Point();

            // draw the X axis...
            pt1.X = GraphRect.Left;
            pt1.Y = (GraphRect.Top + GraphRect.Bottom) / 2;
            pt2.X = GraphRect.Right;
            pt2.Y = pt1.Y;
            g.DrawLine(axsPen, pt1, pt2);

            pt1.X = (GraphRect.Left + GraphRect.Right) / 2;
            pt1.Y = GraphRect.Top;
            pt2.X = pt1.X;
            pt2.Y = GraphRect.Bottom;
            g.DrawLine(axsPen, pt1, pt2);

            // axis labels
            Font f = this.Font;
            // All four axis labels share the measured size of "+a" for centring.
            SizeF lblSz = g.MeasureString("+a", f);
            SolidBrush b = new SolidBrush(clr);
            PointF p3 = new PointF();

            // The labels sit just outside GraphRect, in the margin set by ShowAxisLabels.
            p3.X = GraphRect.Right + 2;
            p3.Y = (GraphRect.Top + GraphRect.Bottom) / 2 - (lblSz.Height / 2);
            g.DrawString("+a", f, b,  p3);

            p3 = new PointF();
            p3.X = GraphRect.Left - 2 - lblSz.Width;
            p3.Y = (GraphRect.Top + GraphRect.Bottom) / 2 - (lblSz.Height / 2);
            g.DrawString("-a", f, b,  p3);

            p3 = new PointF();
            p3.X = (GraphRect.Left + GraphRect.Right) / 2 - (lblSz.Width / 2);
            p3.Y = GraphRect.Top - lblSz.Height;
            g.DrawString("+b", f, b,  p3);

            p3 = new PointF();
            p3.X = (GraphRect.Left + GraphRect.Right) / 2 - (lblSz.Width / 2);
            p3.Y = GraphRect.Bottom + 2;
            g.DrawString("-b", f, b, p3);

            if (m_showAxisLabels)
            {
                drawYLabel(g, 96);
                drawYLabel(g, 64);
                drawYLabel(g, 32);
                drawYLabel(g, -32);
                drawYLabel(g, -64);
                drawYLabel(g, -96);
                drawXLabel(g, 96);
                drawXLabel(g, 64);
                drawXLabel(g, 32);
                drawXLabel(g, -32);
                drawXLabel(g, -64);
                drawXLabel(g, -96);
            }
        }

        /// <summary>
        /// Points are converted on every paint, so zoom changes apply with no need to rebuild the
        /// polygons.
        /// </summary>
        private void drawPolygons(Graphics g)
        {
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 0; i < m_polygons.Count; i++)
            {
                Polygon p = (Polygon)m_polygons[i];
                PointF[] pts = new PointF[p.Points.Length];
                for (int j = 0; j < pts.Length; j++)
                    pts[j] = dataToDisplayPoint(p.Points[j]);
                if (pts.Length > 2)
                    g.DrawPolygon(new Pen(p.Color, 2), pts); 
            }

            g.SmoothingMode = mode;
        }

        /// <summary>
        /// Draws a 14 px ring with 5 px extensions of the cross beyond it. It is used for the plot
        /// point when no tolerance is set.
        /// </summary>
        private void drawCircleAndCrossHair(Graphics g, PointF pt)
        {
            if (pt.IsEmpty)
                return;

            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen p = new Pen(Color.Black, 2);
            Size s = new Size(14, 14);
            PointF ptWin = dataToDisplayPoint(pt);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);
            g.DrawEllipse(p, r);

            int ext = 5;

            Point p1 = new Point((r.Left + r.Right) / 2, r.Top - ext);
            Point p2 = new Point(p1.X, r.Bottom + ext);
            g.DrawLine(p, p1, p2);

            p1.X = r.Left - ext;
            p1.Y = (r.Top + r.Bottom) / 2;
            p2.X = r.Right + ext;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);

            g.SmoothingMode = mode;
        }

        /// <summary>
        /// Draws two 3 px black bars, 18 px long, each with a white centre line. Because thickness
        /// / 2 is integer division, the bars start 1 px left of or above the point.
        /// </summary>
        private void drawCrossHair(Graphics g, PointF pt)
        {
            if (pt.IsEmpty)
                return;

            const int thickness = 3;
            Size s = new Size(18, 18);
            PointF ptWin = dataToDisplayPoint(pt);
            Rectangle r1 = new Rectangle((int)(ptWin.X - thickness / 2), (int)(ptWin.Y - s.Height / 2), thickness, s.Height);
            Rectangle r2 = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - thickness / 2), s.Width, thickness);
            g.FillRectangle(Brushes.Black, r1);
            g.FillRectangle(Brushes.Black, r2);

            Point p1 = new Point();
            Point p2 = new Point();

            p1.X = (r1.Left + r1.Right) / 2;
            p1.Y = r1.Top + 1;
            p2.X = p1.X;
            p2.Y = r1.Bottom - 2;
            g.DrawLine(Pens.White, p1, p2);

            p1.X = r2.Left + 1;
            p1.Y = (r2.Top + r2.Bottom) / 2;
            p2.X = r2.Right - 2;
            p2.Y = p1.Y;
            g.DrawLine(Pens.White, p1, p2);
        }

        private void drawCircle(Graphics g, PointF pt)
        {
            if (pt.IsEmpty)
                return;

            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Size s = new Size(SAMPLE_DIAM, SAMPLE_DIAM);
            PointF ptWin = dataToDisplayPoint(pt);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);
            g.FillEllipse(Brushes.White, r);
            g.DrawEllipse(new Pen(Color.Black, 1), r);
            g.SmoothingMode = mode;
        }

        /// <summary>
        /// The number is centred in the 15 px circle's rectangle r, so it is placed from r alone.
        /// </summary>
        private void drawNumberedCircle(Graphics g, PointF pt, int num)
        {
            if (pt.IsEmpty)
                return;

            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Size s = new Size(15, 15);
            PointF ptWin = dataToDisplayPoint(pt);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);
            g.FillEllipse(Brushes.White, r);
            g.DrawEllipse(new Pen(Color.Black, 1), r);

            ptWin.X += s.Width;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString(num.ToString(), this.Font, Brushes.Black, r, format);

            g.SmoothingMode = mode;
        }

        /// <summary>
        /// With a tolerance set, the marker is lime when the distance to the reference is at or
        /// under ReferenceDelta and red otherwise. Example: plot (3,4), reference (0,0) and delta 5
        /// give a distance of 5, so it is lime.
        /// </summary>
        private void drawPlotPoint(Graphics g)
        {
            if (m_plotPoint.IsEmpty)
                return;

            if (m_refDelta < 0)
            {
                drawCircleAndCrossHair(g, m_plotPoint);
            }
            else
            {
                Size s = new Size(SAMPLE_DIAM, SAMPLE_DIAM);
                PointF ptWin = dataToDisplayPoint(m_plotPoint);
                Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);
                if (calcPlotRefDelta() <= m_refDelta)
                    g.FillEllipse(Brushes.Lime, r);
                else
                    g.FillEllipse(Brushes.Red, r);
                g.DrawEllipse(Pens.Black, r);
            }
        }

        /// <summary>
        /// A 13 px cross with a bold "S" placed above and to the right of the point.
        /// </summary>
        private void drawSamplePoint(Graphics g)
        {
            if (m_plotPoint.IsEmpty)
                return;

            Size s = new Size(13, 13);
            PointF ptWin = dataToDisplayPoint(m_plotPoint);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);

            Pen p = new Pen(Color.Black);
            Point p1 = new Point((r.Left + r.Right) / 2, r.Top);
            Point p2 = new Point((r.Left + r.Right) / 2, r.Bottom);
            g.DrawLine(p, p1, p2);

            p1.X = r.Left;
            p1.Y = (r.Top + r.Bottom) / 2;
            p2.X = r.Right;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);

            Font f = new Font(this.Font, FontStyle.Bold);
            Point p3 = new Point((int)ptWin.X + 2, (int)ptWin.Y - f.Height);
            g.DrawString("S", f, Brushes.Black, p3);
        }

        private void drawSamplePoint2(Graphics g)
        {
            if (m_plotPoint.IsEmpty)
                return;

            Size s = new Size(SAMPLE_DIAM, SAMPLE_DIAM);
            PointF ptWin = dataToDisplayPoint(m_plotPoint);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);
            SolidBrush b = new SolidBrush(Color.FromArgb(220, 255, 255, 255));

            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillEllipse(b, r);
            g.DrawEllipse(new Pen(Color.Black), r);
            g.SmoothingMode = mode;
        }

        /// <summary>
        /// Same layout as drawSamplePoint, but at the reference point and labelled "R".
        /// </summary>
        private void drawRefPoint(Graphics g)
        {
            if (m_refPoint.IsEmpty)
                return;

            Size s = new Size(13, 13);
            PointF ptWin = dataToDisplayPoint(m_refPoint);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);

            Pen p = new Pen(Color.Black);
            Point p1 = new Point((r.Left + r.Right) / 2, r.Top);
            Point p2 = new Point((r.Left + r.Right) / 2, r.Bottom);
            g.DrawLine(p, p1, p2);

            p1.X = r.Left;
            p1.Y = (r.Top + r.Bottom) / 2;
            p2.X = r.Right;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);

            Font f = new Font(this.Font, FontStyle.Bold);
            Point p3 = new Point((int)ptWin.X + 2, (int)ptWin.Y - f.Height);
            g.DrawString("R", f, Brushes.Black, p3);
        }

        private void drawRefPoint2(Graphics g)
        {
            if (m_refPoint.IsEmpty)
                return;

            Size s = new Size(SAMPLE_DIAM, SAMPLE_DIAM);
            PointF ptWin = dataToDisplayPoint(m_refPoint);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);
            SolidBrush b = new SolidBrush(Color.Black);

            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(b, r);
            g.SmoothingMode = mode;
        }

        /// <summary>
        /// Plain Euclidean distance between the plot and reference points in a/b units.
        /// </summary>
        private float calcPlotRefDelta()
        {
            PointF dif = new PointF(m_plotPoint.X - m_refPoint.X, m_plotPoint.Y - m_refPoint.Y);
            double refDelta = Math.Sqrt(dif.X * dif.X + dif.Y * dif.Y);
            return (float)refDelta;
        }
        
        /// <summary>
        /// Converts the tolerance from data units to pixels by mapping (0,0) and (delta,0) and
        /// taking the X difference; the zoom offset cancels out. Example: width 330 at zoom 1 with
        /// delta 5 gives 330*5/256 ≈ 6.4, so the diameter is 10 + 12 = 22 px.
        /// </summary>
        private void drawReferencePoint(Graphics g)
        {
            if (m_refDelta < 0)
                return;

            // calculate how big the reference tollerance ring
            PointF orgPt = dataToDisplayPoint(new PointF(0, 0));
            PointF refPt = dataToDisplayPoint(new PointF(m_refDelta, 0));
            int diam = SAMPLE_DIAM + (int)(2 * (refPt.X - orgPt.X));
            Size s = new Size(diam, diam);


            PointF ptWin = dataToDisplayPoint(m_refPoint);
            Rectangle r = new Rectangle((int)(ptWin.X - s.Width / 2), (int)(ptWin.Y - s.Height / 2), s.Width, s.Height);

            g.DrawEllipse(new Pen(Color.Black, 1), r);
        }

        /// <summary>
        /// Polygons with fewer than 3 points get 12 px dots, because no outline is drawn for them;
        /// larger polygons get 6 px dots.
        /// </summary>
        private void drawPolygonPoints(Graphics g)
        {
            float w = 6;

            for (int i = 0; i < m_polygons.Count; i++)
            {
                Polygon p = (Polygon)m_polygons[i];
                w = p.Points.Length < 3 ? 12 : 6;
                for (int j = 0; j < p.Points.Length; j++)
                {
                    PointF pt = dataToDisplayPoint(p.Points[j]);
                    pt.X -= w / 2;
                    pt.Y -= w / 2;
                    RectangleF r = new RectangleF(pt, new SizeF(w, w));
                    g.FillEllipse(new SolidBrush(p.Color), r);
                }
            }
        }


        /// <summary>
        /// Removes the margin, then trims the longer side so the area is square and centred.
        /// Example: a 400x300 control with a 35 px margin leaves 330x230, so shiftX is 100 and the
        /// result is (85,35,230,230).
        /// </summary>
        private Rectangle GraphRect
        {
            get { 
                int shiftX = 0;
                int shiftY = 0;
                int dispW = Width - m_margin.Horizontal;
                int dispH = Height - m_margin.Vertical;
                if (dispW > dispH)
                    shiftX = dispW - dispH;
                else if (dispH > dispW)
                    shiftY = dispH - dispW;

                return new Rectangle(m_margin.Left + shiftX / 2, m_margin.Top + shiftY / 2,
                    Width - m_margin.Horizontal - shiftX, Height - m_margin.Vertical - shiftY);
            }
        }

        /// <summary>
        /// Maps the range -maxDim..+maxDim linearly onto GraphRect and flips Y so that +b points
        /// up. Example: GraphRect (35,35,330,330) at zoom 1 puts a=64 at 35+330*192/256 = 282.5,
        /// and b=64 at 365-247.5 = 117.5.
        /// </summary>
        private PointF dataToDisplayPoint(PointF pt)
        {
            PointF p = new PointF();
            double maxDim = 128.0 * m_zoomFactor;

            PointF zOfs = (m_zoomFactor == 1.0) ? new PointF(0, 0) : m_zoomOffset;

            p.X = (float)(GraphRect.Left + GraphRect.Width * (pt.X + maxDim) / (2 * maxDim) + m_zoomOffset.X);
            p.Y = (float)(GraphRect.Bottom - GraphRect.Height * (pt.Y + maxDim) / (2 * maxDim) + m_zoomOffset.Y);

            return p;
        }

        /// <summary>
        /// Atan2 returns -180..180 degrees, and the loops move the result into 0..360. Example:
        /// (0,-1) gives -90, which becomes 270.
        /// </summary>
        private void CartesionToPolar(double X, double Y, out double radius, out double degrees)
        {
            radius = Math.Sqrt(X * X + Y * Y);
            degrees = 180.0 * Math.Atan2(Y,X) / System.Math.PI;
            while (degrees > 360)
                degrees = degrees - 360;
            while (degrees < 0)
                degrees = degrees + 360;
        }

        /// <summary>
        /// The results pass through float before being stored as double, so they carry only float
        /// precision.
        /// </summary>
        private void PolarToCartesion(double radius, double degrees, out double X, out double Y)
        {
            X = (float)(radius * Math.Cos(Math.PI * degrees / 180.0));
            Y = (float)(radius * Math.Sin(Math.PI * degrees / 180.0));
        }


        /// <summary>
        /// Inverse of dataToDisplayPoint, without the zoom offset. Example: at zoom 1, the pixel X
        /// at the centre of GraphRect gives x = 0.5 and then a = -128 + 0.5*256 = 0.
        /// </summary>
        private PointF displayToDataPoint(PointF pt)
        {
            PointF p = new PointF();
            double x = (double)(pt.X - GraphRect.Left) / GraphRect.Width;
            double y = (double)(GraphRect.Bottom - pt.Y) / GraphRect.Height;
            double dimRange = 128 * m_zoomFactor;
            double dimShift = -dimRange;
            p.X = (float)(dimShift + x * 2 * dimRange);
            p.Y = (float)(dimShift + y * 2 * dimRange);

            return p;
        }

        /// <summary>
        /// Toggles between full range and a 0.25 factor, which makes ±32 fill the wheel, and swaps
        /// the button icon to match.
        /// </summary>
        private void zoomButton_Click(object sender, EventArgs e)
        {
            if (m_zoomFactor == 1.0)
            {
                m_zoomFactor = 0.25;
                zoomButton.Image = telraLor.Properties.Resources.zoom_out;
            }
            else
            {
                m_zoomFactor = 1.0;
                zoomButton.Image = telraLor.Properties.Resources.zoom_in;
            }
            Refresh();
        }

        private static Cursor s_zoomInCursor;
        private static Cursor s_zoomOutCursor;

        /// <summary>
        /// Disposes the components container if one exists, then lets the base class release the
        /// control.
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
        /// The zoom button is anchored bottom-right but starts hidden. The control starts at
        /// 400x400 with a transparent BackColor.
        /// </summary>
        private void InitializeComponent()
        {
            this.zoomButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // zoomButton
            //
            this.zoomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.zoomButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.zoomButton.FlatAppearance.BorderSize = 0;
            this.zoomButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.zoomButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.zoomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomButton.Image = global::telraLor.Properties.Resources.zoom_in;
            this.zoomButton.Location = new System.Drawing.Point(361, 363);
            this.zoomButton.Name = "zoomButton";
            this.zoomButton.Size = new System.Drawing.Size(20, 20);
            this.zoomButton.TabIndex = 0;
            this.zoomButton.UseVisualStyleBackColor = true;
            this.zoomButton.Visible = false;
            //
            // ColorWheel
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.zoomButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ColorWheel";
            this.Size = new System.Drawing.Size(400, 400);
            this.ResumeLayout(false);

        }

        private Button zoomButton;
        private IContainer components = null;
    }
}
