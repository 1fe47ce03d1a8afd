// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement (its BeginInit and collections throw NotImplementedException).
// Only the members that 001's SmartInkPanel and its designer use: a Chart with chart areas,
// legends and series; a series keeps its points and draws as a line (every chart type), each
// enabled series with its legend text at the top.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum Docking { Top, Right, Bottom, Left }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, Column }

    public class NamedCollection<T> : Collection<T>
    {
        private readonly Func<T, string> _name;
        private readonly Chart _chart;

        internal NamedCollection(Chart chart, Func<T, string> name) { _chart = chart; _name = name; }

        public T this[string name] => this.First(item => _name(item) == name);

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is Series series) series.Points.Chart = _chart;
            _chart.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            ChartAreas = new NamedCollection<ChartArea>(this, a => a.Name);
            Legends = new NamedCollection<Legend>(this, l => l.Name);
            Series = new NamedCollection<Series>(this, s => s.Name);
        }

        public NamedCollection<ChartArea> ChartAreas { get; }
        public NamedCollection<Legend> Legends { get; }
        public NamedCollection<Series> Series { get; }
        public Color BorderlineColor { get; set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var shown = Series.Where(s => s.Enabled).ToList();

            // Legend row at the top: a colour stroke and the series' legend text.
            float x = 4;
            float legendHeight = Font.Height + 4;
            foreach (var s in shown.Where(s => s.IsVisibleInLegend))
            {
                using (var pen = new Pen(s.Color, 2))
                    g.DrawLine(pen, x, legendHeight / 2, x + 16, legendHeight / 2);
                string text = string.IsNullOrEmpty(s.LegendText) ? s.Name : s.LegendText;
                g.DrawString(text, Font, Brushes.Black, x + 20, 2);
                x += 28 + g.MeasureString(text, Font).Width;
            }

            var points = shown.SelectMany(s => s.Points).ToList();
            var area = new RectangleF(30, legendHeight + 4, Width - 40, Height - legendHeight - 24);
            if (points.Count == 0 || area.Width <= 0 || area.Height <= 0)
                return;
            double minX = points.Min(p => p.XValue), maxX = points.Max(p => p.XValue);
            double minY = Math.Min(0, points.Min(p => p.YValues[0])), maxY = points.Max(p => p.YValues[0]);
            if (maxX <= minX) maxX = minX + 1;
            if (maxY <= minY) maxY = minY + 1;
            g.DrawRectangle(Pens.LightGray, area.X, area.Y, area.Width, area.Height);
            g.DrawString(minX.ToString("0"), Font, Brushes.Gray, area.Left, area.Bottom + 2);
            g.DrawString(maxX.ToString("0"), Font, Brushes.Gray, area.Right - 20, area.Bottom + 2);
            g.DrawString(maxY.ToString("0"), Font, Brushes.Gray, 2, area.Top);
            foreach (var s in shown.Where(s => s.Points.Count > 1))
            {
                var line = s.Points.Select(p => new PointF(
                    area.X + (float)((p.XValue - minX) / (maxX - minX) * area.Width),
                    area.Bottom - (float)((p.YValues[0] - minY) / (maxY - minY) * area.Height))).ToArray();
                using (var pen = new Pen(s.Color, Math.Max(1, s.BorderWidth)))
                {
                    if (s.BorderDashStyle == ChartDashStyle.Dash) pen.DashStyle = DashStyle.Dash;
                    g.DrawLines(pen, line);
                }
            }
        }
    }

    public class Grid
    {
        public Color LineColor { get; set; }
    }

    public class TickMark : Grid
    {
    }

    public class Axis
    {
        public bool IsMarginVisible { get; set; } = true;
        public int LabelAutoFitMaxFontSize { get; set; } = 10;
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; } = Color.Black;
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BorderColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Docking Docking { get; set; } = Docking.Right;
        public Font Font { get; set; }
        public bool IsTextAutoFit { get; set; } = true;
    }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[1]; }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Chart { get; set; }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Chart?.Invalidate();
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public bool Enabled { get; set; } = true;
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }
}
