/*
 * Draws one bar per solid color standard of a job, each showing how far the measured density sits
 * from the standard's reference density, measured from either a single scan or the average of the
 * job's production scans. LoadData is the entry point: setPressSide lays out the graphs and titles
 * and records the side, then a load method picks the standards, measures them, calls setBar for
 * each and sets a Y range symmetric about zero. In split mode the second graph is given the first
 * graph's MaxY, so both halves share one scale. The Resize handler reads the recorded side to keep
 * the split layout in step with the control's width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.Vision.Data;

namespace telraLor
{
    /// <summary>
    /// Bar graph view displaying solid density deviations for job scans.
    /// </summary>
    public partial class DensityGraphView : UserControl
    {
        #region Constructor

        /// <summary>
        /// Create new view object.
        /// </summary>
        public DensityGraphView()
        {
            // Only creates the controls and hides the second graph and title; m_viewType keeps its
            // field default of Normal.
            init();
        }

        /// <summary>
        /// Create new view object.
        /// </summary>
        public DensityGraphView(ViewType viewType = ViewType.Normal)
        {
            // init must run first because the graphs and labels below do not exist until
            // InitializeComponent creates them.
            init();
            m_viewType = viewType;
            if (m_viewType == ViewType.Dashboard)
            {
                // The dashboard layout drops the title and makes the first graph fill the control,
                // less this many pixels of width.
                var offset = 6;
                titleLabel1.Hide();
                barGraph1.Location = new Point(0, 0);
                // The size comes from Width at construction time; the Resize handler only re-lays
                // the split mode, so this size is not updated when the control is resized later.
                barGraph1.Size = new Size(Width - offset, Height);
            }
            else if (m_viewType == ViewType.Report)
            {
                var scale = 3f;
                titleLabel1.Hide();
                barGraph1.Top = 0;
                barGraph1.Left = 0;
                barGraph1.Width = Width;
                barGraph1.Height = Height;
                barGraph2.Top = 0;
                barGraph2.Width = Width / 2;
                barGraph2.Left = Width - barGraph2.Left;
                barGraph2.Height = Height;
                // The control font and both graphs are scaled by the same factor, so text and
                // graph elements grow together in the report layout.
                Font = new Font(Font.FontFamily, Font.SizeInPoints * scale, Font.Style);
                barGraph1.ScaleForReport(scale);
                barGraph2.ScaleForReport(scale);
            }
        }

        private void init()
        {
            // The designer code creates every child control, so it has to come before any use of
            // the graphs or titles.
            InitializeComponent();
            barGraph2.Hide();
            titleLabel2.Hide();
            // Subscribed once here, so the handler tracks every size change for the life of the
            // control.
            Resize += DensityGraphView_Resize;	
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clear data.
        /// </summary>
        public void ClearData()
        {
            // Setting both counts to zero and refreshing leaves each graph empty; the Y scale from
            // the last load is kept.
            barGraph1.ExpectedBarCount = 0;
            barGraph1.BarCount = 0;
            barGraph1.Refresh();
            barGraph2.ExpectedBarCount = 0;
            barGraph2.BarCount = 0;
            barGraph2.Refresh();
        }

        /// <summary>
        /// Read by the Resize handler to decide whether the two graphs must be re-split; updated
        /// only at the end of setPressSide.
        /// </summary>
        private PressSideType m_pressSide = PressSideType.Both;
        private ViewType m_viewType = ViewType.Normal;

        /// <summary>
        /// Lays out the graphs and titles for one press side and does not touch bar data, so
        /// LoadData calls it before loading.
        /// </summary>
        private void setPressSide(Job job, PressSideType pressSide)
        {
            switch (pressSide)
            {
                case PressSideType.Both:
                    // The graph is narrowed by the system's vertical scroll bar width, so its
                    // right edge stays clear of a scroll bar.
                    barGraph1.Width = Width - SystemInformation.VerticalScrollBarWidth;
                    barGraph2.Hide();
                    if (job.IsVisionJob)
                    {
                        // A null markup file falls back to the user's gear-side setting, so jobs
                        // without markup still get a side image.
                        var markupFile = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                        var gorRight = (markupFile == null) ? Properties.Settings.UserSettings.GearIsOnRight : markupFile.GearSideRight;
                        titleLabel1.Image = (gorRight) ? Properties.Resources.person_gear_32x16 : Properties.Resources.gear_person_32x16;
                        // Trimming before padding stops the leading spaces from piling up when the
                        // side is set again; this image gets eight spaces where the single-side
                        // images get four.
                        titleLabel1.Text = "        " + titleLabel1.Text.Trim();
                    }
                    else
                    {
                        titleLabel1.Image = null;
                        titleLabel1.Text = titleLabel1.Text.Trim();
                    }
                    // Centers the title over the graph, for example a graph at Left 0 and 600 wide
                    // with a 100-wide label gives 0 + 300 - 50 = 250.
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                    titleLabel2.Hide();
                    break;

                case PressSideType.Gear:
                    barGraph1.Width = Width - SystemInformation.VerticalScrollBarWidth;
                    barGraph2.Hide();
                    titleLabel1.Image = Properties.Resources.gear_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                    titleLabel2.Hide();
                    break;

                case PressSideType.Operator:
                    barGraph1.Width = Width - SystemInformation.VerticalScrollBarWidth;
                    barGraph2.Hide();
                    titleLabel1.Image = Properties.Resources.person_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                    titleLabel2.Hide();
                    break;

                case PressSideType.Split:
                    // With a Width of 817 and a 17-pixel scroll bar, the usable 800 gives
                    // barGraph1 400; barGraph2 then starts at barGraph1.Right and takes what is
                    // left, so an odd width puts the spare pixel in the right half.
                    barGraph1.Width = (Width - SystemInformation.VerticalScrollBarWidth) / 2;
                    barGraph2.Left = barGraph1.Right;
                    barGraph2.Width = Width - SystemInformation.VerticalScrollBarWidth - barGraph2.Left;
                    barGraph2.Show();
                    var markupImage = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                    // As in the Both case, a job without a markup file takes the user's gear-side
                    // setting.
                    var gearRight = (markupImage == null) ? Properties.Settings.UserSettings.GearIsOnRight : markupImage.GearSideRight;
                    // With gear on the right, the left graph is the operator side, so the titles
                    // carry person then gear; otherwise the order is reversed.
                    titleLabel1.Image = (gearRight) ? Properties.Resources.person_16x16 : Properties.Resources.gear_16x16;
                    titleLabel1.Text = "    " + titleLabel1.Text.Trim();
                    titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                    titleLabel2.Image = (gearRight) ? Properties.Resources.gear_16x16 : Properties.Resources.person_16x16;
                    titleLabel2.Text = "    " + titleLabel2.Text.Trim();
                    titleLabel2.Left = barGraph2.Left + barGraph2.Width / 2 - titleLabel2.Width / 2;
                    titleLabel2.Show();
                    break;
            }
            // Recorded last so the Resize handler sees the new side only after its layout is in
            // place.
            m_pressSide = pressSide;
        }

        /// <summary>
        /// Lays out the view for the requested side, then fills the graph or graphs from either one
        /// scan or the average of the production scans.
        /// </summary>
        public void LoadData(Job job, int scanIndex, PressSideType pressSide, bool averageProdScans = false)
        {
            setPressSide(job, pressSide);
            if (pressSide == PressSideType.Split)
            {
                MarkupFile mf = MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                var gearRight = (mf == null) ? Properties.Settings.UserSettings.GearIsOnRight : mf.GearSideRight;
                if (averageProdScans)
                {
                    // The left graph gets the operator side when gear is on the right, matching
                    // the title images set by setPressSide.
                    loadBarGraphFromAvgProdScans(barGraph1, job, (gearRight) ? PressSideType.Operator : PressSideType.Gear);
                    // barGraph1 has just been scaled, so passing its MaxY forces the right graph
                    // onto the same Y range; this call must stay after the left graph loads.
                    loadBarGraphFromAvgProdScans(barGraph2, job, (gearRight) ? PressSideType.Gear : PressSideType.Operator, barGraph1.MaxY);
                }
                else
                {
                    // Same side mapping as the averaged branch, for one scan.
                    loadBarGraph(barGraph1, job, scanIndex, (gearRight) ? PressSideType.Operator : PressSideType.Gear);
                    loadBarGraph(barGraph2, job, scanIndex, (gearRight) ? PressSideType.Gear : PressSideType.Operator, barGraph1.MaxY);
                }
            }
            else
            {
                if (averageProdScans)
                {
                    loadBarGraphFromAvgProdScans(barGraph1, job, pressSide);
                }
                else
                    loadBarGraph(barGraph1, job, scanIndex, pressSide);
            }
        }

        /// <summary>
        /// Averages each standard's measured density over every production scan, then draws one bar
        /// per standard with the deviation from its reference density.
        /// </summary>
        public void loadBarGraphFromAvgProdScans(BarGraph barGraph, Job job, PressSideType pressSide, double ddMax = 0)
        {
            // Returns before any change to the graph, so it keeps whatever it showed before.
            if (job == null)
                return;

            //load scan indexes used in the workflow
            int[] scanIndexes = job.GetProductionScanIndexes();

            //load standards
            ColorObject[] standards = job.FindSolidStandardsAndTolerances();
            //find valid patches for pressSide
            List<int> validPatchIndexList = JobUtils2.FindValidPatchesForSides(job, pressSide);
            //create new list for only standards that exisit on entire press side.
            List<ColorObject> validStandards = new List<ColorObject>();
            foreach (ColorObject st in standards)
            {
                // Process standards are kept only when the job allows process solid deviation,
                // spot standards only when it allows spot solid deviation.
                if ((job.AllowProcessSolidsDD && !st.IsSpot()) || (job.AllowSpotSolidsDD && st.IsSpot()))
                {
                    // A standard is kept only if at least one of its patches is among the valid
                    // patches for this side.
                    int[] indexes = job.ColorBar.FindPatchIndexesForStandard(st, validPatchIndexList);
                    if (indexes.Length > 0)
                        validStandards.Add(st);
                }
            }

            // Set before any scan is read, so an out-of-range scan index below leaves the count
            // set but no bars or new scale.
            barGraph.ExpectedBarCount = validStandards.Count;

            //create list for comparing all scanned standards
            List<ColorObject> measuredStandards = new List<ColorObject>();
            // One running sum and count per standard, indexed like validStandards.
            double[] sumOfAllMeasurements = new double[validStandards.Count];
            int[] sumOfAllMeasurementsCount = new int[validStandards.Count];
            // Overwritten for each measured entry read below; it stays Unknown if no entry is
            // read.
            FilterType thisFilterType = FilterType.Unknown;
            //for each prod scan
            foreach (int scanIndex in scanIndexes)
            {
                // An out-of-range index ends the whole method, not just this scan, so no bars or
                // scale are set.
                if ((scanIndex < 0) || (scanIndex >= job.Scans.Length))
                    return;
                //find scans for standards
                foreach (ColorObject standard in validStandards)
                {
                    // A missing measurement still adds an entry, so every scan adds exactly
                    // validStandards.Count entries to the list.
                    ColorObject measured = job.FindMeasuredColorForStandard(standard, scanIndex, validPatchIndexList);
                    // An empty placeholder keeps measuredStandards index-aligned with
                    // validStandards, so index i refers to standard i % validStandards.Count.
                    if (measured != null)
                        measuredStandards.Add(measured);
                    else
                        measuredStandards.Add(new ColorObject());
                }
                //track all measurements
                for (int i = measuredStandards.Count - validStandards.Count; i < measuredStandards.Count; i++)
                {
                    // Walks only the entries added for the current scan; with no valid standards
                    // the range is empty, so the modulo below never divides by zero.
                    if (measuredStandards.Count > 0)
                    {
                        // Spot and process colors are read through their own density filters.
                        thisFilterType = (measuredStandards[i].IsSpot()) ? job.SpotDensityFilter : job.DensityFilter;
                        // Only entries whose type is not Undefined add to the sums and counts.
                        if (measuredStandards[i].ObjectType != ColorObjectType.Undefined)
                        {
                            // Densities are rounded to two places before summing, so the average
                            // is built from rounded values.
                            var measuredDensity = Math.Round(measuredStandards[i].GetDensity(thisFilterType), 2);
                            // With 3 standards, the second scan adds entries 3 to 5, and entry 4
                            // maps to standard 4 % 3 = 1.
                            sumOfAllMeasurements[i % validStandards.Count] += measuredDensity;
                            sumOfAllMeasurementsCount[i % validStandards.Count]++;
                        }
                    }
                }
            }

            //initialize bargraph
            barGraph.BarCount = validStandards.Count;

            var ddMaxOfStandard = 0.0;
            // Advances once per standard, so it always equals i when setBar is called.
            var standardCountSum = 0;
            //for each standard
            for (int i = 0; i < validStandards.Count; i++)
            {
                Color barColor = validStandards[i].GetColor();
                var standardDensity = Math.Round(validStandards[i].GetDensity(thisFilterType), 2);
                // The standard's tolerance gives a band from minus to plus this value, passed to
                // setBar with the deviation.
                var standardDeltaDensity = Math.Round(validStandards[i].GetDeltaDensity(), 2);
                var ddMin = -standardDeltaDensity;
                var ddLimit = standardDeltaDensity;
                double difference = 0.0;
                string toolTip = null;
                //if the prod scan includes the measurement, then...
                if (i < measuredStandards.Count)
                {
                    // A standard that was never measured in any scan gets no setBar call.
                    if (sumOfAllMeasurementsCount[i] > 0)
                    {
                        // For example, readings of 1.52 and 1.48 average to 1.50; against a
                        // reference of 1.45 the bar shows 0.05.
                        var measuredDensity = Math.Round(sumOfAllMeasurements[i] / sumOfAllMeasurementsCount[i], 2);
                        difference = Math.Round(measuredDensity - standardDensity, 2);
                        // The tooltip takes the difference of the two rounded densities without
                        // rounding it again.
                        toolTip = string.Format(Strings.MessageBoxStrings.ReferenceDMeasuredD, standardDensity, measuredDensity, measuredDensity - standardDensity);
                        var type = validStandards[i].GetColorType().ToString();
                        barGraph.setBar(standardCountSum, difference, ddMin, ddLimit, barColor, type, toolTip);
                        // Only standards that got a bar add to the largest tolerance used for
                        // scaling.
                        ddMaxOfStandard = Math.Max(ddMaxOfStandard, standardDeltaDensity);
                    }
                }
                standardCountSum++;
            }

            //init to something to start scaling by 2.  needs some number > 0.
            if (ddMax == 0)
            {
                // With LabelCountY of 5, integer division gives (2 - 1) * 0.2 = 0.2; a tolerance
                // of 0.3 needs at least 0.36, so the loop doubles this to 0.4. The loop runs only
                // while the start value is above zero.
                ddMax = (barGraph.LabelCountY / 2 - 1) * 0.2;
                //bump by 2x of dd
                while ((ddMax > 0) && (ddMax < (1.2 * ddMaxOfStandard)))
                    ddMax *= 2;
            }

            //set bargraph scale
            barGraph.MaxY = ddMax;
            // A range symmetric about zero keeps positive and negative deviations on the same
            // scale.
            barGraph.MinY = -ddMax;
            // Repaints with the new bars and range.
            barGraph.Refresh();
        }

        /// <summary>
        /// Same bar and scale logic as the averaged version, but reads one scan directly and
        /// returns before any change if the job is null or the index is out of range.
        /// </summary>
        public void loadBarGraph(BarGraph barGraph, Job job, int scanIndex, Zalterix.Object.PressSideType pressSide, double ddMax = 0)
        {
            if (job == null)
                return;
            if ((scanIndex < 0) || (scanIndex >= job.Scans.Length))
                return;

            //load standards
            ColorObject[] standards = job.FindSolidStandardsAndTolerances();
            // Limits the standards to patches on the requested press side.
            List<int> validPatchIndexList = JobUtils2.FindValidPatchesForSides(job, pressSide);
            //create new list for only standards that exisit on entire press side.
            List<ColorObject> validStandards = new List<ColorObject>();
            foreach (ColorObject st in standards)
            {
                if ((job.AllowProcessSolidsDD && !st.IsSpot()) || (job.AllowSpotSolidsDD && st.IsSpot()))
                {
                    int[] indexes = job.ColorBar.FindPatchIndexesForStandard(st, validPatchIndexList);
                    if (indexes.Length > 0)
                        validStandards.Add(st);
                }
            }

            barGraph.ExpectedBarCount = validStandards.Count;

            //create list for comparing with measurements
            List<ColorObject> measuredStandards = new List<ColorObject>();
            //find scans for standards
            foreach (ColorObject standard in validStandards)
            {
                // A missing measurement gets a placeholder so measuredStandards stays aligned with
                // validStandards by index.
                ColorObject measured = job.FindMeasuredColorForStandard(standard, scanIndex, validPatchIndexList);
                if (measured != null)
                    measuredStandards.Add(measured);
                else
                    measuredStandards.Add(new ColorObject());
            }

            //initialize bargraph
            barGraph.BarCount = validStandards.Count;
            //for each standard
            double ddMaxOfStandard = 0;
            for (int i = 0; i < validStandards.Count; i++)
            {
                Color barColor = validStandards[i].GetColor();
                // Here the filter is chosen from each standard's own spot status, for both the
                // reference and the measured density.
                FilterType thisFilterType = (validStandards[i].IsSpot()) ? job.SpotDensityFilter : job.DensityFilter;
                var standardDensity = Math.Round(validStandards[i].GetDensity(thisFilterType), 2);
                var standardDeltaDensity = Math.Round(validStandards[i].GetDeltaDensity(), 2);
                var ddMin = -standardDeltaDensity;
                var ddLimit = standardDeltaDensity;
                double difference = 0.0;
                string toolTip = null;
                //if the prod scan includes the measurement, then...
                if (i < measuredStandards.Count)
                {
                    // Entries whose type is Undefined get no bar.
                    if (measuredStandards[i].ObjectType != ColorObjectType.Undefined)
                    {
                        var measuredDensity = Math.Round(measuredStandards[i].GetDensity(thisFilterType), 2);
                        difference = Math.Round(measuredDensity - standardDensity, 2);
                        toolTip = string.Format(Strings.MessageBoxStrings.ReferenceDMeasuredD, standardDensity, measuredDensity, measuredDensity - standardDensity);
                        var type = validStandards[i].GetColorType().ToString();
                        barGraph.setBar(i, difference, ddMin, ddLimit, barColor, type, toolTip);
                        // Only drawn bars add to the tolerance used for the automatic scale.
                        ddMaxOfStandard = Math.Max(ddMaxOfStandard, standardDeltaDensity);
                    }
                }

            }

            //init to something to start scaling by 2.  needs some number > 0.
            if (ddMax == 0)
            {
                // Same starting value and doubling as the averaged version; a ddMax passed in by
                // LoadData skips it and is used as is.
                ddMax = (barGraph.LabelCountY / 2 - 1) * 0.2;
                //bump by 2x of dd
                while ((ddMax > 0) && (ddMax < 1.2 * ddMaxOfStandard))
                    ddMax *= 2;
            }

            //set bargraph scale
            barGraph.MaxY = ddMax;
            barGraph.MinY = -ddMax;
            // Repaints with the new bars and range.
            barGraph.Refresh();
        }

        #region - Initialize Component -

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DensityGraphView));
            this.titleLabel1 = new System.Windows.Forms.Label();
            this.barGraph2 = new telraLor.BarGraph();
            this.barGraph1 = new telraLor.BarGraph();
            this.titleLabel2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // titleLabel1
            // 
            resources.ApplyResources(this.titleLabel1, "titleLabel1");
            this.titleLabel1.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel1.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel1.Name = "titleLabel1";
            // 
            // barGraph2
            // 
            resources.ApplyResources(this.barGraph2, "barGraph2");
            this.barGraph2.AutoScaleY = false;
            this.barGraph2.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.AxisTitleFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.AxisTitleX = "";
            this.barGraph2.AxisTitleY = "";
            this.barGraph2.BackColor = System.Drawing.Color.Transparent;
            this.barGraph2.BarCount = 0;
            this.barGraph2.BarValueFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.BorderColor = System.Drawing.Color.LightGray;
            this.barGraph2.CornerRadius = 1;
            this.barGraph2.ExpectedBarCount = 0;
            this.barGraph2.GraphBackColor = System.Drawing.Color.White;
            this.barGraph2.GraphTitleAlignment = System.Drawing.StringAlignment.Center;
            this.barGraph2.GraphTitleFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.barGraph2.GraphTitleImage = null;
            this.barGraph2.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.barGraph2.HideYAxisLabels = true;
            this.barGraph2.IsFlatStyle = true;
            this.barGraph2.LabelCountY = 5;
            this.barGraph2.LabelDecimalPlacesY = 2;
            this.barGraph2.MakeReadyCount = 0;
            this.barGraph2.MaxY = 0.5;
            this.barGraph2.MinY = -0.5;
            this.barGraph2.Name = "barGraph2";
            this.barGraph2.SelectColor = System.Drawing.Color.Gray;
            this.barGraph2.ShowValue = true;
            this.barGraph2.ToolTipIndex = -1;
            this.barGraph2.UseCenterOrigin = true;
            // 
            // barGraph1
            // 
            resources.ApplyResources(this.barGraph1, "barGraph1");
            this.barGraph1.AutoScaleY = false;
            this.barGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.AxisTitleX = "";
            this.barGraph1.AxisTitleY = "";
            this.barGraph1.BackColor = System.Drawing.Color.Transparent;
            this.barGraph1.BarCount = 0;
            this.barGraph1.BarValueFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.BorderColor = System.Drawing.Color.LightGray;
            this.barGraph1.CornerRadius = 1;
            this.barGraph1.ExpectedBarCount = 0;
            this.barGraph1.GraphBackColor = System.Drawing.Color.White;
            this.barGraph1.GraphTitleAlignment = System.Drawing.StringAlignment.Center;
            this.barGraph1.GraphTitleFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.barGraph1.GraphTitleImage = null;
            this.barGraph1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.barGraph1.HideYAxisLabels = false;
            this.barGraph1.IsFlatStyle = true;
            this.barGraph1.LabelCountY = 5;
            this.barGraph1.LabelDecimalPlacesY = 2;
            this.barGraph1.MakeReadyCount = 0;
            this.barGraph1.MaxY = 0.5;
            this.barGraph1.MinY = -0.5;
            this.barGraph1.Name = "barGraph1";
            this.barGraph1.SelectColor = System.Drawing.Color.Gray;
            this.barGraph1.ShowValue = true;
            this.barGraph1.ToolTipIndex = -1;
            this.barGraph1.UseCenterOrigin = true;
            // 
            // titleLabel2
            // 
            resources.ApplyResources(this.titleLabel2, "titleLabel2");
            this.titleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel2.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel2.Name = "titleLabel2";
            // 
            // DensityGraphView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.titleLabel2);
            this.Controls.Add(this.barGraph2);
            this.Controls.Add(this.barGraph1);
            this.Controls.Add(this.titleLabel1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "DensityGraphView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #endregion

        /// <summary>
        /// Only the split layout is recomputed on resize, using the same half-width arithmetic and
        /// title centering as setPressSide; the other layouts keep the widths they were given.
        /// </summary>
        private void DensityGraphView_Resize(object sender, EventArgs e)
        {
            if (m_pressSide == PressSideType.Split)
            {
                barGraph1.Width = (Width - SystemInformation.VerticalScrollBarWidth) / 2;
                titleLabel1.Left = barGraph1.Left + barGraph1.Width / 2 - titleLabel1.Width / 2;
                barGraph2.Left = barGraph1.Right;
                barGraph2.Width = Width - SystemInformation.VerticalScrollBarWidth - barGraph2.Left;
                titleLabel2.Left = barGraph2.Left + barGraph2.Width / 2 - titleLabel2.Width / 2;
            }
        }

    }

}
