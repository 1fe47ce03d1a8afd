/*
 * Hosts a delta E over density line graph with a title, a warning label and an anilox table, and
 * decides whether a curve can be drawn at all. LoadData scans the points for their extremes,
 * splits them where they cross the tolerance and sets the axis ranges; it then either hands the
 * curve to the graph or replaces it with a warning. The warning label's text is the shared state
 * that ShowWarning reads, so a later check overwrites an earlier one. LoadAniloxGridView fills the
 * table from a lookup table. RefreshAniloxDensities shifts the table's densities to the measured
 * sample, reads each row's delta E off the curve saved by the last drawn LoadData, and feeds the
 * resulting rows back to the graph as anilox markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Object;

namespace telraLor
{
    public partial class InkCheckDEDensityGraph : UserControl
    {
        #region Constructor-Destructor
        public InkCheckDEDensityGraph()
        {
            InitializeComponent();
            // Lines the table up with the plot area: its left edge sits at the graph's left margin
            // and its right edge stops the graph's right margin short of this control's right
            // edge.
            aniloxGridView.Left = lineGraph1.LeftMargin;
            aniloxGridView.Width = this.Width - lineGraph1.RightMargin - aniloxGridView.Left;
            lineGraph1.InkCheckToleranceLabel = Strings.MasterLocalizationList.Tolerance;
            lineGraph1.AxisTitleX = Strings.MasterLocalizationList.Density;
            // An empty warning hides the warning label and shows the graph and title, so the
            // control starts in its graph state.
            CannotGraphWarning = String.Empty;
        }

        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the components container when one is set before the base class disposes the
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
        #endregion

        #region Properties
        public bool ShowWarning
        {
            // True for any non-empty warning text, including messages such as "No data" set
            // through CannotGraphWarning, not just the generic one this setter writes.
            get { return this.CannotGraphWarning != String.Empty; }
            set { this.CannotGraphWarning = value ? Strings.MasterLocalizationList.UnableToGraphData : String.Empty; }
        }

        public string CannotGraphWarning
        {
            get { return warningLabel.Text; }
            set 
            { 
                // Non-empty text swaps the graph and title for the warning label; null or empty
                // text does the reverse. The anilox table's visibility is not touched here;
                // LoadData and RefreshAniloxDensities handle it.
                warningLabel.Text = value;
                var bHasWarning = !String.IsNullOrEmpty(value);
                warningLabel.Visible = bHasWarning;
                lineGraph1.Visible = !bHasWarning;
                titleLabel.Visible = !bHasWarning;
            }
        }

        public Color GraphBackColor
        {
            get { return lineGraph1.GraphBackColor; }
            set { lineGraph1.GraphBackColor = value; }
        }

        public Color GraphBorderColor
        {
            get { return lineGraph1.BorderColor; }
            set { lineGraph1.BorderColor = value; }
        }

        public Color GraphGridColor
        {
            get { return lineGraph1.GridColor; }
            set { lineGraph1.GridColor = value; }
        }

        public Rectangle GraphRect
        {
            get
            {
                // For example, a plot rectangle at (64, 8) inside a graph placed at (10, 20) comes
                // back at (74, 28) in this control's coordinates.
                var graphRect = lineGraph1.GraphRect;

                // GraphRect is specific to lineGraph1, so we need to translate it to mimic the bounding box of
                // the InkCheckDEDensityGraph user control.
                graphRect.Offset(lineGraph1.Left, lineGraph1.Top);

                return graphRect;
            }
        }
        #endregion



        #region Public methods
        /// <summary>
        /// Trims a curve and pads it so both ends sit at the same height. Curves of fewer than five
        /// points come back as the same list instance; otherwise a new list is built.
        /// </summary>
        List<KeyValuePair<double, double>> makeSureCurveIsSymmetrical(List<KeyValuePair<double, double>> curve)
        {
            if (curve.Count < 5)
                return curve;

            // Compares the last point's value with the first; a difference within 0.2 either way
            // counts as level and the whole curve is kept.
            var deltaY = curve[curve.Count - 1].Value - curve[0].Value;
            var bound = 0.2;
            var newCurve = new List<KeyValuePair<double, double>>();
            if (Math.Abs(deltaY) > bound)
            {
            // ascending or descending
            if (deltaY > 0)
            {
                // Rising curve: keeps leading points until the first one more than 0.2 above the
                // first value, then stops. For values 1.0, 1.05, 1.1, 1.15, 1.5 the cutoff is 1.2
                // and the first four points are kept.
                var cutoff = curve[0].Value + bound;
                foreach (var item in curve)
                {
                    if (item.Value > cutoff)
                        break;
                    newCurve.Add(item);
                }
            }
            else
            {
                // Falling curve: keeps every point below the last value plus 0.2, wherever it
                // lies, rather than stopping at the first one above.
                var cutoff = curve[curve.Count - 1].Value + bound;
                foreach (var item in curve)
                {
                    if (item.Value < cutoff)
                        newCurve.Add(item);
                }
            }
            }
            else
            {
                newCurve.AddRange(curve);
            }

            // With more than two points left, one point is added on the low end at the height of
            // the high end, one step beyond it, where a step is the X gap of the two outermost
            // points. Equal end values add nothing.
            if (newCurve.Count > 2)
            {
                if (newCurve[0].Value > newCurve[newCurve.Count - 1].Value)
                {
                    var x = newCurve[newCurve.Count - 1].Key + (newCurve[newCurve.Count - 1].Key - newCurve[newCurve.Count - 2].Key);
                    var y = newCurve[0].Value;
                    newCurve.Add(new KeyValuePair<double, double>(x, y));
                }
                else if (newCurve[0].Value < newCurve[newCurve.Count - 1].Value)
                {
                    // Continuing the rising example with X 0.1 to 0.4, the step is 0.1, so (0.0,
                    // 1.15) is inserted in front to match the last kept point.
                    var x = newCurve[0].Key - (newCurve[1].Key - newCurve[0].Key);
                    var y = newCurve[newCurve.Count - 1].Value;
                    newCurve.Insert(0, new KeyValuePair<double, double>(x, y));
                }
            }
            return newCurve;
        }


        /// <summary>
        /// Builds the graph from density to delta E pairs in any X order, given the delta E
        /// tolerance and the measured sample's density and delta E. Each check that fails writes
        /// the warning label, and the final branch on ShowWarning decides between drawing and
        /// clearing the graph.
        /// </summary>
        public void LoadData(List<KeyValuePair<double, double>> curve, double tolerance, double sampleDensity, double sampleDE)
        {
            // A null curve, as sent by ClearData, empties the graph, resets X to 0 to 1.5 and
            // shows "No data"; the anilox table and stored results are left as they were.
            if (curve == null)
            {
                lineGraph1.CurveCount = 0;
                lineGraph1.MaxX = 1.50;
                lineGraph1.MinX = 0.00;
                lineGraph1.Refresh();
                CannotGraphWarning = "No data";
            }
            else
            {
                // Starts from no warning so that only checks in this call can make ShowWarning
                // true.
                CannotGraphWarning = String.Empty;
                // convert curve to arrays
                Double[] xValues = new Double[curve.Count];
                Double[] yValues = new Double[curve.Count];

                // Sentinels: -1000 and 1000 stand for "not yet set" and are tested against -1000
                // further down.
                double curveBottom = 1000;
                double curveTop = -1000;


                double minDEY = 1000;
                double maxDEY = -1000;

                double leftCutoff = -1000;

                double bestTopX = -1000;
                double maxYTopY = -1000;

                PointF[] DEPoints = new PointF[curve.Count];
                var DEPointsTemp = new List<PointF>();
                var ALine_DEPoints = new List<PointF>();
                var BLine_DEPoints = new List<PointF>();
                var Middle_DEPoints = new List<PointF>();
                var ToleranceIntersection = new List<PointF>();
                int NumTolIntersections = 0;
                for (int i = 0; i < curve.Count; i++)
                {
                    xValues[i] = curve[i].Key;
                    yValues[i] = curve[i].Value;

                    DEPoints[i] = new PointF((float)xValues[i], (float)yValues[i]);
                    DEPointsTemp.Add(new PointF((float)xValues[i], (float)yValues[i]));

                    // The first point seeds the extremes, but bestTopX is not seeded, so if the
                    // first point in input order is already the lowest, bestTopX stays -1000.
                    if (i == 0)
                    {
                        curveBottom = xValues[i];
                        curveTop = xValues[i];

                        minDEY = yValues[i];
                        leftCutoff = yValues[i];
                        maxYTopY = yValues[i];
                    }

                    // leftCutoff tracks the delta E at the lowest density and maxYTopY the delta E
                    // at the highest density.
                    if (xValues[i] < curveBottom)
                    {
                        curveBottom = xValues[i];
                        leftCutoff = yValues[i];
                    }

                    if (xValues[i] > curveTop)
                    {
                        curveTop = xValues[i];
                        maxYTopY = yValues[i];
                    }

                    // Strict comparison: on equal minima the earlier point in input order wins.
                    if (yValues[i] < minDEY)
                    {
                        minDEY = yValues[i];
                        bestTopX = xValues[i];
                    }

                    if (yValues[i] > maxDEY)
                        maxDEY = yValues[i];
                }

                // Ascending by X after the reverse; points sharing an X end up in reverse input
                // order because the descending sort is stable.
                var DEPointsTemp2 = DEPointsTemp
                    .OrderByDescending(p => p.X)
                    .ToList();
                DEPointsTemp2.Reverse();
                double leftBound = -1000;
                // Walks the sorted points, records tolerance crossings and sorts points into
                // segments: A before the first crossing, middle after it, B after the second.
                for (int i = 0; i < curve.Count; i++)
                {
                    var isIntersectionPoint = false;
                    // Both sides are inclusive, so a point lying exactly on the tolerance counts
                    // twice: with values 3, 2, 1 and tolerance 2, the pairs (3, 2) and (2, 1) both
                    // record a crossing.
                    if ((i > 0) && (((DEPointsTemp2[i].Y >= tolerance && DEPointsTemp2[i-1].Y <= tolerance)
                        || (DEPointsTemp2[i].Y <= tolerance && DEPointsTemp2[i-1].Y >= tolerance))))
                    {
                        float curveX;
                        float curveY;
                        // The crossing is taken as the previous point when both sit on the
                        // tolerance, otherwise as the midpoint of the pair: (1.0, 4.0) and (1.1,
                        // 1.0) with tolerance 2 give (1.05, 2.5), not a point on the tolerance
                        // line.
                        if (DEPointsTemp2[i - 1].Y == tolerance
                            && DEPointsTemp2[i].Y == tolerance)
                        {
                            curveX = DEPointsTemp2[i - 1].X;
                            curveY = DEPointsTemp2[i - 1].Y;
                        }
                        else
                        {
                            curveX = (DEPointsTemp2[i - 1].X + DEPointsTemp2[i].X) / 2;
                            curveY = (DEPointsTemp2[i - 1].Y + DEPointsTemp2[i].Y) / 2;

                        }
                        ToleranceIntersection.Add(new PointF(curveX, curveY));
                        NumTolIntersections++;
                        isIntersectionPoint = true;
                    }

                    // The point that completes a crossing goes to the middle segment even after
                    // the second crossing. After a third crossing, ordinary points join no
                    // segment.
                    if (NumTolIntersections == 0)
                        ALine_DEPoints.Add(new PointF(DEPointsTemp2[i].X, DEPointsTemp2[i].Y));
                    else if (NumTolIntersections == 1 || isIntersectionPoint)
                        Middle_DEPoints.Add(new PointF(DEPointsTemp2[i].X, DEPointsTemp2[i].Y));
                    else if (NumTolIntersections == 2)
                        BLine_DEPoints.Add(new PointF(DEPointsTemp2[i].X, DEPointsTemp2[i].Y));

                    // leftBound becomes the X of the first sorted point lower than the curve's
                    // maximum; a flat curve or a single point leaves it at -1000.
                    if (leftBound == -1000 && DEPointsTemp2[i].Y < (float)maxDEY)
                        leftBound = DEPointsTemp2[i].X;
                }
                // The best match pairs the lowest delta E with its density; its X is -1000 in the
                // first-point case above.
                PointF BestDEPoint = new PointF((float)bestTopX, (float)minDEY);
                // Pads the left edge by 15% of leftBound's size: 1.0 gives 0.85.
                lineGraph1.MinX = leftBound - Math.Abs(0.15 * leftBound);
                lineGraph1.MinY = 0;

                double highestMaxDE = 0;

                // The ceiling is the lower of the two end heights, truncated to a whole number
                // below: ends of 4.7 and 3.2 give 3.
                if (leftCutoff != -1000 && maxYTopY != -1000)
                {
                    highestMaxDE = Math.Min(leftCutoff, maxYTopY);
                }

                var highestMaxDEPage = (int)highestMaxDE;

                // The Y axis top is the largest delta E truncated, so 7.9 gives 7.
                lineGraph1.MaxY = (int)maxDEY;

                double secondMaxDE = lineGraph1.MaxY;

                if (secondMaxDE < (lineGraph1.MaxY - .05))
                {
                    CannotGraphWarning = Strings.MasterLocalizationList.UnableToGraphData + " " + Strings.MasterLocalizationList.InsufficientDataPoints;
                }

                // No point below the maximum means the curve has no dip to plot.
                if (leftBound == -1000)
                {
                    CannotGraphWarning = Strings.MasterLocalizationList.UnableToGraphData + " " + Strings.MasterLocalizationList.CurveOutOfRange;
                }

                // A curve of exactly 201 points is reported as unable to graph.
                if (curve.Count == 201)
                {
                    CannotGraphWarning = Strings.MasterLocalizationList.UnableToGraphData;
                }

                // A lowest delta E above the truncated end height means the curve does not dip
                // below its ends: with ends 4.7 and 3.2 and a minimum of 3.1, 3.1 > 3 triggers
                // this.
                if (BestDEPoint.Y > highestMaxDEPage)
                {
                    // Reports the curve as out of range when the end ceiling or the sample is
                    // already within tolerance, otherwise reports delta E as too high.
                    if (highestMaxDEPage <= tolerance || sampleDE <= tolerance)
                        CannotGraphWarning = Strings.MasterLocalizationList.UnableToGraphData + " " + Strings.MasterLocalizationList.CurveOutOfRange;
                    else
                        CannotGraphWarning = Strings.MasterLocalizationList.DeltaETooHigh + " " + Strings.MasterLocalizationList.UnableToGraphData;
                }


                lineGraph1.ShowDensitySpread = !this.ShowWarning &&
                                               !this.SpecialCaseWarning &&
                                               ToleranceIntersection.Count > 1;

                // Any warning so far clears the curve; a sample delta E above 25 replaces the
                // message with the delta E too high text.
                if (ShowWarning)
                {
                    lineGraph1.CurveCount = 0;
                    lineGraph1.MaxX = 1.50;
                    lineGraph1.MinX = 0.00;

                    if(sampleDE > 25)
                       CannotGraphWarning = Strings.MasterLocalizationList.DeltaETooHigh + " " + Strings.MasterLocalizationList.UnableToGraphData;
                }
                else if (SpecialCaseWarning)
                {
                    // SpecialCaseWarning is set by the caller; its message also makes ShowWarning
                    // true, so the table is hidden below.
                    lineGraph1.CurveCount = 0;
                    lineGraph1.MaxX = 1.50;
                    lineGraph1.MinX = 0.00;

                    CannotGraphWarning = Strings.MasterLocalizationList.AlreadyAtBestDeltaE;
                }
                else
                {
                    // Drawing branch: the full input-order curve plus the best match, tolerance,
                    // crossings, segments and sample line go to the graph.
                    CannotGraphWarning = String.Empty;
                    lineGraph1.CurveCount = 1;
                    lineGraph1.Curves[0] = new Curve(xValues, yValues, Color.Black);

                    lineGraph1.InkCheckBestMatch = BestDEPoint;
                    
                    // When no later point beat the first one's delta E, the marker is placed at
                    // the highest density with a delta E of zero.
                    if (BestDEPoint.X == -1000)
                        lineGraph1.InkCheckBestMatch = new PointF((float)curveTop, 0);
                    
                    lineGraph1.ToleranceDE = tolerance;

                    if (BestDEPoint.X != -1000)
                        CurveMinPoint = BestDEPoint.X;
                    else
                        CurveMinPoint = (float)curveTop;

                    // Mirrors the left edge around the curve minimum: MinX 0.85 with the minimum
                    // at 1.2 gives 1.55.
                    double maxGraphX = 2 * CurveMinPoint - lineGraph1.MinX;

                    // The curve's last point in input order decides: the axis ends at the highest
                    // density only when that is inside the mirrored bound and the last point sits
                    // below the Y axis top.
                    if (curveTop < maxGraphX && DEPoints[DEPoints.Length - 1].Y < lineGraph1.MaxY)
                        lineGraph1.MaxX = curveTop;
                    else
                        lineGraph1.MaxX = maxGraphX;

                    lineGraph1.CurveIntersection = ToleranceIntersection;
                    lineGraph1.ShowDensitySpread = !this.ShowWarning &&
                                               !this.SpecialCaseWarning &&
                                               ToleranceIntersection.Count > 1;

                    lineGraph1.InkCheckCurve = DEPoints;
                    var A_DEPoints_temp = ALine_DEPoints.ToArray();
                    var BLine_DEPoints_temp = BLine_DEPoints.ToArray();
                    var Middle_DEPoints_temp = Middle_DEPoints.ToArray();

                    lineGraph1.A_InkCheckCurve = A_DEPoints_temp;

                    lineGraph1.Middle_InkCheckCurve = Middle_DEPoints_temp;

                    lineGraph1.B_InkCheckCurve = BLine_DEPoints_temp;

                    // The sample line is set only here, so after a warning the graph keeps the
                    // previous sample point, which the one-argument RefreshAniloxDensities
                    // overloads read.
                    PointF sampleLine = new PointF((float)sampleDensity, (float)sampleDE);
                    lineGraph1.InkCheckSampleLine = sampleLine;
                 }

                // Reached only when the curve was drawn. After a warning, DensityDeltaECurve,
                // BestDeltaE and SampleDeltaE keep the values from the last drawn load.
                if (!ShowWarning)
                {
                    DensityDeltaECurve = lineGraph1.Curves[0];
                    BestDeltaE = BestDEPoint.Y;
                    SampleDeltaE = lineGraph1.InkCheckSampleLine.Y;

                    // The table is refreshed against the new curve only if rows were loaded
                    // earlier by LoadAniloxGridView.
                    if (aniloxGridView.RowCount > 0)
                    {
                        aniloxGridView.Show();
                        aniloxGridView.Left = lineGraph1.Left + lineGraph1.LeftMargin;
                        aniloxGridView.Width = lineGraph1.Right - lineGraph1.RightMargin - aniloxGridView.Left;

                        RefreshAniloxGridDeltaEValues();
                        RefreshAniloxGridBestAndSampleDeltaE();
                    }
                    else
                    {
                        aniloxGridView.Hide();
                    }
                }
                else
                {
                    aniloxGridView.Hide();
                }

                // Stretches the graph to 6 pixels above the bottom edge; RefreshAniloxDensities
                // later shortens it to stop above the table.
                lineGraph1.Height = this.Height - 6 - lineGraph1.Top;

                lineGraph1.Refresh();
            }

        }

        public float CurveMinPoint { get; set; }

        public double BestDeltaE { get; set; }

        private Curve DensityDeltaECurve { get; set; }

        private double SampleDeltaE { get; set; }

        public bool SpecialCaseWarning { get; set; }

        /// <summary>
        /// Runs the null-curve path, so the control ends showing "No data" and ShowWarning is true.
        /// </summary>
        public void ClearData()
        {
            LoadData(null, -1, -1, -1);
        }
        #endregion

        public event EventHandler LineGraphDoubleClick;
        public event EventHandler TitleDoubleClick;

        /// <summary>
        /// Both double-click handlers re-raise the event with this control as sender instead of the
        /// inner graph or label.
        /// </summary>
        private void lineGraph1_DoubleClick(object sender, EventArgs e)
        {
            if (LineGraphDoubleClick != null)
                LineGraphDoubleClick(this, new EventArgs());
        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
            if (TitleDoubleClick != null)
                TitleDoubleClick(this, new EventArgs());
        }

        #region AniloxGridView members
        /// <summary>
        /// Column positions follow the order the columns were added, so index 5 is Column8 and
        /// index 6 is Column7. Columns 2 and 3 hold text rounded to two places; columns 5 and 6
        /// hold the raw values used in calculations.
        /// </summary>
        const int AniloxColumn_Status = 0;
        const int AniloxColumn_Volume = 1;
        const int AniloxColumn_Density = 2;
        const int AniloxColumn_DeltaE = 3;
        const int AniloxColumn_Notes = 4;
        const int AniloxColumn_DensityDbl = 5;
        const int AniloxColumn_DeltaEDbl = 6;

        AniloxLookupTable m_aniloxLut;

        /// <summary>
        /// Replaces all rows with one per lookup table entry and stores the table for the
        /// one-argument RefreshAniloxDensities. A null table leaves the grid empty and hidden.
        /// </summary>
        public void LoadAniloxGridView(AniloxLookupTable lut)
        {
            aniloxGridView.Rows.Clear();
            m_aniloxLut = lut;
            if (lut != null)
            {
                foreach (AniloxLookupTableEntry entry in lut.Entries)
                {
                    // The raw delta E cell starts as a boxed int 0; RefreshAniloxGridDeltaEValues
                    // swaps it for a double when a curve exists, and it must run first because the
                    // best and current search unboxes this cell as double.
                    aniloxGridView.Rows.Add(new object[] 
                    { 
                        String.Empty,
                        entry.VolumeUnitString, 
                        Math.Round(entry.AverageDensity, 2).ToString("F2"),
                        string.Empty, // will fill in later
                        entry.Notes,
                        entry.AverageDensity, 
                        0
                    });
                }
                // Both refreshes use the curve from the last drawn LoadData, or blank the delta E
                // and status cells if there is none.
                RefreshAniloxGridDeltaEValues();
                RefreshAniloxGridBestAndSampleDeltaE();
            }

            // set the height of the grid
            aniloxGridView.Height = aniloxGridView.ColumnHeadersHeight + Math.Min(7, aniloxGridView.RowCount) * aniloxGridView.RowTemplate.Height + 2;

            // hide the anilox values from the graph
            lineGraph1.AniloxValues = null;
            // The height shows at most seven rows before scrolling: with a 24 pixel header, 10
            // rows and 22 pixel rows it is 24 + 7 × 22 + 2 = 180.
            aniloxGridView.Visible = aniloxGridView.RowCount > 0;

            // force this control to repaint.
            this.Refresh();
        }

        /// <summary>
        /// Reads each row's delta E off the stored curve at the row's raw density, passed as float,
        /// and writes both the rounded text and the raw double.
        /// </summary>
        public void RefreshAniloxGridDeltaEValues()
        {
            // get y values from DensityDeltaECurve
            for (int i = 0; i < aniloxGridView.RowCount; i++)
            {
                if(DensityDeltaECurve != null)
                {
                    var density = (double)aniloxGridView[AniloxColumn_DensityDbl , i].Value;
                    var deltaE = DensityDeltaECurve.getYValue ((float)density);
                    aniloxGridView[AniloxColumn_DeltaE, i].Value = Math.Round(deltaE, 2).ToString("F2");
                    aniloxGridView[AniloxColumn_DeltaEDbl, i].Value = deltaE;
                }
                else
                {

                    // With no curve the text is blanked and the raw cell goes back to the boxed
                    // int 0 used at load.
                    aniloxGridView[AniloxColumn_DeltaE, i].Value = string.Empty;
                    aniloxGridView[AniloxColumn_DeltaEDbl , i].Value = 0;
                }
            }
        }

        /// <summary>
        /// Marks the row whose delta E is nearest the best delta E and the row nearest the sample's
        /// delta E, clearing every row's status and colour first.
        /// </summary>
        public void RefreshAniloxGridBestAndSampleDeltaE()
        {
            if(DensityDeltaECurve != null)
            {
                int bestIndex = -1;
                int currentIndex = -1;
                double minBestDiff = double.MaxValue;
                double minCurrentDiff = double.MaxValue;
                for (int i = 0; i < aniloxGridView.RowCount; i++)
                {
                    var deltaE = (double)aniloxGridView[AniloxColumn_DeltaEDbl , i].Value;

                    double diff = Math.Abs(deltaE - BestDeltaE);
                    // Strict comparisons keep the first row on ties; an empty grid leaves both
                    // indices at -1 and nothing is marked.
                    if (diff < minBestDiff)
                    {
                        minBestDiff = diff;
                        bestIndex = i;
                    }

                    diff = Math.Abs(deltaE - SampleDeltaE);
                    if (diff < minCurrentDiff)
                    {
                        minCurrentDiff = diff;
                        currentIndex = i;
                    }

                    aniloxGridView[AniloxColumn_Status , i].Value = String.Empty;
                    aniloxGridView.Rows[i].DefaultCellStyle.BackColor = aniloxGridView.BackgroundColor;
                    aniloxGridView.Rows[i].DefaultCellStyle.SelectionBackColor = aniloxGridView.BackgroundColor;
                }

                // One row matching both gets the combined label, which the marker code below reads
                // as both best and current.
                if (bestIndex == currentIndex && bestIndex != -1)
                {
                    aniloxGridView[AniloxColumn_Status, bestIndex].Value = Strings.MasterLocalizationList.Current + "/" + Strings.MasterLocalizationList.Best;
                }
                else
                {
                    if (bestIndex != -1)
                        aniloxGridView[AniloxColumn_Status, bestIndex].Value = Strings.MasterLocalizationList.Best;

                    if (currentIndex != -1)
                        aniloxGridView[AniloxColumn_Status, currentIndex].Value = Strings.MasterLocalizationList.Current;
                }

                // The best row is tinted light green and scrolled to the top of the visible rows.
                if (bestIndex != -1)
                {
                    aniloxGridView.Rows[bestIndex].DefaultCellStyle.BackColor = Color.FromArgb(192, 255, 192);
                    aniloxGridView.Rows[bestIndex].DefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
                    aniloxGridView.FirstDisplayedScrollingRowIndex = bestIndex;
                }
            }
            else
            {
                // Without a curve, all statuses and highlights are cleared.
                for (int i = 0; i < aniloxGridView.RowCount; i++)
                {
                    aniloxGridView[AniloxColumn_Status, i].Value = String.Empty;
                    aniloxGridView.Rows[i].DefaultCellStyle.BackColor = aniloxGridView.BackgroundColor;
                    aniloxGridView.Rows[i].DefaultCellStyle.SelectionBackColor = aniloxGridView.BackgroundColor;
                }

            }
        }
        

        /// <summary>
        /// Overload for internal code where we know the scan page has a lut, which means m_aniloxLut is set.
        /// All user/external code should use the two-argument overload and pass in the AniloxLookupTable object 
        /// so that it can be found even if m_aniloxLut is not set. This can happen when the print function is called
        /// from a Parent control of the ScanPage that contains this InkCheckDEDensityGraph
        /// </summary>
        public void RefreshAniloxDensities(int aniloxLutEntryIndex)
        {
            // Uses the sample point last given to the graph, density as X and delta E as Y.
            PointF sample = lineGraph1.InkCheckSampleLine;
            double density = sample.X;
            double deltaE = sample.Y;
            RefreshAniloxDensities(m_aniloxLut, aniloxLutEntryIndex, density, deltaE);
        }   
        public void RefreshAniloxDensities(AniloxLookupTable lut, int aniloxLutEntryIndex)
        {
            PointF sample = lineGraph1.InkCheckSampleLine;
            double density = sample.X;
            double deltaE = sample.Y;
            RefreshAniloxDensities(lut, aniloxLutEntryIndex, density, deltaE);
        }

        /// <summary>
        /// Shifts every table density by the gap between the measured density and the selected
        /// entry's average, then recomputes delta E, marks rows and passes them to the graph as
        /// markers. Rows and lut.Entries are matched by index, so the table must have at least as
        /// many entries as the grid has rows.
        /// </summary>
        public void RefreshAniloxDensities(AniloxLookupTable lut, int aniloxLutEntryIndex, double measuredDensity, double measuredDE)
        {
            m_aniloxLut = lut;
            // A missing table, an out of range index or a shown warning hides the table, gives the
            // graph the full height and removes the markers.
            if (lut == null || aniloxLutEntryIndex < 0 || aniloxLutEntryIndex >= lut.Entries.Length || ShowWarning)
            {
                aniloxGridView.Hide();
                lineGraph1.Height = this.Height - lineGraph1.Top;
                lineGraph1.AniloxValues = null;
                this.Refresh();
                return;
            }

            // With a selected entry averaging 1.40 and a measured 1.52 the offset is 0.12, so an
            // entry averaging 1.25 becomes 1.37.
            var offset = measuredDensity - lut.Entries[aniloxLutEntryIndex].AverageDensity;

            if (aniloxGridView.RowCount > 0)
            {
                for (int i = 0; i < aniloxGridView.RowCount; i++)
                {
                    double density = lut.Entries[i].AverageDensity + offset;
                    aniloxGridView[AniloxColumn_Density, i].Value =  Math.Round(density, 2).ToString("F2");
                    aniloxGridView[AniloxColumn_DensityDbl, i].Value = density;
                }

                RefreshAniloxGridDeltaEValues();

                // The selected row shows the measured delta E rather than the curve's value at its
                // shifted density, so it can differ from its neighbours' source.
                if (aniloxLutEntryIndex >= 0 && aniloxLutEntryIndex < aniloxGridView.RowCount)
                {
                    aniloxGridView[AniloxColumn_DeltaE , aniloxLutEntryIndex].Value = Math.Round(measuredDE, 2).ToString("F2");
                    aniloxGridView[AniloxColumn_DeltaEDbl, aniloxLutEntryIndex].Value = measuredDE;
                }

                RefreshAniloxGridBestAndSampleDeltaE();

                aniloxGridView.Show();
                // Pins the table 6 pixels above the bottom and aligns it with the graph's plot
                // area.
                aniloxGridView.Top = this.Height - aniloxGridView.Height - 6;
                aniloxGridView.Left = lineGraph1.Left + lineGraph1.LeftMargin;
                aniloxGridView.Width = lineGraph1.Right - lineGraph1.RightMargin - aniloxGridView.Left;
            }
            else
            {
                aniloxGridView.Hide();
            }

            // The graph ends 6 pixels above the table's top; when the table is empty and hidden,
            // its last position is still used.
            lineGraph1.Height = aniloxGridView.Top - 6 - lineGraph1.Top;
            lineGraph1.AniloxValues = (aniloxLutEntryIndex < 0) ? null : inkCheckAniloxValues;
            this.Refresh();
        }

        /// <summary>
        /// Converts the grid rows into marker values for the graph; an empty grid gives null.
        /// </summary>
        InkCheckAniloxValue[] inkCheckAniloxValues
        {
            get
            {
                if (aniloxGridView.RowCount == 0)
                    return null;

                InkCheckAniloxValue[] values = new InkCheckAniloxValue[aniloxGridView.RowCount];
                for(int i = 0; i < values.Length; i++)
                {
                    values[i] = new InkCheckAniloxValue();
                    values[i].Density = (double)(aniloxGridView[AniloxColumn_DensityDbl , i].Value);
                    values[i].VolumeLabel = aniloxGridView[AniloxColumn_Volume , i].Value as string;
                    // Best and current are found by substring match on the status text, so a
                    // "Current/Best" row sets both flags.
                    values[i].IsBest = (aniloxGridView[AniloxColumn_Status , i].Value as string).Contains(Strings.MasterLocalizationList.Best);
                    values[i].IsCurrent = (aniloxGridView[AniloxColumn_Status , i].Value as string).Contains(Strings.MasterLocalizationList.Current);
                }

                return values;
            }
        }
        #endregion
    }
}
