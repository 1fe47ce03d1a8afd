/*
 * Hosts a line graph and a bar graph, of which each loader leaves one showing, and fills them with
 * per-scan or per-measurement trend values such as delta density, ∆E, dot gain, dot area,
 * substrate ∆L/∆a/∆b and barcode scores. Each public load method clears the graphs and hands off
 * to a loader. The loader sets axis ranges, label counts and ScansPerPage, then calls a curve or
 * bar builder that computes data-space values and passes them to lineGraph1.setCurve or
 * barGraph1.setBar before a Refresh. LoadData picks the loader from the options' m_IsLine flag and
 * m_DataType string. The options, the last job and the click hit-test list are kept in fields
 * between calls. Clicks, double-clicks and the line graph's delete menu are turned into this
 * control's events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using PelvaNix;
using Job = PelvaNix.Job;
using Tolerance = PelvaNix.Tolerance;
using PatchType = PelvaNix.PatchType;

namespace telraLor
{
    public partial class TrendGraphView : UserControl
    {
        /// <summary>
        /// Set by LineGraph1_MouseClick to the zero-based index of the matched point just before
        /// LoadSampleFromClick is raised, so handlers of that event read the clicked sample here.
        /// </summary>
        public int SampleIndex { get; set; }
        /// <summary>
        /// Zero-based measurement index from the most recent double-click on either graph; stays -1
        /// until one happens.
        /// </summary>
        public int DoubleClickMeasurementIndex
        {
            get
            {
                return m_doubleClickMeasurementIndex;
            }
        }

        /// <summary>
        /// Pixel height left free below each graph when it is sized. The bar loaders also compare
        /// BarCount against it: at 20 bars or more only every fifth bar gets a top label.
        /// </summary>
        const int SCROLL_BAR_HT = 20;

        /// <summary>
        /// Width in pixels that the bar loaders and loadDotAreaLineGraph treat both as the minimum
        /// graph width and as the space used to work out how many bars or points fit.
        /// </summary>
        public int MaxWidth
        {
            get
            {
                return m_maxWidth;
            }

            set
            {
                m_maxWidth = value;
            }
        }

        /// <summary>
        /// The options from the last LoadData or LoadSubstrateData call, or the defaults LoadData
        /// built; null before the first load.
        /// </summary>
        public TrendGraphOptions Options
        {
            get
            {
                return m_options;
            }
        }

        /// <summary>
        /// Raised on every line-graph double-click after GraphDoubleClicked, whatever index was
        /// hit; the bar graph never raises it.
        /// </summary>
        public event EventHandler TrendDoubleClick;

        // This should be added because we should trigger GraphDoubleClicked event to open a specific measurement set info in
        // TrendChart and SumChart. Also, this should be added as well to use the same pattern of events in all devices.
        public event EventHandler GraphDoubleClicked = null;

        /// <summary>
        /// InitializeComponent must run first because it creates barGraph1 and lineGraph1, which
        /// the handler wiring below dereferences.
        /// </summary>
        public TrendGraphView()
        {
            InitializeComponent();

            // Default width budget is the primary screen's working area until a caller sets
            // MaxWidth.
            m_maxWidth = Screen.PrimaryScreen.WorkingArea.Width;

            // Resizing the control only repaints the graphs; their sizes are set by the loaders
            // and the clear methods.
            this.SizeChanged += new EventHandler(panel1_SizeChanged);
            this.barGraph1.DoubleClick += new EventHandler(barGraph1_DoubleClicked);
            this.lineGraph1.DoubleClick += new EventHandler(lineGraph1_DoubleClicked);

            // Single clicks drive sample selection through findMatchingPoint; the delete menu is
            // forwarded as DeleteSampleFromClick.
            this.lineGraph1.MouseClick += new MouseEventHandler(this.LineGraph1_MouseClick);
            this.lineGraph1.DeleteMenuItemClicked += new EventHandler(this.LineGraph1_DeleteMenuItemClicked);
        }

        /// <summary>
        /// Hit-test list of (zero-based sample index, data-space point, curve color). Only
        /// createDeltaECurveSpotDetails clears and fills it, so clicks match only points loaded
        /// through the spot-details path.
        /// </summary>
        List<Tuple<int, PointF, Color>> m_plotPointsList = new List<Tuple<int, PointF, Color>>();
        /// <summary>
        /// One rectangle per plotted point in data units: a 0.1 by 0.1 box at the point inflated by
        /// 2 on each side, so for a point (3, 1.5) it spans (1, -0.5) to (5.1, 3.6).
        /// </summary>
        List<System.Drawing.RectangleF> m_clickRectList = new List<RectangleF>();

        /// <summary>
        /// Data-space point of the last successful click match, kept with m_drawEllipse and
        /// m_ellipseColor.
        /// </summary>
        PointF m_ellipsePoint = new PointF();

        /// <summary>
        /// Linear scan for the nearest entry in m_plotPointsList by Euclidean distance in data
        /// units. The nearest index, point and color are always written out, but the method returns
        /// true only within 0.3. The strict comparison keeps the first of equally near points. With
        /// an empty list the outputs are -1 and defaults, and minDist stays at MaxValue, so it
        /// returns false. Example: click (3.1, 1.9) against point (3, 2) gives about 0.141, a
        /// match; click (3, 2) against (3, 2.5) gives 0.5, no match.
        /// </summary>
        bool findMatchingPoint(PointF location, out int finalSampleIndex, out PointF matchingPoint, out Color matchColor)
        {
            int index = -1;
            double minDist = double.MaxValue;
            PointF matchPt = new PointF();
            Color matchColorItem = new Color();
            for (int i = 0; i < m_plotPointsList.Count; i++)
            {
                int sampleIndex = m_plotPointsList[i].Item1;
                PointF plotPoint = m_plotPointsList[i].Item2;  // plot point
                Color pointColor = m_plotPointsList[i].Item3; 

                // X and Y are compared in their own data units (sample number and ∆E), so the 0.3
                // radius is not round on screen.
                double dist = Math.Sqrt((plotPoint.X - location.X) * (plotPoint.X - location.X) + (plotPoint.Y - location.Y) * (plotPoint.Y - location.Y));
                if (dist < minDist)
                {
                    minDist = dist;
                    index = sampleIndex;
                    matchPt = plotPoint;
                    matchColorItem = pointColor;
                }
            }

            finalSampleIndex = index;
            matchingPoint = matchPt;
            matchColor = matchColorItem;
            if (minDist <= 0.3)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the first entry whose stored integer index equals XVal, compared as int so no
        /// float conversion is involved. With no match the output is the default point (0,0) and
        /// the result false.
        /// </summary>
        bool findMatchingPointFromSampleIndex(int XVal, out PointF matchingPoint)
        {
            for (int i = 0; i < m_plotPointsList.Count; i++)
            {
                int sampleIndex = m_plotPointsList[i].Item1;

                if(sampleIndex == XVal) // To avoid conversions
                {
                    matchingPoint = m_plotPointsList[i].Item2;
                    return true;
                }
            }

            matchingPoint = new PointF();
            return false;
        }

        /// <summary>
        /// Set only by a successful click match and reset to false when spot-details data is
        /// reloaded.
        /// </summary>
        bool m_drawEllipse = false;
        Color m_ellipseColor;
        /// <summary>
        /// ClickDataPt is already in data coordinates, the same space as m_plotPointsList, so the
        /// two are compared directly. A click that matches nothing changes no state and raises no
        /// event.
        /// </summary>
        private void LineGraph1_MouseClick(object sender, MouseEventArgs e)
        {
            PointF clickPt = new PointF(this.lineGraph1.ClickDataPt.X, lineGraph1.ClickDataPt.Y);

            bool found = findMatchingPoint(clickPt, out int finalSampleIndex, out PointF matchingPoint, out Color matchingColor);

            if (found)
            {
                SampleIndex = finalSampleIndex;
                m_drawEllipse = true;
                m_ellipsePoint = matchingPoint;
                m_ellipseColor = matchingColor;
                // Repaints synchronously so the selection is drawn before LoadSampleFromClick
                // handlers run.
                this.Refresh();

                if (LoadSampleFromClick != null)
                    LoadSampleFromClick(this, new EventArgs());
            }
            
        }

        /// <summary>
        /// Raised with empty EventArgs; handlers read SampleIndex for the clicked sample.
        /// </summary>
        public event EventHandler LoadSampleFromClick;
        /// <summary>
        /// Carries a new SampleClickEventArgs with the sample index taken from the line graph's
        /// delete event.
        /// </summary>
        public event EventHandler DeleteSampleFromClick;

        /// <summary>
        /// Relies on the line graph passing a SampleClickEventArgs: the as-cast gives null for any
        /// other type, and its SampleIndex is read without a check.
        /// </summary>
        private void LineGraph1_DeleteMenuItemClicked(object sender, EventArgs e)
        {
            SampleClickEventArgs eventData = e as SampleClickEventArgs;
            int sampleIndex = eventData.SampleIndex;
            // -1 means the menu was opened away from any sample, so nothing is forwarded.
            if (sampleIndex == -1) return;

            // The delete event is forwarded only while the line graph's DeletePoint flag is set.
            if (this.lineGraph1.DeletePoint)
            {
                if(DeleteSampleFromClick!=null)
                    DeleteSampleFromClick(this, new SampleClickEventArgs(sampleIndex));
            }
            return;
        }

        /// <summary>
        /// Passes straight through to the line graph; the bar graph is left unchanged.
        /// </summary>
        public void AdjustForReport()
        {
            this.lineGraph1.AdjustForReport();
        }

        #region "Private Constants"
        /// <summary>
        /// Initialised by the constructor to the screen working-area width and changed only through
        /// MaxWidth.
        /// </summary>
        private int m_maxWidth = 0;
        /// <summary>
        /// Job passed to the last LoadData call, null included.
        /// </summary>
        private Job m_job = null;
        private TrendGraphOptions m_options = null;
        /// <summary>
        /// -1 marks that no measurement has been double-clicked.
        /// </summary>
        private int m_doubleClickMeasurementIndex = -1;
        #endregion

        /// <summary>
        /// Both graphs get a zero count, a repaint and a resize to the control's width and its
        /// height minus SCROLL_BAR_HT; visibility is not changed.
        /// </summary>
        public void ClearData()
        {
            this.clearBarGraph();
            this.clearLineGraph();
        }

        /// <summary>
        /// Builds the options used when LoadData gets none: a Density line graph with one SD solid
        /// at 100% per ink, in ink order, colored from each ink's screen color. The bar color
        /// copies the first solid. With a null job or no inks, m_WhichSolids is empty and
        /// m_BarColor stays a default GraphColorInfo. Example: a four-ink job gets solids with ink
        /// indexes 0, 1, 2, 3 and a bar color for ink 0.
        /// </summary>
        TrendGraphOptions makeDefaultOptionsForJob(Job job)
        {
            TrendGraphOptions options = new TrendGraphOptions();
            options.m_IsLine = true;
            options.m_DataType = "Density";
            options.m_ShowSolids = true;
            int inkCount = (job != null) ? job.Inks.Length : 0;
            options.m_WhichSolids = new GraphColorInfo[inkCount];

            for (int i = 0; i < inkCount; i++)
            {
                options.m_WhichSolids[i] = new GraphColorInfo();
                options.m_WhichSolids[i].m_InkIndex = i;
                options.m_WhichSolids[i].m_Color = job.Inks[i].calcScreenColor();
                options.m_WhichSolids[i].m_PatchType = PelvaNix.PatchType.SD;
                options.m_WhichSolids[i].m_DotPercent = 100;
            }

            options.m_BarColor = new GraphColorInfo();
            if (inkCount > 0)
            {
                options.m_BarColor.m_InkIndex = options.m_WhichSolids[0].m_InkIndex;
                options.m_BarColor.m_Color = options.m_WhichSolids[0].m_Color;
                options.m_BarColor.m_PatchType = options.m_WhichSolids[0].m_PatchType;
                options.m_BarColor.m_DotPercent = options.m_WhichSolids[0].m_DotPercent;
            }

            return options;
        }

        /// <summary>
        /// Reuses the stored options; if none are stored yet, the three-argument overload builds
        /// defaults for this job.
        /// </summary>
        public void LoadData(Job job)
        {
            this.LoadData(job, m_options, false);
        }

        /// <summary>
        /// Takes the Zalterix job type rather than PelvaNix. Options are stored before loading, so
        /// Options reflects this load even if the loader returns early because there are too few
        /// scans or no substrate tolerance.
        /// </summary>
        public void LoadSubstrateData(Zalterix.Object.Job job, TrendGraphOptions options)
        {
            m_options = options;

            clearLineGraph();
            clearBarGraph();

            this.loadSubstrateDeltaLabLineGraph(job, options);
            // Visibility is switched even when the loader drew nothing.
            this.lineGraph1.Visible = true;
            this.barGraph1.Visible = false;
             
        }

        /// <summary>
        /// Plots ∆E of each draw-down measurement of a spot standard within one sample set. std is
        /// read before the job check, so it must be non-null. sampleIndex, when not -1, selects the
        /// point to highlight after loading.
        /// </summary>
        internal void LoadDataSpotModuleDetailsView(Zalterix.Object.Job job, 
            Zalterix.Object.ColorObject std, double deMax, int sampleSetIndex, int sampleIndex = -1)
        {
            // Drops any click selection and the line graph's highlight first, so a stale marker is
            // not left over if the method returns early.
            m_drawEllipse = false;

            if(lineGraph1 != null)
            {
                lineGraph1.UnhilightPoint();
                lineGraph1.Refresh();
            }


            TrendGraphOptions options = new TrendGraphOptions();
            options.m_DataType = "Delta E";
            options.m_IsLine = true;
            options.m_ShowSolids = true;
            // One GraphColorInfo slot per draw-down value; each becomes its own entry in
            // m_WhichSolids.
            options.m_WhichSolids = new GraphColorInfo[std.DrawDownValues.Length];
            
            if (job == null)
                return;

            // With fewer than two draw-down values nothing is loaded, and the graph keeps its
            // earlier curves minus the highlight.
            if (std.DrawDownValues.Length <= 1)
                return;

            Zalterix.Object.ColorObject[] allStdsObjs = new Zalterix.Object.ColorObject[std.DrawDownValues.Length];
            for(int i=0; i<std.DrawDownValues.Length; i++)
            {
                // Each lookup must give a non-null color object, because its color is read in the
                // next loop and the object is passed on as a sample.
                allStdsObjs[i] = job.FindMeasuredColorForSpotStandard(std, std.DrawDownValues[i], sampleSetIndex);
            }

            for(int i=0; i<allStdsObjs.Length; i++)
            {
                options.m_WhichSolids[i] = new GraphColorInfo();
                options.m_WhichSolids[i].m_Color = allStdsObjs[i].GetColor();
                options.m_WhichSolids[i].m_DotPercent = 100.0;
                options.m_WhichSolids[i].m_InkIndex = i;
                options.m_WhichSolids[i].m_PatchType = PelvaNix.PatchType.SD;
            }

            // The job supplies the ∆E formula and CMC ratio, so every point uses the job's own ∆E
            // settings.
            loadDataSpotDetails(allStdsObjs, options, deMax, std, job.GetSpotDeltaEFormula(), job.CMCRatio, sampleIndex);
        }

        /// <summary>
        /// Clears only the line graph, builds the ∆E curve, then shows the line graph with
        /// measurement-set and ∆E axis titles and hides the bar graph.
        /// </summary>
        public void loadDataSpotDetails(ColorObject[] samples, TrendGraphOptions options, double deMax, ColorObject std, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmcRatio, int sampleIndex = -1)
        {

            clearLineGraph();


            this.loadSpotDetailsDELineGraph(samples, deMax, options, std, deForm, cmcRatio, sampleIndex);
            this.lineGraph1.Show();

            lineGraph1.AxisTitleX = Strings.MasterLocalizationList.MeasurementSetNumber;
            this.lineGraph1.AxisTitleY = "∆E";
            this.barGraph1.Hide();
        }


        /// <summary>
        /// Sets the axis up for one point per sample and builds the curve. The curve count equals
        /// the number of solids when solids are shown; with none to show it returns after the
        /// clear, leaving an empty graph.
        /// </summary>
        void loadSpotDetailsDELineGraph(ColorObject[] samples, double deMax, TrendGraphOptions options, ColorObject std, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double[] cmcRatio, int sampleIndex = -1)
        {
            int colorObjCount = 0;

            if (options.m_ShowSolids)
                colorObjCount += options.m_WhichSolids.Length;

           

            if (colorObjCount < 1)
                return;


            this.lineGraph1.CurveCount = colorObjCount;

            lineGraph1.ShowPoints = true;
            lineGraph1.PageIndex = 0;

            int patchesPerScan = samples.Length;
            // Under 30 samples there is one X label per sample. Otherwise the label count is
            // halved with integer division until it is 30 or less: 100 gives 50, then 25; 45 gives
            // 22.
            if (samples.Length < 30)
                lineGraph1.LabelCountX = samples.Length;
            else
            {
                lineGraph1.LabelCountX = samples.Length;
                while (lineGraph1.LabelCountX > 30)
                    lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
            }
            int labelCountIncrement = lineGraph1.LabelCountX;
            int generic_max = Math.Max(labelCountIncrement, samples.Length);
            // ScansPerPage takes the larger of the label count and the sample count;
            // createDeltaECurveSpotDetails then sets it to the sample count.
            lineGraph1.ScansPerPage = generic_max;


            double maxDeltaDE = deMax;
            lineGraph1.MinY = 0;
            // The Y axis starts at twice the allowed ∆E and the good band covers 0 to deMax.
            // Example: deMax 2.5 gives MaxY 5 with the band from 0 to 2.5.
            lineGraph1.MaxY = 2 * maxDeltaDE;
            lineGraph1.MinX = 1;
            // X runs over 1-based sample numbers, matching the X values the curve builder
            // produces.
            lineGraph1.MaxX = samples.Length;
            lineGraph1.MinGoodY = 0;
            lineGraph1.MaxGoodY = maxDeltaDE;
            lineGraph1.UseCurvePointsToLabelXAxis = true;



            double maxPointY = double.MinValue;
            int colorIndex = 0;



            //spot details lines creation
            PointF[] points = createDeltaECurveSpotDetails(samples, deMax, options, std, cmcRatio, deForm, sampleIndex);
            // findMaxValueFromPoints gives double.MinValue for a null or empty array, so an empty
            // curve leaves the starting MaxY in control.
            maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));


            maxPointY = Math.Max(maxPointY, this.lineGraph1.MaxY);
            // Rounds the axis top up to a whole multiple of LabelCountY - 1 so labels fall on
            // integers. LabelCountY must be at least 2 or the integer division throws. With
            // LabelCountY 5: a peak of 7.3 gives 7/4 + 1 = 2, so MaxY is 8. An exact 8 still steps
            // up to 12.
            int increment = (int)maxPointY / (lineGraph1.LabelCountY - 1) + 1;
            lineGraph1.MaxY = increment * (lineGraph1.LabelCountY - 1);



            lineGraph1.Refresh();
        }

        /// <summary>
        /// Computes ∆E of each sample against std with the given formula and ratio, at X = position
        /// + 1. It rebuilds the click hit-test lists and applies or clears the highlight. Only
        /// curve 0 is set, in std's color.
        /// </summary>
        private PointF[] createDeltaECurveSpotDetails(ColorObject[] samples, double maxDE, TrendGraphOptions options, ColorObject std, double[] cmcRatio, Zalterix.ColorLibrary.DeltaEFormulaType deForm, int sampleIndex = -1)
        {
           
            double maxDeltaDE = std.GetDeltaE();
            double dE_max = maxDeltaDE;

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();

            
            // The hit-test lists are rebuilt from scratch so clicks only match the points loaded
            // now.
            m_plotPointsList.Clear();
            m_clickRectList.Clear();

            // ScansPerPage is set to the sample count so the loop below visits each sample once;
            // every entry of samples must be non-null.
            lineGraph1.ScansPerPage = samples.Length;


            float data1Val = 0;
            float data2Val = 0;
            double dE = 0;
            for(int i=0; i<lineGraph1.ScansPerPage; i++)
            {

                dE = 0;
                // calcDeltaE already rounds to two places. Negative results are clamped to 0 so
                // nothing plots below the axis.
                dE = calcDeltaE(std, samples[i], deForm, maxDE, cmcRatio);
                dE = Math.Round(dE, 2);
                dE = Math.Max(dE, 0);
                data1Val = i + 1;
                data2Val = (float)dE;

                curvePt = new PointF(data1Val, data2Val);
                pointsList.Add(curvePt);
                // The tooltip number is the same 1-based value used as X.
                String toolTipText = Strings.MasterLocalizationList.MeasurementSetNumber + data1Val.ToString() + " ∆E=" + dE.ToString();
                hintsList.Add(toolTipText);
            }

            PointF[] newCurvePts = pointsList.ToArray();
            // A single point is not drawn as a curve but is still returned and registered for
            // clicks.
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(0, newCurvePts, std.GetColor(), hintsList, false);
            }


            PointF[] displayPoints = this.dataToDisplayPoints(newCurvePts);
            for (int i = 0; i < newCurvePts.Length; i++)
            {
                // The stored point is the data-space point, the same space as ClickDataPt that
                // findMatchingPoint compares against. The stored index is zero-based, one less
                // than X.
                Tuple<int, PointF, Color> data = new Tuple<int, PointF, Color>(i, newCurvePts[i], std.GetColor());
                this.m_plotPointsList.Add(data);

                RectangleF rc = new RectangleF(newCurvePts[i].X, newCurvePts[i].Y, 0.1F, 0.1F);
                rc.Inflate(2, 2);
                this.m_clickRectList.Add(rc);
            }


            // The point is looked up by zero-based sample index. If no entry matches, the default
            // (0,0) comes back and is still passed to HighlightPoint.
            if (sampleIndex != -1)
            {
                PointF highlightPt;
               
                findMatchingPointFromSampleIndex(sampleIndex, out highlightPt);

                this.lineGraph1.HighlightPoint(highlightPt, std.GetColor());
            }
            else
            {
                lineGraph1.UnhilightPoint();
                lineGraph1.Refresh();
            }

            return newCurvePts;
        }

        /// <summary>
        /// Converts the sample's reflectance to Lab under the standard's illuminant and observer so
        /// both colors are compared under the same conditions. It then applies the chosen ∆E
        /// formula with the CMC ratio and rounds to two decimals.
        /// </summary>
        double calcDeltaE(ColorObject std, ColorObject sample, Zalterix.ColorLibrary.DeltaEFormulaType deForm, double dE_max, double[] cmcRatio)
        {
            Zalterix.ColorLibrary.Lab sampleLab = PelvaNix.ColorLib.Ref31ToLab(sample.GetRef31(),
                std.GetIlluminantType(), std.GetObserverType());

            double[] val = new double[3];

            val[0] = sampleLab.L;
            val[1] = sampleLab.a;
            val[2] = sampleLab.b;



            double[] stdLab =
                std.GetLab();

            // The standard's Lab is used as stored, while the sample's Lab is recomputed from its
            // spectral data.
            double deltaE = Math.Round(PelvaNix.ColorLib.DeltaE(stdLab,
                val, deForm, cmcRatio), 2);

            
            return deltaE;
        }

        /// <summary>
        /// Maps data points to pixel positions inside lineGraph1.GraphRect, flipping Y because
        /// screen Y grows downward. A null or empty input gives null. Example: MinX 1, MaxX 11,
        /// GraphRect Left 50 and Width 500 put X 6 at 50 + 0.5·500 = 300. MinY 0, MaxY 8, Bottom
        /// 300 and Height 240 put Y 2 at 300 − 60 = 240.
        /// </summary>
        private PointF[] dataToDisplayPoints(PointF[] pts)
        {
            if (pts == null || pts.Length < 1)
                return null;

            PointF[] displayPts = new PointF[pts.Length];

            for (int i = 0; i < pts.Length; i++)
            {
                double xFactor = (pts[i].X - lineGraph1.MinX) / (lineGraph1.MaxX - lineGraph1.MinX);
                // When the axis is labelled from curve points, X spacing is even by position
                // i/(n−1), whatever the X values are. With 5 points the third lands at 0.5 of the
                // width.
                if (lineGraph1.UseCurvePointsToLabelXAxis && pts.Length > 1)
                {
                    xFactor = (double)i / (double)(pts.Length - 1);
                }
                displayPts[i].X = (float)(lineGraph1.GraphRect.Left + (xFactor * lineGraph1.GraphRect.Width));
                double yFactor = (pts[i].Y - lineGraph1.MinY) / (lineGraph1.MaxY - lineGraph1.MinY);
                displayPts[i].Y = (float)(lineGraph1.GraphRect.Bottom - (yFactor * lineGraph1.GraphRect.Height));
            }
            return displayPts;
        }






        /// <summary>
        /// Loads the spot module delta E line graph.
        /// </summary>
        /// <param name="job">Job to calculate and show graph points.</param>
        /// <param name="samplesWithDE"></param>
        /// <param name="options">Extra options to show data.</param>
        public void LoadDataSpotModule(List<Tuple<ColorObject, double, double>> samplesWithDE, List<Tuple<ColorObject, double, double, int>> averagesWithIndex, TrendGraphOptions options, double deMax, ColorObject std, Zalterix.Object.Job job, bool averageProdScans = false)
        {
            // Only the line graph is cleared. The job is stored before loading because
            // loadSpotDeltaELineGraph reads m_newJob to size the X axis.
            this.clearLineGraph();

            m_newJob = job;
            this.loadSpotDeltaELineGraph(samplesWithDE, averagesWithIndex, deMax, options, std);

            this.lineGraph1.Show();

            // Axis titles are set after loading, for any data, and the bar graph is hidden even
            // when the loader returned early.
            lineGraph1.AxisTitleX = Strings.MasterLocalizationList.MeasurementSetNumber;
            this.lineGraph1.AxisTitleY = "∆E";
            this.barGraph1.Hide();
        }

        /// <summary>
        /// Job from the last LoadDataSpotModule call; loadSpotDeltaELineGraph builds a Job from it,
        /// so it must be set before that call.
        /// </summary>
        Zalterix.Object.Job m_newJob = null;

        /// <summary>
        /// Plots precomputed ∆E values in one of two modes. When samplesWithDE is null, it plots
        /// averagesWithIndex with X taken from each average's stored index. Otherwise it plots one
        /// point per sample by position. Either way the curve count is the plotted list's count
        /// when solids are shown, and it returns early when that gives zero.
        /// </summary>
        private void loadSpotDeltaELineGraph(List<Tuple<ColorObject, double, double>> samplesWithDE, List<Tuple<ColorObject, double, double, int>> averagesWithIndex, double deMax, TrendGraphOptions options, ColorObject std)
        {

           
            int colorObjCount = 0;
            // The averages branch runs only when samplesWithDE is null; an empty but non-null
            // samples list still takes the samples branch.
            if (samplesWithDE == null)
            {
                if (options.m_ShowSolids)
                    colorObjCount += averagesWithIndex.Count; 

                if (colorObjCount < 1)
                    return;


                this.lineGraph1.CurveCount = colorObjCount;

                lineGraph1.ShowPoints = true;
                lineGraph1.PageIndex = 0;

                int patchesPerScan = averagesWithIndex.Count;
                // Same label thinning as elsewhere: counts of 30 or more are halved until they are
                // 30 or less, for example 64 gives 32, then 16.
                if (averagesWithIndex.Count < 30)
                    lineGraph1.LabelCountX = averagesWithIndex.Count;
                else
                {
                    lineGraph1.LabelCountX = averagesWithIndex.Count;
                    while (lineGraph1.LabelCountX > 30)
                        lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
                }
                int labelCountIncrement = lineGraph1.LabelCountX;
                int generic_max = Math.Max(labelCountIncrement, averagesWithIndex.Count);
                lineGraph1.ScansPerPage = generic_max;
            }
            else
            {
                if (options.m_ShowSolids)
                    colorObjCount += samplesWithDE.Count;

                if (colorObjCount < 1)
                    return;


                this.lineGraph1.CurveCount = colorObjCount;

                lineGraph1.ShowPoints = true;
                lineGraph1.PageIndex = 0;

                int patchesPerScan = samplesWithDE.Count;
                if (samplesWithDE.Count < 30)
                    lineGraph1.LabelCountX = samplesWithDE.Count;
                else
                {
                    lineGraph1.LabelCountX = samplesWithDE.Count;
                    while (lineGraph1.LabelCountX > 30)
                        lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
                }
                int labelCountIncrement = lineGraph1.LabelCountX;
                int generic_max = Math.Max(labelCountIncrement, samplesWithDE.Count);
                lineGraph1.ScansPerPage = generic_max;
            }



            double maxDeltaDE = deMax;
            lineGraph1.MinY = 0;
            // The Y axis is twice the allowed ∆E, with the good band from 0 up to deMax.
            lineGraph1.MaxY = 2 * maxDeltaDE;
            lineGraph1.MinX = 1;
            // Built from m_newJob in both modes, so m_newJob must be set even when only averages
            // are plotted.
            Zalterix.Object.Job averageJob = new Zalterix.Object.Job(m_newJob);
            // Per-sample mode scales X to the job's number of sets; averages mode scales it to the
            // number of averages.
            if (samplesWithDE!=null)
                lineGraph1.MaxX = averageJob.Sets.Length;
            else
                lineGraph1.MaxX = averagesWithIndex.Count;
            lineGraph1.MinGoodY = 0;
            lineGraph1.MaxGoodY = maxDeltaDE;
            lineGraph1.UseCurvePointsToLabelXAxis = true;



            double maxPointY = double.MinValue;
            int colorIndex = 0;



            //spot details lines creation
            PointF[] points;
            // The overload is chosen by list type, so null samples always route to the averages
            // builder.
            if (samplesWithDE == null)
                points = createDeltaECurveSpotModule(averagesWithIndex, deMax, options, std);
            else
                points = createDeltaECurveSpotModule(samplesWithDE, deMax, options, std);
            maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));


            maxPointY = Math.Max(maxPointY, this.lineGraph1.MaxY);
            // Same rounding of the axis top as the other ∆E loaders: with LabelCountY 5 and a peak
            // of 5.2, MaxY becomes (5/4 + 1)·4 = 8.
            int increment = (int)maxPointY / (lineGraph1.LabelCountY - 1) + 1;
            lineGraph1.MaxY = increment * (lineGraph1.LabelCountY - 1);



            lineGraph1.Refresh();
        }

        /// <summary>
        /// Plots each sample's precomputed ∆E from Item2, rounded and clamped at 0, at X = position
        /// + 1. The loader calls this only when the list has at least one entry, so reading entry 0
        /// is in range.
        /// </summary>
        private PointF[] createDeltaECurveSpotModule(List<Tuple<ColorObject, double, double>> sampleWithDE, double maxDE, TrendGraphOptions options, ColorObject std)
        {
            double maxDeltaDE = sampleWithDE[0].Item3;
            double dE_max = maxDeltaDE;

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();


            // ScansPerPage is set to the list count so the loop visits every entry.
            lineGraph1.ScansPerPage = sampleWithDE.Count;
            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {

                double dE = 0;
                dE = sampleWithDE[i].Item2;
                dE = Math.Round(dE, 2);
                dE = Math.Max(dE, 0);


                float data1Val = i + 1;
                float data2Val = (float)dE;

                curvePt = new PointF(data1Val, data2Val);
                pointsList.Add(curvePt);
                String toolTipText = Strings.MasterLocalizationList.MeasurementSetNumber + data1Val.ToString() + " ∆E=" + dE.ToString();
                hintsList.Add(toolTipText);
            }

            PointF[] newCurvePts = pointsList.ToArray();
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(0, newCurvePts, std.GetColor(), hintsList, false);
            }

            return newCurvePts;
        }

        /// <summary>
        /// Like the per-sample builder, but X is the average's stored zero-based index plus one, so
        /// points sit at their own set numbers: an average with Item4 4 plots at X 5 even if it is
        /// the first entry.
        /// </summary>
        private PointF[] createDeltaECurveSpotModule(List<Tuple<ColorObject, double, double, int>> averagesWithIndex, double maxDE, TrendGraphOptions options, ColorObject std)
        {
            double maxDeltaDE = averagesWithIndex[0].Item3;
            double dE_max = maxDeltaDE;

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();


            lineGraph1.ScansPerPage = averagesWithIndex.Count;
            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {

                double dE = 0;
                dE = averagesWithIndex[i].Item2;
                dE = Math.Round(dE, 2);
                dE = Math.Max(dE, 0);


                float index = averagesWithIndex[i].Item4 + 1;
                float data1Val = index;
                float data2Val = (float)dE;

                curvePt = new PointF(data1Val, data2Val);
                pointsList.Add(curvePt);
                String toolTipText = Strings.MasterLocalizationList.MeasurementSetNumber + data1Val.ToString() + " ∆E=" + dE.ToString();
                hintsList.Add(toolTipText);
            }

            PointF[] newCurvePts = pointsList.ToArray();
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(0, newCurvePts, std.GetColor(), hintsList, false);
            }

            return newCurvePts;
        }

        /// <summary>
        /// Draws one barcode's overall score per selected scan on a fixed 0 to 5 axis. Results are
        /// laid out barCodesPerScan per scan, so integer division gives the number of complete
        /// scans; a zero barCodesPerScan throws. With fewer than two complete scans the method
        /// returns after clearing both graphs, without changing visibility.
        /// </summary>
        public void LoadBarCodeData(List<Zalterix.BarCode.BarCodeResult> barCodeResults, double passingScore, int barCodesPerScan, int barCodeIndex, int [] scansToShow)
        {
            this.clearBarGraph();
            this.clearLineGraph();

            int scanCount = barCodeResults.Count/barCodesPerScan;
            if (scanCount < 2)
                return;
            lineGraph1.CurveCount = 1;

            lineGraph1.ShowPoints = true;
            lineGraph1.ShowValues = false;
            lineGraph1.PageIndex = 0;
            // scansToShow must be non-empty, because its first and last entries set the X range
            // below.
            int scansToShowCount = scansToShow.Length;
            if (scansToShowCount < 30)
                lineGraph1.LabelCountX = scansToShowCount;
            else
            {
                lineGraph1.LabelCountX = scansToShowCount;
                while (lineGraph1.LabelCountX > 30)
                    lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
            }
            int labelCountIncrement = lineGraph1.LabelCountX;
            int generic_max = Math.Max(labelCountIncrement, scansToShowCount);
            lineGraph1.ScansPerPage = generic_max;
            // Six Y labels over 0 to 5 put one label at each whole score.
            lineGraph1.LabelCountY = 6;
            lineGraph1.MinY = 0;
            lineGraph1.MaxY = 5;
            // X is 1-based scan numbers from the first and last selected scans: {2, 3, 7} gives
            // MinX 3 and MaxX 8.
            lineGraph1.MinX = scansToShow[0] + 1;
            lineGraph1.MaxX = scansToShow[scansToShow.Length - 1] + 1;
            lineGraph1.UseCurvePointsToLabelXAxis = true;
            // Scores from the passing score up to the axis top count as good.
            lineGraph1.MinGoodY = passingScore;
            lineGraph1.MaxGoodY = lineGraph1.MaxY;

            PointF[] curvePoints = createBarCodeCurve(barCodeResults, barCodesPerScan, 
                passingScore, barCodeIndex, scansToShow);

            lineGraph1.Visible = true;
            this.barGraph1.Visible = false;
            lineGraph1.Refresh();
        }

        /// <summary>
        /// Slot i takes scansToShow[i], or -1 past its end, and plots only scans in [0, scanCount).
        /// Each score is read at scan·barCodesPerScan + barCodeIndex, so with 3 barcodes per scan,
        /// scan 4 and barcode 1 read result 13. X is the scan number plus one and the curve is
        /// drawn in black.
        /// </summary>
        private PointF[] createBarCodeCurve(List<Zalterix.BarCode.BarCodeResult> barCodeResults,
            int barCodesPerScan, double passingScore, int barCodeIndex, int[] scansToShow)
        {
            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();

            int scanCount = barCodeResults.Count / barCodesPerScan;
            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {
                double score = 0;
                int scanIndex = (i<scansToShow.Length ? scansToShow[i] : -1);
                if ((scanIndex >= 0) && (scanIndex < scanCount))
                {
                    score = barCodeResults[scanIndex * barCodesPerScan +  barCodeIndex].OverallScore;
                    score = Math.Round(score, 2);
                    float data1Val = scanIndex + 1;
                    float data2Val = (float)score;

                    curvePt = new PointF(data1Val, data2Val);
                    pointsList.Add(curvePt);
                    String toolTipText = "Scan #" + data1Val.ToString() + " Score=" + score.ToString("F2");
                    hintsList.Add(toolTipText);
                }


                scanIndex++;
            }

            PointF[] newCurvePts = pointsList.ToArray();
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(0, newCurvePts, Color.Black, hintsList, false);
            }

            return newCurvePts;
        }



        #region "Private Methods DeltaD "

        /// <summary>
        /// Main load method to load the data to be shown.
        /// </summary>
        /// <param name="job">Job to load data.</param>
        /// <param name="options">Options to apply to show data.</param>
        public void LoadData(Job job, TrendGraphOptions options, bool averageProdScans = false)
        {
            // Stores the job and the options (or defaults built for the job), clears both graphs,
            // then dispatches on m_IsLine and the exact m_DataType string. A null job leaves both
            // graphs cleared with visibility unchanged. An unknown data type loads nothing but
            // still switches visibility.
            m_job = job;
            m_options = (options != null) ? options : makeDefaultOptionsForJob(job);

            this.clearLineGraph();
            this.clearBarGraph();

            if (job != null)
            {
                // Line mode handles "Density", "Delta E", "Dot Gain" and "Dot Area"; the string
                // must match exactly, case included.
                if (m_options.m_IsLine)
                {
                    if (m_options.m_DataType == "Density")
                    {
                        this.loadDeltaDensityLineGraph(job, m_options);
                    }
                    else if (m_options.m_DataType == "Delta E")
                    {
                        this.loadDeltaELineGraph(job, m_options);
                    }
                    else if (m_options.m_DataType == "Dot Gain")
                    {
                        this.loadDotGainLineGraph(job, m_options);
                    }
                    else if (m_options.m_DataType == "Dot Area")
                    {
                        this.loadDotAreaLineGraph(job, m_options);
                    }

                    // The line graph is shown and the bar graph hidden even if the chosen loader
                    // returned early.
                    this.lineGraph1.Visible = true;
                    this.barGraph1.Visible = false;
                }
                else
                {
                    // Bar mode uses the same four data-type strings and plots only m_BarColor.
                    if (m_options.m_DataType == "Density")
                    {
                        this.loadDensityBarGraph(job, m_options);
                    }
                    else if (m_options.m_DataType == "Delta E")
                    {
                        this.loadDeltaEBarGraph(job, m_options);
                    }
                    else if (m_options.m_DataType == "Dot Gain")
                    {
                        this.loadDotGainBarGraph(job, m_options);
                    }
                    else if (m_options.m_DataType == "Dot Area")
                    {
                        this.loadDotAreaBarGraph(job, m_options);
                    }

                    this.lineGraph1.Visible = false;
                    this.barGraph1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Repaints both graphs whenever the control changes size, including whichever one is
        /// hidden.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            this.barGraph1.Refresh();
            this.lineGraph1.Refresh();
        }

        private void lineGraph1_DoubleClicked(object sender, EventArgs e)
        {
            // The double-clicked X is a 1-based measurement number, so subtracting one gives the
            // zero-based index: X 3.0 gives 2. An X that truncates to 0 gives -1, and
            // GraphDoubleClicked is skipped.
            PointF dataPt = this.lineGraph1.DoubleClickDataPt;
            int curveIndex = this.lineGraph1.FindCurveFromDataPoint(dataPt);
            m_doubleClickMeasurementIndex = (int)dataPt.X - 1;
            if (m_doubleClickMeasurementIndex != -1)
            {
                if (GraphDoubleClicked != null)
                    GraphDoubleClicked(this, e);
            }

            // TrendDoubleClick is raised unconditionally, after the GraphDoubleClicked check.
            if (TrendDoubleClick != null)
                TrendDoubleClick(this, new EventArgs());
        }

        private void barGraph1_DoubleClicked(object sender, EventArgs e)
        {
            // The bar graph's ToolTipIndex is used as the measurement index; the designer sets it
            // to -1, and only a value other than -1 raises GraphDoubleClicked.
            m_doubleClickMeasurementIndex = this.barGraph1.ToolTipIndex;
            if (m_doubleClickMeasurementIndex != -1)
            {
                if (GraphDoubleClicked != null)
                    GraphDoubleClicked(this, e);
            }
        }

        /// <summary>
        /// Expected and actual bar counts both go to zero before the repaint, and the graph is
        /// sized to the control minus SCROLL_BAR_HT.
        /// </summary>
        private void clearBarGraph()
        {
            this.barGraph1.ExpectedBarCount = 0;
            this.barGraph1.BarCount = 0;
            this.barGraph1.Refresh();
            this.barGraph1.Size = new Size(this.Width, this.Height - TrendGraphView.SCROLL_BAR_HT);
        }

        /// <summary>
        /// Zero curves and a repaint leave an empty line graph, sized like the bar graph.
        /// </summary>
        private void clearLineGraph()
        {
            this.lineGraph1.CurveCount = 0;
            this.lineGraph1.Refresh();
            this.lineGraph1.Size = new Size(this.Width, this.Height - TrendGraphView.SCROLL_BAR_HT);
        }

        /// <summary>
        /// Smallest absolute Y, not smallest signed Y: {-0.3, 0.1} gives 0.1. An empty array gives
        /// double.MaxValue. There is no null fallback, so callers pass non-null arrays.
        /// </summary>
        double findMinValueFromPoints(PointF[] _points)
        {
            double minValue = double.MaxValue;

            foreach (PointF pt in _points)
            {
                minValue = Math.Min(minValue, Math.Abs(pt.Y));
            }

            return minValue;
        }

        /// <summary>
        /// Largest absolute Y, so negative deviations count by size: {-0.3, 0.1} gives 0.3. A null
        /// or empty array gives double.MinValue, which any later Math.Max ignores.
        /// </summary>
        double findMaxValueFromPoints(PointF[] _points)
        {
            double maxValue = double.MinValue;

            foreach (PointF pt in _points ?? new PointF[0])
            {
                maxValue = Math.Max(maxValue, Math.Abs(pt.Y));
            }

            return maxValue;
        }

        #endregion

        #region "Private Methods Line Graphs"

        /// <summary>
        /// Builds one ink's delta-density curve over the selected scans: measured absolute density
        /// minus the ink tolerance's target density, rounded to two places. Example: measured 1.47
        /// against target 1.40 gives 0.07. X is the scan number plus one. The returned array can be
        /// empty but never null. It is drawn only with more than one point.
        /// </summary>
        private PointF[] createDeltaDensityCurve(Job job, int _inkIndex, int _curveIndex, int[] scanIndexes)
        {
            Color lineColor = JobUtils.findDisplayColorForInk(job, _inkIndex);

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();


            for (int i = 0; i< lineGraph1.ScansPerPage; i++)
            {
                // Slots past the end of scanIndexes get -1, and out-of-range scans are skipped, so
                // ScansPerPage can exceed the number of selected scans safely.
                int scanIndex = (i<scanIndexes.Length ? scanIndexes[i] : -1);
                if ((scanIndex >= 0) && (scanIndex < job.ScanCount))
                {
                    Tolerance tolerance = JobUtils.findToleranceByInk(job, _inkIndex);
                    double measuredDensity = JobUtils.findScanAbsDensity(job, scanIndex, _inkIndex);
                    // Without an ink tolerance there is no target density, so the scan is left out
                    // of the curve.
                    if (tolerance != null)
                    {
                        double deltaD = measuredDensity - tolerance.Density;
                        deltaD = Math.Round(deltaD, 2);
                        float data1Val = scanIndex + 1;
                        float data2Val = (float)deltaD;

                        curvePt = new PointF(data1Val, data2Val);
                        pointsList.Add(curvePt);
                        String toolTipText = Strings.StringConstants.ScanNumber + data1Val.ToString() + " ∆D=" + deltaD.ToString("F2");
                        hintsList.Add(toolTipText);
                    }
                }

                scanIndex++;
            }

            PointF[] newCurvePts = pointsList.ToArray();
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(_curveIndex, newCurvePts, lineColor, hintsList, false);
            }

            return newCurvePts;
        }


       


        /// <summary>
        /// Builds the average-∆E curve for one selected patch over the selected scans. The
        /// tolerance is found by patch type: SD and DP by ink, overprints by overprint tolerance
        /// type, BAL by CMY, PAP as the substrate. Any other type, or a missing tolerance, returns
        /// null, which the caller's max search treats like an empty curve.
        /// </summary>
        private PointF[] createDeltaECurve(Job job, GraphColorInfo colorInfo, int _curveIndex, int[] scanIndexes)
        {
            #region Initialization
            int inkIndex = colorInfo.m_InkIndex;
            PatchType patchType = colorInfo.m_PatchType;
            double dotPercent = colorInfo.m_DotPercent;
            System.Drawing.Color colorPatch = colorInfo.m_Color;
            CMY colorPatchCMY = colorInfo.m_CMY;

            PelvaNix.Tolerance tolerance = null;
            Zalterix.ColorLibrary.Lab toleranceLab = new Zalterix.ColorLibrary.Lab();
            toleranceLab.IsValid = false;
            double dE_Max = 0;

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();

            if (patchType == PatchType.SD)
            {
                tolerance = JobUtils.findToleranceByInk(job, inkIndex);

                if (tolerance != null)
                {
                    dE_Max = tolerance.DeltaE;
                    toleranceLab = tolerance.Lab;
                }
            }
            else if (patchType == PatchType.DP)
            {
                tolerance = JobUtils.findToleranceByInk(job, inkIndex);
                if (tolerance != null)
                {
                    // Dot patches take their ∆E limit and Lab at the patch's own dot percent
                    // rather than the solid values.
                    dE_Max = tolerance.findDotGainDeltaE(dotPercent);
                    toleranceLab = tolerance.findDotGainLab(dotPercent);
                }
            }
            else if ((patchType == PatchType.CM) || (patchType == PatchType.CY) || (patchType == PatchType.MY))
            {
                ToleranceType toleranceType = PelvaNix.Job.OverprintToleranceTypeFromPatchType(patchType);
                tolerance = JobUtils.findOverprintToleranceByType(job, toleranceType);

                if (tolerance != null)
                {
                    dE_Max = tolerance.DeltaE;
                    toleranceLab = tolerance.Lab;
                }
            }
            else if (patchType == PatchType.BAL)
            {
                tolerance = JobUtils.findToleranceByCMY(job, colorPatchCMY);
                if (tolerance != null)
                {
                    dE_Max = tolerance.DeltaE;
                    toleranceLab = tolerance.Lab;
                }
            }
            else if (patchType == PatchType.PAP)
            {
                tolerance = JobUtils.findToleranceForSubstrate(job);
                if (tolerance != null)
                {
                    dE_Max = tolerance.DeltaE;
                    toleranceLab = tolerance.Lab;
                }
            }

            // A null return happens before any curve is set, so that curve index keeps whatever
            // the last clear left.
            if (tolerance == null)
                return null;
            #endregion

            double dE_min = 0;
            double tolE = dE_Max;

            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {
                double dE = 0;
                int scanIndex = (i<scanIndexes.Length ? scanIndexes[i] : -1);
                if ((scanIndex >= 0) && (scanIndex < job.ScanCount))
                {
                    // findAvgDeltaE gets the tolerance's CMY along with patch type, ink and dot
                    // percent. The result is rounded to two places and clamped at 0.
                    dE = JobUtils.findAvgDeltaE(job, scanIndex, patchType, inkIndex, dotPercent, tolerance.CMY);
                    dE = Math.Round(dE, 2);
                    dE = Math.Max(dE, 0);
                    float data1Val = scanIndex + 1;
                    float data2Val = (float)dE;

                    curvePt = new PointF(data1Val, data2Val);
                    pointsList.Add(curvePt);
                    String toolTipText = "Scan #" + data1Val.ToString() + " ∆E=" + dE.ToString();
                    hintsList.Add(toolTipText);
                }

                scanIndex++;
            }

            PointF[] newCurvePts = pointsList.ToArray();
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(_curveIndex, newCurvePts, colorPatch, hintsList, false);
            }

            return newCurvePts;
        }

        /// <summary>
        /// Plots the absolute difference between each scan's measured substrate color and the
        /// substrate standard in the Lab component named by m_DataType, rounded to two places.
        /// Example: measured L 95.2 against standard 94.0 gives 1.2. With no substrate standard it
        /// returns null before anything is set.
        /// </summary>
        private PointF[] createSubstrateDeltaLabCurve(Zalterix.Object.Job job, TrendGraphOptions options)
        {
            Zalterix.Object.ColorObject standard = job.FindStandardForSubstrate();
            if (standard == null) return null;

            #region Local data initialization
            double[] stdLab = standard.GetLab();
            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();
            #endregion


            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {
                double value = 0.0;
                // Scan selection works as in the other curve builders: slots past the end of
                // m_scanIndexes or outside the job's scans are skipped.
                int scanIndex = (i< options.m_scanIndexes.Length ? options.m_scanIndexes[i] : -1);
                if ((scanIndex >= 0) && (scanIndex < job.ScanCount))
                {
                    Zalterix.Object.ColorObject co = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
                    // A scan without a measured substrate color is skipped entirely, with no point
                    // and no tooltip.
                    if (co == null) continue;

                    double[] colorObjLab = co.GetLab();
                    string unit = string.Empty;

                    // A data type other than the three delta strings leaves the value at 0 and the
                    // tooltip empty, but the point is still added.
                    if (options.m_DataType == "Delta L")
                        value = Math.Round(Math.Abs(colorObjLab[0] - stdLab[0]), 2);
                    else if (options.m_DataType == "Delta a")
                        value = Math.Round(Math.Abs(colorObjLab[1] - stdLab[1]), 2);
                    else if (options.m_DataType == "Delta b")
                        value = Math.Round(Math.Abs(colorObjLab[2] - stdLab[2]), 2);

                    float data1Val = scanIndex + 1;
                    float data2Val = (float)value;

                    curvePt = new PointF(data1Val, data2Val);
                    pointsList.Add(curvePt);

                    String toolTipText = string.Empty; ;
                    if (options.m_DataType == "Delta L")
                        toolTipText = "Scan #" + data1Val.ToString() + " ∆L=" + value.ToString();
                    else if (options.m_DataType == "Delta a")
                        toolTipText = "Scan #" + data1Val.ToString() + " ∆a=" + value.ToString();
                    else if (options.m_DataType == "Delta b")
                        toolTipText = "Scan #" + data1Val.ToString() + " ∆b=" + value.ToString();

                    hintsList.Add(toolTipText);
                }

                scanIndex++;
            }

            PointF[] newCurvePts = pointsList.ToArray();
            // Curve 0 is set in black only with more than one point, matching the single curve
            // loadSubstrateDeltaLabLineGraph declares.
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(0, newCurvePts, Color.Black, hintsList, false);
            }

            return newCurvePts;
        }

        /// <summary>
        /// Dot gain deviation for one tint: measured dot gain at the patch's dot percent minus the
        /// tolerance's target at that percent, rounded to two places. Example: measured 18.4
        /// against target 16 gives 2.4. Non-DP patches or a missing ink tolerance return null.
        /// </summary>
        private PointF[] drawDotGainCurve(Job job, GraphColorInfo colorInfo, int _curveIndex, TrendGraphOptions options)
        {
            #region Variable Declarations
            int inkIndex = colorInfo.m_InkIndex;
            PatchType patchType = colorInfo.m_PatchType;
            double dotPercent = colorInfo.m_DotPercent;
            System.Drawing.Color colorPatch = colorInfo.m_Color;

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();

            #endregion
            if (!((patchType == PatchType.DP)))
                return null;

            #region Job tolerance
            Tolerance tolerance = JobUtils.findToleranceByInk(job, inkIndex);
            if (tolerance == null)
                return null;
            double tolDG = tolerance.findDotGainTarget(dotPercent);
            #endregion

            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {
                double value = 0;
                int scanIndex = (i<options.m_scanIndexes.Length ? options.m_scanIndexes[i] : -1);
                if ((scanIndex >= 0) && (scanIndex < job.ScanCount))
                {
                    // The dot percent is truncated to an int for the scan lookup, so 50.5 is
                    // looked up as 50.
                    double measuredDG = JobUtils.findScanDotGain(job, scanIndex, inkIndex, (int)dotPercent);
                    double absVal = Math.Round(measuredDG - tolDG, 2);
                    float data1Val = scanIndex + 1;
                    float data2Val = (float)absVal;

                    curvePt = new PointF(data1Val, data2Val);
                    pointsList.Add(curvePt);
                }
                String toolTipText = (value <= 0) ? "" : "Scan #" + scanIndex.ToString() + " Value=" + value.ToString();
                hintsList.Add(toolTipText);
            }

            PointF[] pts = pointsList.ToArray();

            // The points are sorted by X and passed through averageSameXPoints before the curve is
            // set, so the returned array is that result, not the raw points.
            System.Array.Sort(pts, Zalterix.Utilities.sortPointsByX);
            PointF[] newCurvePts = Zalterix.Utilities.averageSameXPoints(pts);
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(_curveIndex, newCurvePts, colorPatch, hintsList, false);
            }

            return newCurvePts;
        }

        /// <summary>
        /// Dot area for one tint is the nominal dot percent plus the measured gain: 50 + 14.2 gives
        /// 64.2. Unlike the other builders it walks scans from 0 up to the smaller of ScansPerPage
        /// and the job's scan count, ignoring any scan selection. Only positive totals are plotted.
        /// </summary>
        private PointF[] drawDotAreaCurve(Job job, GraphColorInfo colorInfo, int _curveIndex)
        {
            #region Variable Declarations
            int inkIndex = colorInfo.m_InkIndex;
            PatchType patchType = colorInfo.m_PatchType;
            double dotPercent = colorInfo.m_DotPercent;
            System.Drawing.Color colorPatch = colorInfo.m_Color;
            #endregion
            if (!((patchType == PatchType.DP)))
                return null;

            int scanIndex = 0;
            int scanEnd = Math.Min(scanIndex + lineGraph1.ScansPerPage, job.Scans.Length);

            PointF curvePt;
            List<PointF> pointsList = new List<PointF>();
            List<String> hintsList = new List<string>();

            for (int i = 0; i < lineGraph1.ScansPerPage; i++)
            {
                double value = 0;
                if (scanIndex < scanEnd)
                {

                    // Percentage = Nominal + Gain from scan file
                    double tempTotal = dotPercent + JobUtils.findScanDotGain(job, scanIndex, inkIndex, (int)dotPercent);
                    if (tempTotal > 0)
                    {
                        value = Math.Round(tempTotal, 2);
                        float data1Val = scanIndex + 1;
                        float data2Val = (float)value;

                        curvePt = new PointF(data1Val, data2Val);
                        pointsList.Add(curvePt);
                    }
                }
                // The tooltip reads scanIndex after the increment, so it shows the 1-based scan
                // number that matches the point's X.
                scanIndex++;
                String toolTipText = (value <= 0) ? "" : "Scan #" + scanIndex.ToString() + " Value=" + value.ToString();
                hintsList.Add(toolTipText);
            }

            PointF[] pts = pointsList.ToArray();

            System.Array.Sort(pts, Zalterix.Utilities.sortPointsByX);
            PointF[] newCurvePts = Zalterix.Utilities.averageSameXPoints(pts);
            if (newCurvePts.Count() > 1)
            {
                lineGraph1.setCurve(_curveIndex, newCurvePts, colorPatch, hintsList, false);
            }

            return newCurvePts;
        }

        /// <summary>
        /// Joins the color names of every selected group that is switched on. Solids are followed
        /// by "," and the other groups by ", ", and the trailing separators are trimmed at the end.
        /// Example: solids Cyan and Magenta give "Cyan,Magenta,", which becomes "Cyan,Magenta". In
        /// bar mode it is just the bar color's name.
        /// </summary>
        private string makeDescription(Job job, TrendGraphOptions options)
        {
            string description = "";
            if (options.m_IsLine)
            {
                if (options.m_ShowSolids)
                {
                    for (int i = 0; i < options.m_WhichSolids.Length; i++)
                    {
                        description += options.m_WhichSolids[i].ColorNameFromJob(job);
                        description += ",";
                    }
                }

                if (options.m_ShowTints)
                {
                    for (int i = 0; i < options.m_WhichTints.Length; i++)
                    {
                        description += options.m_WhichTints[i].ColorNameFromJob(job);
                        description += ", ";
                    }
                }

                if (options.m_ShowOverprints)
                {
                    for (int i = 0; i < options.m_WhichOverprints.Length; i++)
                    {
                        description += options.m_WhichOverprints[i].ColorNameFromJob(job);
                        description += ", ";
                    }
                }

                if (options.m_ShowGrayBals)
                {
                    for (int i = 0; i < options.m_WhichGrayBals.Length; i++)
                    {
                        description += options.m_WhichGrayBals[i].ColorNameFromJob(job);
                        description += ", ";
                    }
                }

                // Trim strips commas and spaces at both ends, which removes the final separator
                // left by the loops.
                description = description.Trim(new char[] { ',', ' ' });
            }
            else
            {
                description = options.m_BarColor.ColorNameFromJob(job);
            }

            return description;
        }

        /// <summary>
        /// Plots delta density for each selected solid, symmetric around zero. It needs at least
        /// two scans, and otherwise returns with the graph cleared. The tolerance ranges set the
        /// good band and at least the axis span, and the largest deviation may widen the axis.
        /// </summary>
        private void loadDeltaDensityLineGraph(Job job, TrendGraphOptions options)
        {
            if (job.ScanCount < 2)
                return;

            // The curve count is the full solids count. Solids with ink index -1 are skipped
            // without taking a curve index, so the curves actually built are numbered from 0
            // upward without gaps.
            lineGraph1.CurveCount = options.m_WhichSolids.Length;

            lineGraph1.ShowPoints = true;
            lineGraph1.ShowValues = false;
            lineGraph1.PageIndex = 0;
            int scansToShowCount = options.m_scanIndexes.Length;
            if (scansToShowCount < 30)
                lineGraph1.LabelCountX = scansToShowCount;
            else
            {
                lineGraph1.LabelCountX = scansToShowCount;
                while (lineGraph1.LabelCountX > 30)
                    lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
            }
            int labelCountIncrement = lineGraph1.LabelCountX;
            int generic_max = Math.Max(labelCountIncrement, scansToShowCount);
            lineGraph1.ScansPerPage = generic_max;

            double maxDeltaD = findMaxToleranceDeltaD(job);

            lineGraph1.LabelCountY = 5;
            lineGraph1.MinY = -1;
            lineGraph1.MaxY = 1;
            // m_scanIndexes must be non-empty; its first and last entries give the 1-based X
            // range.
            lineGraph1.MinX = options.m_scanIndexes[0] + 1;
            lineGraph1.MaxX = options.m_scanIndexes[options.m_scanIndexes.Length - 1] + 1;
            lineGraph1.UseCurvePointsToLabelXAxis = true;
            // The good band is ± the widest distance from target to limit among the ink
            // tolerances.
            lineGraph1.MinGoodY = -maxDeltaD;
            lineGraph1.MaxGoodY = maxDeltaD;

            int colorIndex = 0;
            double maxPointY = double.MinValue;
            for (int i = 0; i < options.m_WhichSolids.Length; i++)
            {
                int inkIndex = options.m_WhichSolids[i].m_InkIndex;

                if (inkIndex != -1)
                {
                    PointF[] points = createDeltaDensityCurve(job, inkIndex, colorIndex++, options.m_scanIndexes);
                    maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
                    // Both ends of the curve are checked by magnitude, so a deviation of -0.4
                    // widens the axis as much as +0.4.
                    if (points.Length > 0)
                        maxPointY = Math.Max(maxPointY, Math.Abs(findMinValueFromPoints(points)));
                }
            }
            // Works out to MaxY = max(round(peak + 0.1, 1), maxDeltaD). Example: peak 0.23 gives
            // round(0.33, 1) = 0.3, halved to 0.15 and doubled back to 0.3. With maxDeltaD 0.2 the
            // axis runs from -0.3 to 0.3. With no points the peak stays hugely negative and the
            // tolerance alone sets the axis.
            double tenMaxPointY = Math.Round(maxPointY + 0.1, 1) / 2;
            lineGraph1.MaxY = Math.Max(2 * tenMaxPointY, maxDeltaD);
            lineGraph1.MinY = -lineGraph1.MaxY;
            lineGraph1.Refresh();

            

            

        }

        /// <summary>
        /// Largest maximum density among tolerances whose type falls from C to K in enum order; 0
        /// when there are none.
        /// </summary>
        private double findMaxToleranceDensity(Job job)
        {
            double maxDensity = 0;
            for (int i = 0; i < job.Tolerances.Length; i++)
            {
                PelvaNix.Tolerance tol = job.Tolerances[i];
                if (tol.ToleranceType >= PelvaNix.ToleranceType.C && tol.ToleranceType <= PelvaNix.ToleranceType.K)
                    maxDensity = Math.Max(maxDensity, tol.MaxD);
            }

            return maxDensity;
        }
        /// <summary>
        /// Widest distance from target density to either limit across the C to K tolerances.
        /// Example: target 1.40, MinD 1.30 and MaxD 1.55 give 0.15; with no such tolerance the
        /// result is 0.
        /// </summary>
        private double findMaxToleranceDeltaD(Job job)
        {
            double maxDensity = 0;
            for (int i = 0; i < job.Tolerances.Length; i++)
            {
                PelvaNix.Tolerance tol = job.Tolerances[i];
                if (tol.ToleranceType >= PelvaNix.ToleranceType.C && tol.ToleranceType <= PelvaNix.ToleranceType.K)
                    maxDensity = Math.Max(Math.Max(maxDensity, tol.MaxD - tol.Density), tol.Density - tol.MinD);
            }

            return maxDensity;
        }

        /// <summary>
        /// Largest ∆E limit over every tolerance of any type, including each tolerance's
        /// per-dot-gain ∆E entries; 0 when the job has no tolerances.
        /// </summary>
        private double findMaxToleranceDeltaE(Job job)
        {
            double maxDeltaE = 0;
            for (int i = 0; i < job.Tolerances.Length; i++)
            {
                PelvaNix.Tolerance tol = job.Tolerances[i];
                maxDeltaE = Math.Max(maxDeltaE, tol.DeltaE);

                for (int j = 0; j < tol.DotGain.Length; j++)
                {
                    maxDeltaE = Math.Max(maxDeltaE, tol.DotGain[j].deltaE);
                }
            }

            return maxDeltaE;
        }

        /// <summary>
        /// Largest ∆E limit among color-bar patches that are actually selected. SD patches match by
        /// ink index, overprints by patch type, gray balances by exact C, M and Y, and the
        /// substrate counts if any substrate entry is selected. DP patches are ignored. The
        /// selection arrays are read whatever the m_Show flags say, so they must be non-null.
        /// </summary>
        private double findMaxToleranceDeltaE_NoTints(Job job, TrendGraphOptions options)
        {
            double maxDeltaE = 0;
            for (int i = 0; i < job.ColorBar.Patches.Length; i++)
            {
                PelvaNix.Patch patch = job.ColorBar.Patches[i];
                PelvaNix.Tolerance tol = JobUtils.findToleranceForPatch(job, patch);
                if (tol == null)
                    continue;

                if (patch.PatchType == PatchType.SD)
                {
                    for (int j = 0; j < options.m_WhichSolids.Length; j++)
                    {
                        if (options.m_WhichSolids[j].m_InkIndex == patch.InkIndex)
                        {
                            maxDeltaE = Math.Max(maxDeltaE, tol.DeltaE);
                        }
                    }
                }
                else if ((patch.PatchType == PatchType.CM) || (patch.PatchType == PatchType.CY) || (patch.PatchType == PatchType.MY))
                {
                    for (int j = 0; j < options.m_WhichOverprints.Length; j++)
                    {
                        if (options.m_WhichOverprints[j].m_PatchType == patch.PatchType)
                        {
                            maxDeltaE = Math.Max(maxDeltaE, tol.DeltaE);
                        }
                    }
                }
                else if (patch.PatchType == PatchType.BAL)
                {
                    for (int j = 0; j < options.m_WhichGrayBals.Length; j++)
                    {
                        if (options.m_WhichGrayBals[j].m_CMY.C == job.ColorBar.Patches[i].CMY.C &&
                            options.m_WhichGrayBals[j].m_CMY.M == job.ColorBar.Patches[i].CMY.M &&
                            options.m_WhichGrayBals[j].m_CMY.Y == job.ColorBar.Patches[i].CMY.Y)
                        {
                            maxDeltaE = Math.Max(maxDeltaE, tol.DeltaE);
                        }
                    }
                }
                else if (patch.PatchType == PatchType.PAP)
                {
                    if (options.m_WhichSubstrate.Length != 0)
                    {
                        maxDeltaE = Math.Max(maxDeltaE, tol.DeltaE);
                    }
                }
            }

            return maxDeltaE;
        }

        private double findMaxToleranceDotGain(Job job)
        {
            double maxDotGain = 0;
            for (int i = 0; i < job.Tolerances.Length; i++)
            {
                PelvaNix.Tolerance tol = job.Tolerances[i];
                if (tol.ToleranceType >= PelvaNix.ToleranceType.C && tol.ToleranceType <= PelvaNix.ToleranceType.K)
                {
                    for (int j = 0; j < tol.DotGain.Length; j++)
                    {
                        // The top of each dot-gain window, target plus tolerance, maximised over
                        // every C to K tolerance: target 16 with tolerance 4 gives 20.
                        maxDotGain = Math.Max(maxDotGain, tol.DotGain[j].gainTgt + tol.DotGain[j].gainTol);
                    }
                }
            }

            return maxDotGain;
        }

        /// <summary>
        /// Plots average ∆E for every selected patch group that is switched on, one curve each, on
        /// an axis from 0 to twice the relevant ∆E limit, rounded up to whole label steps. It
        /// returns with the graph cleared when there are fewer than two scans or nothing to plot.
        /// </summary>
        private void loadDeltaELineGraph(Job job, TrendGraphOptions options)
        {
            int colorObjCount = 0;
            if (options.m_ShowSolids) colorObjCount += options.m_WhichSolids.Length;
            if (options.m_ShowTints) colorObjCount += options.m_WhichTints.Length;
            if (options.m_ShowOverprints) colorObjCount += options.m_WhichOverprints.Length;
            if (options.m_ShowGrayBals) colorObjCount += options.m_WhichGrayBals.Length;
            if (options.m_ShowSubstrate) colorObjCount += options.m_WhichSubstrate.Length;

            if (job.ScanCount < 2)
                return;

            if (colorObjCount < 1)
                return;

            this.lineGraph1.CurveCount = colorObjCount;

            lineGraph1.ShowPoints = true;
            lineGraph1.PageIndex = 0;
            int scansToShowCount = options.m_scanIndexes.Length;
            if (scansToShowCount < 30)
                lineGraph1.LabelCountX = scansToShowCount;
            else
            {
                lineGraph1.LabelCountX = scansToShowCount;
                while (lineGraph1.LabelCountX > 30)
                    lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
            }
            int labelCountIncrement = lineGraph1.LabelCountX;
            int generic_max = Math.Max(labelCountIncrement, scansToShowCount);
            lineGraph1.ScansPerPage = generic_max;

            double maxDeltaE = 0;
            // Reads the m_options field rather than the parameter. LoadData passes m_options in,
            // so both are the same object on that path. With tints hidden, the limit comes only
            // from the selected non-tint patches.
            if (!m_options.m_ShowTints)
                maxDeltaE = findMaxToleranceDeltaE_NoTints(job, m_options);
            else
                maxDeltaE = findMaxToleranceDeltaE(job);
            lineGraph1.MinY = 0;
            lineGraph1.MaxY = 2 * maxDeltaE;
            lineGraph1.MinX = options.m_scanIndexes[0] + 1;
            lineGraph1.MaxX = options.m_scanIndexes[options.m_scanIndexes.Length - 1] + 1;
            lineGraph1.MinGoodY = 0;
            lineGraph1.MaxGoodY = maxDeltaE;
            lineGraph1.UseCurvePointsToLabelXAxis = true;

            double maxPointY = double.MinValue;
            int colorIndex = 0;
            // Curve indexes run on without reset across groups in the order solids, tints,
            // overprints, gray balances, substrate, so each selected item gets its own slot up to
            // CurveCount - 1.
            for (int i = 0; options.m_ShowSolids && i < options.m_WhichSolids.Length; i++)
            {
                PointF[] points = createDeltaECurve(job, options.m_WhichSolids[i], colorIndex++, options.m_scanIndexes);
                maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
            }
            for (int i = 0; options.m_ShowTints && i < options.m_WhichTints.Length; i++)
            {
                PointF[] points = createDeltaECurve(job, options.m_WhichTints[i], colorIndex++, options.m_scanIndexes);
                maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
            }
            for (int i = 0; options.m_ShowOverprints && i < options.m_WhichOverprints.Length; i++)
            {
                PointF[] points = createDeltaECurve(job, options.m_WhichOverprints[i], colorIndex++, options.m_scanIndexes);
                maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
            }
            for (int i = 0; options.m_ShowGrayBals && i < options.m_WhichGrayBals.Length; i++)
            {
                PointF[] points = createDeltaECurve(job, options.m_WhichGrayBals[i], colorIndex++, options.m_scanIndexes);
                maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
            }
            for (int i = 0; options.m_ShowSubstrate && i < options.m_WhichSubstrate.Length; i++)
            {
                PointF[] points = createDeltaECurve(job, options.m_WhichSubstrate[i], colorIndex++, options.m_scanIndexes);
                maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
            }

            maxPointY = Math.Max(maxPointY, this.lineGraph1.MaxY);
            // LabelCountY is not set by this loader, so the divisor is whatever the designer or
            // the last loader left (5 from delta density, 6 from barcodes). With 5 and a peak of
            // 6: 6/4 + 1 = 2, so MaxY is 8.
            int increment = (int)maxPointY / (lineGraph1.LabelCountY - 1) + 1;
            lineGraph1.MaxY = increment * (lineGraph1.LabelCountY - 1);

            lineGraph1.Refresh();
        }

        /// <summary>
        /// Plots the substrate's ∆L, ∆a or ∆b over the selected scans as one black curve. It needs
        /// at least two scans and a substrate tolerance carrying delta-Lab limits, and otherwise
        /// returns with the graph cleared. The limit for the chosen component sets the good band,
        /// and twice that sets the axis before rounding.
        /// </summary>
        private void loadSubstrateDeltaLabLineGraph(Zalterix.Object.Job job, TrendGraphOptions options)
        {
            if (job.ScanCount < 2) return;

            Zalterix.Object.Tolerance toleranceSubStrate = job.FindToleranceForSubstrate();

            if (toleranceSubStrate == null ||
                !toleranceSubStrate.ColorObject.HasDeltaLab)
                return;

            lineGraph1.CurveCount = 1;

            lineGraph1.ShowPoints = true;
            lineGraph1.PageIndex = 0;
            int scansToShowCount = options.m_scanIndexes.Length;
            if (scansToShowCount < 30)
                lineGraph1.LabelCountX = scansToShowCount;
            else
            {
                lineGraph1.LabelCountX = scansToShowCount;
                while (lineGraph1.LabelCountX > 30)
                    lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
            }
            int labelCountIncrement = lineGraph1.LabelCountX;
            int generic_max = Math.Max(labelCountIncrement, scansToShowCount);
            lineGraph1.ScansPerPage = generic_max;

            double[] values = toleranceSubStrate.ColorObject.GetDeltaLab();

            double maxDeltaE = 0;

            // An unknown data type leaves the limit at 0, so MaxY is 0 before the rounding below
            // lifts it to one step per label.
            if (options.m_DataType == "Delta L")
                maxDeltaE = values[0];
            else if (options.m_DataType == "Delta a")
                maxDeltaE = values[1];
            else if (options.m_DataType == "Delta b")
                maxDeltaE = values[2];

            lineGraph1.MinY = 0;
            lineGraph1.MaxY = 2 * maxDeltaE;
            lineGraph1.MinX = options.m_scanIndexes[0] + 1;
            lineGraph1.MaxX = options.m_scanIndexes[options.m_scanIndexes.Length - 1] + 1;
            lineGraph1.MinGoodY = 0;
            lineGraph1.MaxGoodY = maxDeltaE;
            lineGraph1.UseCurvePointsToLabelXAxis = true;

            PointF[] points = createSubstrateDeltaLabCurve(job, options);

            // Only the tolerance limit sizes this axis; the plotted values are not consulted. With
            // LabelCountY 5, a ∆L limit of 1.5 gives MaxY 3, then (3/4 + 1)·4 = 4.
            int increment = (int)lineGraph1.MaxY / (lineGraph1.LabelCountY - 1) + 1;
            lineGraph1.MaxY = increment * (lineGraph1.LabelCountY - 1);

            lineGraph1.Refresh();
        }

        /// <summary>
        /// Plots dot gain deviation for each selected tint, but only when tints are shown and there
        /// are at least two scans. The good band is ±2 times the job's largest delta dot gain at
        /// the first tint's dot percent, and the axis is twice that. Example: 3 gives a band of ±6
        /// and an axis of ±12.
        /// </summary>
        private void loadDotGainLineGraph(Job job, TrendGraphOptions options)
        {
            if (!options.m_ShowTints)
                return;

            if (job.ScanCount < 2)
                return;

            lineGraph1.CurveCount = options.m_WhichTints.Length;

            lineGraph1.ShowPoints = true;
            lineGraph1.PageIndex = 0;
            int scansToShowCount = options.m_scanIndexes.Length;
            if (scansToShowCount < 30)
                lineGraph1.LabelCountX = scansToShowCount;
            else
            {
                lineGraph1.LabelCountX = scansToShowCount;
                while (lineGraph1.LabelCountX > 30)
                    lineGraph1.LabelCountX = lineGraph1.LabelCountX / 2;
            }
            int labelCountIncrement = lineGraph1.LabelCountX;
            int generic_max = Math.Max(labelCountIncrement, scansToShowCount);
            lineGraph1.ScansPerPage = generic_max;

            lineGraph1.MinX = options.m_scanIndexes[0] + 1;
            lineGraph1.MaxX = options.m_scanIndexes[options.m_scanIndexes.Length - 1] + 1;
            lineGraph1.UseCurvePointsToLabelXAxis = true;

            double maxDeltaDG = 0;
            if (options.m_WhichTints.Length > 0)
            {
                double dotPercent = options.m_WhichTints[0].m_DotPercent;
                maxDeltaDG = JobUtils.findMaxDeltaDotGainForDotPercent(job, dotPercent);
            }
            lineGraph1.MaxGoodY = 2 * maxDeltaDG;
            lineGraph1.MinGoodY = -2 * maxDeltaDG;

            int colorIndex = 0;
            double maxPointY = double.MinValue;
            for (int i = 0; i < options.m_WhichTints.Length; i++)
            {
                // Non-DP tints return null and are skipped, which leaves their curve slot empty
                // while later tints keep their own indexes.
                PointF[] points = drawDotGainCurve(job, options.m_WhichTints[i], colorIndex++, options);
                if (points == null) continue;
                maxPointY = Math.Max(maxPointY, findMaxValueFromPoints(points));
                maxPointY = Math.Max(maxPointY, Math.Abs(findMinValueFromPoints(points)));
            }

            double maxActualValue = lineGraph1.MaxGoodY;
            int maximumValueToUse = (int)(Math.Ceiling(maxPointY / maxActualValue));
            while (maximumValueToUse > 5 && maxActualValue < 1000.0)
            {
                maxActualValue *= 2;
                maximumValueToUse = (int)(Math.Ceiling(maxPointY / maxActualValue));
            }
            // The axis here depends only on MaxGoodY; a delta dot gain of 0 gives an axis from 0
            // to 0.
            lineGraph1.MaxY = 2 * lineGraph1.MaxGoodY;
            lineGraph1.MinY = -lineGraph1.MaxY;

            lineGraph1.Refresh();
        }

        /// <summary>
        /// Plots dot area for each selected tint on a 0 to 100 axis over scans counted from 0.
        /// There is no scan-count check. The graph is widened so all points fit: it is at least
        /// m_maxWidth wide, and wider when the scan count exceeds what that width holds.
        /// </summary>
        private void loadDotAreaLineGraph(Job job, TrendGraphOptions options)
        {
            if (!options.m_ShowTints)
                return;

            lineGraph1.CurveCount = options.m_WhichTints.Length;

            lineGraph1.ShowPoints = true;
            lineGraph1.PageIndex = 0;
            int patchesPerScan_max = lineGraph1.CalcMaxDataPtsForWidth(this.m_maxWidth);
            // genericMax is the larger of what fits the width and the job's scan count, and it
            // sets both ScansPerPage and MaxX.
            int genericMax = Math.Max(patchesPerScan_max, job.ScanCount);
            int requiredWidth = Math.Max(lineGraph1.CalcMinWidthToHoldDataPts(genericMax), this.m_maxWidth);
            lineGraph1.Size = new Size(requiredWidth, this.Size.Height - TrendGraphView.SCROLL_BAR_HT);
            lineGraph1.ScansPerPage = genericMax;
            lineGraph1.MinY = 0;
            lineGraph1.MaxY = 100;
            lineGraph1.MinX = 0;
            lineGraph1.MaxX = genericMax;
            lineGraph1.UseCurvePointsToLabelXAxis = true;

            int colorIndex = 0;
            for (int i = 0; i < options.m_WhichTints.Length; i++)
            {
                PointF[] points = drawDotAreaCurve(job, options.m_WhichTints[i], colorIndex++);
            }

            lineGraph1.Refresh();
        }
        #endregion
        #region "Private Methods Bar Graphs"

        /// <summary>
        /// Counts scans not flagged as make-ready. It uses its argument, not the m_job field of the
        /// same name. It returns 0 when there are no scans or every scan is make-ready.
        /// </summary>
        private int CalcMakeReadyCount(Job m_job)
        {
            int count = 0;
            if ((m_job.Scans == null) ||
                (m_job.Scans.Length == 0) ||
                (!m_job.Scans.ToList().Exists(s => s.IsMakeReady == false)))
                return 0;

            for (int i = 0; i < m_job.Scans.Length; i++)
            {
                if (!m_job.Scans[i].IsMakeReady)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Bars of absolute density for the bar color's ink, one per scan, on a fixed 0 to 2.5
        /// axis, with the ink tolerance's MinD to MaxD passed as each bar's band. It returns with
        /// the graph cleared for an out-of-range ink index or a missing tolerance.
        /// </summary>
        private void loadDensityBarGraph(Job job, TrendGraphOptions options)
        {
            int inkIndex = options.m_BarColor.m_InkIndex;

            if (inkIndex < 0 || inkIndex >= job.Inks.Length)
                return;
            PelvaNix.Tolerance toleranceInk = JobUtils.findToleranceByInk(job, inkIndex);
            if (toleranceInk == null)
                return;

            double minDensityValue = toleranceInk.MinD;
            double maxDensityValue = toleranceInk.MaxD;


            barGraph1.MaxY = 2.5;
            barGraph1.MinY = 0;

            System.Drawing.Color barColor = JobUtils.findDisplayColorForInk(job, inkIndex);

            // There are as many bars as fit in m_maxWidth or as there are scans, whichever is
            // more. The graph is widened to hold them, so bars past the last scan are padding.
            int cBScount = barGraph1.CalcMaxBarsForWidth(this.m_maxWidth);
            int maxBars = Math.Max(cBScount, job.ScanCount);
            int requiredWidth = Math.Max(barGraph1.CalcMinWidthToHoldBars(maxBars), this.m_maxWidth);
            barGraph1.Size = new Size(requiredWidth, this.Height - TrendGraphView.SCROLL_BAR_HT);
            barGraph1.BarCount = maxBars;

            int scanIndex = 0;
            int scanEnd = Math.Min(scanIndex + barGraph1.BarCount, job.Scans.Length);
            barGraph1.MakeReadyCount = this.CalcMakeReadyCount(job);

            for (int i = 0; i < barGraph1.BarCount; i++)
            {
                int measureIndex = scanIndex + 1;
                string topLabel = measureIndex.ToString();
                // Below 20 bars every bar is numbered. From 20 on only multiples of five are: with
                // 23 bars, labels 5, 10, 15 and 20.
                if (!(barGraph1.BarCount < TrendGraphView.SCROLL_BAR_HT))
                    topLabel = (measureIndex % 5 == 0) ? measureIndex.ToString() : "";

                // Padding bars and scans without a positive density keep this near-zero value and
                // an empty tooltip.
                double barValue = 0.000001;
                string toolTip = "";
                if (scanIndex < scanEnd)
                {
                    double measuredDensity = JobUtils.findScanAbsDensity(job, scanIndex, inkIndex);
                    if (measuredDensity > 0)
                    {
                        barValue = Math.Round(measuredDensity, 2);

                        string densityMode = "";
                        // Culture-fixed formatting; arguments 1 and 5 are supplied but not used by
                        // the format, and {6} is the empty density-mode text.
                        toolTip = String.Format(PelvaNix.Culture.USCultInfo, "Measurement #{0:D}\n{6:S}Tolerance: {3:F2} to {4:F2}\nMeasured: {2:F2}",
                        measureIndex, toleranceInk.Density, measuredDensity, toleranceInk.MinD, toleranceInk.MaxD,
                        measuredDensity - toleranceInk.Density, densityMode);
                    }
                }

                barGraph1.setBar(i, barValue, minDensityValue, maxDensityValue, barColor, topLabel, toolTip);
                scanIndex++;
            }

            barGraph1.Refresh();
        }

        /// <summary>
        /// Bars of average ∆E for the bar color's ink. patchType is fixed to SD and dotPercent to
        /// 100, so the ink tolerance lookup is the branch taken. The axis runs from 0 to twice the
        /// tolerance's ∆E limit, and each bar gets 0 to that limit as its band. A missing tolerance
        /// clears the bar graph and returns.
        /// </summary>
        private void loadDeltaEBarGraph(Job job, TrendGraphOptions options)
        {

            #region Variables Declaration
            int inkIndex = options.m_BarColor.m_InkIndex;
            PatchType patchType = PatchType.SD;
            double dotPercent = 100;
            System.Drawing.Color barColor = options.m_BarColor.m_Color;
            CMY colorPatchCMY = options.m_BarColor.m_CMY;

            PelvaNix.Tolerance tolerance = null;
            Zalterix.ColorLibrary.Lab lab = new Zalterix.ColorLibrary.Lab();
            lab.IsValid = false;
            double deltaE_max = 0;

            if (patchType == PatchType.SD)
            {
                tolerance = JobUtils.findToleranceByInk(job, inkIndex);
                if (tolerance != null)
                {
                    deltaE_max = tolerance.DeltaE;
                    lab = tolerance.Lab;
                }
            }
            else if (patchType == PatchType.DP)
            {
                tolerance = JobUtils.findToleranceByInk(job, inkIndex);
                if (tolerance != null)
                {
                    deltaE_max = tolerance.findDotGainDeltaE(dotPercent);
                    lab = tolerance.findDotGainLab(dotPercent);
                }
            }
            else if ((patchType == PatchType.CM) || (patchType == PatchType.CY) || (patchType == PatchType.MY))
            {
                ToleranceType toleranceType = PelvaNix.Job.OverprintToleranceTypeFromPatchType(patchType);
                tolerance = JobUtils.findOverprintToleranceByType(job, toleranceType);

                if (tolerance != null)
                {
                    deltaE_max = tolerance.DeltaE;
                    lab = tolerance.Lab;
                }
            }
            else if (patchType == PatchType.BAL)
            {
                tolerance = JobUtils.findToleranceByCMY(job, colorPatchCMY);
                if (tolerance != null)
                {
                    deltaE_max = tolerance.DeltaE;
                    lab = tolerance.Lab;
                }
            }
            else if (patchType == PatchType.PAP)
            {
                tolerance = JobUtils.findToleranceForSubstrate(job);
                if (tolerance != null)
                {
                    deltaE_max = tolerance.DeltaE;
                    lab = tolerance.Lab;
                }
            }

            if (tolerance == null)
            {
                this.clearBarGraph();
                return;
            }
            #endregion

            double dE_min = 0;
            double dE_max = deltaE_max;

            barGraph1.MaxY = deltaE_max * 2;
            barGraph1.MinY = 0;

            // Bar count and width follow the same rule as the density bars: the larger of what
            // fits m_maxWidth and the scan count.
            int cBScount = barGraph1.CalcMaxBarsForWidth(this.m_maxWidth);
            int maxBars = Math.Max(cBScount, job.ScanCount);
            int requiredWidth = Math.Max(barGraph1.CalcMinWidthToHoldBars(maxBars), this.m_maxWidth);
            barGraph1.Size = new Size(requiredWidth, this.Size.Height - TrendGraphView.SCROLL_BAR_HT);
            barGraph1.BarCount = maxBars;

            int scanIndex = 0;
            int scanEnd = Math.Min(scanIndex + barGraph1.BarCount, job.Scans.Length);
            barGraph1.MakeReadyCount = this.CalcMakeReadyCount(job);

            for (int i = 0; i < barGraph1.BarCount; i++)
            {
                int measureIndex = scanIndex + 1;
                string topLabel = measureIndex.ToString();
                if (!(barGraph1.BarCount < TrendGraphView.SCROLL_BAR_HT))
                    topLabel = (measureIndex % 5 == 0) ? measureIndex.ToString() : "";

                double barValue = 0.000001;
                string toolTip = "";
                if (scanIndex < scanEnd)
                {

                    barValue = JobUtils.findAvgDeltaE(job, scanIndex, patchType, inkIndex, dotPercent, tolerance.CMY);
                    barValue = Math.Round(barValue, 2);
                    // Any non-negative average gets a tooltip with the formula name, the limit and
                    // the measured value; a negative one keeps its value with no tooltip.
                    if (barValue >= 0)
                    {
                        string densityMode = "";
                        toolTip = String.Format(PelvaNix.Culture.USCultInfo,
                            "Measurement #{0:D}\n{7:S}Tolerance: {5:F2} ∆E-{4:S}\nMeasured: {6:F2} ∆E-{4:S}",
                            measureIndex, lab.L, lab.a, lab.b, tolerance.DeltaEFormula.ToString(),
                            deltaE_max,
                            barValue, densityMode);
                    }
                }

                barGraph1.setBar(i, barValue, dE_min, dE_max, barColor, topLabel, toolTip);
                scanIndex++;
            }

            barGraph1.Refresh();
        }

        /// <summary>
        /// Bars of measured dot gain for the bar color's ink at its dot percent, on a fixed 0 to 50
        /// axis. It runs only for DP bar colors with an ink tolerance, and otherwise returns with
        /// the graph cleared.
        /// </summary>
        private void loadDotGainBarGraph(Job job, TrendGraphOptions options)
        {
            #region Variable Declarations
            int inkIndex = options.m_BarColor.m_InkIndex;
            PatchType patchType = options.m_BarColor.m_PatchType;
            if (!((patchType == PatchType.DP)))
                return;
            #endregion

            #region Job tolerance
            Tolerance tolerance = JobUtils.findToleranceByInk(job, inkIndex);
            if (tolerance == null)
                return;
            double dotPercent = options.m_BarColor.m_DotPercent;
            double tolDG = tolerance.findDotGainTarget(dotPercent);
            double tolRange = tolerance.findDotGainTolerance(dotPercent);
            // toleranceMin holds target + range and toleranceMax holds target − range. Example:
            // target 16 and range 4 give toleranceMin 20 and toleranceMax 12, so setBar below
            // receives 12 then 20.
            double toleranceMin = tolDG + tolRange;
            double toleranceMax = tolDG - tolRange;
            #endregion

            barGraph1.MaxY = 50;
            barGraph1.MinY = 0;

            System.Drawing.Color barColor = options.m_BarColor.m_Color;

            int cBScount = barGraph1.CalcMaxBarsForWidth(this.m_maxWidth);
            int maxBars = Math.Max(cBScount, job.ScanCount);
            int requiredWidth = Math.Max(barGraph1.CalcMinWidthToHoldBars(maxBars), this.m_maxWidth);
            barGraph1.Size = new Size(requiredWidth, this.Size.Height - TrendGraphView.SCROLL_BAR_HT);
            barGraph1.BarCount = maxBars;

            int scanIndex = 0;
            int scanEnd = Math.Min(scanIndex + barGraph1.BarCount, job.Scans.Length);
            barGraph1.MakeReadyCount = this.CalcMakeReadyCount(job);

            for (int i = 0; i < barGraph1.BarCount; i++)
            {
                int measureIndex = scanIndex + 1;
                string topLabel = measureIndex.ToString();
                if (!(barGraph1.BarCount < TrendGraphView.SCROLL_BAR_HT))
                    topLabel = (measureIndex % 5 == 0) ? measureIndex.ToString() : "";

                double barValue = 0;
                string toolTip = "";
                if (scanIndex < scanEnd)
                {
                    double absVal = JobUtils.findScanDotGain(job, scanIndex, inkIndex, (int)dotPercent);
                    // Only a positive dot gain becomes a bar value and tooltip; anything else, and
                    // every padding bar, stays at 0.
                    if (absVal > 0)
                    {
                        barValue = Math.Round(absVal, 2);
                        toolTip = String.Format(PelvaNix.Culture.USCultInfo, "Measurement #{0:D}\n{4:S}Tolerance: {1:F2}% to {2:F2}%\nMeasured: {3:F2}%",
                            measureIndex, tolDG - tolRange, tolDG + tolRange, absVal, "");
                    }
                }

                barGraph1.setBar(i, barValue, toleranceMax, toleranceMin, barColor, topLabel, toolTip);
                scanIndex++;
            }

            barGraph1.Refresh();
        }

        /// <summary>
        /// Bars of dot area, the nominal dot percent plus measured gain, on a fixed 0 to 100 axis.
        /// The band is the nominal percent plus the gain target, ± the gain tolerance. It runs only
        /// for DP bar colors with an ink tolerance.
        /// </summary>
        private void loadDotAreaBarGraph(Job job, TrendGraphOptions options)
        {
            if (job == null)
                return;
            #region Variable Declarations
            int inkIndex = options.m_BarColor.m_InkIndex;
            PatchType patchType = options.m_BarColor.m_PatchType;
            if (!((patchType == PatchType.DP)))
                return;
            #endregion

            #region Job tolerance
            Tolerance tolerance = JobUtils.findToleranceByInk(job, inkIndex);
            if (tolerance == null)
                return;
            double dotPercent = options.m_BarColor.m_DotPercent;
            double tolDG = tolerance.findDotGainTarget(dotPercent);
            double tolRange = tolerance.findDotGainTolerance(dotPercent);
            #endregion

            barGraph1.MaxY = 100;
            barGraph1.MinY = 0;

            System.Drawing.Color barColor = options.m_BarColor.m_Color;

            int cBScount = barGraph1.CalcMaxBarsForWidth(this.m_maxWidth);
            int maxBars = Math.Max(cBScount, job.ScanCount);
            int requiredWidth = Math.Max(barGraph1.CalcMinWidthToHoldBars(maxBars), this.m_maxWidth);
            barGraph1.Size = new Size(requiredWidth, this.Size.Height - TrendGraphView.SCROLL_BAR_HT);
            barGraph1.BarCount = maxBars;

            int scanIndex = 0;
            int scanEnd = Math.Min(scanIndex + barGraph1.BarCount, job.Scans.Length);
            barGraph1.MakeReadyCount = this.CalcMakeReadyCount(job);
            // Example: a nominal 50% with target gain 16 and tolerance 4 gives a band of 62 to 70.
            double tarPlusTol = dotPercent + tolDG + tolRange;
            double tarMinusTol = dotPercent + tolDG - tolRange;
            for (int i = 0; i < barGraph1.BarCount; i++)
            {
                int measureIndex = scanIndex + 1;
                string topLabel = measureIndex.ToString();
                if (!(barGraph1.BarCount < TrendGraphView.SCROLL_BAR_HT))
                    topLabel = (measureIndex % 5 == 0) ? measureIndex.ToString() : "";

                double barValue = 0;
                string toolTip = "";
                if (scanIndex < scanEnd)
                {
                    // Percentage = Nominal + Gain from scan file
                    double tempTotal = dotPercent + JobUtils.findScanDotGain(job, scanIndex, inkIndex, (int)dotPercent);
                    // A non-positive total leaves the bar at 0 with no tooltip, the same as a
                    // padding bar past the last scan.
                    if (tempTotal > 0)
                    {
                        barValue = Math.Round(tempTotal, 2);
                        toolTip = String.Format(PelvaNix.Culture.USCultInfo, "Measurement #{0:D}\n{4:S}Tolerance: {1:F2}% to {2:F2}%\nMeasured: {3:F2}%",
                            measureIndex, dotPercent + tolDG - tolRange, dotPercent + tolDG + tolRange, tempTotal, "");
                    }
                }

                barGraph1.setBar(i, barValue, tarMinusTol, tarPlusTol, barColor, topLabel, toolTip);
                scanIndex++;
            }

            barGraph1.Refresh();
        }

        #endregion
    }
}
