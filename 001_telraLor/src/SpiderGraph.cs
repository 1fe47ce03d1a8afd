using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace telraLor
{
    /// <summary>
    /// Spider graph of a job's colours on the a*b* plane: each curve joins the a*b* points of one
    /// ink (centre, tints, solid), drawn in the ink's colour over a grid with labelled axes. The
    /// owner sets CurveCount and the curves, then shows ImageForSpiderGraph as the background.
    /// </summary>
    public class SpiderGraph : UserControl
    {
        private PointF[][] m_curves = new PointF[0][];
        private Color[] m_colors = new Color[0];

        public SpiderGraph()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Font = new Font("Segoe UI", 8.0f);
            LabelCountX = 7;
            LabelCountY = 7;
        }

        /// <summary>
        /// Number of axis labels across and down (odd numbers put 0 in the middle).
        /// </summary>
        public int LabelCountX { get; set; }
        public int LabelCountY { get; set; }

        /// <summary>
        /// Number of curves; setting it clears them all.
        /// </summary>
        public int CurveCount
        {
            get { return m_curves.Length; }
            set
            {
                m_curves = new PointF[Math.Max(0, value)][];
                m_colors = new Color[Math.Max(0, value)];
            }
        }

        /// <summary>
        /// Sets curve index to the points (X = a*, Y = b*), drawn in the given colour.
        /// </summary>
        public void SetCurve(int index, PointF[] points, Color color)
        {
            if (index < 0 || index >= m_curves.Length)
                return;
            m_curves[index] = points;
            m_colors[index] = color;
        }

        /// <summary>
        /// Draws the graph at the control's size. The scale is the same on both axes and reaches
        /// the largest |a*| or |b*| of the curves, rounded up to a step of 10 (at least 10).
        /// </summary>
        public Image ImageForSpiderGraph()
        {
            int width = Math.Max(1, Width);
            int height = Math.Max(1, Height);
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(BackColor);

                double range = 10;
                foreach (PointF[] curve in m_curves)
                {
                    if (curve == null) continue;
                    foreach (PointF p in curve)
                        range = Math.Max(range, Math.Max(Math.Abs(p.X), Math.Abs(p.Y)));
                }
                range = Math.Ceiling(range / 10.0) * 10.0;

                SizeF labelSize = g.MeasureString("-" + range.ToString("F0"), Font);
                int left = (int)labelSize.Width + 6;
                int bottom = (int)labelSize.Height + 6;
                int side = Math.Max(1, Math.Min(width - left - 10, height - bottom - 10));
                Rectangle plot = new Rectangle(left + (width - left - 10 - side) / 2, 10, side, side);

                Func<double, float> toX = a => (float)(plot.Left + (a + range) / (2 * range) * plot.Width);
                Func<double, float> toY = b => (float)(plot.Bottom - (b + range) / (2 * range) * plot.Height);

                // Grid and axis labels.
                using (Pen gridPen = new Pen(Color.Gainsboro))
                {
                    int nx = Math.Max(2, LabelCountX);
                    for (int i = 0; i < nx; i++)
                    {
                        double a = -range + 2 * range * i / (nx - 1);
                        float x = toX(a);
                        g.DrawLine(gridPen, x, plot.Top, x, plot.Bottom);
                        string text = a.ToString("F0");
                        g.DrawString(text, Font, textBrush, x - g.MeasureString(text, Font).Width / 2, plot.Bottom + 3);
                    }
                    int ny = Math.Max(2, LabelCountY);
                    for (int i = 0; i < ny; i++)
                    {
                        double b = -range + 2 * range * i / (ny - 1);
                        float y = toY(b);
                        g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                        string text = b.ToString("F0");
                        SizeF sz = g.MeasureString(text, Font);
                        g.DrawString(text, Font, textBrush, plot.Left - sz.Width - 3, y - sz.Height / 2);
                    }
                }
                g.DrawLine(Pens.Gray, toX(0), plot.Top, toX(0), plot.Bottom);
                g.DrawLine(Pens.Gray, plot.Left, toY(0), plot.Right, toY(0));
                g.DrawRectangle(Pens.Gray, plot);

                // Curves.
                for (int c = 0; c < m_curves.Length; c++)
                {
                    PointF[] curve = m_curves[c];
                    if (curve == null || curve.Length == 0) continue;
                    PointF[] pts = new PointF[curve.Length];
                    for (int i = 0; i < curve.Length; i++)
                        pts[i] = new PointF(toX(curve[i].X), toY(curve[i].Y));
                    using (Pen pen = new Pen(m_colors[c], 2f))
                    using (Brush dot = new SolidBrush(m_colors[c]))
                    {
                        if (pts.Length > 1)
                            g.DrawLines(pen, pts);
                        foreach (PointF p in pts)
                            g.FillEllipse(dot, p.X - 3, p.Y - 3, 6, 6);
                    }
                }
            }
            return image;
        }
    }
}
