/*
 * Renders a CIELAB Δa/Δb difference chart into the control's BackgroundImage and lets the user
 * right-click numbered sample points. Each LoadData overload saves its inputs in fields, disposes
 * the previous background image, builds a new bitmap with one of the imageForCIEAB,
 * imageFromCIELab or emptyGridForCIELab builders, and records a flavour number that ReloadData
 * later uses to rebuild from the saved fields. Most builders first set the shared axis half-range
 * m_deltaABRange through a CalcMaxDeltaABRange overload. They then draw axis colour bars, a
 * tolerance ellipse sized by CalcSLCH and the sample points, and finally the captions, grid lines,
 * tick marks and axis values, which read m_deltaABRange, m_margin and the label counts.
 * squareAndCenterGraph widens m_margin in place to make the plot square, and the numbered-sample
 * builder fills m_clickRectList, which the mouse handlers and context menu read to set
 * MouseDownItemIndex and raise DeleteItemFromRightClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using PelvaNix;
using ColorLib = Zalterix.Object.ColorLib;

namespace telraLor
{
    public partial class EllipseGraph : UserControl
    {
        /// <summary>
        /// Half-width of both axes in Δa/Δb units: the plot spans -m_deltaABRange to
        /// +m_deltaABRange in both directions. Builders set it before computing pixels per unit,
        /// and drawXAxisLabels and drawYAxisLabels read it, so it must be set before the labels are
        /// drawn. emptyGridForCIELab leaves it as the last builder set it.
        /// </summary>
        private double m_deltaABRange = 0;
        /// <summary>
        /// Each grid division is split into this many parts, so the tick-mark helpers draw three
        /// faint lines (4 - 1) inside every division.
        /// </summary>
        private const int k_ticksPerDivision = 4;
        /// <summary>
        /// Number of axis values per axis, counting both ends; the grid has this count minus one
        /// divisions. IncreaseDecreaseLabelCount switches both counts between 5 and 9.
        /// </summary>
        private int m_labelCountX = 5;
        private int m_labelCountY = 5;
        /// <summary>
        /// Space reserved around the plot for captions and values, in pixels; the plot area is the
        /// control size minus m_margin.Horizontal and m_margin.Vertical. RestoreDefaultMargins
        /// measures it from the fonts and squareAndCenterGraph enlarges it in place.
        /// </summary>
        private Padding m_margin;
        private Color m_graphBackgroundColor = Color.White;
        /// <summary>
        /// Fill for the tolerance ellipse. White marks 'not chosen': the builders then compute a
        /// colour from the standard and store it here, so later draws keep that colour until the
        /// property is set again.
        /// </summary>
        private Color m_ellipseColor = Color.White;
        private bool m_showPassFail = false;
        /// <summary>
        /// Set by each LoadData overload and read by ReloadData to pick which overload to replay;
        /// it is 0 before any load.
        /// </summary>
        private int m_loadDataFlavor;
        /// <summary>
        /// Inputs saved by the LoadData overloads so ReloadData can rebuild the image with the
        /// current size, margins and label counts; the array fields hold the caller's array
        /// references as passed.
        /// </summary>
        private double[] m_stdLABCH;
        private double[] m_meaLABCH;
        private double m_maxDE;
        private DeltaEFormulaType m_deForm;
        private double[] m_deFormLCH;
        private double[] m_maxDLAB;
        private double m_deltaA;
        private double m_deltaB;
        /// <summary>
        /// Hit rectangles of numbered plot points as (zero-based sample index, rectangle in control
        /// pixels), added by drawNumberedPlotPoint in drawing order and cleared only at the start
        /// of the average-Lab builder.
        /// </summary>
        protected List<Tuple<int, RectangleF>> m_clickRectList = new List<Tuple<int, RectangleF>>();
        /// <summary>
        /// Pass/fail of the most recent plotted measurement; only written while ShowPassFail is
        /// true, so it keeps its old value otherwise.
        /// </summary>
        private bool m_lastMeasurementIsInTolerance = false;

        /// <summary>
        /// Created once from ForeColor in the constructor; a later ForeColor change does not reach
        /// the label text.
        /// </summary>
        private Brush m_textBrush;
        /// <summary>
        /// Small sans-serif font for the numbers inside numbered plot points.
        /// </summary>
        private Font PlotPointFont;

        /// <summary>
        /// Zero-based sample index under the last right mouse-down, or -1 when the last mouse-down
        /// was another button or missed every hit rectangle. It is 0 before any mouse-down.
        /// </summary>
        public int MouseDownItemIndex { get; private set; }

        /// <summary>
        /// Raised by the Delete menu item only when MouseDownItemIndex is not -1; handlers read
        /// MouseDownItemIndex to learn which sample was clicked.
        /// </summary>
        public event EventHandler DeleteItemFromRightClick;

        public ColorObject SelectedColorObject { get; set; }

        /// <summary>
        /// Drawn at the top-left above the grid when not empty; RestoreDefaultMargins sizes the top
        /// margin from it, so Title and TitleFont take effect on the margin only when it is called
        /// after they are set.
        /// </summary>
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        public bool DrawDottedLine { get; set; }

        /// <summary>
        /// Direct access to the margin Padding; a value set here is still enlarged by
        /// squareAndCenterGraph in the builders that call it.
        /// </summary>
        public Padding Margins
        {
            get { return m_margin; }
            set { m_margin = value; }
        }

        /// <summary>
        /// Colours plot points red or green against the tolerance instead of black, and enables
        /// updates of LastMeasurementIsInTolerance.
        /// </summary>
        public bool ShowPassFail
        {
            get { return m_showPassFail; }
            set { m_showPassFail = value; }
        }

        /// <summary>
        /// Fixed grid-line colour; the tick-mark helpers use it at half alpha.
        /// </summary>
        public Color GridColor
        {
            get { return Color.Gainsboro; }
        }

        public Color EllipseColor
        {
            get { return m_ellipseColor; }
            set { m_ellipseColor = value; }
        }

        /// <summary>
        /// Report rendering uses three times larger plot points and colour bars and a thicker
        /// dotted line.
        /// </summary>
        public bool IsReportView { get; set; }

        /// <summary>
        /// Plot area in the parent's coordinates: the control's Left, Top, Width and Height less
        /// the margins. Builders only read its Height, to size plot points as a share of the plot
        /// height.
        /// </summary>
        public Rectangle GraphRect
        {
            get
            {
                Rectangle rc = new Rectangle(Left, Top, Width, Height);
                rc.X += m_margin.Left;
                rc.Width -= m_margin.Horizontal;
                rc.Y += m_margin.Top;
                rc.Height -= m_margin.Vertical;
                return rc;
            }
        }

        /// <summary>
        /// Fill of the inner plot area; the margin band around it uses BackColor.
        /// </summary>
        public Color GraphBackgroundColor
        {
            get { return m_graphBackgroundColor; }
            set { m_graphBackgroundColor = value; }
        }

        /// <summary>
        /// InitializeComponent must run first because it sets Font, which TitleFont and the margin
        /// measurement both read. Title is set to empty before RestoreDefaultMargins so the top
        /// margin is measured from the Δb caption.
        /// </summary>
        public EllipseGraph()
        {
            InitializeComponent();

            PlotPointFont = new Font(FontFamily.GenericSansSerif, 8.0f);

            Title = string.Empty;
            TitleFont = this.Font;
            this.DoubleBuffered = true;
            m_textBrush = new SolidBrush(this.ForeColor);
            RestoreDefaultMargins();
        }

        /// <summary>
        /// Measures strings with the control Font to size each margin: left fits the widest y-axis
        /// value "-128.0" plus 3 px, top fits the title or the Δb caption, right fits the Δa
        /// caption and bottom fits an x-axis value plus 3 px. All four values of the initial
        /// Padding are overwritten, and any squaring done earlier by squareAndCenterGraph is
        /// undone.
        /// </summary>
        public void RestoreDefaultMargins()
        {
            m_margin = new Padding(50, 35, 38, 50);
            Graphics G = this.CreateGraphics();
            SizeF xSize = G.MeasureString("-128.0", this.Font);
            // The top row holds the title when one is set, so the title's height in TitleFont
            // decides the top margin.
            SizeF ySize = string.IsNullOrEmpty(Title) ? G.MeasureString("Δb", this.Font) : G.MeasureString(Title, TitleFont);
            SizeF rSize = G.MeasureString("Δa", this.Font);
            SizeF bSize = G.MeasureString("-128.0", this.Font);
            m_margin.Left = (int)Math.Ceiling(xSize.Width) + 3;
            m_margin.Top = (int)Math.Ceiling(ySize.Height);
            m_margin.Right = (int)Math.Ceiling(rSize.Width);
            m_margin.Bottom = (int)Math.Ceiling(bSize.Height) + 3;
        }

        /// <summary>
        /// Axis half-range for one measurement and a delta-E extent: the largest absolute value
        /// among the measurement's Δa and Δb (each scaled by 1.08) and maxDE, enlarged by 8%,
        /// rounded up and made even. Each list holds only two values, so Min and Max just pick
        /// between the measurement and the tolerance. Example: Δa 3, Δb -2, maxDE 2 give 3.24, 2.16
        /// and 2, so r = 3.24, then ceil(3.4992) = 4, already even, returned as 4.
        /// </summary>
        public static double CalcMaxDeltaABRange(double[] stdLABCH, double[] meaLABCH, double maxDE)
        {
            List<double> da = new List<double>();
            List<double> db = new List<double>();
            double fudge = 1.08;
            da.Add(fudge * (meaLABCH[1] - stdLABCH[1]));
            db.Add(fudge * (meaLABCH[2] - stdLABCH[2]));
            da.Add(maxDE);
            db.Add(maxDE);

            double ar = Math.Max(Math.Abs(da.Min()), Math.Abs(da.Max()));
            double br = Math.Max(Math.Abs(db.Min()), Math.Abs(db.Max()));
            double r = Math.Max(ar, br);
            // Ranges under 1 become exactly 1 without the 8% and even steps, so small differences
            // still get a one-unit plot; with five labels the axis then reads -1, -0.5, 0, +0.5,
            // +1.
            if (r < 1)
            {
                r = 1;
            }
            else
            {
                r = Math.Ceiling(r * 1.08);
                // After Ceiling r is a whole positive number, so r % 2 is 0 or 1 and 5 becomes 6.
                // With an even half-range and five labels the step r / 2 is whole, so axis values
                // print without decimals.
                r += r % 2;     // Always force an even number
            }
            return r;
        }

        /// <summary>
        /// Same rule for a dLab box: the measurement's Δa and Δb against the dLab a and b limits,
        /// with a 5% enlargement and an int result. Example: Δa 2.5, Δb -0.8, limits 1.5 and 1.0
        /// give r = 2.5, ceil(2.625) = 3, made even to 4.
        /// </summary>
        public static int CalcMaxDeltaABRange(double[] stdLABCH, double[] meaLABCH, double[] dLAB)
        {
            List<double> da = new List<double>();
            List<double> db = new List<double>();
            da.Add(meaLABCH[1] - stdLABCH[1]);
            db.Add(meaLABCH[2] - stdLABCH[2]);
            da.Add(dLAB[1]);
            db.Add(dLAB[2]);

            double ar = Math.Max(Math.Abs(da.Min()), Math.Abs(da.Max()));
            double br = Math.Max(Math.Abs(db.Min()), Math.Abs(db.Max()));
            double r = Math.Max(ar, br);
            if (r < 1)
            {
                r = 1;
            }
            else
            {
                r = Math.Ceiling(r * 1.05);
                r += r % 2;     // Always force an even number
            }
            return (int)r;
        }

        /// <summary>
        /// Each list has a single entry, so this is max(|deltaA|, |deltaB|) enlarged by 5%, rounded
        /// up and made even. Example: deltaA -6.2, deltaB 1 give 6.2, ceil(6.51) = 7, returned as
        /// 8.
        /// </summary>
        public static int CalcMaxDeltaABRange(double deltaA, double deltaB)
        {
            List<double> da = new List<double>();
            List<double> db = new List<double>();
            da.Add(deltaA);
            db.Add(deltaB);

            double ar = Math.Max(Math.Abs(da.Min()), Math.Abs(da.Max()));
            double br = Math.Max(Math.Abs(db.Min()), Math.Abs(db.Max()));
            double r = Math.Max(ar, br);
            if (r < 1)
            {
                r = 1;
            }
            else
            {
                r = Math.Ceiling(r * 1.05);
                r += r % 2;     // Always force an even number
            }
            return (int)r;
        }

        /// <summary>
        /// measLabs is a flat array of L, a, b triples; values after the last full triple are
        /// ignored. Fewer than three values return 0, without the minimum of 1 applied otherwise.
        /// Example: offsets from avgLab of (1.2, -3.4) and (-0.5, 2.0) give r = 3.4, ceil(3.57) =
        /// 4, already even.
        /// </summary>
        public static int CalcMaxDeltaABRange(double[] avgLab, double[] measLabs)
        {
            int count = measLabs.Length / 3;
            if (count < 1) return 0;

            List<double> da = new List<double>();
            List<double> db = new List<double>();

            for (int i = 0; i < count; i++)
            {
                da.Add(measLabs[i * 3 + 1] - avgLab[1]);
                db.Add(measLabs[i * 3 + 2] - avgLab[2]);
            }

            double ar = Math.Max(Math.Abs(da.Min()), Math.Abs(da.Max()));
            double br = Math.Max(Math.Abs(db.Min()), Math.Abs(db.Max()));
            double r = Math.Max(ar, br);
            if (r < 1)
            {
                r = 1;
            }
            else
            {
                r = Math.Ceiling(r * 1.05);
                r += r % 2;     // Always force an even number
            }
            return (int)r;
        }

        /// <summary>
        /// Switches both axes between 9 and 5 labels, that is 8 or 4 divisions. Only the counts
        /// change; the current image stays until it is rebuilt, for example through ReloadData.
        /// </summary>
        internal void IncreaseDecreaseLabelCount(bool increase)
        {
            if (increase)
            {
                m_labelCountY = 9;
                m_labelCountX = 9;
            }
            else
            {
                m_labelCountY = 5;
                m_labelCountX = 5;
            }
        }

        /// <summary>
        /// The stored flavour decides which overload is replayed from the saved fields: 0 the
        /// delta-E one, 1 the dLab one, 2 the Δa/Δb one, 3 the empty grid, 6 the draw-down one
        /// with the caller's draw-downs. Nothing loaded yet means nothing is redrawn.
        /// </summary>
        public void ReloadData(bool singleGraph, int jobStdCount, bool spotDetailsView = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null)
        {
            // UnloadData leaves the image null as well, so this also returns early after it.
            if (BackgroundImage == null) return;
            BackgroundImage.Dispose();

            switch (m_loadDataFlavor)
            {
                case 0:
                    LoadData(m_stdLABCH, m_meaLABCH, m_maxDE, m_deForm, m_deFormLCH, singleGraph);
                    break;
                case 1:
                    LoadData(m_stdLABCH, m_meaLABCH, m_maxDLAB);
                    break;
                case 2:
                    LoadData(m_deltaA, m_deltaB);
                    break;
                case 3:
                    // The empty grid is rebuilt directly, so the saved measurement fields and the
                    // flavour stay as they were.
                    BackgroundImage = emptyGridForCIELab();
                    break;
                case 6:
                    // Replays with the draw-down list passed to ReloadData, since none is saved,
                    // and with the remaining options at their defaults; a null list makes the
                    // builder return null and the empty grid is shown instead.
                    LoadData(m_stdLABCH, m_meaLABCH, m_maxDE, m_deForm, m_deFormLCH, jobStdCount, singleGraph, spotDetailsView, drawDownsWithMeasData);
                    break;
            }
        }

        /// <summary>
        /// One measurement against a standard with a delta-E tolerance ellipse. The inputs are
        /// saved for replay, but singleGraph is not, since ReloadData passes its own. The old image
        /// is disposed before the new one is built from the current size and margins.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, bool singleGraph = false)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            if (this.BackgroundImage != null) this.BackgroundImage.Dispose();

            Image img = imageForCIEAB(stdLABCH, meaLABCH, maxDE, deForm, deFormLCH, singleGraph);
            this.BackgroundImage = img;
            m_loadDataFlavor = 0;
        }

        /// <summary>
        /// Two measurements on one chart; only the first is saved to m_meaLABCH, and the flavour is
        /// 0, the same as the one-measurement overload.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH_1, double[] meaLABCH_2, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, bool singleGraph = false)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH_1;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            if (this.BackgroundImage != null) this.BackgroundImage.Dispose();

            Image img = imageForCIEAB(stdLABCH, meaLABCH_1, meaLABCH_2, maxDE, deForm, deFormLCH, singleGraph);
            this.BackgroundImage = img;
            m_loadDataFlavor = 0;
        }

        /// <summary>
        /// Overload replayed for flavour 6. spotDetailsView draws one measurement with
        /// imageFromCIELab; otherwise the draw-down list is plotted. Only stdLABCH, meaLABCH,
        /// maxDE, deForm and deFormLCH are saved; the list and the view flags are not.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH, double maxDE, DeltaEFormulaType deForm, double[] deFormLCH, int jobStdCount, bool singleGraph = false, bool spotDetailsView = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null, bool noData = false, bool loadAllDetailsView = false, bool reportView = false, bool standardsDetailsView = false, ColorObject color = null, int[] sampleIndexes = null)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            if (this.BackgroundImage != null) this.BackgroundImage.Dispose();

            Image img;
            // No data draws an empty grid and sets flavour 3, which ReloadData draws again.
            if (noData)
            {
                img = emptyGridForCIELab();
                m_loadDataFlavor = 3;
            }
            else
            {
                if (spotDetailsView)
                    img = imageFromCIELab(stdLABCH, meaLABCH, maxDE, deForm, deFormLCH, reportView, standardsDetailsView, color);
                else
                    img = imageForCIEAB(stdLABCH, maxDE, deForm, deFormLCH, jobStdCount, singleGraph, drawDownsWithMeasData, noData, loadAllDetailsView, reportView, standardsDetailsView, sampleIndexes);

                // The draw-down builder returns null for a null or empty list; the empty grid is
                // used then, and the flavour is still 6.
                if (img == null)
                    img = emptyGridForCIELab();
                m_loadDataFlavor = 6;
            }

            this.BackgroundImage = img;
        }

        /// <summary>
        /// Builds the chart frame without data: squared plot area, axis colour bars, Δa and Δb
        /// captions, title, grid, tick marks and border. No axis values are drawn here.
        /// </summary>
        private Image emptyGridForCIELab()
        {
            squareAndCenterGraph();
            Size sz = this.Size;
            int w = sz.Width - m_margin.Horizontal;
            int h = sz.Height - m_margin.Vertical;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(w, h);
            // The inner bitmap has exactly the plot-area size, so drawing into it uses coordinates
            // from (0, 0) at the plot's top-left corner.
            Graphics G1 = Graphics.FromImage(innerGridImg);
            G1.Clear(GraphBackgroundColor);
            G1.ResetTransform();
            G1.SmoothingMode = SmoothingMode.AntiAlias;
            G1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(G1, new Rectangle(0, 0, w, h));

            int ticks = w / 10;
            GraphicsPath path = new GraphicsPath();
            Matrix myMatrix = new Matrix();
            float x = w / 2f;
            float y = h / 2f;
            float ex = 0.0f;      // ellipse x
            float ey = 0.0f;      // ellipse y
            double ppy = (double)w / (2.0 * m_deltaABRange);
            double ppx = (double)h / (2.0 * m_deltaABRange);

            path.Transform(myMatrix);
            G1.Flush();
            G1.Save();

            // Put the inner grid graphics into the larger image, this will give us room for the
            // axis labels
            Bitmap outerGridImg = new Bitmap(sz.Width, sz.Height);
            // The outer bitmap matches the control size and is cleared with BackColor; the inner
            // image is pasted at the margin offset so the margin bands stay free for captions and
            // values.
            Graphics G2 = Graphics.FromImage(outerGridImg);
            G2.Clear(this.BackColor);
            G2.DrawImage(innerGridImg, m_margin.Left, m_margin.Top);

            // Add the axis labels
            Font labelFont = this.Font;
            // Caption sizes place the text: Δb is centred above the plot, Δa sits right of the
            // plot at its vertical middle, and the title shares the Δb row from the plot's left
            // edge.
            float labelHeight = G2.MeasureString("Δa", labelFont).Height;
            float labelWidth = G2.MeasureString("Δb", labelFont).Width;

            w = this.Width - m_margin.Horizontal;
            h = this.Height - m_margin.Vertical;
            G2.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            G2.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                G2.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            // Grid lines and ticks go onto the outer image after the paste, so they lie over the
            // colour bars and anything drawn in the plot.
            drawVerticalGrid(G2);
            drawHorizontalGrid(G2);
            drawVerticalTickMarks(G2);
            drawHorizontalTickMarks(G2);

            // Draw a border on the inside of the grid
            G2.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            // Clean up GDI objects
            innerGridImg.Dispose();
            // With the inner bitmap above, both Graphics objects are disposed; the returned outer
            // bitmap becomes the BackgroundImage, which the next LoadData disposes.
            G1.Dispose();
            G2.Dispose();

            return outerGridImg;
        }

        /// <summary>
        /// dLab tolerance: saves the inputs for replay and draws an unrotated ellipse whose
        /// semi-axes are the dLab a and b limits.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH, double[] maxDLAB)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH;
            m_maxDLAB = maxDLAB;

            if (this.BackgroundImage != null) this.BackgroundImage.Dispose();

            Image img = imageForCIEAB(stdLABCH, meaLABCH, maxDLAB);
            this.BackgroundImage = img;
            m_loadDataFlavor = 1;
        }

        /// <summary>
        /// Plots a bare Δa/Δb point and saves the two values for replay.
        /// </summary>
        public void LoadData(double deltaA, double deltaB)
        {
            m_deltaA = deltaA;
            m_deltaB = deltaB;

            if (this.BackgroundImage != null) this.BackgroundImage.Dispose();

            Image img = imageForCIEAB(deltaA, deltaB);
            this.BackgroundImage = img;
            m_loadDataFlavor = 2;
        }

        /// <summary>
        /// Average-Lab view with numbered samples; none of these inputs is saved, and the flavour
        /// is set to 0.
        /// </summary>
        public void LoadData(double[] avgLab, double[] meaLABs, int selectIndex)
        {
            if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
            Image img2 = imageForCIEAB(avgLab, meaLABs, selectIndex);
            this.BackgroundImage = img2;
            m_loadDataFlavor = 0;
        }

        /// <summary>
        /// Clears the image reference; ReloadData then does nothing until a LoadData overload sets
        /// an image again.
        /// </summary>
        public void UnloadData()
        {
            this.BackgroundImage = null;
        }

        /// <summary>
        /// Draws a grid line at each division boundary starting from the left edge. The loop draws,
        /// then advances, so it draws count - 1 lines and leaves the right edge to the border
        /// rectangle. Example: width 400 with 5 labels gives a step of 100 and lines at +0, +100,
        /// +200 and +300.
        /// </summary>
        private void drawVerticalGrid(Graphics g)
        {
            Rectangle area = new Rectangle(m_margin.Left, m_margin.Top, this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);

            double hPlotStep = (double)area.Width / (double)(m_labelCountX - 1);

            Pen gridPen = new Pen(GridColor);
            PointF a, b;
            a = new PointF(area.Left, area.Top);
            b = new PointF(area.Left, area.Bottom - 1);
            for (int i = 1; i < m_labelCountX; ++i)
            {
                g.DrawLine(gridPen, a, b);
                // Each position is rounded from i * step, so rounding errors do not add up from
                // line to line.
                a.X = area.Left + (int)Math.Round(hPlotStep * i, 0);
                b.X = a.X;
            }
        }

        /// <summary>
        /// Horizontal counterpart: the top edge and each inner division line, count - 1 lines in
        /// all; the bottom edge comes from the border rectangle.
        /// </summary>
        private void drawHorizontalGrid(Graphics g)
        {
            Rectangle area = new Rectangle(m_margin.Left, m_margin.Top, this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);
            double vPlotStep = (double)area.Height / (double)(m_labelCountY - 1);

            Pen gridPen = new Pen(GridColor);
            PointF a, b;
            a = new PointF(area.Left, area.Top);
            b = new PointF(area.Right - 1, area.Top);
            for (int i = 1; i < m_labelCountY; ++i)
            {
                g.DrawLine(gridPen, a, b);
                a.Y = area.Top + (int)Math.Round(vPlotStep * i, 0);
                b.Y = a.Y;
            }
        }

        /// <summary>
        /// Draws full-height lines at quarter steps inside each column division, in
        /// half-transparent grid colour. Example: width 400 with 5 labels gives step 100 and tick
        /// step 25, so lines at 25, 50 and 75 in each of the 4 columns, 12 lines. Grid-line
        /// positions are skipped because j stops at k_ticksPerDivision - 1.
        /// </summary>
        private void drawHorizontalTickMarks(Graphics g)
        {
            Rectangle area = new Rectangle(m_margin.Left, m_margin.Top, this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);
            double vPlotStep = (double)area.Width / (double)(m_labelCountX - 1);
            double vTickStep = vPlotStep / k_ticksPerDivision;

            Pen gridPen = new Pen(Color.FromArgb(128, GridColor));
            PointF a, b;
            a = new PointF(area.Left, area.Bottom - 1);
            b = new PointF(a.X, area.Top);
            for (int i = 0; i < m_labelCountX - 1; ++i)
            {
                // Each division restarts from i * step plus one tick, so float error does not
                // carry from one division to the next.
                a.X = (float)(area.Left + (i * vPlotStep) + vTickStep);
                b.X = a.X;
                for (int j = 0; j < k_ticksPerDivision - 1; ++j)
                {
                    g.DrawLine(gridPen, a, b);
                    a.X = (float)(a.X + vTickStep);
                    b.X = a.X;
                }
            }
        }

        /// <summary>
        /// Full-width lines at quarter steps inside each row division, the same pattern as
        /// drawHorizontalTickMarks on the other axis.
        /// </summary>
        private void drawVerticalTickMarks(Graphics g)
        {
            Rectangle area = new Rectangle(m_margin.Left, m_margin.Top, this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);
            double hPlotStep = (double)area.Height / (double)(m_labelCountY - 1);
            double hTickStep = hPlotStep / k_ticksPerDivision;

            Pen gridPen = new Pen(Color.FromArgb(128, GridColor));
            PointF a, b;
            a = new PointF(area.Left, area.Top);
            b = new PointF(area.Right - 1, a.Y);
            for (int i = 0; i < m_labelCountY - 1; ++i)
            {
                a.Y = (float)(area.Top + (i * hPlotStep) + hTickStep);
                b.Y = a.Y;
                for (int j = 0; j < k_ticksPerDivision - 1; ++j)
                {
                    g.DrawLine(gridPen, a, b);
                    a.Y = (float)(a.Y + hTickStep);
                    b.Y = a.Y;
                }
            }
        }

        private void drawXAxisLabels(Graphics g, double std_a, bool showAbsoluteValues = false)
        {
            Rectangle area = new Rectangle(m_margin.Left, m_margin.Top, this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);
            Font font = this.Font;
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;

            double hPlotStep = (double)area.Width / (double)(m_labelCountX - 1);
            double xCorner = area.Left;
            RectangleF xLastLabel = new RectangleF();
            double minAB = -m_deltaABRange;
            double maxAB = m_deltaABRange;
            if (showAbsoluteValues)
            {
                minAB += std_a;
                maxAB += std_a;
            }

            for (int i = 0; i < m_labelCountX; i++)
            {
                double value = minAB + ((double)i / ((double)m_labelCountX - 1)) * (maxAB - minAB);
                // A plus sign marks positive differences in relative mode only; absolute a* values
                // have none.
                string label = (!showAbsoluteValues && value > 0) ? "+" : "";

                // Whole numbers print without decimals and others with one; range 1 with 5 labels
                // gives -1, -0.5, 0, +0.5, +1.
                if (value % 1 != 0)
                    label = label + Math.Round(value, 1).ToString("F1"); // Round to 1 decimal place
                else
                    label = label + Math.Round(value, 0).ToString("F0");

                PointF ptStart = new PointF(0, area.Bottom + 3);
                RectangleF newLabel = new RectangleF(ptStart, g.MeasureString(label, font));

                // Centres the label box on the grid-line position xCorner and rounds its left edge
                // to a whole pixel.
                newLabel.X = (float)(int)Math.Round(xCorner - (newLabel.Width / 2));
                // A label that would overlap the last drawn one is skipped. The stored box is
                // shrunk by 1 px on each side, so labels that only touch both draw; with wide
                // labels or 9 labels on a small plot, some values are dropped.
                if (!newLabel.IntersectsWith(xLastLabel))
                {
                    if (i >= 0)
                        g.DrawString(label, font, m_textBrush, newLabel, fmt);
                    xLastLabel = newLabel;
                    xLastLabel.Inflate(-1, -1);
                }
                xCorner += hPlotStep;
            }
        }

        /// <summary>
        /// Writes values down the left margin from +range at the top, one division per step. Each
        /// value is right-aligned in a box from x = 0 to the plot's left edge, one division tall,
        /// starting half a font height above its grid line so the text centres on the line.
        /// Example: range 4 with 5 labels writes +4, +2, 0 and -2; the bottom value -4 is never
        /// drawn.
        /// </summary>
        private void drawYAxisLabels(Graphics g, double std_b, bool showAbsoluteValues = false)
        {
            Rectangle area = new Rectangle(m_margin.Left, m_margin.Top, this.Width - m_margin.Horizontal, this.Height - m_margin.Vertical);
            int labels = m_labelCountY;
            Font font = this.Font;
            RectangleF ylabel = new Rectangle(0, (int)(area.Top - font.GetHeight() / 2), area.Left, (area.Height / (labels - 1)));

            StringFormat yfmt = new StringFormat();
            yfmt.Alignment = StringAlignment.Far;

            double minAB = -m_deltaABRange;
            double maxAB = m_deltaABRange;
            if (showAbsoluteValues)
            {
                minAB += std_b;
                maxAB += std_b;
            }

            double step = (maxAB - minAB) / (labels - 1);
            double value = maxAB;

            for (int i = 0; i < labels; i++)
            {
                string label = (!showAbsoluteValues && value > 0) ? "+" : "";

                if (value % 1 != 0)             // if there's non-zero decimal value -> show decimal point
                    label = label + Math.Round(value, 1).ToString("F1");
                else
                    label = label + Math.Round(value, 0).ToString("F0");

                if (i < labels - 1)             // the last label is not shown
                {
                    g.DrawString(label, font, m_textBrush, ylabel, yfmt);
                }
                ylabel.Y += ylabel.Height;
                value -= step;
            }
        }

        /// <summary>
        /// Applies a CIEDE2000-style rotation term to a colour difference and returns sqrt(de² -
        /// sr). Arrays are read by position: 0 lightness, 1 and 2 the a and b values (as
        /// stdLABCH[1] and [2] are used elsewhere in this class), 3 chroma and 4 hue. If sr exceeds
        /// de², the square root gives NaN.
        /// </summary>
        private double adjustForDeltaE2000(double de, double[] labch1, double[] labch2)
        {
            double a = de;

            double L1 = labch1[0];
            double C1 = labch1[1];
            double H1 = labch1[2];
            double b1 = labch1[3];
            double R1 = labch1[4];

            double L2 = labch2[0];
            double C2 = labch2[1];
            double H2 = labch2[2];
            double b2 = labch2[3];
            double R2 = labch2[4];

            double Lbar = (L1 + L2) / 2.0;
            double cbar = (b1 + b2) / 2.0;
            double cbar7 = cbar * cbar * cbar * cbar * cbar * cbar * cbar;
            // 6103515625 is 25 to the seventh power, the constant in the CIEDE2000 factor G = (1 -
            // sqrt(C̄⁷ / (C̄⁷ + 25⁷))) / 2.
            double ca = 6103515625.0;
            double fg = (1.0 - Math.Sqrt(cbar7 / (cbar7 + ca))) / 2.0;
            double ca1p = C1 * (1.0 + fg);
            double ca2p = C2 * (1.0 + fg);
            // The a value is stretched by 1 + G, then chroma and hue are recomputed from the
            // stretched a and the unchanged b.
            double cba1p = Math.Sqrt(ca1p * ca1p + H1 * H1);
            double cba2p = Math.Sqrt(ca2p * ca2p + H2 * H2);
            double cbap = (cba1p + cba2p) / 2.0;

            double h1p = radiansToDegrees(Math.Atan2(H1, ca1p));
            double h2p = radiansToDegrees(Math.Atan2(H2, ca2p));

            double hbarp;
            // Mean hue across the 0/360 wrap: hues 350 and 10 differ by 340, so the mean is (350 +
            // 10 + 360) / 2 = 360 rather than 180.
            if (Math.Abs(h1p - h2p) > 180)
                hbarp = (h1p + h2p + 360) / 2.0;
            else
                hbarp = (h1p + h2p) / 2.0;

            // CIEDE2000 hue weighting function T, evaluated at the mean hue in degrees.
            double T = 1.0 -
                0.17 * Math.Cos(degreesToRadians(hbarp - 30.0)) +
                0.24 * Math.Cos(degreesToRadians(2.0 * hbarp)) +
                0.32 * Math.Cos(degreesToRadians(3.0 * hbarp + 6.0)) -
                0.20 * Math.Cos(degreesToRadians(4.0 * hbarp - 63.0));

            double dh;
            // Hue difference taken the short way round the circle: 10 - 350 is -340, so 360 is
            // added to give 20.
            if (Math.Abs(h2p - h1p) <= 180)
                dh = h2p - h1p;
            else if (Math.Abs(h2p - h1p) > 180 && h2p <= h1p)
                dh = h2p - h1p + 360;
            else
                dh = h2p - h1p - 360;


            // Lightness, chroma and hue weights; only the chroma and hue weights enter the
            // rotation term below.
            double[] scalars = new double[3];
            double c1cb = (Lbar - 50.0) * (Lbar - 50.0);
            scalars[0] = 1.0 + 0.015 * c1cb / Math.Sqrt(20.0 + c1cb);
            scalars[1] = 1.0 + 0.045 * cbap;
            scalars[2] = 1.0 + 0.015 * cbap * T;

            double hp = (hbarp - 275.0) / 25.0;
            // Rotation term: Δθ = 30·exp(-((h̄ - 275) / 25)²), R_C = 2·sqrt(C̄⁷ / (C̄⁷ + 25⁷)) and
            // R_T = -R_C·sin(2Δθ); sr is R_T times the weighted chroma difference times the
            // weighted hue difference, where ΔH = 2·sqrt(C1·C2)·sin(Δh / 2).
            double fyx3 = 30.0 * Math.Exp(-(hp * hp));

            double frg = cbap * cbap * cbap * cbap * cbap * cbap * cbap;
            double fto = 2.0 * Math.Sqrt(frg / (frg + ca));

            double cr = -fto * Math.Sin(degreesToRadians(2.0 * fyx3));
            double fwg = cba2p - cba1p;
            double fre = 2.0 * Math.Sqrt(cba1p * cba2p) * Math.Sin(degreesToRadians(dh / 2.0));
            double dscl = scalars[1];
            double dsch = scalars[2];
            double sr = cr * (fwg / dscl) * (fre / dsch);

            a = Math.Sqrt(de * de - sr);

            return a;
        }

        /// <summary>
        /// Shrinks the longer side of the plot area by adding half the excess to both margins on
        /// that side, so pixels per unit match on both axes. Example: w 212 and h 155 give an
        /// excess of 57, so 28 goes to left and right, leaving w 156, one pixel over from integer
        /// division. Margins are never reduced here, so a second call on an unchanged size does
        /// nothing.
        /// </summary>
        private void squareAndCenterGraph()
        {
            int w = this.Width - m_margin.Horizontal;
            int h = this.Height - m_margin.Vertical;

            if (w > h)
            {
                m_margin.Left += (w - h) / 2;
                m_margin.Right += (w - h) / 2;
            }
            else if (h > w)
            {
                m_margin.Top += (h - w) / 2;
                m_margin.Bottom += (h - w) / 2;
            }
        }

        /// <summary>
        /// Draw a line through the graph using well-known points of (0.0, 0.0) and the middle of the standard circle plot
        /// </summary>
        /// <param name="graphic"></param>
        /// <param name="stdPt"></param>
        /// <param name="std_a"></param>
        /// <param name="std_b"></param>
        /// <param name="xScale"></param>
        /// <param name="yScale"></param>
        /// <param name="graphRect"></param>
        private void drawDirtLine(Graphics graphic, PointF stdPt, double std_a, double std_b, double xScale, double yScale, RectangleF graphRect)
        {
            double pt_a = 0;
            double pt_b = 0;
            double xDist = (pt_a - std_a) * xScale;
            double yDist = -(pt_b - std_b) * yScale;
            PointF p2 = new PointF((float)(stdPt.X + xDist), (float)(stdPt.Y + yDist));

            // A vertical or horizontal line only needs its free coordinate clamped to the
            // rectangle; slope and intercept then stay at 1 and 0, and the edge checks below do
            // not trigger.
            if (p2.X == stdPt.X) // vertical line
            {
                p2.Y = Math.Min(graphRect.Bottom, Math.Max(graphRect.Top, p2.Y));       // We only want the portion of the line within the graph rect
            }
            if (p2.Y == stdPt.Y) // horizontal line
            {
                p2.X = Math.Min(graphRect.Right, Math.Max(graphRect.Left, p2.X));       // We only want the portion of the line within the graph rect
            }

            double m = 1.0;
            double b = 0.0;
            // Slope-intercept form of the line through the centre and the target, used to slide
            // the end point back onto a rectangle edge.
            if (p2.X != stdPt.X && p2.Y != stdPt.Y)
            {
                m = (p2.Y - stdPt.Y) / (p2.X - stdPt.X);
                b = stdPt.Y - (m * stdPt.X);
            }

            // Each check pulls the end point onto one edge and recomputes the other coordinate
            // from the line. Example: centre (200, 200) and target (-200, 0) on a 400×400 plot
            // give m = 0.5 and b = 100, so x becomes 0 and y = 100.
            if (p2.X > graphRect.Right)
            {
                p2.X = graphRect.Right;
                p2.Y = (int)Math.Round((m * p2.X) + b);
            }

            if (p2.X < graphRect.Left)
            {
                p2.X = graphRect.Left;
                p2.Y = (int)Math.Round((m * p2.X) + b);
            }

            if (p2.Y > graphRect.Bottom)
            {
                p2.Y = graphRect.Bottom;
                p2.X = (int)Math.Round((p2.Y - b) / m);
            }

            if (p2.Y < graphRect.Top)
            {
                p2.Y = graphRect.Top;
                p2.X = (int)Math.Round((p2.Y - b) / m);
            }

            // Grown by one pixel so an end point exactly on the edge after rounding still counts
            // as inside; otherwise nothing is drawn.
            graphRect.Inflate(1, 1);
            if (!graphRect.Contains(p2))
                return;

            Pen dirtLine = new Pen(Color.DimGray);
            dirtLine.DashStyle = DashStyle.Dot;
            // Dotted dim-grey line, 6 px wide in report view and 2 px otherwise.
            dirtLine.Width = IsReportView ? 6 : 2;

            graphic.DrawLine(dirtLine, stdPt, p2);
        }

        /// <summary>
        /// Draws one sample Lab against the standard
        /// </summary>
        private Image imageFromCIELab(double[] stdLABCH, double[] measLABCH, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH, bool reportView = false, bool standardsDetailsView = false, ColorObject color = null)
        {
            // Spot-details view of one measurement: squares the plot, sizes the range from the
            // tolerance ellipse and the measurement, then draws the rotated ellipse, the optional
            // dotted line, the pass/fail point and relative axis values. The point is 12 px, or 36
            // px in report view.
            float circleSize = IsReportView ? 36 : 12;

            // Delta E is rounded to two places so the pass/fail test below compares it with the
            // tolerance at the same precision.
            double deltaE = Math.Round(ColorLib.DeltaE(stdLABCH, measLABCH, deFormula, deFormLCH), 2);

            squareAndCenterGraph();
            int w = this.Width - m_margin.Horizontal;
            int h = this.Height - m_margin.Vertical;
            Size sz = this.Size;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(w, h);
            Graphics G1 = Graphics.FromImage(innerGridImg);
            G1.Clear(GraphBackgroundColor);
            G1.ResetTransform();
            G1.SmoothingMode = SmoothingMode.AntiAlias;
            G1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(G1, new Rectangle(0, 0, w, h));

            // Δa and Δb are taken from the values rounded to two places before subtracting.
            double xAdvanced = Math.Round(measLABCH[1], 2) - Math.Round(stdLABCH[1], 2);
            double yAdvanced = Math.Round(measLABCH[2], 2) - Math.Round(stdLABCH[2], 2);

            // Draw the tolerance curve
            double[] scalars = CalcSLCH(stdLABCH, measLABCH, deFormula, deFormLCH);
            int ticks = w / 10;
            GraphicsPath path = new GraphicsPath();
            Matrix myMatrix = new Matrix();
            float x = w / 2f;
            float y = h / 2f;
            float ex = 0.0f;      // ellipse x
            float ey = 0.0f;      // ellipse y
            // CalcSLCH returns lightness, chroma and hue weights; times the tolerance, the chroma
            // and hue weights become the ellipse's semi-axes in Δa/Δb units. Example: CIE94 with
            // chroma 20 gives 1.9 and 1.3, and tolerance 2 makes them 3.8 and 2.6.
            double l = scalars[0];
            double a = scalars[1];
            double b = scalars[2];
            double tolerance = deTolerance;
            l *= tolerance;
            a *= tolerance;
            b *= tolerance;


            // The larger semi-axis is passed to CalcMaxDeltaABRange as the tolerance extent.
            double deltaMax = Math.Max(a, b);

            // For an elongated ellipse (ratio above 1.5) whose hue lies in one of the diagonal
            // bands, the rotated ellipse reaches less far along either axis than its major
            // semi-axis, so the extent is cut by 10%. Example: semi-axes 3 and 1 at 45° reach
            // sqrt(3²·0.5 + 1²·0.5) ≈ 2.24 along each axis, under the reduced 2.7.
            if (a / b > 1.5 && ((stdLABCH[4] > 20 && stdLABCH[4] < 70) || (stdLABCH[4] > 110 && stdLABCH[4] < 160) || (stdLABCH[4] > 200 && stdLABCH[4] < 250) || (stdLABCH[4] > 290 && stdLABCH[4] < 340)))
            {
                deltaMax *= 0.9;
            }

            m_deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLABCH, deltaMax);

            // Pixels per Δa/Δb unit across the full span from -range to +range; after squaring
            // both values agree within a pixel. Example: 400 px with range 4 gives 50 px per unit.
            double ppy = (double)w / (2.0 * m_deltaABRange);
            double ppx = (double)h / (2.0 * m_deltaABRange);
            SizeF ellSize = new SizeF(Convert.ToSingle(2.0 * a * ppy), Convert.ToSingle(2.0 * b * ppx));
            ex = x - (ellSize.Width / 2.0f);
            ey = y - (ellSize.Height / 2.0f);

            path.AddEllipse(ex, ey, ellSize.Width, ellSize.Height);
            // Rotates the ellipse about the plot centre by minus the standard's hue (position 4),
            // so its first axis lies along the standard's chroma direction; with y growing
            // downward GDI+ turns positive angles clockwise, so the negative angle turns it
            // counterclockwise as seen with b* upward.
            myMatrix.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(x, y), MatrixOrder.Append);

            path.Transform(myMatrix);

            Color ellipseColor = m_ellipseColor;
            if (ellipseColor == Color.White)
            {
                ellipseColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = ellipseColor;
            }
            G1.FillPath(new SolidBrush(ellipseColor), path);

            // Add stroke
            Color strokeColor = Color.FromArgb(128, Color.Gray);
            G1.DrawPath(new Pen(strokeColor), path);

            double std_a = stdLABCH[1];
            double std_b = stdLABCH[2];
            if (DrawDottedLine)
            {
                //Draw the dirt line
                PointF origCircleCenter = new PointF(x, y);
                drawDirtLine(G1, origCircleCenter, std_a, std_b, ppy, ppx, new System.Drawing.RectangleF(0, 0, (float)w, (float)h));
            }

            // Actual Delta A, B points
            ex = x + Convert.ToSingle(xAdvanced * ppy) - circleSize / 2.0f;
            // Top-left of the point: plot centre plus Δa·scale across and minus Δb·scale down,
            // since screen y grows downward, less half the diameter. Example: centre 200, Δb 1.5,
            // scale 50 and size 12 give y = 200 - 75 - 6 = 119.
            ey = y - Convert.ToSingle(yAdvanced * ppx) - circleSize / 2.0f;
            Color fillColor = Color.Black;
            if (m_showPassFail)
            {
                // Standards-details view always shows green and leaves
                // m_lastMeasurementIsInTolerance unchanged.
                if (standardsDetailsView)
                {
                    fillColor = Color.Green;
                }
                else
                {
                    // A delta E equal to the rounded tolerance passes; with tolerance 2.0 a delta
                    // E of 2.004 rounds to 2.00 and is green.
                    fillColor = (deltaE > Math.Round(deTolerance, 2)) ? Color.Red : Color.Green;
                    m_lastMeasurementIsInTolerance = (fillColor == Color.Green);
                }
            }

            drawPlotPoint(G1, fillColor, ex, ey, circleSize);
            G1.Flush();
            G1.Save();

            // Put the inner grid graphics into the larger image, this will give us room for the
            // axis labels
            Bitmap outerGridImg = new Bitmap(sz.Width, sz.Height);
            Graphics G2 = Graphics.FromImage(outerGridImg);
            G2.Clear(this.BackColor);
            G2.DrawImage(innerGridImg, m_margin.Left, m_margin.Top);

            // Add the axis labels
            Font labelFont = this.Font;
            float labelHeight = G2.MeasureString("Δa", labelFont).Height;
            float labelWidth = G2.MeasureString("Δb", labelFont).Width;

            w = this.Width - m_margin.Horizontal;
            h = this.Height - m_margin.Vertical;
            G2.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            G2.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                G2.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            drawVerticalGrid(G2);
            drawHorizontalGrid(G2);
            drawVerticalTickMarks(G2);
            drawHorizontalTickMarks(G2);

            // Draw a border on the inside of the grid
            G2.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            // Relative axis values (showAbsoluteValues left false), so std_a and std_b do not
            // change the numbers.
            drawXAxisLabels(G2, std_a);
            drawYAxisLabels(G2, std_b);
            innerGridImg.Dispose();
            G1.Dispose();
            G2.Dispose();

            return outerGridImg;

        }

        /// <summary>
        /// Point with a soft halo: the halo is the point's square grown by half the diameter on
        /// every side, twice the diameter with the same centre, filled at alpha 64; then the solid
        /// disc and a white outline. Example: diameter 12 at (100, 100) gives a halo at (94, 94) of
        /// size 24.
        /// </summary>
        private void drawPlotPoint(Graphics g, Color color, float x, float y, float diameter)
        {
            RectangleF ellipseShadow = new RectangleF(x, y, diameter, diameter);
            ellipseShadow.Inflate(diameter / 2, diameter / 2);
            g.FillEllipse(new SolidBrush(Color.FromArgb(64, color)), ellipseShadow);
            g.FillEllipse(new SolidBrush(color), x, y, diameter, diameter);
            g.DrawEllipse(Pens.White, x, y, diameter, diameter);
        }

        /// <summary>
        /// Filled disc with its number centred inside and a black outline, plus a recorded hit
        /// rectangle. Coordinates are control pixels: the background image is drawn unscaled from
        /// (0, 0) with ImageLayout.None, so they match mouse positions.
        /// </summary>
        private void drawNumberedPlotPoint(Graphics g, string number, Color fillColor, float x, float y, float diameter)
        {
            g.FillEllipse(new SolidBrush(fillColor), x, y, diameter, diameter);
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            RectangleF drawRect = new RectangleF(x, y, diameter, diameter);
            g.DrawString(number, PlotPointFont, m_textBrush, drawRect, fmt);
            g.DrawEllipse(Pens.Black, x, y, diameter, diameter);
            int val;
            // The disc number is 1-based, so the stored index is number - 1; a number that fails
            // to parse yields 0 and so -1, which MouseDown then reports as no item.
            int.TryParse(number, out val);
            m_clickRectList.Add(new Tuple<int, RectangleF>(val - 1, drawRect));
        }

        /// <summary>
        /// Writes "ΔE" with two decimals two diameters to the right of the point, or the same
        /// distance to its left when the text would pass the control's right edge.
        /// </summary>
        private void drawPlotPointDeltaE(Graphics g, Color color, float x, float y, float diameter, double deltaE)
        {
            Font font = new Font("Segoe UI", 8);
            string round = "ΔE " + string.Format("{0:F2}", Math.Round(deltaE, 2));

            float offset = 2 * diameter;
            SizeF sizeF = g.MeasureString(round, font);

            if ((x + offset + sizeF.Width) < this.Width)
            {
                g.DrawString(round, font, m_textBrush, x + offset, y);
            }
            else
            {
                g.DrawString(round, font, m_textBrush, x - offset - sizeF.Width, y);
            }
        }

        private double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        /// <summary>
        /// Rotates an image about its centre; angle 0 returns a clone. With upsizeOk or !clipOk the
        /// canvas grows to the rotated bounding box; with neither upsizeOk nor clipOk it keeps the
        /// original size and the drawing is scaled down to fit; with clipOk alone the corners are
        /// cut. Example: 100×50 at 90° gives a 50×100 box; kept at 100×50, the scale is min(100/50,
        /// 50/100) = 0.5.
        /// </summary>
        public static Bitmap RotateImage(Image inputImage, float angleDegrees, bool upsizeOk, bool clipOk, Color backgroundColor)
        {
            if (angleDegrees == 0)
                return (Bitmap)inputImage.Clone();

            int W = inputImage.Width;
            int H = inputImage.Height;
            int newW = W;
            int newH = H;

            float scaleFactor = 1.0f;
            if (upsizeOk || !clipOk)
            {
                double theta = (angleDegrees * Math.PI) / 180.0;
                double cosTheta = Math.Abs(Math.Cos(theta));
                double sinTheta = Math.Abs(Math.Sin(theta));
                newW = (int)Math.Round((W * cosTheta + H * sinTheta));
                newH = (int)Math.Round((W * sinTheta + H * cosTheta));
            }

            if (!upsizeOk && !clipOk)
            {
                scaleFactor = Math.Min((float)W / (float)newW, (float)H / (float)newH);
                newW = W;
                newH = H;
            }

            // A transparent background needs an alpha channel, 32bpp ARGB; any other colour uses
            // 24bpp RGB and is painted over the whole canvas first.
            Bitmap newBmp = new Bitmap(newW, newH, backgroundColor == Color.Transparent ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            newBmp.SetResolution(inputImage.HorizontalResolution, inputImage.VerticalResolution);
            using (Graphics G = Graphics.FromImage(newBmp))
            {
                G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                G.SmoothingMode = SmoothingMode.HighQuality;


                if (backgroundColor != System.Drawing.Color.Transparent)
                    G.Clear(backgroundColor);

                // Transforms apply to the drawn points in reverse order of these calls: shift the
                // image centre to the origin, rotate, scale, then move to the canvas centre, so
                // the rotation is about the image centre.
                G.TranslateTransform(newW / 2f, newH / 2f);
                if (scaleFactor != 1.0f)
                    G.ScaleTransform(scaleFactor, scaleFactor);

                G.RotateTransform(angleDegrees);
                G.TranslateTransform(-W / 2f, -H / 2f);
                G.DrawImage(inputImage, 0, 0);
            }

            return newBmp;
        }

        /// <summary>
        /// Indicates whether two colors are within a Euclidean distance of one another
        /// </summary>
        /// <param name="a"></param>
        /// <param name="z"></param>
        /// <param name="threshold"></param>
        /// <returns></returns>
        private bool ColorsAreClose(Color a, Color z, int threshold = 50)
        {
            // Compares the squared RGB distance with threshold², so no square root is needed.
            // Example: (10, 20, 30) and (40, 60, 30) differ by 30, 40 and 0, giving 900 + 1600 =
            // 2500 ≤ 2500, so they count as close at the default 50.
            int r = (int)a.R - z.R,
                g = (int)a.G - z.G,
                b = (int)a.B - z.B;

            return (r * r + g * g + b * b) <= threshold * threshold;
        }

        /// <summary>
        /// Rotates about the centre onto a canvas of the same size, so corners outside it are
        /// clipped and uncovered areas stay transparent.
        /// </summary>
        private Bitmap rotateImage(Bitmap bmp, float angle)
        {
            Bitmap rotatedImage = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(rotatedImage))
            {
                g.TranslateTransform(bmp.Width / 2, bmp.Height / 2);
                g.RotateTransform(angle);
                g.TranslateTransform(-bmp.Width / 2, -bmp.Height / 2);
                g.DrawImage(bmp, new Point(0, 0));
            }
            return rotatedImage;
        }

        private Color fillColorFromStandard(double[] stdLab)
        {
            // Lightness is raised to at least 85 and the colour used at alpha 128, so the ellipse
            // is a light, half-transparent tint of the standard. Example: L 40 becomes 85, with a
            // and b kept.
            double[] stdLab2 = new double[] { Math.Max(85.0, stdLab[0]), stdLab[1], stdLab[2] };
            // Alpha value
            return Color.FromArgb(128, ColorLib.LabToColor(stdLab2));
        }

        /// <summary>
        /// False until a render with ShowPassFail on records a result.
        /// </summary>
        public bool LastMeasurementIsInTolerance { get { return m_lastMeasurementIsInTolerance; } }

        /// <summary>
        /// Draw-down view: every measurement in the list against one standard. A first pass
        /// computes each measurement's range the single-sample way and keeps the largest, with the
        /// ellipse semi-axes from that measurement; a second pass works out each point's position,
        /// fill and border colour, and the points are drawn after the ellipse, colour bars and
        /// dotted line. Returns null for a null or empty list.
        /// </summary>
        private Image imageForCIEAB(double[] stdLABCH, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH, int jobStdCount, bool singleGraph = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null, bool noData = false, bool loadAllDetailsView = false, bool reportView = false, bool standardsDetailsView = false, int[] sampleIndexes = null)
        {
            // Find the deltaA and deltaB ranges in order to size the grid
            m_deltaABRange = 0.0;
            // Until the second pass these hold the ellipse semi-axes of the measurement with the
            // largest range, not Δa and Δb.
            double xAdvanced = 0.0;
            double yAdvanced = 0.0;
            int count = 0;

            if (drawDownsWithMeasData == null) return null;

            for (int i = 0; i < drawDownsWithMeasData.Count; i++)
            {
                ColorObject c = drawDownsWithMeasData[i].Item1;
                double[] measLabch = drawDownsWithMeasData[i].Item2;

                // Draw the tolerance curve
                double[] scalars = CalcSLCH(stdLABCH, measLabch, deFormula, deFormLCH);
                double l = scalars[0];
                double a = scalars[1];
                double b = scalars[2];
                double tolerance = deTolerance;
                l *= tolerance;
                a *= tolerance;
                b *= tolerance;

                double deltaMax = Math.Max(a, b);

                if (a / b > 1.5 && ((stdLABCH[4] > 20 && stdLABCH[4] < 70) || (stdLABCH[4] > 110 && stdLABCH[4] < 160) || (stdLABCH[4] > 200 && stdLABCH[4] < 250) || (stdLABCH[4] > 290 && stdLABCH[4] < 340)))
                {
                    deltaMax *= 0.9;
                }

                // Only a strictly larger range replaces the stored one, so ties keep the earlier
                // measurement's ellipse.
                double deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLabch, deltaMax);
                count++;

                if (deltaABRange > m_deltaABRange)
                {
                    m_deltaABRange = deltaABRange;
                    xAdvanced = a;
                    yAdvanced = b;
                }
            }

            // count equals the list length, so this returns null only for an empty list.
            if (count == 0) return null;     // We have nothing to draw, no standards have been measured

            // Make sure we have a perfectly square area to draw
            squareAndCenterGraph();

            // Squaring happens after the range search and before any size is read, so w and h here
            // are the squared plot size.
            int w = this.Width - m_margin.Horizontal;
            int h = this.Height - m_margin.Vertical;

            // Example: w 400 and range 4 give 50 px per unit, so semi-axes 3.8 and 2.6 make a
            // 380×260 ellipse before rotation.
            double ppx = (double)w / (2.0 * m_deltaABRange);
            double ppy = (double)h / (2.0 * m_deltaABRange);
            SizeF ellSize = new SizeF(Convert.ToSingle(2.0 * xAdvanced * ppx), Convert.ToSingle(2.0 * yAdvanced * ppy));

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(w, h);
            Graphics grid = Graphics.FromImage(innerGridImg);
            grid.Clear(GraphBackgroundColor);
            grid.ResetTransform();
            grid.SmoothingMode = SmoothingMode.AntiAlias;
            grid.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            int ticks = w / 10;

            GraphicsPath path = new GraphicsPath();
            Matrix myMatrix = new Matrix();
            float x = w / 2f;
            float y = h / 2f;
            float ex = 0.0f;      // ellipse x
            float ey = 0.0f;      // ellipse y

            double std_a = 0.0;
            double std_b = 0.0;

            ex = x - (ellSize.Width / 2.0f);
            ey = y - (ellSize.Height / 2.0f);

            path.AddEllipse(ex, ey, ellSize.Width, ellSize.Height);
            myMatrix.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(x, y), MatrixOrder.Append);

            path.Transform(myMatrix);

            Color ellipseColor = m_ellipseColor;
            if (ellipseColor == Color.White)
            {
                ellipseColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = ellipseColor;
            }
            grid.FillPath(new SolidBrush(ellipseColor), path);

            // Add stroke
            Color strokeColor = Color.FromArgb(128, Color.Gray);
            grid.DrawPath(new Pen(strokeColor), path);

            bool restoreOverlaidStandard = false;
            Rectangle rect = new Rectangle(0, 0, w, h);

            // This view draws its own colour bars instead of calling drawAxisColors: 8×32 px, or
            // 24×96 in report view, at the middle of each edge, green left, red right, yellow top
            // and blue bottom.
            int plotSize = IsReportView ? 48 : 16;
            if (!loadAllDetailsView)
            {
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 255, 0)), rect.X, (this.Height - m_margin.Horizontal) / 2 - plotSize, plotSize / 2, plotSize * 2);
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 0, 0)), rect.Right - plotSize / 2, (this.Height - m_margin.Horizontal) / 2 - plotSize, plotSize / 2, plotSize * 2);
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 0)), (this.Width - m_margin.Vertical) / 2 - plotSize, rect.Y, plotSize * 2, plotSize / 2);
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 0, 255)), (this.Width - m_margin.Vertical) / 2 - plotSize, rect.Bottom - plotSize / 2, plotSize * 2, plotSize / 2);
            }
            else
            {
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 255, 0)), 0, h / 2 - plotSize, plotSize / 2, plotSize * 2);
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 0, 0)), w - plotSize / 2, h / 2 - plotSize, plotSize / 2, plotSize * 2);
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 0)), w / 2 - plotSize, 0, plotSize * 2, plotSize / 2);
                grid.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 0, 255)), w / 2 - plotSize, h - plotSize / 2, plotSize * 2, plotSize / 2);
            }

            List<RectangleF> usedRects = new List<RectangleF>();
            List<PlotPt> plotPts = new List<PlotPt>();

            float plotPtSize = IsReportView ? 24 : 8;
            for (int i = 0; i < drawDownsWithMeasData.Count; i++)
            {
                ColorObject c = drawDownsWithMeasData[i].Item1;
                double[] measLabch = drawDownsWithMeasData[i].Item2;

                double deltaE = Math.Round(ColorLib.DeltaE(stdLABCH, measLabch, deFormula, deFormLCH), 2);

                xAdvanced = Math.Round(measLabch[1], 2) - Math.Round(stdLABCH[1], 2);
                yAdvanced = Math.Round(measLabch[2], 2) - Math.Round(stdLABCH[2], 2);

                // The last list entry is drawn larger, 12 px instead of 8 (36 instead of 24 in
                // reports), and outside standards-details view it is the only one that updates
                // LastMeasurementIsInTolerance.
                if (i == drawDownsWithMeasData.Count - 1 && !standardsDetailsView)
                {
                    // Last / freshest measured sample
                    plotPtSize = IsReportView ? 36 : 12;
                    restoreOverlaidStandard = true;

                }
                else
                    plotPtSize = IsReportView ? 24 : 8;

                // Positions count from the plot's top-left: (range + Δa) units across and (range -
                // Δb) units down. Example: range 4, Δa 1, ppx 50 and size 12 give x = 5·50 - 6 =
                // 244.
                ex = Convert.ToSingle((m_deltaABRange + xAdvanced) * ppx - plotPtSize / 2.0f);
                ey = Convert.ToSingle((m_deltaABRange - yAdvanced) * ppy - plotPtSize / 2.0f);

                Color fillColor = Color.Black;
                if (m_showPassFail)
                {
                    if (standardsDetailsView)
                    {
                        fillColor = Color.Green;
                    }
                    else
                    {
                        fillColor = (deltaE > Math.Round(deTolerance, 2)) ? Color.Red : Color.Green;
                        if (restoreOverlaidStandard) m_lastMeasurementIsInTolerance = (fillColor == Color.Green);
                    }

                }

                PointF drawPt = new PointF(ex + m_margin.Left, ey + m_margin.Top);

                int wrong;
                if (sampleIndexes != null) wrong = sampleIndexes[i];
                else wrong = i;

                PlotPt ptStruct = new PlotPt()
                {
                    Rect = new RectangleF(ex, ey, plotPtSize, plotPtSize),
                    FillColor = fillColor
                };
                Color col = Color.White;
                // The border colour comes from the pixel under the point's centre in the plot
                // bitmap, which at this stage holds the ellipse and colour bars but no points:
                // brightness above 0.7 gets a black border, darker a white one. A centre outside
                // the bitmap uses the standard's own colour instead.
                Point p = new Point((int)(ex + plotPtSize / 2), (int)(ey + plotPtSize / 2));
                if (p.X >= 0 && p.X < innerGridImg.Width && p.Y >= 0 && p.Y < innerGridImg.Height)
                    col = innerGridImg.GetPixel(p.X, p.Y);
                else
                    col = ColorLib.LabToColor(stdLABCH);

                ptStruct.BorderColor = col.GetBrightness() > 0.7 ? Color.Black : Color.White;
                plotPts.Add(ptStruct);
            }

            // Draw the dirt line
            double std_LAB_a = stdLABCH[1];
            double std_LAB_b = stdLABCH[2];
            if (DrawDottedLine)
            {
                PointF origCircleCenter = new PointF(x, y);
                drawDirtLine(grid, origCircleCenter, std_LAB_a, std_LAB_b, ppx, ppy, new System.Drawing.RectangleF(0, 0, (float)w, (float)h));
            }

            // Points are drawn only now, after the dotted line, so the line stays underneath them
            // and later entries cover earlier ones.
            foreach (PlotPt ptStruct in plotPts)
            {
                grid.FillEllipse(new SolidBrush(ptStruct.FillColor), ptStruct.Rect);
                grid.DrawEllipse(new Pen(ptStruct.BorderColor), ptStruct.Rect);
            }
            grid.Flush();
            grid.Save();

            // Bitmap sizes must be positive, so a collapsed control is set to at least 1×1 before
            // the outer image is created.
            if (Height <= 0) Height = 1;
            if (Width <= 0) Width = 1;

            Bitmap outerGridImg = new Bitmap(Width, Height);
            Graphics G = Graphics.FromImage(outerGridImg);
            G.Clear(this.BackColor);
            G.DrawImage(innerGridImg, m_margin.Left, m_margin.Top);

            // Add the axis labels
            Font labelFont = this.Font;
            float labelHeight = G.MeasureString("Δa", labelFont).Height;
            float labelWidth = G.MeasureString("Δb", labelFont).Width;

            w = this.Width - m_margin.Horizontal;
            h = this.Height - m_margin.Vertical;
            G.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            G.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                G.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            drawVerticalGrid(G);
            drawHorizontalGrid(G);
            drawVerticalTickMarks(G);
            drawHorizontalTickMarks(G);

            // Draw a border on the inside of the grid
            G.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            drawXAxisLabels(G, std_LAB_a);
            drawYAxisLabels(G, std_LAB_b);

            innerGridImg.Dispose();
            grid.Dispose();
            G.Dispose();
            return outerGridImg;
        }

        /// <summary>
        /// Angle of a point around the rectangle's centre in degrees, counterclockwise from +x with
        /// y turned upward, normalised to 0–360. Example: in rectangle (0, 0, 200, 200), point
        /// (200, 100) gives 0° and point (100, 0) gives 90°.
        /// </summary>
        private double findAngleInDegreesOfPlottedPoint(Rectangle graphRect, PointF pt)
        {
            // From On http://codereview.stackexchange.com/questions/9619/convert-cie-lab-to-a-hue-angle
            double a = pt.X;
            double b = graphRect.Bottom - pt.Y;     // 0,0 is at the lower left corner..
            double ca = (graphRect.Left + graphRect.Right) / 2.0;
            double cb = (graphRect.Top + graphRect.Bottom) / 2.0;
            cb = graphRect.Bottom - cb;             // .. so flip coordinates
            double cax = a - ca;
            double cbx = b - cb;
            double result = Math.Atan2(cbx, cax);
            double hueAngle = (result * 180) / Math.PI;
            while (hueAngle < 0)
                hueAngle += 360.0;
            while (hueAngle > 360)
                hueAngle -= 360.0;

            return hueAngle;
        }

        /// <summary>
        /// Stored position and colours of one draw-down point, so all points can be drawn after the
        /// dotted line.
        /// </summary>
        private struct PlotPt
        {
            public RectangleF Rect;
            public Color FillColor, BorderColor;
        }

        /// <summary>
        /// Fills rect with the graph background and marks the middle of each edge with a bar: green
        /// left, red right, yellow top, blue bottom, the usual -a*, +a*, +b* and -b* colours. Bars
        /// are 6×24 px, or 18×72 in report view.
        /// </summary>
        private void drawAxisColors(Graphics G, Rectangle rect)
        {
            // Set to the chosen solid background color
            G.FillRectangle(new SolidBrush(GraphBackgroundColor), rect);

            int plotSize = IsReportView ? 36 : 12;
            // Draw the colors on the axes
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 255, 0)), rect.Left, rect.Top + rect.Height / 2 - plotSize, plotSize / 2, plotSize * 2);
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 0, 0)), rect.Right - plotSize / 2, rect.Top + rect.Height / 2 - plotSize, plotSize / 2, plotSize * 2);
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 0)), rect.Left + rect.Width / 2 - plotSize, rect.Top, plotSize * 2, plotSize / 2);
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 0, 255)), rect.Left + rect.Width / 2 - plotSize, rect.Bottom - plotSize / 2, plotSize * 2, plotSize / 2);

        }

        /// <summary>
        /// One measurement without squaring the margins: the ellipse is drawn at 0.87 of the pixel
        /// scale, the point is 3.5% of the plot height (at least 8 px), and pass/fail compares the
        /// unrounded delta E with the rounded tolerance, so 2.004 against 2.0 is red here.
        /// </summary>
        private Image imageForCIEAB(double[] stdLABCH, double[] measLABCH, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH, bool singleGraph = false)
        {
            double deltaE = ColorLib.DeltaE(stdLABCH, measLABCH, deFormula, deFormLCH);

            int w = this.Width - m_margin.Horizontal;
            int h = this.Height - m_margin.Vertical;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(w, h);
            Graphics grid = Graphics.FromImage(innerGridImg);
            grid.Clear(GraphBackgroundColor);
            grid.ResetTransform();
            grid.SmoothingMode = SmoothingMode.AntiAlias;
            grid.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(grid, new Rectangle(0, 0, w, h));

            double xAdvanced = measLABCH[1] - stdLABCH[1];
            double yAdvanced = measLABCH[2] - stdLABCH[2];

            // Draw the tolerance curve
            double[] scalars = CalcSLCH(stdLABCH, measLABCH, deFormula, deFormLCH);

            int ticks = w / 10;
            GraphicsPath path = new GraphicsPath();
            Matrix myMatrix = new Matrix();
            float x = w / 2f;
            float y = h / 2f;
            float ex = 0.0f;      // ellipse x
            float ey = 0.0f;      // ellipse y
            double a = scalars[1];
            double b = scalars[2];
            double tolerance = deTolerance;
            a *= tolerance;
            b *= tolerance;

            double deltaMax = Math.Max(a, b);

            if (a / b > 1.5 && ((stdLABCH[4] > 20 && stdLABCH[4] < 70) || (stdLABCH[4] > 110 && stdLABCH[4] < 160) || (stdLABCH[4] > 200 && stdLABCH[4] < 250) || (stdLABCH[4] > 290 && stdLABCH[4] < 340)))
            {
                deltaMax *= 0.9;
            }

            m_deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLABCH, deltaMax);

            double ppx = (double)w / (2.0 * m_deltaABRange);
            double ppy = (double)h / (2.0 * m_deltaABRange);
            // Example: semi-axis 3 at 50 px per unit gives a width of 2·3·0.87·50 = 261 px.
            SizeF ellSize = new SizeF(Convert.ToSingle(2.0 * a * (0.87 * ppx)), Convert.ToSingle(2.0 * b * (0.87 * ppy)));
            ex = x - (ellSize.Width / 2.0f);
            ey = y - (ellSize.Height / 2.0f);

            path.AddEllipse(ex, ey, ellSize.Width, ellSize.Height);
            myMatrix.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(x, y), MatrixOrder.Append);

            path.Transform(myMatrix);

            Color ellipseColor = m_ellipseColor;
            if (ellipseColor == Color.White)
            {
                ellipseColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = ellipseColor;
            }
            grid.FillPath(new SolidBrush(ellipseColor), path);

            // Add stroke
            Color strokeColor = Color.FromArgb(128, Color.Gray);
            grid.DrawPath(new Pen(strokeColor), path);

            double std_a = stdLABCH[1];
            double std_b = stdLABCH[2];
            if (DrawDottedLine)
            {
                //Draw the dirt line
                PointF origCircleCenter = new PointF(x, y);
                drawDirtLine(grid, origCircleCenter, std_a, std_b, ppx, ppy, new System.Drawing.RectangleF(0, 0, (float)w, (float)h));
            }

            // Actual Delta A, B points
            Color fillColor = Color.Black;
            if (m_showPassFail)
            {
                fillColor = (deltaE > Math.Round(deTolerance, 2)) ? Color.Red : Color.Green;
                m_lastMeasurementIsInTolerance = (fillColor == Color.Green);
            }

            // Example: a 300 px plot gives 0.035·300 = 10.5 px; below about 229 px the 8 px
            // minimum applies.
            float circleSize = Math.Max(8.0f, 0.035f * GraphRect.Height);
            ex = x + Convert.ToSingle(xAdvanced * ppx) - circleSize / 2.0f;
            ey = y - Convert.ToSingle(yAdvanced * ppy) - circleSize / 2.0f;
            drawPlotPoint(grid, fillColor, ex, ey, circleSize);
            grid.Flush();
            grid.Save();

            Bitmap outerGridImg = new Bitmap(this.Width, this.Height);
            Graphics G = Graphics.FromImage(outerGridImg);
            G.Clear(this.BackColor);
            G.DrawImage(innerGridImg, m_margin.Left, m_margin.Top);

            // Add the axis labels
            Font labelFont = this.Font;
            float labelHeight = G.MeasureString("Δa", labelFont).Height;
            float labelWidth = G.MeasureString("Δb", labelFont).Width;

            w = this.Width - m_margin.Horizontal;
            h = this.Height - m_margin.Vertical;
            G.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            G.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                G.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            drawVerticalGrid(G);
            drawHorizontalGrid(G);
            drawVerticalTickMarks(G);
            drawHorizontalTickMarks(G);

            // Draw a border on the inside of the grid
            G.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            drawXAxisLabels(G, std_a);
            drawYAxisLabels(G, std_b);
            innerGridImg.Dispose();
            grid.Dispose();
            G.Dispose();

            return outerGridImg;
        }

        // Two-sample plot against one standard
        private Image imageForCIEAB(double[] stdLABCH, double[] measLABCH_1, double[] measLABCH_2, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH, bool singleGraph = false)
        {
            // Two measurements against one standard; either may be null and is then skipped with a
            // delta E of 0. The range is the larger of the two per-measurement ranges, the ellipse
            // comes from the first measurement's weights, and LastMeasurementIsInTolerance follows
            // the first measurement only. Each drawn point gets its ΔE text on the outer image.
            double deltaE1 = measLABCH_1 != null ? ColorLib.DeltaE(stdLABCH, measLABCH_1, deFormula, deFormLCH) : 0.0;
            double deltaE2 = measLABCH_2 != null ? ColorLib.DeltaE(stdLABCH, measLABCH_2, deFormula, deFormLCH) : 0.0;

            int w = this.Width - m_margin.Horizontal;
            int h = this.Height - m_margin.Vertical;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(w, h);
            Graphics grid = Graphics.FromImage(innerGridImg);
            grid.Clear(GraphBackgroundColor);
            grid.ResetTransform();
            grid.SmoothingMode = SmoothingMode.AntiAlias;
            grid.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(grid, new Rectangle(0, 0, w, h));

            double xAdvanced1 = measLABCH_1 == null ? 0 : measLABCH_1[1] - stdLABCH[1];
            double yAdvanced1 = measLABCH_1 == null ? 0 : measLABCH_1[2] - stdLABCH[2];
            double xAdvanced2 = measLABCH_2 == null ? 0 : measLABCH_2[1] - stdLABCH[1];
            double yAdvanced2 = measLABCH_2 == null ? 0 : measLABCH_2[2] - stdLABCH[2];

            // Draw the tolerance curve
            double[] scalars = CalcSLCH(stdLABCH, measLABCH_1, deFormula, deFormLCH);

            int ticks = w / 10;
            GraphicsPath path = new GraphicsPath();
            Matrix myMatrix = new Matrix();
            float x = w / 2f;
            float y = h / 2f;
            float ex = 0.0f;      // ellipse x
            float ey = 0.0f;      // ellipse y
            double a = scalars[1];
            double b = scalars[2];
            double tolerance = deTolerance;
            a *= tolerance;
            b *= tolerance;

            double deltaMax = Math.Max(a, b);

            if (a / b > 1.5 && ((stdLABCH[4] > 20 && stdLABCH[4] < 70) || (stdLABCH[4] > 110 && stdLABCH[4] < 160) || (stdLABCH[4] > 200 && stdLABCH[4] < 250) || (stdLABCH[4] > 290 && stdLABCH[4] < 340)))
            {
                deltaMax *= 0.9;
            }

            double deltaABRange_1 = measLABCH_1 == null ? 0.0 : CalcMaxDeltaABRange(stdLABCH, measLABCH_1, deltaMax);
            double deltaABRange_2 = measLABCH_2 == null ? 0.0 : CalcMaxDeltaABRange(stdLABCH, measLABCH_2, deltaMax);
            m_deltaABRange = Math.Max(deltaABRange_1, deltaABRange_2);

            double ppx = (double)w / (2.0 * m_deltaABRange);
            double ppy = (double)h / (2.0 * m_deltaABRange);
            SizeF ellSize = new SizeF(Convert.ToSingle(2.0 * a * (0.87 * ppx)), Convert.ToSingle(2.0 * b * (0.87 * ppy)));
            ex = x - (ellSize.Width / 2.0f);
            ey = y - (ellSize.Height / 2.0f);

            path.AddEllipse(ex, ey, ellSize.Width, ellSize.Height);
            myMatrix.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(x, y), MatrixOrder.Append);

            path.Transform(myMatrix);

            Color ellipseColor = m_ellipseColor;
            if (ellipseColor == Color.White)
            {
                ellipseColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = ellipseColor;
            }
            grid.FillPath(new SolidBrush(ellipseColor), path);

            // Add stroke
            Color strokeColor = Color.FromArgb(128, Color.Gray);
            grid.DrawPath(new Pen(strokeColor), path);

            double std_a = stdLABCH[1];
            double std_b = stdLABCH[2];
            if (DrawDottedLine)
            {
                //Draw the dirt line
                PointF origCircleCenter = new PointF(x, y);
                drawDirtLine(grid, origCircleCenter, std_a, std_b, ppx, ppy, new System.Drawing.RectangleF(0, 0, (float)w, (float)h));
            }


            // Actual Delta A, B points
            Color fillColor1 = Color.Black;
            Color fillColor2 = Color.Black;
            if (m_showPassFail)
            {
                fillColor1 = (deltaE1 > Math.Round(deTolerance, 2)) ? Color.Red : Color.Green;
                fillColor2 = (deltaE2 > Math.Round(deTolerance, 2)) ? Color.Red : Color.Green;
                m_lastMeasurementIsInTolerance = (fillColor1 == Color.Green);
            }

            float circleSize = Math.Max(8.0f, 0.035f * GraphRect.Height);

            PointF pt1 = new PointF();
            PointF pt2 = new PointF();
            if (measLABCH_1 != null)
            {
                pt1.X = x + Convert.ToSingle(xAdvanced1 * ppx) - circleSize / 2.0f;
                pt1.Y = y - Convert.ToSingle(yAdvanced1 * ppy) - circleSize / 2.0f;
                drawPlotPoint(grid, fillColor1, pt1.X, pt1.Y, circleSize);
            }

            if (measLABCH_2 != null)
            {
                pt2.X = x + Convert.ToSingle(xAdvanced2 * ppx) - circleSize / 2.0f;
                pt2.Y = y - Convert.ToSingle(yAdvanced2 * ppy) - circleSize / 2.0f;
                drawPlotPoint(grid, fillColor2, pt2.X, pt2.Y, circleSize);
            }
            grid.Flush();
            grid.Save();

            // Put the inner grid graphics into the larger image, this will give us room for the
            // axis labels
            Bitmap outerGridImg = new Bitmap(this.Width, this.Height);
            Graphics G = Graphics.FromImage(outerGridImg);
            G.Clear(this.BackColor);
            G.DrawImage(innerGridImg, m_margin.Left, m_margin.Top);

            //Add the labels
            Font labelFont = this.Font;
            float labelHeight = G.MeasureString("Δa", labelFont).Height;
            float labelWidth = G.MeasureString("Δb", labelFont).Width;

            w = this.Width - m_margin.Horizontal;
            h = this.Height - m_margin.Vertical;
            G.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            G.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                G.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            drawVerticalGrid(G);
            drawHorizontalGrid(G);
            drawVerticalTickMarks(G);
            drawHorizontalTickMarks(G);

            // Draw a border on the inside of the grid
            G.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            // Points were placed in plot coordinates, so the margins are added to put the ΔE text
            // beside them on the full-size image.
            if (measLABCH_1 != null) drawPlotPointDeltaE(G, fillColor1, pt1.X + m_margin.Left, pt1.Y + m_margin.Top, circleSize, deltaE1);
            if (measLABCH_2 != null) drawPlotPointDeltaE(G, fillColor1, pt2.X + m_margin.Left, pt2.Y + m_margin.Top, circleSize, deltaE2);

            drawXAxisLabels(G, std_a);
            drawYAxisLabels(G, std_b);

            innerGridImg.Dispose();
            grid.Dispose();
            G.Dispose();

            return outerGridImg;
        }

        // Single sample plot with a dLab tolerance ellipse
        private Image imageForCIEAB(double[] stdLABCH, double[] measLABCH, double[] dLAB)
        {
            // dLab view drawn on one full-size bitmap: every plot coordinate gets the margins
            // added, nothing is squared and the ellipse is not rotated. The grid is drawn after
            // the point, so grid lines cross over it.
            Size sz = this.Size;
            int w = sz.Width - m_margin.Horizontal;
            int h = sz.Height - m_margin.Vertical;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(sz.Width, sz.Height);
            Graphics rectG = Graphics.FromImage(innerGridImg);
            rectG.Clear(this.BackColor);
            rectG.SmoothingMode = SmoothingMode.AntiAlias;
            rectG.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(rectG, new Rectangle(m_margin.Left, m_margin.Top, w, h));

            m_deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLABCH, dLAB);

            // Figure out how many pixels to every unit of deltaA and deltaB.
            double ppx = (double)w / (2.0 * m_deltaABRange);
            double ppy = (double)h / (2.0 * m_deltaABRange);

            // Add the ellipse
            GraphicsPath path = new GraphicsPath();
            Matrix myMatrix = new Matrix();
            float x = w / 2f;
            float y = h / 2f;
            float ex = 0.0f;      // ellipse x
            float ey = 0.0f;      // ellipse y
            // Example: dLab a 1.5 at 50 px per unit gives an ellipse 150 px wide.
            SizeF ellSize = new SizeF(Convert.ToSingle(2.0 * dLAB[1] * ppx), Convert.ToSingle(2.0 * dLAB[2] * ppy));
            ex = x - (ellSize.Width / 2.0f) + m_margin.Left;
            ey = y - (ellSize.Height / 2.0f) + m_margin.Top;

            path.AddEllipse(ex, ey, ellSize.Width, ellSize.Height);

            Color ellipseColor = m_ellipseColor;
            if (ellipseColor == Color.White)
            {
                ellipseColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = ellipseColor;
            }
            rectG.FillPath(new SolidBrush(ellipseColor), path);

            // Add stroke
            Color strokeColor = Color.FromArgb(128, Color.Gray);
            rectG.DrawPath(new Pen(strokeColor), path);

            // Plot measurement point
            double xAdvanced = measLABCH[1] - stdLABCH[1];
            double yAdvanced = measLABCH[2] - stdLABCH[2];
            Color fillColor = Color.Black;
            if (m_showPassFail)
            {
                // Passing needs both |Δa| ≤ dLab a and |Δb| ≤ dLab b, each axis checked on its
                // own; Δa 0.5 and Δb 1.2 with limits 1 and 1 fail on Δb.
                bool tolerant = !(Math.Abs(xAdvanced) > dLAB[1] || Math.Abs(yAdvanced) > dLAB[2]);
                fillColor = tolerant ? Color.Green : Color.Red;
                m_lastMeasurementIsInTolerance = (fillColor == Color.Green);
            }

            float circleDiameter = Math.Max(8.0f, 0.038f * GraphRect.Height);
            x = x + Convert.ToSingle(xAdvanced * ppx) - circleDiameter / 2.0f;
            y = y - Convert.ToSingle(yAdvanced * ppy) - circleDiameter / 2.0f;
            drawPlotPoint(rectG, fillColor, m_margin.Left + x, m_margin.Top + y, circleDiameter);

            //Draw the axis labels
            Font labelFont = this.Font;
            float labelHeight = rectG.MeasureString("Δa", labelFont).Height;
            float labelWidth = rectG.MeasureString("Δb", labelFont).Width;

            rectG.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            rectG.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                rectG.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            drawVerticalGrid(rectG);
            drawHorizontalGrid(rectG);
            drawVerticalTickMarks(rectG);
            drawHorizontalTickMarks(rectG);

            // Draw a border on the inside of the grid
            rectG.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            drawXAxisLabels(rectG, stdLABCH[1]);
            drawYAxisLabels(rectG, stdLABCH[2]);

            rectG.Dispose();

            return innerGridImg;
        }

        // Plots a single deltaA / deltaB point
        private Image imageForCIEAB(double deltaA, double deltaB)
        {
            // Δa/Δb point view with axis values relative to 0. The margin Padding is copied at the
            // start and assigned back at the end; this builder does not square the plot.
            Size sz = this.Size;
            Padding m = m_margin;

            int w = sz.Width - m_margin.Horizontal;
            int h = sz.Height - m_margin.Vertical;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(sz.Width, sz.Height);
            Graphics rectG = Graphics.FromImage(innerGridImg);
            rectG.Clear(this.BackColor);
            rectG.SmoothingMode = SmoothingMode.AntiAlias;
            rectG.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(rectG, new Rectangle(m_margin.Left, m_margin.Top, w, h));

            // Grid lines are drawn before the range is set; they depend only on size, margins and
            // label counts.
            drawVerticalGrid(rectG);
            drawHorizontalGrid(rectG);

            m_deltaABRange = CalcMaxDeltaABRange(deltaA, deltaB);

            drawVerticalTickMarks(rectG);
            drawHorizontalTickMarks(rectG);


            //Plot measurement point

            double ppx = (double)w / (2.0 * m_deltaABRange);
            double ppy = (double)h / (2.0 * m_deltaABRange);

            int ticks = w / 10;
            float x = w / 2f;
            float y = h / 2f;
            float circleSize = IsReportView ? 36 : 12;

            // Small grid-coloured dot at the origin, half the 12 px circle size, or half of 36 in
            // report view.
            rectG.FillEllipse(new SolidBrush(GridColor), m_margin.Left + x - circleSize / 4, m_margin.Top + y - circleSize / 4, circleSize / 2, circleSize / 2);

            // The point's diameter is 8% of the whole control height; a 200 px control gives 16
            // px.
            float dist = 0.08f * (float)sz.Height;

            float x1 = x + Convert.ToSingle(deltaA * ppx) - dist / 2.0f;
            float y1 = y - Convert.ToSingle(deltaB * ppy) - dist / 2.0f;
            rectG.FillEllipse(Brushes.Gray, m_margin.Left + x1, m_margin.Top + y1, dist, dist);
            string pointLabel = string.Format("CMY ({0:F2},{1:F2})", Math.Round(deltaA, 2), Math.Round(deltaB, 2));
            SizeF sizeF = rectG.MeasureString(pointLabel, this.Font);
            // The caption is centred under the point and clamped so it neither starts left of the
            // plot nor ends right of it; if it would pass the plot bottom it moves up by two
            // diameters, above the point. Example: with dist 16 and the point top at y1, the text
            // goes at y1 + 16, or y1 - 16 after the move.
            int textX = Math.Max(m_margin.Left, m_margin.Left + (int)(x1 - (sizeF.Width / 2)));
            textX = Math.Min(textX, m_margin.Left + w - (int)(sizeF.Width));
            int textY = m_margin.Top + (int)(y1 + dist);
            if (textY + sizeF.Height > m_margin.Top + h)
                textY -= (int)(2.0f * dist);
            rectG.DrawString(pointLabel, this.Font, m_textBrush, textX, textY);

            //Draw the axis labels
            Font labelFont = this.Font;
            float labelHeight = rectG.MeasureString("Δa", labelFont).Height;
            float labelWidth = rectG.MeasureString("Δb", labelFont).Width;

            rectG.DrawString("Δb", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            rectG.DrawString("Δa", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);
            if (!string.IsNullOrEmpty(Title))
            {
                rectG.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - labelHeight);
            }

            // Draw a border on the inside of the grid
            rectG.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            drawXAxisLabels(rectG, 0);
            drawYAxisLabels(rectG, 0);
            rectG.Dispose();
            m_margin = m;

            return innerGridImg;

        }

        // Draws numbered samples around the average Lab at (0,0), using absolute a*/b* axis values.
        // Samples are drawn in white and the selected index (if above -1) in cyan.
        private Image imageForCIEAB(double[] avgLAB, double[] measLABs, int selectIndex)
        {
            // Average-Lab view: samples are placed by their offset from the average, axes show
            // absolute a* and b* values around it with captions "a*" and "b*" and no title, and
            // each sample is a numbered disc whose hit rectangle goes into m_clickRectList. The
            // dotted line is drawn before the grid, so grid lines cross it.
            Size sz = this.Size;

            // Old hit rectangles are removed first, so only points in the new image answer mouse
            // events.
            m_clickRectList.Clear();
            int w = sz.Width - m_margin.Horizontal;
            int h = sz.Height - m_margin.Vertical;

            // Make separate graphic object for drawing the inside of the grid
            Bitmap innerGridImg = new Bitmap(sz.Width, sz.Height);
            Graphics grid = Graphics.FromImage(innerGridImg);
            grid.Clear(this.BackColor);
            grid.SmoothingMode = SmoothingMode.AntiAlias;
            grid.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            drawAxisColors(grid, new Rectangle(m_margin.Left, m_margin.Top, w, h));

            // Get deltaAMax and deltaBMax
            m_deltaABRange = CalcMaxDeltaABRange(avgLAB, measLABs);

            // Figure out how many pixels to every unit of deltaA and deltaB.
            double ppx = (double)w / (2.0 * m_deltaABRange);
            double ppy = (double)h / (2.0 * m_deltaABRange);

            Font labelFont = this.Font;
            float labelHeight = grid.MeasureString("a*", labelFont).Height;
            float labelWidth = grid.MeasureString("b*", labelFont).Width;

            grid.DrawString("b*", labelFont, m_textBrush, m_margin.Left + w / 2 - labelWidth / 2, m_margin.Top - labelHeight);
            grid.DrawString("a*", labelFont, m_textBrush, this.Width - m_margin.Right, m_margin.Top + h / 2 - labelHeight / 2);

            // Plot average lab point
            float x = w / 2f;
            float y = h / 2f;
            double std_a = avgLAB[1];
            double std_b = avgLAB[2];
            if (DrawDottedLine)
            {
                PointF origCircleCenter = new PointF(m_margin.Left + x, m_margin.Top + y);
                drawDirtLine(grid, origCircleCenter, std_a, std_b, ppx, ppy, new System.Drawing.RectangleF(m_margin.Left, m_margin.Top, w, h));
            }
            drawVerticalGrid(grid);
            drawHorizontalGrid(grid);
            drawVerticalTickMarks(grid);
            drawHorizontalTickMarks(grid);

            // 3.8% of the plot height, never under 18 px.
            float plotDiameter = Math.Max(18.0f, 0.038f * GraphRect.Height);
            Color blue = Color.Cyan;
            int count = measLABs.Length / 3;

            float selectX = 0.0f;
            float selectY = 0.0f;

            for (int i = 0; i < count; ++i)
            {
                double xAdvanced = measLABs[i * 3 + 1] - avgLAB[1];
                double yAdvanced = measLABs[i * 3 + 2] - avgLAB[2];

                float circleX = x + Convert.ToSingle(xAdvanced * ppx) - plotDiameter / 2.0f;
                float circleY = y - Convert.ToSingle(yAdvanced * ppy) - plotDiameter / 2.0f;
                // The selected sample is only remembered here and drawn after the loop, so it sits
                // above every other point.
                if (i == selectIndex)
                {
                    selectX = circleX;
                    selectY = circleY;
                }
                else
                {
                    drawNumberedPlotPoint(grid, (i + 1).ToString(), Color.White, m_margin.Left + circleX, m_margin.Top + circleY, plotDiameter);
                }
            }

            // The selected disc is drawn only when both remembered coordinates are non-zero; an
            // index of -1 or past the last sample leaves them at 0 and draws nothing. Its hit
            // rectangle is added last.
            if (selectX != 0.0f && selectY != 0.0f)
            {
                drawNumberedPlotPoint(grid, (selectIndex + 1).ToString(), blue, m_margin.Left + selectX, m_margin.Top + selectY, plotDiameter);
            }

            // Draw a border on the inside of the grid
            grid.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, w, h);

            // Absolute mode: values centred on the average's a and b, without plus signs.
            drawXAxisLabels(grid, avgLAB[1], true);
            drawYAxisLabels(grid, avgLAB[2], true);

            grid.Dispose();
            return innerGridImg;
        }

        // Calculates the SLCH scalars for the given delta E formula
        public double[] CalcSLCH(double[] std_labch, double[] mea_labch, DeltaEFormulaType deForm, double[] deFormLCH, double avgL = -1d)
        {
            // Returns three weights {lightness, chroma, hue} for the tolerance ellipse; the image
            // builders multiply them by the tolerance and use positions 1 and 2 as semi-axes. A
            // formula not listed falls back to CIE1976, all ones, and avgL only affects CIE2000.
            switch (deForm)
            {
                case DeltaEFormulaType.CMC:
                    return calcSLCHForCMC(std_labch, deFormLCH);

                case DeltaEFormulaType.CIE1976:
                    return calcSLCHForCIELAB();

                case DeltaEFormulaType.CIE1994:
                    return calcSLCHForCIE94(std_labch);

                case DeltaEFormulaType.CIE2000:
                    return calcSLCHForCIE2000(std_labch, mea_labch, deFormLCH, avgL);
            }

            return calcSLCHForCIELAB();
        }

        /// <summary>
        /// CMC weights from the standard's L (position 0), chroma (3) and hue (4). Lightness and
        /// chroma weights are multiplied by deFormLCH[0] and [1]; the hue weight is built from the
        /// already multiplied chroma weight, so it scales with deFormLCH[1] too. Example: L 50
        /// gives 2.04875 / 1.8825 ≈ 1.088, and C 30 gives 0.638 + 1.914 / 1.393 ≈ 2.012.
        /// </summary>
        private double[] calcSLCHForCMC(double[] labch, double[] deFormLCH)
        {
            double[] SLCH = new double[3];
            double l = labch[0];
            double c = labch[3];
            double h = labch[4];

            double c4 = c * c * c * c;
            double f = Math.Sqrt(c4 / (c4 + 1900));
            double t = 0;

            if (h >= 164 && h <= 345)
                t = 0.56 + Math.Abs(0.2 * Math.Cos(h + 168));
            else
                t = 0.36 + Math.Abs(0.4 * Math.Cos(h + 35));

            // Lightness below 16 gets the fixed weight 0.511.
            SLCH[0] = (l < 16) ?
                (0.511) :
                (0.040975 * l) / (1 + 0.01765 * l);
            SLCH[0] *= deFormLCH[0];

            SLCH[1] = 0.638 + 0.0638 * c / (1 + 0.0131 * c);
            SLCH[1] *= deFormLCH[1];

            // f = sqrt(C⁴ / (C⁴ + 1900)) mixes T in: chroma 0 gives f = 0 and a hue weight equal
            // to the chroma weight, and high chroma moves f toward 1 and the weight toward chroma
            // weight times T.
            SLCH[2] = SLCH[1] * (f * t + 1 - f);

            return SLCH;
        }

        /// <summary>
        /// CIE1976 weighs every direction equally, so the ellipse becomes a circle with the
        /// tolerance as its radius.
        /// </summary>
        private double[] calcSLCHForCIELAB()
        {
            double[] SLCH = new double[] { 1.0, 1.0, 1.0 };

            return SLCH;
        }

        /// <summary>
        /// CIE94 weights from chroma at position 3: 1, 1 + 0.045·C and 1 + 0.015·C; chroma 40 gives
        /// 1, 2.8 and 1.6.
        /// </summary>
        private double[] calcSLCHForCIE94(double[] labch)
        {
            double l = labch[0];
            double c = labch[3];
            double h = labch[4];

            double[] SLCH = new double[3];
            SLCH[0] = 1.0;
            SLCH[1] = 1.0 + 0.045 * c;
            SLCH[2] = 1.0 + 0.015 * c;

            return SLCH;
        }

        /// <summary>
        /// Steps L, C and h of the standard up and down until the CIE2000 delta E exceeds the tolerance
        /// and returns the resulting L, C and h ranges
        /// </summary>
        private double[] calcSLCHForCIE20002(double[] stdLABCH, double deTolerance, double[] deFormLCH, out double lMin, out double lMax, out double cMin, out double cMax, out double hMin, out double hMax)
        {
            // Delta E is compared at two decimals against the tolerance rounded the same way, and
            // the search starts from the standard's L, C and h (positions 0, 3 and 4).
            double tolerance = Math.Round(deTolerance, 2);
            double[] stdLCH = new double[] { stdLABCH[0], stdLABCH[3], stdLABCH[4] };

            // Each limit walks in 0.01 steps: L up to 100 and down to 0, C up to 128 and down to
            // 0, h up to 359.99 and down to 0. The returned spans are max minus min for each
            // component.
            lMax = findCIE2000Limit(stdLABCH, stdLCH, 0, 0.01, 100.0, tolerance, deFormLCH);
            lMin = findCIE2000Limit(stdLABCH, stdLCH, 0, -0.01, 0.0, tolerance, deFormLCH);
            cMax = findCIE2000Limit(stdLABCH, stdLCH, 1, 0.01, 128.0, tolerance, deFormLCH);
            cMin = findCIE2000Limit(stdLABCH, stdLCH, 1, -0.01, 0.0, tolerance, deFormLCH);
            hMax = findCIE2000Limit(stdLABCH, stdLCH, 2, 0.01, 359.99, tolerance, deFormLCH);
            hMin = findCIE2000Limit(stdLABCH, stdLCH, 2, -0.01, 0.0, tolerance, deFormLCH);

            return new double[] { Math.Abs(lMax - lMin), Math.Abs(cMax - cMin), Math.Abs(hMax - hMin) };
        }

        /// <summary>
        /// Walks one LCh component from the start in fixed steps, converting to Lab with
        /// ColorLib.LChToLab and computing CIE2000 delta E against the standard each time, and
        /// returns the first value whose rounded delta E exceeds the tolerance. If the bound is
        /// reached first, the value at or past the bound is returned; a full L walk takes up to
        /// 10000 steps.
        /// </summary>
        private double findCIE2000Limit(double[] stdLABCH, double[] startLCH, int index, double step, double limit, double tolerance, double[] deFormLCH)
        {
            // Works on a clone so the caller's start array stays the same across the six searches.
            double[] lch = (double[])startLCH.Clone();
            while (true)
            {
                double[] lab = ColorLib.LChToLab(lch);
                double de = Math.Round(ColorLib.DeltaE(lab, stdLABCH, DeltaEFormulaType.CIE2000, deFormLCH), 2);
                if (de > tolerance)
                    return lch[index];

                lch[index] += step;
                if (step > 0 ? lch[index] >= limit : lch[index] <= limit)
                    return lch[index];
            }
        }

        /// <summary>
        /// CIE2000 weights scaled by deFormLCH[0], [1] and [2]. labch1 is the standard and labch2
        /// the measurement; L1 is avgL when one is given (anything but -1) and the measurement's L
        /// otherwise, and L2 is the standard's L. Positions 1 and 2 hold a and b, position 3
        /// chroma.
        /// </summary>
        private double[] calcSLCHForCIE2000(double[] labch1, double[] labch2, double[] deFormLCH, double avgL = -1d)
        {
            double L1;
            if (avgL != -1)
                L1 = avgL;
            else
                L1 = labch2[0];

            double L2 = labch1[0];
            double C1 = labch1[1];
            double H1 = labch1[2];
            double b1 = labch1[3];
            double R1 = labch1[4];

            double La = L1;
            double C2 = labch2[1];
            double H2 = labch2[2];
            double b2 = labch2[3];
            double R2 = labch2[4];

            double kLCH_l = deFormLCH[0];
            double kLCH_c = deFormLCH[1];
            double kLCH_h = deFormLCH[2];

            double Lbar = (L1 + L2) / 2.0;
            // The mean chroma of the two colours feeds G; a mean of 25 gives a ratio of 0.5 and G
            // = (1 - sqrt(0.5)) / 2 ≈ 0.146.
            double cbar = (b1 + b2) / 2.0;
            double Cbar7 = cbar * cbar * cbar * cbar * cbar * cbar * cbar;
            double c25 = 6103515625.0;
            double G = (1.0 - Math.Sqrt(Cbar7 / (Cbar7 + c25))) / 2.0;
            double C1P = C1 * (1.0 + G);
            double C2P = C2 * (1.0 + G);
            double C1BP = Math.Sqrt(C1P * C1P + H1 * H1);
            double C2BP = Math.Sqrt(C2P * C2P + H2 * H2);
            double CBAP = (C1BP + C2BP) / 2.0;

            double H1P = radiansToDegrees(Math.Atan2(H1, C1P));
            double H2P = radiansToDegrees(Math.Atan2(H2, C2P));

            double HBarP;
            if (Math.Abs(H1P - H2P) > 180)
                HBarP = (H1P + H2P + 360) / 2.0;
            else
                HBarP = (H1P + H2P) / 2.0;

            double T = 1.0 -
                    0.17 * Math.Cos(degreesToRadians(HBarP - 30.0)) +
                    0.24 * Math.Cos(degreesToRadians(2.0 * HBarP)) +
                    0.32 * Math.Cos(degreesToRadians(3.0 * HBarP + 6.0)) -
                    0.20 * Math.Cos(degreesToRadians(4.0 * HBarP - 63.0));

            double[] scalars = new double[3];
            double C1CB = (Lbar - 50.0) * (Lbar - 50.0);
            // Lightness weight: Lbar 50 gives exactly 1, and Lbar 70 gives 1 + 0.015·400 /
            // sqrt(420) ≈ 1.293, before the kL factor.
            scalars[0] = 1.0 + 0.015 * C1CB / Math.Sqrt(20.0 + C1CB);
            scalars[0] *= kLCH_l;

            // Chroma and hue weights use the mean of the adjusted chromas; a mean of 20 gives 1.9
            // for chroma and 1 + 0.3·T for hue, before the k factors.
            scalars[1] = 1.0 + 0.045 * CBAP;
            scalars[1] *= kLCH_c;

            scalars[2] = 1.0 + 0.015 * CBAP * T;
            scalars[2] *= kLCH_h;

            return scalars;
        }

        /// <summary>
        /// Converts and wraps into 0–360, so negative Atan2 results come out positive: -π/2 becomes
        /// 270.
        /// </summary>
        private double radiansToDegrees(double rad)
        {
            double deg = 180.0 * rad / Math.PI;
            while (deg < 0)
                deg += 360;
            while (deg > 360)
                deg -= 360;
            return deg;
        }

        /// <summary>
        /// Wraps into 0–360 before converting, so -30 becomes 330; the cosines taken by the callers
        /// are unchanged by the wrap.
        /// </summary>
        private double degreesToRadians(double deg)
        {
            while (deg < 0)
                deg += 360;
            while (deg > 360)
                deg -= 360;
            double rad = (deg * Math.PI) / 180.0;
            return rad;
        }

        /// <summary>
        /// Raises the delete event only when the right-click that opened the menu landed on a
        /// numbered point.
        /// </summary>
        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MouseDownItemIndex != -1)
            {
                DeleteItemFromRightClick?.Invoke(this, new EventArgs());
            }

        }

        /// <summary>
        /// Cancels the menu when the last mouse-down hit no point, so a right-click elsewhere shows
        /// nothing.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MouseDownItemIndex == -1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hand cursor over any recorded point rectangle, the default cursor elsewhere.
        /// </summary>
        private void EllipseGraph_MouseMove(object sender, MouseEventArgs e)
        {
            int index = m_clickRectList.FindIndex(delegate (Tuple<int, RectangleF> r)
            {
                RectangleF rect = r.Item2;
                return rect.Contains(e.Location.X, e.Location.Y);
            });

            if (index > -1)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Hides the context menu as soon as the pointer leaves it.
        /// </summary>
        private void contextMenuStrip1_MouseLeave(object sender, EventArgs e)
        {
            if (contextMenuStrip1.Visible)
                contextMenuStrip1.Hide();
        }

        /// <summary>
        /// Every mouse-down resets the index to -1, and only a right button over a recorded
        /// rectangle sets it. Find returns the first match in drawing order, so where discs overlap
        /// the earlier-drawn one is reported even though a later one is drawn on top.
        /// </summary>
        private void EllipseGraph_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownItemIndex = -1;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Tuple<int, RectangleF> item = m_clickRectList.Find(delegate (Tuple<int, RectangleF> r)
                {
                    RectangleF rect = r.Item2;
                    return rect.Contains(e.Location.X, e.Location.Y);
                });

                if (item != null)
                    MouseDownItemIndex = item.Item1;
            }
        }
    }
}
