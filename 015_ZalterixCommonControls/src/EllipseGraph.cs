/*
 * Renders colour-measurement results as a Δa/Δb scatter graph in a Windows Forms control, painting
 * each result into a bitmap that becomes the control's BackgroundImage. Each public LoadData
 * overload caches its inputs, disposes the previous image, clears the click targets, calls a
 * matching private renderer and records which overload ran, so ReloadData can replay it later, for
 * example after a resize. A renderer picks a symmetric axis half-span, m_deltaABRange, which sets
 * the pixel scale. It draws the tolerance ellipse and the points, then adds axis names, grid, tick
 * lines and value labels in the margins. Numbered points register hit rectangles that the mouse
 * handlers and context menu use to raise DeleteItemFromRightClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace Zalterix.CommonControls
{
    /// <summary>
    /// The control never paints in OnPaint: every view is a finished bitmap put in BackgroundImage,
    /// and BackgroundImageLayout None (set in InitializeComponent) shows it unscaled at the
    /// top-left corner. Bitmap pixel coordinates therefore equal control client coordinates, which
    /// the click rectangles depend on.
    /// </summary>
    public class EllipseGraph : UserControl
    {
        /// <summary>
        /// Each grid division is split into this many parts, so the tick helpers draw
        /// k_ticksPerDivision - 1 faint lines inside every division, three with the value 4.
        /// </summary>
        private const int k_ticksPerDivision = 4;

        /// <summary>
        /// Half of the visible Δa and Δb span. Both axes run from -m_deltaABRange to
        /// +m_deltaABRange around the plot centre, so the scale is plot width / (2 × range) pixels
        /// per unit. A range of 4 on a 200 px plot gives 25 px per unit. Each renderer sets it
        /// before it scales points or draws axis labels, and the label helpers read it afterwards.
        /// </summary>
        private double m_deltaABRange = 0.0d;
        /// <summary>
        /// Space kept free around the plot for the title, axis names and value labels.
        /// RestoreDefaultMargins sets it from measured text, squareAndCenterGraph adds to it, and
        /// every drawing helper offsets by it, so all of them must see the same value during one
        /// render.
        /// </summary>
        private Padding m_margin;
        /// <summary>
        /// When true, plot points are coloured green or red against the tolerance and
        /// LastMeasurementIsInTolerance is updated. When false, points stay black and the flag
        /// keeps its old value.
        /// </summary>
        private bool m_showPassFail = false;

        /// <summary>
        /// Raised by the Delete item of the context menu, but only when the right-click that opened
        /// it landed on a numbered point. Handlers read MouseDownItemIndex to learn which sample
        /// was hit.
        /// </summary>
        public event EventHandler DeleteItemFromRightClick;

        /// <summary>
        /// Records which LoadData overload ran last so ReloadData can replay it. Values 0, 1, 2, 4,
        /// 5 and 6 are replayed; 3 marks the no-data grid, which is redrawn empty.
        /// </summary>
        private int m_loadDataFlavor = 0;
        /// <summary>
        /// This field and those below up to m_selectIndex hold the last LoadData arguments so that
        /// ReloadData can call the same overload again. LABCH arrays are read by position
        /// throughout: 0 is L, 1 is a, 2 is b, 3 is chroma and 4 is the hue angle in degrees, which
        /// the renderers also use as the rotation of the ellipse.
        /// </summary>
        private double[] m_stdLABCH = null;
        private double[] m_meaLABCH = null;
        /// <summary>
        /// The ΔE tolerance. It is multiplied into the SLCH weights to size the ellipse and
        /// compared with the rounded ΔE for pass/fail.
        /// </summary>
        private double m_maxDE = 0.0;
        private DeltaEFormulaType m_deForm = DeltaEFormulaType.CIE1976;
        /// <summary>
        /// Per-term weights multiplied into the SLCH results: entries 0 and 1 for CMC, entries 0 to
        /// 2 for CIE2000.
        /// </summary>
        private double[] m_deFormLCH = null;
        /// <summary>
        /// Per-axis limits for the overload with maxDLAB. Entry 1 is the Δa half-width and entry 2
        /// the Δb half-width of an unrotated ellipse, and the same two values decide pass/fail.
        /// </summary>
        private double[] m_maxDLAB = null;
        /// <summary>
        /// The Δa and Δb pair drawn by the delta-only overload. They are already deviations, so no
        /// standard is involved.
        /// </summary>
        private double m_deltaA = 0.0;
        private double m_deltaB = 0.0;
        /// <summary>
        /// Optional second measurement for the two-point overload. Either measurement may be null
        /// there.
        /// </summary>
        private double[] m_meaLABCH_2 = null;
        /// <summary>
        /// Reference colour for the averages view, whose entries 1 and 2 become the centre of the
        /// plot.
        /// </summary>
        private double[] m_avgLab = null;
        /// <summary>
        /// Flat array of Lab triples, with L, a and b of measurement i at i*3, i*3+1 and i*3+2. The
        /// measurement count is Length / 3, so trailing values that do not fill a triple are
        /// ignored.
        /// </summary>
        private double[] m_meaLABs = null;
        /// <summary>
        /// Zero-based index of the measurement to highlight in the averages view. A value that
        /// matches no measurement, such as -1, highlights nothing.
        /// </summary>
        private int m_selectIndex = -1;

        /// <summary>
        /// Number of value labels along the x axis, which also sets the number of grid divisions
        /// (count - 1). IncreaseDecreaseLabelCount switches it between 5 and 9.
        /// </summary>
        private int m_labelCountX = 5;

        private int m_labelCountY = 5;

        /// <summary>
        /// Fill of the plot area only. The margins are filled with the control's BackColor.
        /// </summary>
        private Color m_graphBackgroundColor = Color.White;

        /// <summary>
        /// Created once from ForeColor in the constructor, so changing ForeColor later does not
        /// change the text colour of new renders.
        /// </summary>
        private Brush m_textBrush;
        /// <summary>
        /// Font for the sample numbers written inside numbered points.
        /// </summary>
        private Font PlotPointFont;

        /// <summary>
        /// White acts as "not chosen yet". The first rotated-ellipse render replaces it with a
        /// half-transparent colour derived from the standard, and that colour is then kept for
        /// later renders, even of other standards, until a caller sets EllipseColor back to White.
        /// </summary>
        private Color m_ellipseColor = Color.White;

        /// <summary>
        /// Set only by renders that evaluate pass/fail with m_showPassFail on. For multi-reading
        /// renders it reflects the last reading only.
        /// </summary>
        private bool m_lastMeasurementIsInTolerance;

        /// <summary>
        /// Pairs of zero-based sample index and the point's rectangle in control coordinates.
        /// drawNumberedPlotPoint fills it, load calls clear it, and the mouse handlers hit-test it.
        /// Only the averages view draws numbered points, so other views leave it empty.
        /// </summary>
        private List<Tuple<int, RectangleF>> m_clickRectList = new List<Tuple<int, RectangleF>>();

        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteSampleToolStripMenuItem;

        /// <summary>
        /// -1 unless the most recent mouse press was a right-click inside a numbered point. It
        /// gates both the context menu and the delete event.
        /// </summary>
        public int MouseDownItemIndex { get; private set; }

        public ColorObject SelectedColorObject { get; set; }

        /// <summary>
        /// Drawn at the top-left of the plot, above the grid, when not empty. RestoreDefaultMargins
        /// sizes the top margin from it, so set it before calling that method.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Starts as the control Font. It is used both for drawing the title and for measuring the
        /// top margin.
        /// </summary>
        public Font TitleFont { get; set; }

        /// <summary>
        /// When true, renderers draw a dotted line from the plot centre toward absolute a* = b* = 0
        /// (see drawDirtLine).
        /// </summary>
        public bool DrawDottedLine { get; set; }

        /// <summary>
        /// Keeps a point's rectangle and colours so the multi-reading renderer can choose every
        /// border colour, by sampling the bitmap, before any point is painted, and then draw them
        /// all in a second pass.
        /// </summary>
        struct PlotPt
        {
            public RectangleF Rect;
            public Color FillColor;
            public Color BorderColor;
        };

        /// <summary>
        /// Replaces all four margins at once. The next render uses them, and squareAndCenterGraph
        /// may still add to them.
        /// </summary>
        public Padding Margins
        {
            get { return m_margin; }
            set { m_margin = value; }
        }

        public bool ShowPassFail
        {
            get { return m_showPassFail; }
            set { m_showPassFail = value; }
        }

        /// <summary>
        /// Fixed grid colour. Grid lines use it as is, tick lines use it at alpha 128, and the
        /// delta-only view fills its centre marker with it.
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
        /// Besides spot size, it also enlarges the axis colour bars (12 to 36 px, 16 to 48 px) and
        /// widens the dotted line (2 to 6 px).
        /// </summary>
        public bool IsReportView { get; set; } = false;  // The report view uses larger spots for printing

        /// <summary>
        /// Built from Left and Top, so it is in the parent's coordinates rather than the control's.
        /// Renderers read only its Height, to size plot points.
        /// </summary>
        public Rectangle GraphRect
        {
            get
            {
                Rectangle r = new Rectangle(Left, Top, Width, Height);
                r.X += m_margin.Left;
                r.Width -= m_margin.Horizontal;
                r.Y += m_margin.Top;
                r.Height -= m_margin.Vertical;

                return r;
            }
        }

        /// <summary>
        /// Colour used to clear the plot area. Renderers that draw the axis bars also use it as the
        /// bars' backdrop.
        /// </summary>
        public Color GraphBackgroundColor
        {
            get { return m_graphBackgroundColor; }
            set { m_graphBackgroundColor = value; }
        }

        /// <summary>
        /// The order matters: InitializeComponent sets the Segoe UI 9.75 font and the 200×200 size
        /// first, then TitleFont copies that font, and RestoreDefaultMargins measures text with it.
        /// Measuring earlier would size the margins for the default font.
        /// </summary>
        public EllipseGraph()
        {
            InitializeComponent();
            // Kept apart from the control font so the numbers inside points stay small even if
            // Font grows.
            PlotPointFont = new Font(FontFamily.GenericSansSerif, 8);
            Title = String.Empty;
            TitleFont = this.Font;
            this.DoubleBuffered = true;

            // The brush is fixed here; all labels, axis names and ΔE texts use it.
            m_textBrush = new SolidBrush(this.ForeColor);
            // Called last so the measurements use the final Font and an empty Title, which makes
            // the top margin fit "Δb".
            RestoreDefaultMargins();
        }

        /// <summary>
        /// The constant Padding is only a starting value, because all four sides are then replaced
        /// by measured sizes. For example, if "-128.0" measures 40.3 px wide, Left becomes 41 + 3 =
        /// 44. Call it again after changing Title, TitleFont or Font, or after squareAndCenterGraph
        /// has widened the margins, to go back to text-sized margins.
        /// </summary>
        public void RestoreDefaultMargins()
        {
            m_margin = new Padding(50, 35, 38, 50);

            Graphics g = this.CreateGraphics();

            // "-128.0" is used as a wide sample label so that y-axis values up to that width fit
            // left of the plot.
            SizeF valueSize = g.MeasureString("-128.0", this.Font);
            // The top margin holds the title, or the "Δb" axis name when there is no title; both
            // are drawn just above the plot.
            SizeF titleSize = !String.IsNullOrEmpty(Title) ? g.MeasureString(Title, TitleFont) : g.MeasureString("Δb", this.Font);
            SizeF rightSize = g.MeasureString("Δa", this.Font);
            SizeF bottomSize = g.MeasureString("-128.0", this.Font);

            // Three extra pixels keep right-aligned y labels off the plot border.
            m_margin.Left = (int)Math.Ceiling(valueSize.Width) + 3;
            // Only the height matters at the top, because the text sits directly above the plot
            // edge.
            m_margin.Top = (int)Math.Ceiling(titleSize.Height);
            m_margin.Right = (int)Math.Ceiling(rightSize.Width);
            // The extra 3 px matches drawXAxisLabels, which starts its labels 3 px below the plot
            // bottom.
            m_margin.Bottom = (int)Math.Ceiling(bottomSize.Height) + 3;
        }

        /// <summary>
        /// Returns the axis half-span that fits one measurement and a tolerance half-axis. It takes
        /// the larger magnitude of the scaled Δa, Δb and maxDE, keeps 1 as the minimum, and
        /// otherwise adds 8 %, rounds up and makes the result even. Example: Δa 3, Δb -1, maxDE 2
        /// gives candidates 3.24 and 2, then 3.24 × 1.08 = 3.4992, ceiling 4, already even, so the
        /// range is 4.
        /// </summary>
        public static double CalcMaxDeltaABRange(double[] stdLABCH, double[] meaLABCH,
                          double maxDE)
        {
            List<double> listDA = new List<double>();
            List<double> listDB = new List<double>();

            double denom = 1.08;   // regular Delta E (1.3 for CMC 1:1 and 1.05 for CIE 2000
                                   // gives higher deltaABRange than is necessary but is for aesthetics of display

            listDA.Add(denom * (meaLABCH[1] - stdLABCH[1]));
            // Measurement deviations are stretched by denom before comparison, so a point near the
            // edge still gets some border space.
            listDB.Add(denom * (meaLABCH[2] - stdLABCH[2]));

            // The tolerance half-axis goes into both lists, so the ellipse always fits along both
            // axes even when the point is near the centre.
            listDA.Add(maxDE);
            listDB.Add(maxDE);

            // Taking the absolute value of both the minimum and the maximum finds the largest
            // deviation whichever way it points.
            double da = Math.Max(Math.Abs(listDA.Min()), Math.Abs(listDA.Max()));
            double db = Math.Max(Math.Abs(listDB.Min()), Math.Abs(listDB.Max()));

            double maxDeltaABRange = Math.Max(da, db);

            // Very small spans are raised to 1 so the scale never exceeds plot width / 2 pixels
            // per unit.
            if (maxDeltaABRange < 1.0)
                maxDeltaABRange = 1.0;
            else
            {
                // Example: a largest value of 2.5 becomes 2.7, whose ceiling is 3.
                maxDeltaABRange = Math.Ceiling(maxDeltaABRange * 1.08);
                // The ceiling makes the value whole, so % 2 adds 0 or 1 and the result is even: 3
                // becomes 4 and 4 stays 4. An even range makes the middle labels of the 5-label
                // axis whole numbers, for example -4, -2, 0, +2, +4.
                maxDeltaABRange += (maxDeltaABRange % 2);
            }

            return maxDeltaABRange;
        }

        /// <summary>
        /// Same rounding scheme as the ΔE overload, but the limits come from per-axis tolerances in
        /// dLAB[1] and dLAB[2], there is no stretch on the measurement, and the margin factor is
        /// 1.05. Example: Δa -2.2 with limit 1.5 and Δb 0.4 with limit 3 gives a largest value of
        /// 3, then 3.15, ceiling 4, so the range is 4.
        /// </summary>
        public static int CalcMaxDeltaABRange(double[] stdLABCH, double[] meaLABCH, double[] dLAB)
        {
            List<double> listDA = new List<double>();
            List<double> listDB = new List<double>();

            listDA.Add(meaLABCH[1] - stdLABCH[1]);
            listDB.Add(meaLABCH[2] - stdLABCH[2]);

            // Only the a and b limits count, because the drawn ellipse has half-axes dLAB[1] and
            // dLAB[2].
            listDA.Add(dLAB[1]);
            listDB.Add(dLAB[2]);
            double da = Math.Max(Math.Abs(listDA.Min()), Math.Abs(listDA.Max()));
            double db = Math.Max(Math.Abs(listDB.Min()), Math.Abs(listDB.Max()));
            double maxDeltaABRange = Math.Max(da, db);

            if (maxDeltaABRange < 1.0)
                maxDeltaABRange = 1.0;
            else
            {
                // A 5 % margin keeps the point or ellipse edge inside the border before rounding
                // up.
                maxDeltaABRange = Math.Ceiling(maxDeltaABRange * 1.05);
                maxDeltaABRange += (maxDeltaABRange % 2);
            }

            // The value is already whole after the ceiling and the even step, so the cast only
            // changes the type.
            return (int)maxDeltaABRange;
        }

        /// <summary>
        /// Range for a bare Δa/Δb pair with no tolerance. Example: -1.9 and 0.6 give 1.9, then
        /// 1.995, ceiling 2, so the range is 2.
        /// </summary>
        public static int CalcMaxDeltaABRange(double deltaA, double deltaB)
        {
            List<double> listDA = new List<double>();
            List<double> listDB = new List<double>();
            // The one-element lists keep the same min/max pattern as the other overloads.
            listDA.Add(deltaA);
            listDB.Add(deltaB);
            double da = Math.Max(Math.Abs(listDA.Min()), Math.Abs(listDA.Max()));
            double db = Math.Max(Math.Abs(listDB.Min()), Math.Abs(listDB.Max()));
            double maxDeltaABRange = Math.Max(da, db);

            if (maxDeltaABRange < 1.0d)
                maxDeltaABRange = 1.0d;
            else
            {
                // Any deviation of 1 or more is at least doubled in step by the even rounding, for
                // example 1.0 gives 1.05, then 2.
                maxDeltaABRange = Math.Ceiling(maxDeltaABRange * 1.05d);
                maxDeltaABRange += (maxDeltaABRange % 2);
            }

            return (int)maxDeltaABRange;
        }

        /// <summary>
        /// Range for a set of measurements around an average. Each triple's a and b deviation from
        /// avgLab is collected, and the largest magnitude is rounded as in the other overloads.
        /// Returns 0 when measLabs holds no complete triple.
        /// </summary>
        public static int CalcMaxDeltaABRange(double[] avgLab, double[] measLabs)
        {
            // Integer division drops an incomplete trailing triple, so a length of 5 counts as one
            // measurement.
            int measCount = measLabs.Length / 3;
            if (measCount < 1)
                return 0;
            List<double> listDA = new List<double>();
            List<double> listDB = new List<double>();
            for (int i = 0; i < measCount; i++)
            {
                // Entries i*3+1 and i*3+2 are a and b of measurement i; entry i*3 (L) is not used.
                listDA.Add(measLabs[i * 3 + 1] - avgLab[1]);
                listDB.Add(measLabs[i * 3 + 2] - avgLab[2]);
            }

            double da = Math.Max(Math.Abs(listDA.Min()), Math.Abs(listDA.Max()));
            double db = Math.Max(Math.Abs(listDB.Min()), Math.Abs(listDB.Max()));
            double maxDeltaABRange = Math.Max(da, db);

            if (maxDeltaABRange < 1.0)
                maxDeltaABRange = 1.0;
            else
            {
                maxDeltaABRange = Math.Ceiling(maxDeltaABRange * 1.05);
                maxDeltaABRange += (maxDeltaABRange % 2);
            }

            return (int)maxDeltaABRange;
        }

        /// <summary>
        /// Changes only the label and grid counts. Nothing is redrawn until the next LoadData or
        /// ReloadData. With 9 labels and a range of 4, the labels step by 1.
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
        /// Rebuilds the last view at the current size from the cached inputs. singleGraph,
        /// jobStdCount, spotDetailsView and drawDownsWithMeasData are not cached, so the caller
        /// must supply them again for flavours 0 and 6. The flavour-6 replay uses the defaults for
        /// noData, reportView, standardsDetailsView, color and sampleIndexes.
        /// </summary>
        public void ReloadData(bool singleGraph, int jobStdCount, bool spotDetailsView = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null)
        {

            // No image means nothing was loaded, or UnloadData ran, so there is nothing to replay.
            if (BackgroundImage == null)
            {
                return;
            }

            // Frees the old bitmap's memory before a new one of the current size is allocated.
            BackgroundImage.Dispose();

            // Each case calls the same overload that set the flavour, so the flavour stays as it
            // was, apart from the flavour-6 overload, which can record 3 again.
            switch (m_loadDataFlavor)
            {
                case 0:
                    LoadData(m_stdLABCH, m_meaLABCH, m_maxDE, m_deForm, m_deFormLCH, singleGraph);
                    break;
                // Passing no drawDownsWithMeasData here makes the multi-reading renderer return
                // null, so an empty grid is shown.
                case 6:
                    LoadData(m_stdLABCH, m_meaLABCH, m_maxDE, m_deForm, m_deFormLCH, jobStdCount, singleGraph, spotDetailsView, drawDownsWithMeasData);
                    break;
                // The no-data view needs no cached values, so the grid is redrawn directly and the
                // flavour stays 3.
                case 3:
                    BackgroundImage = emptyGridForCIELab();
                    break;
                case 4:
                    LoadData(m_stdLABCH, m_meaLABCH, m_meaLABCH_2, m_maxDE, m_deForm, m_deFormLCH, singleGraph);
                    break;
                case 5:
                    LoadData(m_avgLab, m_meaLABs, m_selectIndex);
                    break;
                case 1:
                    LoadData(m_stdLABCH, m_meaLABCH, m_maxDLAB);
                    break;
                case 2:
                    LoadData(m_deltaA, m_deltaB);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Single measurement against a ΔE tolerance ellipse (flavour 0). The previous image is
        /// disposed and the click targets cleared before rendering, so no hit rectangle refers to
        /// the old picture.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH, double maxDE,
                             DeltaEFormulaType deForm, double[] deFormLCH,
                             bool singleGraph = false)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            // Disposing first frees the old bitmap's memory before the renderer allocates two new
            // ones.
            if (BackgroundImage != null)
                BackgroundImage.Dispose();
            // Old hit rectangles would point at positions in the previous image.
            m_clickRectList.Clear();
            Image image = imageForCIEAB(stdLABCH, meaLABCH, maxDE, deForm, deFormLCH, singleGraph);

            BackgroundImage = image;

            // Recorded only after the image is built.
            m_loadDataFlavor = 0;
        }

        /// <summary>
        /// Two measurements against one tolerance ellipse (flavour 4). Either measurement may be
        /// null, in which case it is not plotted.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH_1, double[] meaLABCH_2, double maxDE,
            DeltaEFormulaType deForm, double[] deFormLCH,
            bool singleGraph = false)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH_1;
            // Cached separately so ReloadData can pass both measurements again.
            m_meaLABCH_2 = meaLABCH_2;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            if (BackgroundImage != null)
                BackgroundImage.Dispose();
            m_clickRectList.Clear();
            Image image = imageForCIEAB(stdLABCH, meaLABCH_1, meaLABCH_2, maxDE, deForm, deFormLCH, singleGraph);

            BackgroundImage = image;

            m_loadDataFlavor = 4;
        }
        /// <summary>
        /// The multi-reading and spot-detail entry point. noData gives an empty grid and flavour 3.
        /// spotDetailsView draws one measurement through imageFromCIELab. Otherwise every reading
        /// in drawDownsWithMeasData is plotted. Every non-empty outcome records flavour 6.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH, double maxDE,
                             DeltaEFormulaType deForm, double[] deFormLCH,
                             int jobStdCount, bool singleGraph = false,
                             bool spotDetailsView = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null, bool noData = false, bool loadAllDetailsView = false, bool reportView = false, bool standardsDetailsView = false, ColorObject color = null, int[] sampleIndexes = null)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH;
            m_maxDE = maxDE;
            m_deForm = deForm;
            m_deFormLCH = deFormLCH;

            if (BackgroundImage != null)
                BackgroundImage.Dispose();
            m_clickRectList.Clear();
            Image image;
            // The no-data grid has no ellipse, points or value labels.
            if (noData)
            {
                image = emptyGridForCIELab();
                m_loadDataFlavor = 3;
            }
            else
            {
                // The spot view uses the standard and the single measurement passed here;
                // drawDownsWithMeasData is ignored.
                if (spotDetailsView)
                {
                    image = imageFromCIELab(stdLABCH, meaLABCH, maxDE, deForm, deFormLCH, reportView, standardsDetailsView, color);
                }
                else 
                {
                    // This renderer returns null when drawDownsWithMeasData is null or empty.
                    image = this.imageForCIEAB(stdLABCH, maxDE, deForm, deFormLCH, jobStdCount, singleGraph, drawDownsWithMeasData, noData, loadAllDetailsView, reportView, standardsDetailsView, sampleIndexes);
                }
                
                // Falling back to an empty grid keeps the control showing axes instead of no
                // image.
                if (image == null)
                {
                    image = emptyGridForCIELab();
                }
                // Flavour 6 is recorded even after the fallback, so a later ReloadData with
                // readings shows them.
                m_loadDataFlavor = 6;
            }
            this.BackgroundImage = image;
        }

        /// <summary>
        /// Builds the axes-only picture: it squares the plot, paints the axis colour bars in the
        /// plot bitmap, then adds axis names, title, grid, tick lines and border on a full-size
        /// bitmap. No value labels are drawn, so m_deltaABRange does not affect what appears.
        /// </summary>
        private Image emptyGridForCIELab()
        {
            // Must run before the sizes are read, because it widens the margins to make the plot
            // square.
            squareAndCenterGraph();
            Size sz = Size;

            int width = sz.Width - m_margin.Horizontal;
            int height = sz.Height - m_margin.Vertical;

            // Bitmap rejects a zero or negative size, so the control must be larger than its
            // margins in both directions.
            Bitmap bitmapForGraph = new Bitmap(width, height);

            Graphics graphicsForGraph = Graphics.FromImage(bitmapForGraph);
            // Clears the plot-sized bitmap; the margins are painted separately on the full-size
            // bitmap below.
            graphicsForGraph.Clear(this.GraphBackgroundColor);
            graphicsForGraph.ResetTransform();

            graphicsForGraph.SmoothingMode = SmoothingMode.AntiAlias;
            graphicsForGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // The bars mark the axis directions: green at -a on the left, red at +a on the right,
            // yellow at +b on top and blue at -b at the bottom.
            drawAxisColors(graphicsForGraph, new Rectangle(0, 0, width, height));

            int ticksPerDivision = width / 10;

            GraphicsPath ellipse = new GraphicsPath();
            Matrix rotation = new Matrix();

            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            ellipse.Transform(rotation);

            graphicsForGraph.Flush();
            graphicsForGraph.Save();

            // Next, we set up the delta a and delta b bitmap.  We draw the graph and the text that
            // is going to the left and the bottom edges.

            Bitmap bitmapForDeltaAB = new Bitmap(sz.Width, sz.Height);
            // The full-control bitmap, into which the plot bitmap is copied and around which the
            // text goes.
            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            // The margins take the control BackColor, so the image blends into the control around
            // the plot.
            graphicsForDeltaAB.Clear(this.BackColor);
            // The plot bitmap sits at the margin offset, which is why the grid and tick helpers
            // work in margin-offset coordinates on this bitmap.
            graphicsForDeltaAB.DrawImage(bitmapForGraph, m_margin.Left, m_margin.Top);           // Draw the inner graph 

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            width = this.Width - m_margin.Horizontal;
            height = this.Height - m_margin.Vertical;

            // Δb is centred horizontally over the plot, one text height above its top edge.
            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            // Δa is placed in the right margin and centred vertically on the plot.
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            // The title shares the row of Δb, starting at the left plot edge.
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);
            // The helpers work out their rectangles from Width, Height and m_margin, so they have
            // to draw on the full-size bitmap and after the margins have been squared.
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);
            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);
            // The border also supplies the right and bottom grid lines, which the grid loops do
            // not draw.
            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // Only the returned bitmap survives; the temporary plot bitmap and both Graphics
            // objects are disposed.
            bitmapForGraph.Dispose();
            graphicsForGraph.Dispose();
            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }

        /// <summary>
        /// Per-axis tolerance view (flavour 1): an unrotated ellipse with half-axes maxDLAB[1] and
        /// maxDLAB[2] plus one measurement.
        /// </summary>
        public void LoadData(double[] stdLABCH, double[] meaLABCH, double[] maxDLAB)
        {
            m_stdLABCH = stdLABCH;
            m_meaLABCH = meaLABCH;
            m_maxDLAB = maxDLAB;

            if (BackgroundImage != null)
                BackgroundImage.Dispose();
            m_clickRectList.Clear();

            // This renderer does not square the plot, so the x and y scales differ when the plot
            // is not square.
            Image image = imageForCIEAB(stdLABCH, meaLABCH, maxDLAB);

            BackgroundImage = image;

            m_loadDataFlavor = 1;
        }
        /// <summary>
        /// Delta-only view (flavour 2): a point at (deltaA, deltaB) around a marked origin, with no
        /// standard and no tolerance.
        /// </summary>
        public void LoadData(double deltaA, double deltaB)
        {
            m_deltaA = deltaA;
            m_deltaB = deltaB;

            if (BackgroundImage != null)
            {
                BackgroundImage.Dispose();
            }
            m_clickRectList.Clear();

            Image image = imageForCIEAB(deltaA, deltaB);

            BackgroundImage = image;

            m_loadDataFlavor = 2;
        }

        /// <summary>
        /// Averages view (flavour 5): numbered points for each measurement around avgLab, with
        /// selectIndex highlighted.
        /// </summary>
        public void LoadData(double[] avgLab, double[] meaLABs, int selectIndex)
        {
            m_avgLab = avgLab;
            m_meaLABs = meaLABs;
            m_selectIndex = selectIndex;
            if (BackgroundImage != null)
            {
                BackgroundImage.Dispose();
            }

            // The click targets are not cleared here because this renderer clears them itself
            // before registering new ones.
            Image image = imageForCIEAB(avgLab, meaLABs, selectIndex);

            BackgroundImage = image;

            m_loadDataFlavor = 5;
        }

        /// <summary>
        /// Removes the picture and the click targets. After this ReloadData returns without drawing
        /// until a LoadData call supplies a new image.
        /// </summary>
        public void UnloadData()
        {
            BackgroundImage = null;
            m_clickRectList.Clear();
        }

        /// <summary>
        /// Draws full-height grid lines, starting at the left edge. The loop runs m_labelCountX - 1
        /// times and moves the line after each draw, so the last position, the right edge, is left
        /// to the border rectangle. Example: width 200 with 5 labels gives a spacing of 50 and
        /// lines at offsets 0, 50, 100 and 150.
        /// </summary>
        private void drawVerticalGrid(Graphics g)
        {
            Rectangle gRect = new Rectangle(m_margin.Left, m_margin.Top,
                                            Width - m_margin.Horizontal, Height - m_margin.Vertical);

            // Spacing between lines; fractional values are rounded per line so the lines stay on
            // whole pixels.
            double key = (double)gRect.Width / (m_labelCountX - 1);

            Pen linePen = new Pen(GridColor);

            PointF from = new PointF(gRect.Left, gRect.Top);
            PointF to = new PointF(gRect.Left, gRect.Bottom - 1);

            // The line at the current position is drawn before the position moves on, which is how
            // the left edge gets its line.
            for (int i = 1; i < m_labelCountX; i++)
            {
                g.DrawLine(linePen, from, to);

                // Positions are computed from i instead of being added up, so rounding errors do
                // not build up.
                from.X = gRect.Left + (int)Math.Round((key * i), 0);
                to.X = from.X;
            }
        }

        /// <summary>
        /// Same scheme as drawVerticalGrid but with full-width lines from the top edge down; the
        /// bottom edge is left to the border rectangle.
        /// </summary>
        private void drawHorizontalGrid(Graphics g)
        {
            Rectangle gRect = new Rectangle(m_margin.Left, m_margin.Top,
                                            Width - m_margin.Horizontal, Height - m_margin.Vertical);

            double key = (double)gRect.Height / (m_labelCountY - 1);

            Pen linePen = new Pen(GridColor);

            PointF from = new PointF(gRect.Left, gRect.Top);
            PointF to = new PointF(gRect.Right - 1, gRect.Top);

            for (int i = 1; i < m_labelCountY; i++)
            {
                g.DrawLine(linePen, from, to);

                from.Y = gRect.Top + (int)Math.Round((key * i), 0);
                to.Y = from.Y;
            }
        }
        /// <summary>
        /// Despite its name, this draws faint full-height vertical lines between the x grid lines.
        /// Each division gets k_ticksPerDivision - 1 of them at even spacing. Example: width 200
        /// with 5 labels gives a division of 50 and a step of 12.5, so lines at 12.5, 25, 37.5,
        /// then 62.5, 75, 87.5 and so on.
        /// </summary>
        private void drawHorizontalTickMarks(Graphics g)
        {
            Rectangle gRect = new Rectangle(m_margin.Left, m_margin.Top,
                                            Width - m_margin.Horizontal, Height - m_margin.Vertical);

            double key = (double)gRect.Width / (m_labelCountX - 1);
            // One quarter of a division with the constant 4.
            double keyDivisor = key / (k_ticksPerDivision);

            Pen linePen = new Pen(Color.FromArgb(128, GridColor));

            PointF from = new PointF(gRect.Left, gRect.Bottom - 1);
            PointF to = new PointF(from.X, gRect.Top);

            // One pass per division; there are labels - 1 of them.
            for (int i = 0; i < m_labelCountX - 1; i++)
            {
                // The first inner line sits one step past the division's left grid line.
                from.X = (float)(gRect.Left + (i * key) + keyDivisor);
                to.X = from.X;

                // k_ticksPerDivision - 1 lines leave the grid lines at both ends of the division
                // untouched.
                for (int j = 0; j < k_ticksPerDivision - 1; j++)
                {
                    g.DrawLine(linePen, from, to);
                    from.X = (float)(from.X + keyDivisor);
                    to.X = from.X;
                }
            }
        }

        /// <summary>
        /// The horizontal counterpart: faint full-width lines at quarter steps between the y grid
        /// lines, placed at fractional positions without rounding.
        /// </summary>
        private void drawVerticalTickMarks(Graphics g)
        {
            Rectangle gRect = new Rectangle(m_margin.Left, m_margin.Top,
                                            Width - m_margin.Horizontal, Height - m_margin.Vertical);

            double key = (double)gRect.Height / (m_labelCountY - 1);
            double keyDivisor = key / (k_ticksPerDivision);

            Pen linePen = new Pen(Color.FromArgb(128, GridColor));

            PointF from = new PointF(gRect.Left, gRect.Top);
            PointF to = new PointF(gRect.Right - 1, from.Y);

            for (int i = 0; i < m_labelCountY - 1; i++)
            {
                from.Y = (float)(gRect.Top + (i * key) + keyDivisor);
                to.Y = from.Y;

                for (int j = 0; j < k_ticksPerDivision - 1; j++)
                {
                    g.DrawLine(linePen, from, to);
                    from.Y = (float)(from.Y + keyDivisor);
                    to.Y = from.Y;
                }
            }
        }

        /// <summary>
        /// Writes m_labelCountX values under the plot, evenly from -range to +range. In absolute
        /// mode the values are shifted by std_a and lose the "+" sign. Each label is centred on its
        /// grid position, and a label whose box would touch the last drawn one is skipped, so
        /// crowded axes thin out instead of overlapping.
        /// </summary>
        private void drawXAxisLabels(Graphics g, double std_a, bool showAbsoluteValues = false)
        {
            Rectangle gRect = new Rectangle(m_margin.Left, m_margin.Top,
                                            Width - m_margin.Horizontal, Height - m_margin.Vertical);

            Font font = this.Font;

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            // Pixel distance between labels. It matches the grid spacing, so labels line up under
            // the grid lines and the right border.
            double key = (double)gRect.Width / (m_labelCountX - 1);
            double xPos = gRect.Left;

            RectangleF prevStrBox = new RectangleF();

            // The relative axis is centred on 0; the absolute axis is centred on the standard's a.
            double x_min = -m_deltaABRange;
            double x_max = m_deltaABRange;

            // The averages view uses absolute mode, with avgLab's a as std_a.
            if (showAbsoluteValues)
            {
                x_min += std_a;
                x_max += std_a;
            }

            for (int i = 0; i < m_labelCountX; ++i)
            {
                // Interpolates from x_min to x_max. With range 6 and 9 labels: -6, -4.5, -3, -1.5,
                // 0, +1.5, +3, +4.5, +6.
                double theValue = x_min + ((((double)i) / ((double)(m_labelCountX - 1))) * (x_max - x_min));

                // Fractional values get one digit precision, whole values none.

                string theStr = (!showAbsoluteValues && theValue > 0) ? "+" : "";
                // A value with a fraction is written with one decimal ("-4.5"), a whole value with
                // none ("+2").
                if (theValue % 1 != 0)
                    theStr += Math.Round(theValue, 1).ToString("F1");
                else
                    theStr += Math.Round(theValue, 0).ToString("F0");
                // Labels start 3 px below the plot, the same 3 px added to the bottom margin.
                RectangleF strBox = new RectangleF(new PointF(0, gRect.Bottom + 3), g.MeasureString(theStr, font));

                // Centres the text on xPos and snaps it to a whole pixel.
                strBox.X = (float)(int)Math.Round(xPos - (strBox.Width / 2.0f));

                // Only boxes that are free of the last drawn label are drawn and remembered.
                if (!strBox.IntersectsWith(prevStrBox))
                {
                    if (i >= 0)
                        g.DrawString(theStr, font, m_textBrush, strBox, format);

                    prevStrBox = strBox;
                    // Shrinking the remembered box by 1 px lets labels that merely touch still be
                    // drawn.
                    prevStrBox.Inflate(-1, -1);
                }

                xPos += key;
            }
        }

        /// <summary>
        /// Writes m_labelCountY values right-aligned in the left margin, from +range at the top
        /// down to -range. Each text box is one division tall and starts half a font height above
        /// its grid line, so the text sits next to that line. The bottom value is not written.
        /// Example: height 200 and range 4 give +4, +2, 0 and -2 at 0, 50, 100 and 150 px.
        /// </summary>
        private void drawYAxisLabels(Graphics g, double std_b, bool showAbsoluteValues = false)
        {
            Rectangle gRect = new Rectangle(m_margin.Left, m_margin.Top,
                                            Width - m_margin.Horizontal, Height - m_margin.Vertical);

            int labelCount = m_labelCountY;
            Font font = this.Font;

            // The box is as wide as the left margin, so right alignment puts the text against the
            // plot border.
            RectangleF strBox = new Rectangle(0, (int)((gRect.Top) - (font.GetHeight() / 2.0f)),
                                              gRect.Left, gRect.Height / (labelCount - 1));

            StringFormat format = new StringFormat();
            // Far alignment keeps values of different widths flush with the plot.
            format.Alignment = StringAlignment.Far;

            double y_min = -m_deltaABRange;
            double y_max = m_deltaABRange;

            if (showAbsoluteValues)
            {
                y_min += std_b;
                y_max += std_b;
            }

            // Value step per row. It equals the label spacing of the x axis, so both axes show the
            // same numbers.
            double rowStep = (y_max - y_min) / (double)(labelCount - 1);
            double value = y_max;

            for (int i = 0; i < labelCount; ++i)
            {
                // Only positive relative values get a "+"; zero and absolute values do not.
                string theStr = (!showAbsoluteValues && value > 0) ? "+" : "";

                // Fractional values get one digit precision, whole values none.

                if (value % 1 != 0)
                    theStr += Math.Round(value, 1).ToString("F1");
                else
                    theStr += Math.Round(value, 0).ToString("F0");

                // The last row, -range, is skipped, while the box and value still advance.
                if (i < (labelCount - 1))
                    g.DrawString(theStr, font, m_textBrush, strBox, format);

                strBox.Y += strBox.Height;
                value -= rowStep;
            }
        }

        /// <summary>
        /// Follows the CIEDE2000 pattern to compute the hue-rotation term RT × (ΔC'/SC) × (ΔH'/SH)
        /// for two LABCH colours and returns sqrt(de² - term). Only index 0 to 2 of each input is
        /// read for the computation; the C and h entries are read into locals but the chroma and
        /// hue are recomputed from a and b.
        /// </summary>
        private double adjustForDeltaE2000(double de, double[] labch1, double[] labch2)
        {
            double L1 = labch1[0];
            double a1 = labch1[1];
            double b1 = labch1[2];
            double c1 = labch1[3];
            double H1 = labch1[4];

            double L2 = labch2[0];
            double a2 = labch2[1];
            double b2 = labch2[2];
            double c2 = labch2[3];
            double H2 = labch2[4];

            double LBAR = ((L1 + L2) / 2.0);
            double CBAR = ((c1 + c2) / 2.0);
            // G grows toward 0.5 as the mean chroma falls, and stretches the a values before
            // chroma and hue are recomputed.
            double GPART = Math.Sqrt(Math.Pow(CBAR, 7.0) / (Math.Pow(CBAR, 7.0) + 6103515625.0));
            double G = 0.5 * (1 - GPART);
            // Only a is scaled; b stays as it is.
            double ap1 = a1 * (1 + G);
            double ap2 = a2 * (1 + G);
            double cp1 = Math.Sqrt((ap1 * ap1) + (b1 * b1));
            double cp2 = Math.Sqrt((ap2 * ap2) + (b2 * b2));

            double cbarp = (cp1 + cp2) / 2.0;

            // radiansToDegrees wraps the atan2 output into 0..360, so a hue of -90° becomes 270°.
            double hp1 = radiansToDegrees(Math.Atan2(b1, ap1));
            double hp2 = radiansToDegrees(Math.Atan2(b2, ap2));
            double hbarp;
            // When the hues are more than 180° apart, adding 360 before halving takes the mean
            // across 0°. Example: 350 and 10 give (350 + 10 + 360) / 2 = 360. degreesToRadians
            // wraps such values later.
            if (Math.Abs(hp1 - hp2) > 180)
                hbarp = (hp1 + hp2 + 360) / 2;
            else
                hbarp = (hp1 + hp2) / 2;

            double T = 1 - 0.17 * Math.Cos(degreesToRadians(hbarp - 30)) +
            0.24 * Math.Cos(degreesToRadians(2 * hbarp)) +
            0.32 * Math.Cos(degreesToRadians(3 * hbarp + 6)) -
            0.20 * Math.Cos(degreesToRadians(4 * hbarp - 63));
            double dhp;
            // The hue difference is brought into ±180°. For hp1 = 350 and hp2 = 10 the plain
            // difference is -340, and the middle branch adds 360 to give +20.
            if (Math.Abs(hp2 - hp1) <= 180)
                dhp = hp2 - hp1;
            else if (Math.Abs(hp2 - hp1) > 180 && hp2 <= hp1)
                dhp = hp2 - hp1 + 360;
            else
                dhp = hp2 - hp1 - 360;

            // We will need these for the calculations below 
            double[] slch = new double[3];
            // Squared distance of the mean L from 50, used for the lightness weight.
            double tmp = (LBAR - 50) * (LBAR - 50);

            // Calculate the S's 
            slch[0] = 1.0 + (0.015 * tmp / Math.Sqrt(20 + tmp));
            slch[1] = 1.0 + (0.045 * cbarp);
            slch[2] = 1.0 + (0.015 * cbarp * T);

            // The Gaussian term peaks at 30 when the mean hue is 275° and falls off within about
            // ±25°.
            double deltaT = 30 * Math.Exp(-Math.Pow((hbarp - 275) / 25, 2));
            double cbarp7 = Math.Pow(cbarp, 7.0);
            // RT uses the same chroma-based square root as G, but on the mean of the recomputed
            // chromas, and is negative for positive angles.
            double rt = (-2 * Math.Sqrt(cbarp7 / (cbarp7 + 6103515625))) * Math.Sin(degreesToRadians(2 * deltaT));

            double be = (cp2 - cp1);
            double be2 = 2 * Math.Sqrt(cp1 * cp2) * Math.Sin(degreesToRadians(dhp / 2));
            double sc = slch[1];
            double sh = slch[2];

            // be2 is the hue-difference term 2·sqrt(C1'C2')·sin(Δh'/2), so this product is the
            // cross term between chroma and hue differences.
            double de2000_with_rt = rt * (be / sc) * (be2 / sh);

            // Removes the rotation term from the squared ΔE before taking the root.
            return Math.Sqrt((de * de) - de2000_with_rt);
        }

        /// <summary>
        /// Makes the plot square by adding half the excess to each side of the longer dimension.
        /// Example: a 250×150 plot gets 50 px more on the left and right. The result changes
        /// m_margin permanently, and once the plot is square further calls change nothing until the
        /// control is resized.
        /// </summary>
        private void squareAndCenterGraph()
        {
            int width = this.Width - m_margin.Horizontal;
            int height = this.Height - m_margin.Vertical;

            // With an odd excess, integer halving leaves the plot 1 px longer on that axis; an
            // excess of 101 gives +50 on each side.
            if (width > height)
            {
                // The extra space goes on both sides, so the square stays centred in the control.
                m_margin.Left += (width - height) / 2;
                m_margin.Right += (width - height) / 2;
            }
            else if (height > width)
            {
                m_margin.Top += (height - width) / 2;
                m_margin.Bottom += (height - width) / 2;
            }
        }

        /// <summary>
        /// Draws a dotted line from stdPt toward the position of absolute a* = b* = 0. With xDif
        /// and yDif at zero, the end point is offset by -a·xScale across and +b·yScale down. Screen
        /// y grows downward, so this points at the origin of the Lab a/b plane. The line is clipped
        /// to graphRect and skipped when its end lies outside the rectangle even after a 1 px
        /// allowance.
        /// </summary>
        private void drawDirtLine(Graphics graphic, PointF stdPt, double std_a, double std_b, double xScale, double yScale, RectangleF graphRect)
        {
            double xDif = 0; 
            double yDif = 0; 

            // The x offset is -a, which moves left for a positive a.
            float xOffset = (float)((xDif - std_a) * xScale);
            float yOffset = -(float)((yDif - std_b) * yScale);

            // The y offset adds b·yScale. Because screen y grows downward, this moves down for a
            // positive b, toward b = 0.
            PointF endPt = new PointF((float)(stdPt.X + xOffset), (float)(stdPt.Y + yOffset));

            // We have to make sure the end point is withing the background image. 

            if (endPt.X == stdPt.X)
            {
                // A vertical line only needs its y clamped to the rectangle.
                endPt.Y = (float)Math.Min(graphRect.Bottom, Math.Max(graphRect.Top, endPt.Y));
            }

            if (endPt.Y == stdPt.Y)
            {
                // A horizontal line only needs its x clamped.
                endPt.X = (float)Math.Min(graphRect.Right, Math.Max(graphRect.Left, endPt.X));
            }

            double ptTan = 1.0d;
            double yInt = 0.0d;

            // For a sloped line, slope and y-intercept are computed in screen coordinates so an
            // end beyond an edge can be pulled back along the same line.
            if ((endPt.X != stdPt.X) && (endPt.Y != stdPt.Y))
            {
                ptTan = (endPt.Y - stdPt.Y) / (endPt.X - stdPt.X);
                yInt = stdPt.Y - ptTan * stdPt.X;
            }

            // Example: centre (100,100), rect 0..200, end (400,250). The slope is 0.5 and the
            // intercept 50, so the end becomes (200,150), which lies inside.
            if (endPt.X > graphRect.Right)
            {
                endPt.X = graphRect.Right;
                endPt.Y = (int)Math.Round(ptTan * endPt.X + yInt);
            }

            if (endPt.X < graphRect.Left)
            {
                endPt.X = graphRect.Left;
                endPt.Y = (int)Math.Round(ptTan * endPt.X + yInt);
            }

            if (endPt.Y > graphRect.Bottom)
            {
                endPt.Y = graphRect.Bottom;
                endPt.X = (int)Math.Round((endPt.Y - yInt) / ptTan);
            }

            if (endPt.Y < graphRect.Top)
            {
                endPt.Y = graphRect.Top;
                endPt.X = (int)Math.Round((endPt.Y - yInt) / ptTan);
            }

            // The 1 px allowance lets ends that were rounded onto an edge pass the check.
            graphRect.Inflate(1, 1);
            if (!graphRect.Contains(endPt))
            {
                return;
            }

            Pen pen = new Pen(Color.DimGray);
            pen.DashStyle = DashStyle.Dot;
            // The report view uses a 6 px pen instead of 2 px, to stay visible in the larger
            // printed image.
            pen.Width = IsReportView ? 6 : 2; //changed this width to align with the rotated image in the printed report

            graphic.DrawLine(pen, stdPt, endPt);
        }

        /// <summary>
        /// Spot-detail renderer for one measurement. It squares the plot, derives the ellipse
        /// half-axes from the SLCH weights times the tolerance, rotates the ellipse to the
        /// standard's hue, sizes the axis range to fit, then marks the measurement. ΔE and Δa/Δb
        /// are rounded to two decimals, so the plot agrees with two-decimal displays.
        /// </summary>
        private Image imageFromCIELab(double[] stdLABCH, double[] measLABCH, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH, bool reportView = false, bool standardsDetailsView = false, ColorObject color = null)
        {
            // The report view uses 36 px spots instead of 12 px.
            float plotPtSize = IsReportView ? 36 : 12;
            // The rounding makes pass/fail match the two-decimal display. For example, 2.004
            // becomes 2.00, which does not exceed a 2.00 tolerance, so the point is green.
            double deltaE = Math.Round(ColorLib.DeltaE(stdLABCH, measLABCH, deFormula, deFormLCH),2);

            // Squaring has to happen before width and height are read, or the plot bitmap and
            // scale would use the old margins.
            squareAndCenterGraph();
            int width = this.Width - m_margin.Horizontal;
            int height = this.Height - m_margin.Vertical;

            Size sz = Size;

            Bitmap bitmapForGraph = new Bitmap(width, height);

            Graphics graphicsForGraph = Graphics.FromImage(bitmapForGraph);
            graphicsForGraph.Clear(this.GraphBackgroundColor);
            graphicsForGraph.ResetTransform();

            graphicsForGraph.SmoothingMode = SmoothingMode.AntiAlias;
            graphicsForGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            drawAxisColors(graphicsForGraph, new Rectangle(0, 0, width, height));

            // Rounding each value before subtracting keeps the position the same as the Δa shown
            // from two-decimal Lab values.
            double deltaA = Math.Round(measLABCH[1], 2) - Math.Round(stdLABCH[1], 2);
            double deltaB = Math.Round(measLABCH[2], 2) - Math.Round(stdLABCH[2], 2);

            // Entry 1 (chroma weight) and entry 2 (hue weight) become the ellipse half-axes; entry
            // 0 is scaled but not drawn.
            double[] slch = CalcSLCH(stdLABCH, measLABCH, deFormula, deFormLCH);

            int ticksPerDivision = width / 10;

            GraphicsPath ellipse = new GraphicsPath();
            Matrix rotation = new Matrix();

            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            float xPos = 0;
            float yPos = 0;

            double slchDa = slch[0];
            double slchDb = slch[1];
            double slchDc = slch[2];

            // Multiplying the weights by the tolerance turns them into half-axes in Δa/Δb units. A
            // CIELAB tolerance of 2 gives a circle of radius 2.
            double deltaAB_tol = deTolerance;

            slchDa *= deltaAB_tol;
            slchDb *= deltaAB_tol;
            slchDc *= deltaAB_tol;
            // temp starts as the longer half-axis, the space the ellipse needs along an axis in
            // the worst case.
            double temp = Math.Max(slchDb, slchDc);

            // The bands are diagonal hues. There an elongated ellipse reaches less far along the a
            // and b axes than its long half-axis, so the range is shrunk 10 %. Example: half-axes
            // 2 and 1 at 45° reach about 1.58 along an axis, within 0.9 × 2 = 1.8.
            if (slchDb / slchDc > 1.5)
            {
                if (((stdLABCH[4] > 20) && (stdLABCH[4] < 70))
                    || ((stdLABCH[4] > 110) && (stdLABCH[4] < 160))
                    || ((stdLABCH[4] > 200) && (stdLABCH[4] < 250))
                    || ((stdLABCH[4] > 290) && (stdLABCH[4] < 340)))
                {
                    temp *= 0.9;
                }
            }
            // The range has to be set before the scales below and before the axis labels, which
            // read m_deltaABRange.
            m_deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLABCH, temp);

            // Equal width and height after squaring give equal x and y scales, so the ellipse is
            // not distorted.
            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            // The chroma half-axis lies along x and the hue half-axis along y before rotation.
            SizeF ellipseSize = new SizeF(Convert.ToSingle(2 * slchDb * xScale), Convert.ToSingle(2 * slchDc * yScale));

            // Centres the unrotated ellipse on the plot, which is the position of the standard.
            xPos = halfWidth - ellipseSize.Width / 2;
            yPos = halfHeight - ellipseSize.Height / 2;

            //Draw a big ellipse that defines delta e tolerances, with standard color

            ellipse.AddEllipse(xPos, yPos, ellipseSize.Width, ellipseSize.Height);
            // A negative angle in y-down screen coordinates turns counter-clockwise as seen, so
            // the x half-axis points in the direction of the standard's hue in the a/b plane.
            rotation.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(halfWidth, halfHeight), MatrixOrder.Append);
            ellipse.Transform(rotation);

            Color fillColor = m_ellipseColor;
            // White is the "unset" sentinel. The derived colour is stored so later renders reuse
            // it.
            if (fillColor == Color.White)
            {
                fillColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = fillColor;
            }

            // The half-transparent fill lets the grid background show through; a grey half-alpha
            // outline marks the edge.
            graphicsForGraph.FillPath(new SolidBrush(fillColor), ellipse);
            Color penColor = Color.FromArgb(128, Color.Gray);
            graphicsForGraph.DrawPath(new Pen(penColor), ellipse);

            double a_std = stdLABCH[1];
            double b_std = stdLABCH[2];

            // The dotted line is drawn before the point so the point stays on top.
            if (DrawDottedLine)
            {
                PointF stdPt = new PointF(halfWidth, halfHeight);
                drawDirtLine(graphicsForGraph, stdPt, a_std, b_std, xScale, yScale, new RectangleF(0, 0, width, height));
            }

            //Draw a small ellipse where measurement lies

            xPos = halfWidth + Convert.ToSingle(deltaA * xScale) - plotPtSize / 2;
            // The y position subtracts Δb·yScale because screen y grows downward and +b has to
            // point up. Both coordinates subtract half the spot size to turn the centre into the
            // top-left corner. Example: width 200 and range 4 give 25 px per unit, so Δa 1.2 puts
            // x at 100 + 30 - 6 = 124.
            yPos = halfHeight - Convert.ToSingle(deltaB * yScale) - plotPtSize / 2;

            Color ptColor = Color.Black;
            // Without pass/fail the point stays black and the flag is not touched.
            if (m_showPassFail)
            {
                // In the standards quick view the point is always green and
                // LastMeasurementIsInTolerance keeps its old value.
                if(standardsDetailsView) // If a quick view of standard do not add  red or black 
                    ptColor = Color.Green;
                else 
                {
                    // The comparison uses the rounded ΔE against the tolerance rounded to two
                    // decimals, and equality counts as a pass.
                    ptColor = deltaE > Math.Round(deTolerance, 2) ? Color.Red : Color.Green;
                    m_lastMeasurementIsInTolerance = ptColor == Color.Green;
                }
            }
            // drawPlotPoint adds a translucent halo twice the spot size.
            drawPlotPoint(graphicsForGraph, ptColor, xPos, yPos, plotPtSize);

            graphicsForGraph.Flush();
            graphicsForGraph.Save();

            // Next, we set up the delta a and delta b bitmap.  We draw the graph and the text that
            // is going to the left and the bottom edges.

            Bitmap bitmapForDeltaAB = new Bitmap(sz.Width, sz.Height);
            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);
            // From here on, positions are in full-control coordinates offset by the margins.
            graphicsForDeltaAB.DrawImage(bitmapForGraph, m_margin.Left, m_margin.Top);           // Draw the inner graph 

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            width = this.Width - m_margin.Horizontal;
            height = this.Height - m_margin.Vertical;

            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);
            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);
            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // The value labels read m_deltaABRange as set above. In relative mode the standard's a
            // and b are not used.
            drawXAxisLabels(graphicsForDeltaAB, a_std, false);
            drawYAxisLabels(graphicsForDeltaAB, b_std, false);


            bitmapForGraph.Dispose();
            graphicsForGraph.Dispose();
            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }

        /// <summary>
        /// Draws a point with a halo. The layout box is grown by half the diameter on every side,
        /// so the 25 %-alpha halo is twice the dot's size and centred on it. The solid dot and a
        /// white outline go on top. Example: diameter 12 at (94,94) gives a halo from (88,88), 24
        /// px square.
        /// </summary>
        private void drawPlotPoint(Graphics g, Color color, float x, float y, float diameter)
        {
            RectangleF rect = new RectangleF(x, y, diameter, diameter);
            // Inflate grows each side by the given amount, so the width grows by a full diameter.
            rect.Inflate(diameter / 2, diameter / 2);
            g.FillEllipse(new SolidBrush(Color.FromArgb(64, color)), rect);

            // The solid dot and its outline use the caller's top-left position, so they sit in the
            // middle of the halo.
            g.FillEllipse(new SolidBrush(color), x, y, diameter, diameter);
            g.DrawEllipse(Pens.White, x, y, diameter, diameter);
        }

        /// <summary>
        /// Draws a filled circle with its number centred inside and a black outline, then registers
        /// its box as a click target.
        /// </summary>
        private void drawNumberedPlotPoint(Graphics g, string number, Color fillColor, float x, float y, float diameter)
        {
            g.FillEllipse(new SolidBrush(fillColor), x, y, diameter, diameter);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            RectangleF layoutRectangle = new RectangleF(x, y, diameter, diameter);
            // Centre alignment on both axes puts the number in the middle of the circle.
            g.DrawString(number, PlotPointFont, m_textBrush, layoutRectangle, stringFormat);
            g.DrawEllipse(Pens.Black, x, y, diameter, diameter);

            // The hit list stores zero-based indices. Label "1" becomes 0, and text that does not
            // parse gives 0 - 1 = -1, the same value as "no item".
            int sampleNumber = 0;
            int.TryParse(number, out sampleNumber);
            // The rectangle is in the coordinates passed in, which must already include the margin
            // offset to match mouse positions.
            m_clickRectList.Add(new Tuple<int, RectangleF>(sampleNumber - 1, layoutRectangle));
        }

        /// <summary>
        /// Writes "ΔE n.nn" to the right of a point, starting two diameters from its left edge. If
        /// the text would pass the right edge of the control, it goes on the left side instead.
        /// </summary>
        private void drawPlotPointDeltaE(Graphics g, Color color, float x, float y, float diameter, double deltaE)
        {
            Font font = new Font("Segoe UI", 8);
            string deltaEStr = String.Format("ΔE {0:F2}", Math.Round(deltaE, 2));
            float dotWidth = 2 * diameter;
            SizeF strSize = g.MeasureString(deltaEStr, font);
            // Uses the measured text width, so long values move to the left side near the right
            // edge.
            if ((x + dotWidth + strSize.Width) < Width) // check if updated labels fit on the screen
            {
                g.DrawString(deltaEStr, font, m_textBrush, x + dotWidth, y);
                return;
            }
            // The left placement ends the text two diameters before the point.
            g.DrawString(deltaEStr, font, m_textBrush, x - dotWidth - strSize.Width, y);
        }

        /// <summary>
        /// Plain degrees-to-radians conversion without the 0..360 wrapping that degreesToRadians
        /// performs.
        /// </summary>
        private double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0d;
        }

        /// <summary>
        /// Result of the last pass/fail evaluation. Renders with ShowPassFail off, or standards
        /// views, leave it unchanged.
        /// </summary>
        public bool LastMeasurementIsInTolerance
        {
            get { return m_lastMeasurementIsInTolerance; }
        }

        /// <summary>
        /// Multi-reading renderer. The first pass finds the axis range that fits every reading with
        /// its tolerance ellipse and keeps the half-axes of the reading that needed the most room.
        /// The second pass works out each point's position, size, pass/fail colour and border
        /// contrast, and the points are painted last. Returns null when there are no readings, so
        /// the caller can fall back to an empty grid.
        /// </summary>
        private Image imageForCIEAB(double[] stdLABCH, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH,
                                    int jobStdCount, bool singleGraph = false, List<Tuple<ColorObject, double[]>> drawDownsWithMeasData = null, bool noData = false, bool loadAllDetailsView = false, bool reportView = false, bool standardsDetailsView = false, int[] sampleIndexes = null)
        {
            // The first loop finds the delta a / delta b range needed to show every measurement
            // together with the delta e ellipse.

            m_deltaABRange = 0;
            double gA = 0, gB = 0;
            int cnt = 0;
            // The range is reset first so that the largest reading's value wins below.
            if (drawDownsWithMeasData == null) return null;

            for (int i = 0; i < drawDownsWithMeasData.Count; i++)
            {
                ColorObject co = drawDownsWithMeasData[i].Item1;
                double[] meaLABCH = drawDownsWithMeasData[i].Item2;

                // For CIE2000 the weights depend on the measurement, so the ellipse can differ per
                // reading. The other formulas use the standard only, so every reading gives the
                // same half-axes.
                double[] slch = CalcSLCH(stdLABCH, meaLABCH, deFormula, deFormLCH);

                double slchDa = slch[0];
                double slchDb = slch[1];
                double slchDc = slch[2];

                double deltaAB_tol = deTolerance;

                slchDa *= deltaAB_tol;
                slchDb *= deltaAB_tol;
                slchDc *= deltaAB_tol;

                // The same diagonal-hue shrink as in the single-point renderers, applied per
                // reading.
                double temp = Math.Max(slchDb, slchDc);
                // The ratio compares the chroma half-axis with the hue half-axis; above 1.5 the
                // ellipse counts as elongated.
                if (slchDb / slchDc > 1.5)
                {
                    if (((stdLABCH[4] > 20) && (stdLABCH[4] < 70))
                        || ((stdLABCH[4] > 110) && (stdLABCH[4] < 160))
                        || ((stdLABCH[4] > 200) && (stdLABCH[4] < 250))
                        || ((stdLABCH[4] > 290) && (stdLABCH[4] < 340)))
                    {
                        temp *= 0.9;
                    }
                }
                // CalcMaxDeltaABRange returns at least 1, so the first reading always beats the
                // starting 0 and sets gA and gB.
                double drAB = CalcMaxDeltaABRange(stdLABCH, meaLABCH, temp);
                cnt++;
                // A strict comparison keeps the first reading when several need the same range.
                if (drAB > m_deltaABRange)
                {
                    m_deltaABRange = drAB;
                    gA = slchDb;
                    gB = slchDc;
                }
            }
            // An empty list leaves cnt at 0, and null tells LoadData to show an empty grid.
            if (cnt == 0) return null;

            // Squaring has to happen after the range loop and before the sizes are read, because
            // it changes the margins.
            squareAndCenterGraph();
            Size sz = Size;
            int width = this.Width - m_margin.Horizontal;
            int height = this.Height - m_margin.Vertical;

            // Both scales map ±m_deltaABRange onto the full plot, which after squaring gives equal
            // x and y scales.
            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            float halfWidth = 0, halfHeight = 0;
            float xPos = 0, yPos = 0;

            // One ellipse is drawn, using the half-axes saved from the reading with the widest
            // range.
            SizeF ellipseSize = new SizeF(Convert.ToSingle(2 * gA * xScale), Convert.ToSingle(2 * gB * yScale));

            Bitmap bitmapForGraph = new Bitmap(width, height);
            Graphics graphicsForGraph = Graphics.FromImage(bitmapForGraph);
            graphicsForGraph.Clear(this.GraphBackgroundColor);
            graphicsForGraph.ResetTransform();


            graphicsForGraph.SmoothingMode = SmoothingMode.AntiAlias;

            graphicsForGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            int ticksPerDivision = width / 10;

            GraphicsPath ellipse = new GraphicsPath();
            Matrix rotation = new Matrix();


            halfWidth = (float)width / 2.0f;
            halfHeight = (float)height / 2.0f;

            xPos = 0;
            yPos = 0;


            xPos = halfWidth - ellipseSize.Width / 2;
            yPos = halfHeight - ellipseSize.Height / 2;

            //Draw a big ellipse that defines delta e tolerances, with standard color

            ellipse.AddEllipse(xPos, yPos, ellipseSize.Width, ellipseSize.Height);
            // Same rotation as the spot renderer: the chroma half-axis is turned to the standard's
            // hue.
            rotation.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(halfWidth, halfHeight), MatrixOrder.Append);
            ellipse.Transform(rotation);

            // Shares the white sentinel rule with the other renderers, so the first derived colour
            // is remembered.
            Color fillColor = m_ellipseColor;
            if (fillColor == Color.White)
            {
                fillColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = fillColor;
            }

            graphicsForGraph.FillPath(new SolidBrush(fillColor), ellipse);
            Color penColor = Color.FromArgb(128, Color.Gray);
            graphicsForGraph.DrawPath(new Pen(penColor), ellipse);

            double a_std = stdLABCH[1];
            double b_std = stdLABCH[2];

            double deltaA =0;
            double deltaB = 0;

            bool isLastRect = false;

            Rectangle gRect = new Rectangle(0, 0, width, height);
            // Bar thickness is w1/2 and length w1·2, so the default is 8 × 32 px and the report
            // view 24 × 96 px.
            int w1 = IsReportView ? 48 : 16; // make green, red and yellow a little bigger for report locked color ranges 
            // Both branches paint green left, red right, yellow top and blue bottom. They differ
            // only in how the bar centres are computed.
            if (!loadAllDetailsView) //color palette colors
            {
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 255, 0)), gRect.X, (Height - m_margin.Horizontal) / 2 - w1, w1 / 2, w1 * 2);
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 0, 0)), gRect.Right - w1 / 2, (Height - m_margin.Horizontal) / 2 - w1, w1 / 2, w1 * 2);
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 0)), (Width - m_margin.Vertical) / 2 - w1, gRect.Y, w1 * 2, w1 / 2);
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 0, 255)), (Width - m_margin.Vertical) / 2 - w1, gRect.Bottom - w1 / 2, w1 * 2, w1 / 2);
            }
            else // live color range
            {
                // The live branch centres each bar on the plot bitmap's own width and height.
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 255, 0)), 0, (height) / 2 - w1, w1 / 2, w1 * 2);
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 0, 0)), (width) - w1 / 2, (height) / 2 - w1, w1 / 2, w1 * 2);
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 0)), (width) / 2 - w1, 0, w1 * 2, w1 / 2);
                graphicsForGraph.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 0, 255)), (width) / 2 - w1, (height) - w1 / 2, w1 * 2, w1 / 2);
            }
            List<RectangleF> rectList = new List<RectangleF>();
            // Points are collected first and painted after the dotted line, so they stay on top of
            // it.
            List<PlotPt> ptsToPlot = new List<PlotPt>();
            // Earlier readings use 8 px dots, or 24 px in the report view.
            float plotPtSize = IsReportView ? 24 : 8;

            for (int i = 0; i != drawDownsWithMeasData.Count; ++i)
            {
                ColorObject co = drawDownsWithMeasData[i].Item1;
                double[] meaLABCH = drawDownsWithMeasData[i].Item2;
                double deltaE = Math.Round(ColorLib.DeltaE(stdLABCH, meaLABCH, deFormula, deFormLCH),2);
                deltaA = Math.Round(meaLABCH[1], 2) - Math.Round(stdLABCH[1], 2);
                deltaB = Math.Round(meaLABCH[2], 2) - Math.Round(stdLABCH[2], 2);

                // The newest reading, which is last in the list, gets a larger dot and decides the
                // tolerance flag. In the standards quick view all dots keep the small size.
                if ((i == drawDownsWithMeasData.Count - 1) && !standardsDetailsView)
                {
                    plotPtSize = IsReportView ? 36 : 12; // most recent reading makes a larger dot
                    isLastRect = true;
                }
                else
                {
                    plotPtSize = IsReportView ? 24 : 8;
                }

                // (range + Δa) · xScale equals halfWidth + Δa · xScale, because range · xScale is
                // half the width. Example: range 4, width 200, Δa -1 and an 8 px dot give 3 · 25 -
                // 4 = 71.
                xPos = Convert.ToSingle(((double)m_deltaABRange + deltaA) * xScale - plotPtSize / 2.0);
                // Subtracting Δb moves positive b upward, since screen y grows downward.
                yPos = Convert.ToSingle(((double)m_deltaABRange - deltaB) * yScale - plotPtSize / 2.0);

                Color ptColor = Color.Black;
                if (m_showPassFail)
                {
                    if (standardsDetailsView) // If a quick view of standard do not add  red or black 
                        ptColor = Color.Green;
                    else
                    {
                        // Rounded ΔE against the tolerance rounded to two decimals; equality
                        // passes.
                        ptColor = deltaE > Math.Round(deTolerance, 2) ? Color.Red : Color.Green;
                        if (isLastRect)
                        {
                            m_lastMeasurementIsInTolerance = ptColor == Color.Green;
                        }
                    }
                }

                PointF location = new PointF(xPos + m_margin.Left, yPos + m_margin.Top);
                int w = sampleIndexes != null ? sampleIndexes[i] : i + 1;

                PlotPt pt;
                // The rectangle is in plot-bitmap coordinates, where the points are drawn.
                pt.Rect = new RectangleF(xPos, yPos, plotPtSize, plotPtSize);
                pt.FillColor = ptColor;

                // now decide whether white or black border is needed
                Point p = new Point((int)(xPos + plotPtSize / 2), (int)(yPos + plotPtSize / 2));
                // A point outside the plot bitmap falls back to the standard's own colour for the
                // contrast test.
                Color averageColor = ColorLib.LabToColor(stdLABCH);
                if (p.X >= 0 && p.X < bitmapForGraph.Width && p.Y >= 0 && p.Y < bitmapForGraph.Height)
                {
                    averageColor = bitmapForGraph.GetPixel(p.X, p.Y);
                }
                // The sample is taken before any dot is painted, so it sees only background, bars
                // and ellipse. Brightness above 0.7 gets a black border, anything darker a white
                // one.
                pt.BorderColor = averageColor.GetBrightness() > .7 ? Color.Black : Color.White;

                ptsToPlot.Add(pt);
            }

            double a_lmt = stdLABCH[1];
            double b_lmt = stdLABCH[2];

            // The line is drawn after the contrast sampling and before the dots, so the dots cover
            // it.
            if (DrawDottedLine)
            {
                PointF stdPt = new PointF(halfWidth, halfHeight);
                drawDirtLine(graphicsForGraph, stdPt, a_lmt, b_lmt, xScale, yScale, new RectangleF(0, 0, width, height));
            }

            // Dots are painted in list order, so the newest reading is drawn last and ends up on
            // top.
            foreach(PlotPt f in ptsToPlot)
            {
                graphicsForGraph.FillEllipse(new System.Drawing.SolidBrush(f.FillColor), f.Rect);
                graphicsForGraph.DrawEllipse(new Pen(f.BorderColor), f.Rect);
            }

            graphicsForGraph.Flush();
            graphicsForGraph.Save();

            // Next, we set up the delta a and delta b bitmap.  We draw the graph and the text that
            // is going to the left and the bottom edges.
            if (Height <= 0) Height = 1;
            // With the height guard above, the full-size bitmap gets at least 1 × 1 px, the
            // smallest size Bitmap accepts.
            if (Width <= 0) Width = 1;
            // The size comes from Width and Height, which were checked just before, instead of the
            // earlier Size snapshot.
            Bitmap bitmapForDeltaAB = new Bitmap(this.Width, this.Height);
            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);
            // The plot bitmap already holds the ellipse and dots; grid and labels are added on top
            // of it here.
            graphicsForDeltaAB.DrawImage(bitmapForGraph, m_margin.Left, m_margin.Top);           // Draw the inner graph 

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            width = this.Width - m_margin.Horizontal;
            height = this.Height - m_margin.Vertical;

            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);
            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);
            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // Relative labels read m_deltaABRange from the first pass.
            drawXAxisLabels(graphicsForDeltaAB, a_std, false);
            drawYAxisLabels(graphicsForDeltaAB, b_std, false);

            bitmapForGraph.Dispose();
            graphicsForGraph.Dispose();
            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }

        /// <summary>
        /// Returns the angle of pt around the rectangle's centre in degrees, counter-clockwise from
        /// the right, in 0..360. Example with rect 0..200: (200,100) gives 0° and (100,0) gives
        /// 90°.
        /// </summary>
        private double findAngleInDegreesOfPlottedPoint(Rectangle graphRect, PointF pt)
        {
            double x = pt.X;
            // Measuring y from the bottom edge turns screen coordinates into y-up coordinates.
            double y = graphRect.Bottom - pt.Y;

            double center_x = (graphRect.Left + graphRect.Right) / 2.0;
            double center_y = (graphRect.Top + graphRect.Bottom) / 2.0;

            // The centre is converted the same way, so dy is positive above the centre.
            center_y = graphRect.Bottom - center_y;

            double dx = x - center_x;
            // Atan2 gives -180..180, and the loops below move negative results into 0..360.
            double theta = Math.Atan2(y - center_y, dx) * 180 / Math.PI;
            while (theta < 0)
                theta += 360;
            while (theta > 360)
                theta -= 360;

            return theta;
        }

        /// <summary>
        /// Clears rect with the graph background, then draws the four axis-direction bars, each
        /// centred on the middle of an edge. Example with w2 12: the left bar is 6 px wide and 24
        /// px tall, starting 12 px above the vertical centre.
        /// </summary>
        private void drawAxisColors(Graphics G, Rectangle rect)
        {
            // Clearing first means the bars sit on the plot colour even when the caller passes a
            // margin-offset rectangle on a bitmap cleared with BackColor.
            G.FillRectangle(new SolidBrush(GraphBackgroundColor), rect);

            // The bar length, twice w2, is twice the spot size of the single-point views.
            float w2 = IsReportView ? 36 : 12; // The colors are each twice as big as the plot point size.
            // Green marks -a on the left, red +a on the right, yellow +b on top and blue -b at the
            // bottom.
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 255, 0)), rect.Left, rect.Top + (rect.Height / 2) - w2, w2 / 2, w2 * 2);
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 0, 0)), rect.Right - w2 / 2, rect.Top + (rect.Height / 2) - w2, w2 / 2, w2 * 2);
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 0)), rect.Left + (rect.Width / 2) - w2, rect.Top, w2 * 2, w2 / 2);
            G.FillRectangle(new SolidBrush(Color.FromArgb(255, 0, 0, 255)), rect.Left + (rect.Width / 2) - w2, rect.Bottom - w2 / 2, w2 * 2, w2 / 2);
        }
        /// <summary>
        /// Renderer for the first LoadData overload. It follows the same path as imageFromCIELab
        /// but does not square the plot, does not round ΔE or Δa/Δb, draws the ellipse at 0.87 of
        /// its tolerance size, and sizes the point from the control height.
        /// </summary>
        private Image imageForCIEAB(double[] stdLABCH, double[] measLABCH, double deTolerance, DeltaEFormulaType deFormula, double[] deFormLCH, bool singleGraph = false)
        {
            // ΔE is not rounded here, while the tolerance is rounded in the comparison below, so
            // 2.003 against 2.00 is shown red.
            double deltaE = Zalterix.Object.ColorLib.DeltaE(stdLABCH, measLABCH, deFormula, deFormLCH);

            // The plot keeps the control's aspect ratio, so xScale and yScale can differ and the
            // ellipse is stretched with them.
            Size sz = Size;

            int width = this.Width - m_margin.Horizontal;
            int height = this.Height - m_margin.Vertical;

            Bitmap bitmapForGraph = new Bitmap(width, height);
            Graphics graphicsForGraph = Graphics.FromImage(bitmapForGraph);
            graphicsForGraph.Clear(this.GraphBackgroundColor);
            graphicsForGraph.ResetTransform();

            graphicsForGraph.SmoothingMode = SmoothingMode.AntiAlias;
            graphicsForGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            drawAxisColors(graphicsForGraph, new Rectangle(0, 0, width, height));

            // Raw differences without rounding, so positions follow the full precision of the
            // measurement.
            double deltaA = measLABCH[1] - stdLABCH[1];
            double deltaB = measLABCH[2] - stdLABCH[2];

            double[] slch = CalcSLCH(stdLABCH, measLABCH, deFormula, deFormLCH);

            int ticksPerDivision = width / 10;

            GraphicsPath ellipse = new GraphicsPath();
            Matrix rotation = new Matrix();

            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            float xPos = 0, yPos = 0;

            double slchDa = slch[0];
            double slchDb = slch[1];
            double slchDc = slch[2];

            double deltaAB_tol = deTolerance;

            slchDa *= deltaAB_tol;
            slchDb *= deltaAB_tol;
            slchDc *= deltaAB_tol;

            double temp = Math.Max(slchDb, slchDc);
            if (slchDb / slchDc > 1.5)
            {
                if (((stdLABCH[4] > 20) && (stdLABCH[4] < 70))
                    || ((stdLABCH[4] > 110) && (stdLABCH[4] < 160))
                    || ((stdLABCH[4] > 200) && (stdLABCH[4] < 250))
                    || ((stdLABCH[4] > 290) && (stdLABCH[4] < 340)))
                {
                    temp *= 0.9;
                }
            }
            // The range for the labels and scales comes from this one measurement and the possibly
            // shrunk half-axis.
            m_deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLABCH, temp);

            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            // The 0.87 factor draws the ellipse smaller than the range calculation assumed,
            // leaving extra space inside the border.
            SizeF ellipseSize = new SizeF(Convert.ToSingle(2 * slchDb * (.87 * xScale)), Convert.ToSingle(2 * slchDc * (.87 * yScale)));

            xPos = halfWidth - ellipseSize.Width / 2;
            yPos = halfHeight - ellipseSize.Height / 2;

            //Draw a big ellipse that defines delta e tolerances, with standard color

            ellipse.AddEllipse(xPos, yPos, ellipseSize.Width, ellipseSize.Height);
            rotation.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(halfWidth, halfHeight), MatrixOrder.Append);
            ellipse.Transform(rotation);

            Color fillColor = m_ellipseColor;
            if (fillColor == Color.White)
            {
                fillColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = fillColor;
            }

            graphicsForGraph.FillPath(new SolidBrush(fillColor), ellipse);
            Color penColor = Color.FromArgb(128, Color.Gray);
            graphicsForGraph.DrawPath(new Pen(penColor), ellipse);

            double a_std = stdLABCH[1];
            double b_std = stdLABCH[2];

            if (DrawDottedLine)
            {
                PointF stdPt = new PointF(halfWidth, halfHeight);
                drawDirtLine(graphicsForGraph, stdPt, a_std, b_std, xScale, yScale, new RectangleF(0, 0, width, height));
            }

            //Draw a small ellipse where measurement lies

            Color ptColor = Color.Black;
            if (m_showPassFail)
            {
                // Pass when ΔE is at most the tolerance rounded to two decimals.
                ptColor = deltaE > Math.Round(deTolerance, 2) ? Color.Red : Color.Green;
                m_lastMeasurementIsInTolerance = ptColor == Color.Green;
            }

            // 3.5 % of the plot height, at least 8 px. A 300 px plot gives 10.5 px.
            float plotPtSize = Math.Max(8, .035f * GraphRect.Height);

            xPos = halfWidth + Convert.ToSingle(deltaA * xScale) - plotPtSize / 2;
            yPos = halfHeight - Convert.ToSingle(deltaB * yScale) - plotPtSize / 2;

            drawPlotPoint(graphicsForGraph, ptColor, xPos, yPos, plotPtSize);

            graphicsForGraph.Flush();
            graphicsForGraph.Save();

            // Next, we set up the delta a and delta b bitmap.  We draw the graph and the text that
            // is going to the left and the bottom edges.

            Bitmap bitmapForDeltaAB = new Bitmap(this.Width, this.Height);
            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);
            graphicsForDeltaAB.DrawImage(bitmapForGraph, m_margin.Left, m_margin.Top);           // Draw the inner graph 

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            width = this.Width - m_margin.Horizontal;
            height = this.Height - m_margin.Vertical;

            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);
            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);
            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            drawXAxisLabels(graphicsForDeltaAB, a_std, false);
            drawYAxisLabels(graphicsForDeltaAB, b_std, false);


            bitmapForGraph.Dispose();
            graphicsForGraph.Dispose();
            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }
        /// <summary>
        /// Two-measurement renderer. Both points share one ellipse built from the first
        /// measurement's weights. The range fits whichever point is further out, and each present
        /// point gets its own pass/fail colour and a ΔE label. A null measurement adds no point, no
        /// label and a range of 0.
        /// </summary>
        private Image imageForCIEAB(double[] stdLABCH, double[] measLABCH_1, double[] measLABCH_2, double deTolerance,
            DeltaEFormulaType deFormula, double[] deFormLCH, bool singleGraph = false)
        {
            // A null measurement counts as ΔE 0 and deviation 0, so it never raises the range.
            double deltaE_1 = measLABCH_1 == null? 0: Zalterix.Object.ColorLib.DeltaE(stdLABCH, measLABCH_1, deFormula, deFormLCH);
            double deltaE_2 = measLABCH_2 == null? 0: Zalterix.Object.ColorLib.DeltaE(stdLABCH, measLABCH_2, deFormula, deFormLCH);

            int width = this.Width - m_margin.Horizontal;
            int height = this.Height - m_margin.Vertical;

            Bitmap bitmapForGraph = new Bitmap(width, height);
            Graphics graphicsForGraph = Graphics.FromImage(bitmapForGraph);
            graphicsForGraph.Clear(this.GraphBackgroundColor);
            graphicsForGraph.ResetTransform();

            graphicsForGraph.SmoothingMode = SmoothingMode.AntiAlias;
            graphicsForGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            drawAxisColors(graphicsForGraph, new Rectangle(0, 0, width, height));

            // These deviations are used only when the matching measurement exists.
            double deltaA_1 = measLABCH_1 == null ? 0 : measLABCH_1[1] - stdLABCH[1];
            double deltaB_1 = measLABCH_1 == null ? 0 : measLABCH_1[2] - stdLABCH[2];
            double deltaA_2 = measLABCH_2 == null ? 0 : measLABCH_2[1] - stdLABCH[1];
            double deltaB_2 = measLABCH_2 == null ? 0 : measLABCH_2[2] - stdLABCH[2];

            // The ellipse follows the first measurement; for CIE2000 that measurement also enters
            // the weights.
            double[] slch = CalcSLCH(stdLABCH, measLABCH_1, deFormula, deFormLCH);

            int ticksPerDivision = width / 10;

            GraphicsPath ellipse = new GraphicsPath();
            Matrix rotation = new Matrix();

            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            float xPos = 0, yPos = 0;

            double slchDa = slch[0];
            double slchDb = slch[1];
            double slchDc = slch[2];

            double deltaAB_tol = deTolerance;

            slchDa *= deltaAB_tol;
            slchDb *= deltaAB_tol;
            slchDc *= deltaAB_tol;

            double temp = Math.Max(slchDb, slchDc);
            if (slchDb / slchDc > 1.5)
            {
                if (((stdLABCH[4] > 20) && (stdLABCH[4] < 70))
                    || ((stdLABCH[4] > 110) && (stdLABCH[4] < 160))
                    || ((stdLABCH[4] > 200) && (stdLABCH[4] < 250))
                    || ((stdLABCH[4] > 290) && (stdLABCH[4] < 340)))
                {
                    temp *= 0.9;
                }
            }
            // Each present measurement gets its own range; the larger one is used below.
            double measRange_1 = measLABCH_1 == null ? 0 : CalcMaxDeltaABRange(stdLABCH, measLABCH_1, temp);

            double measRange_2 = measLABCH_2 == null ? 0 : CalcMaxDeltaABRange(stdLABCH, measLABCH_2, temp);

            // With both measurements null this stays 0.
            m_deltaABRange = Math.Max(measRange_1, measRange_2);

            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            SizeF ellipseSize = new SizeF(Convert.ToSingle(2 * slchDb * (.87 * xScale)), Convert.ToSingle(2 * slchDc * (.87 * yScale)));

            xPos = halfWidth - ellipseSize.Width / 2;
            yPos = halfHeight - ellipseSize.Height / 2;

            //Draw a big ellipse that defines delta e tolerances, with standard color

            ellipse.AddEllipse(xPos, yPos, ellipseSize.Width, ellipseSize.Height);
            rotation.RotateAt(-Convert.ToSingle(stdLABCH[4]), new PointF(halfWidth, halfHeight), MatrixOrder.Append);
            ellipse.Transform(rotation);

            Color fillColor = m_ellipseColor;
            if (fillColor == Color.White)
            {
                fillColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = fillColor;
            }

            graphicsForGraph.FillPath(new SolidBrush(fillColor), ellipse);
            Color penColor = Color.FromArgb(128, Color.Gray);
            graphicsForGraph.DrawPath(new Pen(penColor), ellipse);

            double a_std = stdLABCH[1];
            double b_std = stdLABCH[2];

            if (DrawDottedLine)
            {
                PointF stdPt = new PointF(halfWidth, halfHeight);
                drawDirtLine(graphicsForGraph, stdPt, a_std, b_std, xScale, yScale, new RectangleF(0, 0, width, height));
            }

            //Draw small ellipses where the measurements lie

            Color ptColor_1 = Color.Black;
            Color ptColor_2 = Color.Black;
            if (m_showPassFail)
            {
                ptColor_1 = deltaE_1 > Math.Round(deTolerance, 2) ? Color.Red : Color.Green;
                ptColor_2 = deltaE_2 > Math.Round(deTolerance, 2) ? Color.Red : Color.Green;
                // The tolerance flag follows the first measurement only.
                m_lastMeasurementIsInTolerance = ptColor_1 == Color.Green;
            }

            // Same point sizing as the single-point renderer: 3.5 % of the plot height, at least 8
            // px.
            float plotPtSize = Math.Max(8, .035f * GraphRect.Height);

            PointF ptPt_1 = new PointF();
            PointF ptPt_2 = new PointF();
            // A point is only drawn, and its position only set, when its measurement exists.
            if (measLABCH_1 != null)
            {
                ptPt_1.X = halfWidth + Convert.ToSingle(deltaA_1 * xScale) - plotPtSize / 2;
                ptPt_1.Y = halfHeight - Convert.ToSingle(deltaB_1 * yScale) - plotPtSize / 2;
                drawPlotPoint(graphicsForGraph, ptColor_1, ptPt_1.X, ptPt_1.Y, plotPtSize);
            }
            if (measLABCH_2 != null)
            {
                ptPt_2.X = halfWidth + Convert.ToSingle(deltaA_2 * xScale) - plotPtSize / 2;
                ptPt_2.Y = halfHeight - Convert.ToSingle(deltaB_2 * yScale) - plotPtSize / 2;
                drawPlotPoint(graphicsForGraph, ptColor_2, ptPt_2.X, ptPt_2.Y, plotPtSize);
            }
            graphicsForGraph.Flush();
            graphicsForGraph.Save();

            // Next, we set up the delta a and delta b bitmap.  We draw the graph and the text that
            // is going to the left and the bottom edges.

            Bitmap bitmapForDeltaAB = new Bitmap(this.Width, this.Height);
            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);
            graphicsForDeltaAB.DrawImage(bitmapForGraph, m_margin.Left, m_margin.Top);           // Draw the inner graph 

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            width = this.Width - m_margin.Horizontal;
            height = this.Height - m_margin.Vertical;

            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);
            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);
            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // The ΔE labels go on the full-size bitmap so they can extend into the margins;
            // positions get the margin offset added.
            if (measLABCH_1 != null)
                drawPlotPointDeltaE(graphicsForDeltaAB, ptColor_1, ptPt_1.X + m_margin.Left, ptPt_1.Y + m_margin.Top, plotPtSize, deltaE_1);
            if (measLABCH_2 != null)
                drawPlotPointDeltaE(graphicsForDeltaAB, ptColor_2, ptPt_2.X + m_margin.Left, ptPt_2.Y + m_margin.Top, plotPtSize, deltaE_2);

            drawXAxisLabels(graphicsForDeltaAB, a_std, false);
            drawYAxisLabels(graphicsForDeltaAB, b_std, false);


            bitmapForGraph.Dispose();
            graphicsForGraph.Dispose();
            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }
        /// <summary>
        /// Per-axis tolerance renderer. It draws straight onto one full-size bitmap with margin
        /// offsets: an unrotated ellipse with half-axes dLAB[1] and dLAB[2], the measurement point,
        /// then grid, ticks, border and labels over both. The plot is not squared, so each axis
        /// keeps its own scale.
        /// </summary>
        private Image imageForCIEAB(double[] stdLABCH, double[] measLABCH, double[] dLAB)
        {
            Size sz = Size;

            int width = sz.Width - m_margin.Horizontal;
            int height = sz.Height - m_margin.Vertical;

            // No separate plot bitmap is used; every plot coordinate adds the margins instead.
            Bitmap bitmapForDeltaAB = new Bitmap(sz.Width, sz.Height);

            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);

            graphicsForDeltaAB.SmoothingMode = SmoothingMode.AntiAlias;

            graphicsForDeltaAB.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // The rectangle at the margin offset gives the bars the plot's position on the full
            // bitmap.
            drawAxisColors(graphicsForDeltaAB, new Rectangle(m_margin.Left, m_margin.Top, width, height));

            // The range fits both the measurement and the per-axis limits.
            m_deltaABRange = CalcMaxDeltaABRange(stdLABCH, measLABCH, dLAB);

            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            GraphicsPath ellipse = new GraphicsPath();
            Matrix rotation = new Matrix();

            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            float xPos = 0, yPos = 0;

            // dLAB[1] sets the horizontal half-axis and dLAB[2] the vertical one; no rotation
            // follows.
            SizeF ellipseSize = new SizeF(Convert.ToSingle(2 * dLAB[1] * xScale), Convert.ToSingle(2 * dLAB[2] * yScale));

            xPos = halfWidth - ellipseSize.Width / 2;
            yPos = halfHeight - ellipseSize.Height / 2;

            // The ellipse needs the margin offset here because it is drawn straight onto the full
            // bitmap.
            ellipse.AddEllipse(m_margin.Left + xPos, m_margin.Top + yPos, ellipseSize.Width, ellipseSize.Height);

            Color fillColor = m_ellipseColor;
            if (fillColor == Color.White)
            {
                fillColor = fillColorFromStandard(stdLABCH);
                m_ellipseColor = fillColor;
            }

            graphicsForDeltaAB.FillPath(new SolidBrush(fillColor), ellipse);
            Color penColor = Color.FromArgb(128, Color.Gray);
            graphicsForDeltaAB.DrawPath(new Pen(penColor), ellipse);

            double deltaA = measLABCH[1] - stdLABCH[1];
            double deltaB = measLABCH[2] - stdLABCH[2];

            Color ptColor = Color.Black;
            if (m_showPassFail)
            {
                // Fails when either deviation is beyond its own limit. Example: limits 1.5 and 1.0
                // with Δa 1.2 and Δb -1.1 give red, because |-1.1| > 1.0.
                ptColor = Math.Abs(deltaA) > dLAB[1] || Math.Abs(deltaB) > dLAB[2] ? Color.Red : Color.Green;
                m_lastMeasurementIsInTolerance = ptColor == Color.Green;
            }

            // 3.8 % of the plot height, at least 8 px.
            float plotPtSize = Math.Max(8, .038f * GraphRect.Height);

            xPos = halfWidth + Convert.ToSingle(deltaA * xScale) - plotPtSize / 2;
            yPos = halfHeight - Convert.ToSingle(deltaB * yScale) - plotPtSize / 2;

            // drawPlotPoint takes the margin-offset top-left corner because this bitmap has no
            // separate plot area.
            drawPlotPoint(graphicsForDeltaAB, ptColor, m_margin.Left + xPos, m_margin.Top + yPos, plotPtSize);

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);
            // The grid is drawn after the ellipse and point, so its lines cross over them.
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);
            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);
            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // In relative mode the standard's a and b do not change the label text.
            drawXAxisLabels(graphicsForDeltaAB, stdLABCH[1], false);
            drawYAxisLabels(graphicsForDeltaAB, stdLABCH[2], false);

            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }
        /// <summary>
        /// Delta-only renderer: grey origin marker, a gray point at (deltaA, deltaB) and a "CMY
        /// (Δa,Δb)" caption kept inside the plot, drawn straight onto a full-size bitmap. The grid
        /// and ticks go on first, so the point and caption cover them.
        /// </summary>
        private Image imageForCIEAB(double deltaA, double deltaB)
        {
            Size sz = Size;

            // Padding is a struct, so this is a copy of the margins, which is assigned back at the
            // end.
            Padding m_old_margin = m_margin;

            int width = sz.Width - m_margin.Horizontal;
            int height = sz.Height - m_margin.Vertical;

            Bitmap bitmapForDeltaAB = new Bitmap(sz.Width, sz.Height);

            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);

            graphicsForDeltaAB.SmoothingMode = SmoothingMode.AntiAlias;

            graphicsForDeltaAB.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // The grid and ticks do not depend on the range, so they can be drawn before it is
            // computed.
            drawAxisColors(graphicsForDeltaAB, new Rectangle(m_margin.Left, m_margin.Top, width, height));
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);

            // The range has to be set before the scales and before the axis labels at the end.
            m_deltaABRange = Zalterix.CommonControls.EllipseGraph.CalcMaxDeltaABRange(deltaA, deltaB);

            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);

            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);

            int ticksPerDivision = width / 10;

            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            float xPos = 0, yPos = 0;

            float plotPtSize = IsReportView ? 36 : 12;
            // The origin marker is half the spot size (6 px, or 18 px in the report view), centred
            // on the plot.
            graphicsForDeltaAB.FillEllipse(new SolidBrush(GridColor), m_margin.Left + halfWidth - plotPtSize / 4.0f, m_margin.Top + halfHeight - plotPtSize / 4.0f, plotPtSize / 2.0f, plotPtSize / 2.0f);

            // The measurement point is sized from 8 % of the control height, for example 16 px at
            // 200 px.
            plotPtSize = 0.08f * sz.Height;

            xPos = halfWidth + Convert.ToSingle(deltaA * xScale) - plotPtSize / 2;
            yPos = halfHeight - Convert.ToSingle(deltaB * yScale) - plotPtSize / 2;

            graphicsForDeltaAB.FillEllipse(Brushes.Gray, m_margin.Left + xPos, m_margin.Top + yPos, plotPtSize, plotPtSize);

            // Both values appear with two decimals, for example "CMY (1.25,-0.40)".
            string labText = string.Format("CMY ({0:F2},{1:F2})", Math.Round(deltaA, 2), Math.Round(deltaB, 2));

            SizeF textSz = graphicsForDeltaAB.MeasureString(labText, this.Font);
            // The caption is centred under the point, then clamped so it starts no further left
            // than the plot's left edge.
            int tx = (int)(xPos - textSz.Width / 2f) + m_margin.Left;
            // The clamp on the next line keeps its right end inside the plot as well.
            tx = Math.Max(m_margin.Left, tx);
            tx = Math.Min(tx, m_margin.Left + width - (int)textSz.Width);

            // The caption starts one point diameter below the point's top edge, just under the
            // dot.
            int ty = (int)(m_margin.Top + yPos + plotPtSize);
            // If that would run below the plot, it moves up by two diameters, which places it
            // above the dot.
            if ((ty + textSz.Height) > (m_margin.Top + height))
            {
                ty -= (int)(plotPtSize * 2);
            }
            graphicsForDeltaAB.DrawString(labText, this.Font, m_textBrush, tx, ty);

            Font font = this.Font;
            float smY = graphicsForDeltaAB.MeasureString("Δa", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("Δb", font).Width;

            graphicsForDeltaAB.DrawString("Δb", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("Δa", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));
            if (!String.IsNullOrEmpty(Title))
                graphicsForDeltaAB.DrawString(Title, TitleFont, m_textBrush, m_margin.Left, m_margin.Top - smY);

            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // A standard of zero with relative labels gives plain ± values around the origin.
            drawXAxisLabels(graphicsForDeltaAB, 0.0d, false);
            drawYAxisLabels(graphicsForDeltaAB, 0.0d, false);

            graphicsForDeltaAB.Dispose();
            // Restores the saved margins before returning.
            m_margin = m_old_margin;
            return bitmapForDeltaAB;
        }
        /// <summary>
        /// Averages renderer with absolute axes. It plots every complete triple of measLABs as a
        /// numbered white circle around avgLAB and registers each as a click target. The selected
        /// one is drawn last in cyan so it stays visible above overlapping points. Axis names are
        /// "a*" and "b*", and no title is drawn.
        /// </summary>
        private Image imageForCIEAB(double[] avgLAB, double[] measLABs, int selectIndex)
        {
            Size sz = Size;

            // Clears the click targets because this renderer registers new ones, and the caller
            // does not clear them.
            m_clickRectList.Clear();

            int width = sz.Width - m_margin.Horizontal;
            int height = sz.Height - m_margin.Vertical;

            Bitmap bitmapForDeltaAB = new Bitmap(sz.Width, sz.Height);

            Graphics graphicsForDeltaAB = Graphics.FromImage(bitmapForDeltaAB);
            graphicsForDeltaAB.Clear(this.BackColor);

            graphicsForDeltaAB.SmoothingMode = SmoothingMode.AntiAlias;

            graphicsForDeltaAB.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // The bars sit on the plot area of the full-size bitmap, as in the other direct-draw
            // renderers.
            drawAxisColors(graphicsForDeltaAB, new Rectangle(m_margin.Left, m_margin.Top, width, height));

            // The range is the largest a or b deviation from the average, after the usual
            // rounding.
            m_deltaABRange = CalcMaxDeltaABRange(avgLAB, measLABs);
            double xScale = width / (2 * m_deltaABRange);
            double yScale = height / (2 * m_deltaABRange);
            
            Font font = this.Font;
            // The names "a*" and "b*" replace Δa and Δb because the labels show absolute values.
            float smY = graphicsForDeltaAB.MeasureString("a*", font).Height;
            float bckX = graphicsForDeltaAB.MeasureString("b*", font).Width;

            // Same places as the Δ names: b* centred above the plot, a* to the right of it.
            graphicsForDeltaAB.DrawString("b*", font, m_textBrush, m_margin.Left + (width / 2) - (bckX / 2.0f), m_margin.Top - smY);
            graphicsForDeltaAB.DrawString("a*", font, m_textBrush, this.Width - m_margin.Right, (m_margin.Top + (height / 2)) - (smY / 2.0f));


            float halfWidth = (float)width / 2.0f;
            float halfHeight = (float)height / 2.0f;

            double a_std = avgLAB[1];
            double b_std = avgLAB[2];

            // In this view the dotted line starts at the average's position and points toward
            // absolute a* = b* = 0.
            if (DrawDottedLine)
            {
                PointF stdPt = new PointF(m_margin.Left + halfWidth, m_margin.Top + halfHeight);
                drawDirtLine(graphicsForDeltaAB, stdPt, a_std, b_std, xScale, yScale, new RectangleF(m_margin.Left, m_margin.Top, width, height));
            }

            // The grid goes on after the dotted line, so grid lines cross it.
            drawVerticalGrid(graphicsForDeltaAB);
            drawHorizontalGrid(graphicsForDeltaAB);

            drawVerticalTickMarks(graphicsForDeltaAB);
            drawHorizontalTickMarks(graphicsForDeltaAB);

            // Numbered circles need room for their text, so they are at least 18 px.
            float plotPtSize = Math.Max(18f, .038f * GraphRect.Height);

            Color fillColor = Color.Cyan;
            // Same triple counting as CalcMaxDeltaABRange, so the points and the range cover the
            // same measurements.
            int cnt = measLABs.Length / 3;

            float ptXPos = 0, ptYPos = 0;

            for (int i = 0; i < cnt; ++i)
            {
                double deltaA = measLABs[i * 3 + 1] - avgLAB[1];
                double deltaB = measLABs[i * 3 + 2] - avgLAB[2];

                float plotPtXPos = halfWidth + Convert.ToSingle(deltaA * xScale) - plotPtSize / 2;
                float plotPtYPos = halfHeight - Convert.ToSingle(deltaB * yScale) - plotPtSize / 2;

                // The selected point is only remembered here and drawn after the loop, so it lies
                // above the others.
                if (i == selectIndex)
                {
                    ptXPos = plotPtXPos;
                    ptYPos = plotPtYPos;
                    continue;
                }

                // The label is i + 1, so drawNumberedPlotPoint stores index i for the click
                // handlers.
                drawNumberedPlotPoint(graphicsForDeltaAB, (i + 1).ToString(), Color.White, 
                                   m_margin.Left + plotPtXPos, m_margin.Top + plotPtYPos, 
                                   plotPtSize);
            }

            // Zero in both fields means no index matched, so the highlighted point is not drawn.
            if (ptXPos != 0 && ptYPos != 0)
            {
                drawNumberedPlotPoint(graphicsForDeltaAB, (selectIndex + 1).ToString(), fillColor,
                           m_margin.Left + ptXPos, m_margin.Top + ptYPos,
                           plotPtSize);
            }

            graphicsForDeltaAB.DrawRectangle(Pens.Gray, m_margin.Left, m_margin.Top, width, height);

            // Absolute mode: the labels show the average's a and b plus the range, without a "+"
            // sign.
            drawXAxisLabels(graphicsForDeltaAB, avgLAB[1], true);
            drawYAxisLabels(graphicsForDeltaAB, avgLAB[2], true);



            graphicsForDeltaAB.Dispose();
            return bitmapForDeltaAB;
        }

        /// <summary>
        /// Returns the three weights [S_L, S_C, S_H] for the chosen ΔE formula. Renderers multiply
        /// entries 1 and 2 by the tolerance to get the ellipse half-axes. CMC and CIE94 use only
        /// the standard, CIE2000 uses both colours (avgL can replace the measurement's L), and any
        /// other formula returns all ones.
        /// </summary>
        public double[] CalcSLCH(double[] std_labch, double[] mea_labch, DeltaEFormulaType deForm, double[] deFormLCH, double avgL = -1)
        {
            switch (deForm)
            {
                case DeltaEFormulaType.CMC:
                    return calcSLCHForCMC(std_labch, deFormLCH);
                case DeltaEFormulaType.CIE2000:
                    return calcSLCHForCIE2000(std_labch, mea_labch, deFormLCH, avgL);
                case DeltaEFormulaType.CIE1994:
                    return calcSLCHForCIE94(std_labch);
                default:
                    return calcSLCHForCIELAB();
            }
        }

        /// <summary>
        /// CMC weights for the standard. S_L and S_C are multiplied by deFormLCH[0] and [1], and
        /// S_H is derived from the weighted S_C using a chroma factor f and a hue factor T.
        /// Example: L 50 gives S_L = 2.04875 / 1.8825 ≈ 1.088 before weighting.
        /// </summary>
        private double[] calcSLCHForCMC(double[] labch, double[] deFormLCH)
        {
            // CMC 1:1
            double[] slch = new double[3];
            double l = labch[0];
            double c = labch[3];
            double h = labch[4];

            // f tends to 1 at high chroma and to 0 at zero chroma, where S_H equals S_C.
            double c4 = c * c * c * c;
            double f = Math.Sqrt(c4 / (c4 + 1900));
            double t = 0;
            // The hue range 164..345 uses one form of T, all other hues the second form.
            if (h >= 164 && h <= 345)
            {
                t = 0.56 + Math.Abs(0.2 * Math.Cos(degreesToRadians(h + 168)));
            }
            else
            {
                t = 0.36 + Math.Abs(0.4 * Math.Cos(degreesToRadians(h + 35)));
            }

            // Below L 16 the lightness weight is fixed at 0.511.
            if (l < 16)
            {
                slch[0] = 0.511; 
            }
            else
            {
                slch[0] = 0.040975 * l / (1 + 0.01765 * l);
            }
            // Only the lightness and chroma weights are scaled from deFormLCH; S_H inherits the
            // chroma scaling through S_C.
            slch[0] *= deFormLCH[0];

            slch[1] = 0.638 + 0.0638 * c / (1 + 0.0131 * c);
            slch[1] *= deFormLCH[1];

            // S_H = S_C × (f·T + 1 - f), so at high chroma S_H approaches S_C × T.
            slch[2] = slch[1] * (f * t + 1 - f);

            return slch;
        }

        /// <summary>
        /// CIELAB weighs every direction equally, so the tolerance ellipse becomes a circle whose
        /// radius is the tolerance.
        /// </summary>
        private double[] calcSLCHForCIELAB()
        {
            // CIE lab
            double[] slch = new double[3];

            slch[0] = 1;
            slch[1] = 1;
            slch[2] = 1;

            return slch;
        }

        /// <summary>
        /// CIE94 weights from the standard's chroma. Example: C 20 gives S_C 1.9 and S_H 1.3.
        /// </summary>
        private double[] calcSLCHForCIE94(double[] labch)
        {
            double[] slch = new double[3];
            double c = labch[3];

            slch[0] = 1;
            slch[1] = (1 + 0.045 * c);
            slch[2] = (1 + 0.015 * c);
            return slch;
        }
        /// <summary>
        /// Finds how far L, C and h can move from the standard, one at a time in 0.01 steps up and
        /// down, before the rounded CIE2000 ΔE exceeds the rounded tolerance. It returns the width
        /// of each span. Each search restarts from the standard and stops at its bound: L 0..100, C
        /// 0..128, h 0..359.99. Example: L limits at +0.85 and -0.80 give an L width of 1.65.
        /// </summary>
        private double[] calcSLCHForCIE20002(double[] stdLABCH, double deTolerance, double[] deFormLCH, out double lMin, out double lMax, out double cMin, out double cMax, out double hMin, out double hMax)
        {
            // Rounding the tolerance and each ΔE to two decimals makes a limit the first step
            // whose two-decimal ΔE is above the tolerance.
            double deTol = Math.Round(deTolerance,2);
            lMax = double.MinValue;
            lMin = double.MaxValue;
            cMax = double.MinValue;
            cMin = double.MaxValue;
            hMax = double.MinValue;
            hMin = double.MaxValue;
            // The LCh search point is built from L, C and h of the standard (indices 0, 3 and 4).
            double[] stdLch = new double[3] { stdLABCH[0], stdLABCH[3], stdLABCH[4] };
            double[] lch_1 = new double[3];
            lch_1[0] = stdLch[0];
            lch_1[1] = stdLch[1];
            lch_1[2] = stdLch[2];
            int i = 0;
            while (true)
            {
                // Each step converts the trial LCh to Lab and compares it with the standard using
                // the caller's weights.
                if(Math.Round(ColorLib.DeltaE(ColorLib.LChToLab(lch_1), stdLABCH, 
                                              DeltaEFormulaType.CIE2000, deFormLCH), 2) > deTol)
                {
                    lMax = lch_1[0];
                    break;
                }
                lch_1[0] += 0.01;
                if (lch_1[0] >= 100)
                {
                    lMax = lch_1[0];
                    break;
                }
                ++i;
            }
            lch_1[0] = stdLch[0];
            lch_1[1] = stdLch[1];
            lch_1[2] = stdLch[2];
            int j = 0;
            while (true)
            {
                if (Math.Round(ColorLib.DeltaE(ColorLib.LChToLab(lch_1), stdLABCH,
                                              DeltaEFormulaType.CIE2000, deFormLCH), 2) > deTol)
                {
                    lMin = lch_1[0];
                    break;
                }
                lch_1[0] -= 0.01;
                if (lch_1[0] <= 0)
                {
                    lMin = lch_1[0];
                    break;
                }
                ++j;
            }
            lch_1[0] = stdLch[0];
            lch_1[1] = stdLch[1];
            lch_1[2] = stdLch[2];
            int k = 0;
            while (true)
            {
                if (Math.Round(ColorLib.DeltaE(ColorLib.LChToLab(lch_1), stdLABCH,
                                              DeltaEFormulaType.CIE2000, deFormLCH), 2) > deTol)
                {
                    cMax = lch_1[1];
                    break;
                }
                lch_1[1] += 0.01;
                // The upward chroma search stops at 128 if the tolerance is not reached first.
                if (lch_1[1] >= 128)
                {
                    cMax = lch_1[1];
                    break;
                }
                ++k;
            }
            lch_1[0] = stdLch[0];
            lch_1[1] = stdLch[1];
            lch_1[2] = stdLch[2];
            int l = 0;
            while (true)
            {
                if (Math.Round(ColorLib.DeltaE(ColorLib.LChToLab(lch_1), stdLABCH,
                                              DeltaEFormulaType.CIE2000, deFormLCH), 2) > deTol)
                {
                    cMin = lch_1[1];
                    break;
                }
                lch_1[1] -= 0.01;
                if (lch_1[1] <= 0)
                {
                    cMin = lch_1[1];
                    break;
                }
                ++l;
            }
            lch_1[0] = stdLch[0];
            lch_1[1] = stdLch[1];
            lch_1[2] = stdLch[2];
            int m = 0;
            while (true)
            {
                if (Math.Round(ColorLib.DeltaE(ColorLib.LChToLab(lch_1), stdLABCH,
                                              DeltaEFormulaType.CIE2000, deFormLCH), 2) > deTol)
                {
                    hMax = lch_1[2];
                    break;
                }
                lch_1[2] += 0.01;
                // The hue searches do not wrap around 0 or 360; they stop at those bounds.
                if (lch_1[2] >= 359.99)
                {
                    hMax = lch_1[2];
                    break;
                }
                ++m;
            }
            lch_1[0] = stdLch[0];
            lch_1[1] = stdLch[1];
            lch_1[2] = stdLch[2];
            int n = 0;
            while (true)
            {
                if (Math.Round(ColorLib.DeltaE(ColorLib.LChToLab(lch_1), stdLABCH,
                                              DeltaEFormulaType.CIE2000, deFormLCH), 2) > deTol)
                {
                    hMin = lch_1[2];
                    break;
                }
                lch_1[2] -= 0.01;
                if (lch_1[2] <= 0)
                {
                    hMin = lch_1[2];
                    break;
                }
                ++n;
            }
            double[] result = null;
            // The result holds span widths, not weights; each is the distance between the two
            // limits found for L, C or h.
            result = new double[3] { Math.Abs(lMax - lMin), Math.Abs(cMax - cMin), Math.Abs(hMax - hMin) };
            return result;
        }
        /// <summary>
        /// Weights following the CIEDE2000 pattern. The lightness weight uses the mean of the
        /// standard's L and either avgL or the measurement's L. The chroma and hue weights use the
        /// mean recomputed chroma, and the hue weight also uses the mean hue through T. Each weight
        /// is multiplied by its entry in deFormLCH.
        /// </summary>
        private double[] calcSLCHForCIE2000(double[] labch1, double[] labch2, double[] deFormLCH, double avgL = -1)
        {
            double l_bar;
            // -1 means "no average given", so the measurement's own L is used.
            if (avgL != -1)
                l_bar = avgL;
            else
                l_bar = labch2[0];
            double L1 = labch1[0];
            double a1 = labch1[1];
            double b1 = labch1[2];
            double c1 = labch1[3];
            double H1 = labch1[4];


            double L2 = l_bar;
            double a2 = labch2[1];
            double b2 = labch2[2];
            double c2 = labch2[3];
            double H2 = labch2[4];
            double kl = deFormLCH[0];// bias adjustments
            double kc = deFormLCH[1];
            double kh = deFormLCH[2];
            // Despite its name, CBAR is the mean lightness; it drives S_L below.
            double CBAR = (L1 + L2) / 2;
            // CBAR1 is the mean of the stored chromas (index 3), used for the a-axis stretch
            // factor G.
            double CBAR1 = (c1 + c2) / 2;
            double GPART = Math.Pow(CBAR1, 7.0);
            double GPART2 = Math.Sqrt(GPART / (GPART + 6103515625.0));
            double G = 0.5 * (1 - GPART2);
            // As in adjustForDeltaE2000, only a is stretched before chroma and hue are recomputed.
            double ap1 = a1 * (1 + G);
            double ap2 = a2 * (1 + G);
            double cp1 = Math.Sqrt((ap1 * ap1) + (b1 * b1));
            double cp2 = Math.Sqrt((ap2 * ap2) + (b2 * b2));
            double cbarp = (cp1 + cp2) / 2.0;
            double hp1 = radiansToDegrees(Math.Atan2(b1, ap1));
            double hp2 = radiansToDegrees(Math.Atan2(b2, ap2));
            double hbarp;

            // Hues more than 180° apart are averaged across 0°; degreesToRadians wraps the result
            // later.
            if (Math.Abs(hp1 - hp2) > 180)
                hbarp = (hp1 + hp2 + 360) / 2;
            else
                hbarp = (hp1 + hp2) / 2;
            // T varies with the mean hue and makes S_H larger or smaller for different hues.
            double T = 1 - 0.17 * Math.Cos(degreesToRadians(hbarp - 30)) +
            0.24 * Math.Cos(degreesToRadians(2 * hbarp)) +
            0.32 * Math.Cos(degreesToRadians(3 * hbarp + 6)) -
            0.20 * Math.Cos(degreesToRadians(4 * hbarp - 63));
            double[] slch = new double[3];

            // With a mean L of 50, temp is 0 and S_L is exactly 1 before weighting.
            double temp = (CBAR - 50) * (CBAR - 50);

            // Calculate the S's 
            slch[0] = 1.0 + ((0.015 * temp) / Math.Sqrt(20 + temp));
            // Each weight is multiplied by its own factor from deFormLCH.
            slch[0] *= kl;
            slch[1] = 1.0 + (0.045 * cbarp);
            slch[1] *= kc;
            slch[2] = 1.0 + (0.015 * cbarp * T);
            slch[2] *= kh;

            return slch;
        }

        /// <summary>
        /// Converts radians to degrees and wraps the result into 0..360. Atan2 results from -π to π
        /// become 0..360, for example -π/2 gives 270.
        /// </summary>
        private double radiansToDegrees(double rad)
        {
            double deg = rad * 180.0 / Math.PI;
            while (deg < 0)
                deg += 360;
            while (deg > 360)
                deg -= 360;
            return deg;
        }
        /// <summary>
        /// Wraps the angle into 0..360 before converting, so -30 becomes 330, about 5.76 radians.
        /// </summary>
        private double degreesToRadians(double deg)
        {

            while (deg < 0)
                deg += 360;
            while (deg > 360)
                deg -= 360;
            return deg * Math.PI / 180.0;
        }

        /// <summary>
        /// Raises the delete event only when the right-click that opened the menu hit a numbered
        /// point.
        /// </summary>
        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MouseDownItemIndex != -1)
            {
                DeleteItemFromRightClick?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns a rotated copy of inputImage and leaves the input untouched. An upsizeOk of true
        /// enlarges the canvas to the rotated bounding box. With upsizeOk and clipOk both false,
        /// the size stays and the picture is scaled down to fit. With only clipOk true, the size
        /// stays and the corners are cut. Example: 100×50 at 90° has a 50×100 bounding box, so
        /// without upsizing or clipping it is drawn at half size.
        /// </summary>
        public static Bitmap RotateImage(Image inputImage, float angleDegrees, bool upsizeOk, bool clipOk, Color backgroundColor)
        {
            // Test for zero rotation and return a clone of the input image
            if (angleDegrees == 0f)
                return (Bitmap)inputImage.Clone();

            int oldWidth = inputImage.Width;
            int oldHeight = inputImage.Height;
            int newWidth = oldWidth;
            int newHeight = oldHeight;
            float scaleFactor = 1f;

            // Compute the size of the rotated image
            if (upsizeOk || !clipOk)
            {
                // The bounding box of a rotated w×h rectangle is w·|cos| + h·|sin| by w·|sin| +
                // h·|cos|.
                double angleRadians = angleDegrees * Math.PI / 180d;

                double cos = Math.Abs(Math.Cos(angleRadians));
                double sin = Math.Abs(Math.Sin(angleRadians));
                newWidth = (int)Math.Round(oldWidth * cos + oldHeight * sin);
                newHeight = (int)Math.Round(oldWidth * sin + oldHeight * cos);
            }

            // If upsizing not wanted, scale down by the necessary factor
            if (!upsizeOk && !clipOk)
            {
                // The smaller of the two ratios makes the whole rotated picture fit: for 100×50 at
                // 90°, min(100/50, 50/100) = 0.5.
                scaleFactor = Math.Min((float)oldWidth / newWidth,
                                        (float)oldHeight / newHeight);

                newWidth = oldWidth;
                newHeight = oldHeight;
            }

            //create a new empty bitmap to hold rotated image
            Bitmap returnBitmap = new Bitmap(newWidth, newHeight,
                                    backgroundColor == Color.Transparent ? PixelFormat.Format32bppArgb :
                                            PixelFormat.Format24bppRgb);

            // Make sure the resolution is the same, just in case.
            returnBitmap.SetResolution(inputImage.HorizontalResolution, inputImage.VerticalResolution);

            //make a graphics object from the empty bitmap

            using (Graphics g = Graphics.FromImage(returnBitmap))
            {
                // Set the rotation point to the center in the matrix
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                if (backgroundColor != Color.Transparent)
                    g.Clear(backgroundColor);

                // Moving the origin to the canvas centre makes the rotation turn about the middle
                // of the result.
                g.TranslateTransform(newWidth / 2f, newHeight / 2f);

                // Rotate the image
                if (scaleFactor != 1f)
                    g.ScaleTransform(scaleFactor, scaleFactor);
                // Transforms compose so the image is first moved by -old/2, then rotated, then
                // scaled, then moved to the centre; the input's centre ends up at the canvas
                // centre.
                g.RotateTransform(angleDegrees);

                // Move the rotated image back
                g.TranslateTransform(-oldWidth / 2f, -oldHeight / 2f);

                // Draw passed in image onto graphics object

                g.DrawImage(inputImage, 0, 0);
            }

            return returnBitmap;
        }


        /// <summary>
        /// Two colours are close when their RGB distance is within threshold; alpha is ignored.
        /// Example: a difference of 30 in each channel gives 2700 &gt; 2500, so they are not close
        /// at 50.
        /// </summary>
        private bool ColorsAreClose(Color a, Color z, int threshold = 50)
        {
            int r = (int)a.R - z.R,
                g = (int)a.G - z.G,
                b = (int)a.B - z.B;
            // Comparing squared values avoids a square root.
            return (r * r + g * g + b * b) <= threshold * threshold;
        }
        /// <summary>
        /// Rotates bmp about its centre onto a canvas of the same size, so corners that turn
        /// outside the canvas are cut off.
        /// </summary>
        private Bitmap rotateImage(Bitmap bmp, float angle)
        {
            Bitmap returnBitmap = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(returnBitmap))
            {
                g.TranslateTransform((float)(bmp.Width / 2), (float)(bmp.Height / 2));
                g.RotateTransform(angle);
                g.TranslateTransform((float)(-bmp.Width / 2), (float)(-bmp.Height / 2));
                g.DrawImage(bmp, new Point(0, 0));
            }


            return returnBitmap;
        }
        /// <summary>
        /// Derives the ellipse fill from the standard: a and b are kept, L is raised to at least 85
        /// so the fill stays light, and alpha 128 makes it half transparent.
        /// </summary>
        private Color fillColorFromStandard(double[] stdLab)
        {
            // Only L, a and b of the standard are used; a standard with L 40 is filled as L 85.
            double[] labFill = (new double[] { Math.Max(85, stdLab[0]), stdLab[1], stdLab[2] });
            // The half alpha lets the background and axis bars show through the ellipse.
            return Color.FromArgb(128, ColorLib.LabToColor(labFill));
        }
        /// <summary>
        /// Cancels the menu unless the right-click that opened it hit a numbered point, so it
        /// appears only over points. It depends on EllipseGraph_MouseDown having set
        /// MouseDownItemIndex for the same click.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MouseDownItemIndex == -1)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Shows a hand cursor over any registered point and the default cursor elsewhere. Hits are
        /// tested in control coordinates, which match the bitmap because the image is drawn
        /// unscaled at the origin.
        /// </summary>
        private void EllipseGraph_MouseMove(object sender, MouseEventArgs e)
        {
            int index = m_clickRectList.FindIndex(r => {
                RectangleF rect = r.Item2;
                return rect.Contains(e.Location.X, e.Location.Y);
            });
            if (index > -1)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }
        private void contextMenuStrip1_MouseLeave(object sender, EventArgs e)
        {
            if(contextMenuStrip1.Visible)
                contextMenuStrip1.Hide();
        }
        /// <summary>
        /// Records which numbered point, if any, the right button was pressed on. The stored index
        /// is zero-based and is what the delete event's handlers read.
        /// </summary>
        private void EllipseGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Reset on every press, so a left click or a right click on empty space clears an
            // earlier hit.
            MouseDownItemIndex = -1;
            if (e.Button == MouseButtons.Right)
            {
                Tuple<int,RectangleF> tup = m_clickRectList.Find(r => {
                    RectangleF rect = r.Item2;
                    return rect.Contains(e.Location.X, e.Location.Y);
                });
                if (tup != null)
                {
                    MouseDownItemIndex = tup.Item1;
                }
            }
        }

        /// <summary>
        /// The components container owns the context menu, so disposing it also disposes the menu.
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
        /// Sets up the Delete context menu and the control: white BackColor, 200×200 size, Segoe UI
        /// 9.75 font for all measured text, no auto-scaling, and BackgroundImageLayout None so the
        /// rendered bitmap is shown 1:1. It also hooks the mouse and menu handlers that use the
        /// click rectangles.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSampleToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.MouseLeave += new System.EventHandler(this.contextMenuStrip1_MouseLeave);
            // 
            // deleteSampleToolStripMenuItem
            // 
            this.deleteSampleToolStripMenuItem.Name = "deleteSampleToolStripMenuItem";
            this.deleteSampleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteSampleToolStripMenuItem.Text = "Delete";
            this.deleteSampleToolStripMenuItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
            // 
            // EllipseGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EllipseGraph";
            this.Size = new System.Drawing.Size(200, 200);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EllipseGraph_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EllipseGraph_MouseMove);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
