using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Zalterix.Object;
using Zalterix.ColorLibrary;

using GalnoRex;

namespace telraLor
{
    public partial class G7_HRView : UserControl
    {
        /// <summary>
        /// Default layout: only the designer positions plus the shared colour and margin setup from
        /// init.
        /// </summary>
        public G7_HRView()
        {
            init();
        }

        /// <summary>
        /// Builds the control, then rearranges the four group boxes for the requested view; any
        /// other ViewType keeps the designer layout.
        /// </summary>
        public G7_HRView(ViewType viewType)
        {
            // init must run first because the layout below reads box sizes and margins that
            // InitializeComponent sets.
            init();
            double scaleFactor = 1.0;

            switch(viewType)
            {
                // Dashboard shrinks every box to 70% of its height and lays the four boxes out
                // left to right in one row.
                case ViewType.Dashboard:
                    titleLabel.Hide();
                    scaleFactor = 0.7;
                    // Only the height is scaled here; for a 300 px tall box the result is
                    // (int)(0.7 * 300) = 210.
                    this.cmyBox.Size = new System.Drawing.Size(cmyBox.Width, (int)(scaleFactor * cmyBox.Height));
                    this.deltaDBox.Size = new System.Drawing.Size(deltaDBox.Width, (int)(scaleFactor * deltaDBox.Height));
                    this.deltaLBox.Size = new System.Drawing.Size(deltaLBox.Width, (int)(scaleFactor * deltaLBox.Height));
                    this.abBox.Size = new System.Drawing.Size((int)(scaleFactor * abBox.Width), (int)(scaleFactor * abBox.Height));

                    // The first box is inset by its full horizontal and vertical margin; each
                    // following box starts one Margin.Horizontal past the previous box's right
                    // edge, on the same top line.
                    cmyBox.Location = new Point(cmyBox.Margin.Horizontal, cmyBox.Margin.Vertical);
                    deltaDBox.Location = new Point(cmyBox.Right + cmyBox.Margin.Horizontal, cmyBox.Top);
                    deltaLBox.Location = new Point(deltaDBox.Right + deltaDBox.Margin.Horizontal, cmyBox.Top);
                    abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, cmyBox.Top);

                    // The control is sized to the last box's bottom-right corner plus its margins,
                    // so it wraps the row exactly.
                    this.Size = new System.Drawing.Size(abBox.Right + abBox.Margin.Horizontal, abBox.Bottom + abBox.Margin.Vertical);
                    break;

                // Report packs the boxes from the origin with no outer inset and turns scrolling
                // off, so the control is exactly as large as its content.
                case ViewType.Report:
                    titleLabel.Hide();
                    cmyCheckGraph1.Location = new Point(cmyCheckGraph1.Left, 18);
                    deltaDGraph.Location = new Point(deltaDGraph.Left, 18);
                    deltaLGraph.Location = new Point(deltaLGraph.Left, 18);
                    cmyBox.Location = new Point(0, 0);
                    deltaDBox.Location = new Point(cmyBox.Right + cmyBox.Margin.Horizontal, cmyBox.Top);
                    deltaLBox.Location = new Point(deltaDBox.Right + deltaDBox.Margin.Horizontal, cmyBox.Top);
                    abBox.Location = new Point(deltaLBox.Right + deltaLBox.Margin.Horizontal, cmyBox.Top);
                    // Unlike Dashboard, no trailing margin is added after the last box.
                    this.Size = new System.Drawing.Size(abBox.Right, abBox.Bottom);
                    this.AutoScroll = false;
                    break;
            }
        }

        /// <summary>
        /// Shared setup for both constructors: builds the designer controls, then gives all four
        /// boxes and graphs matching colours, margins and two decimal places.
        /// </summary>
        void init()
        {
            InitializeComponent();

            abBox.BackColor = this.BackColor;
            abGraph.BackColor = this.BackColor;
            // On a white control the plot area becomes a light grey (240, 240, 240) so it stands
            // out; on any other background it is white.
            abGraph.GraphBackgroundColor = (this.BackColor == Color.White) ? Color.FromArgb(240, 240, 240) : Color.White;
            abGraph.ShowPassFail = false;
            abGraph.GraphBackgroundColor = (this.BackColor == Color.White) ? Color.FromArgb(240, 240, 240) : Color.White;
            abGraph.Margins = new System.Windows.Forms.Padding(39,20,24,24);

            deltaDBox.BackColor = abBox.BackColor;
            deltaDGraph.BackColor = abGraph.BackColor;
            deltaDGraph.GraphBackColor = abGraph.GraphBackgroundColor;
            deltaDGraph.Margins = new Padding(36, 20, 10, 24);
            deltaDGraph.DecimalPlaces = 2;

            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;
            deltaLGraph.Margins = new Padding(36, 20, 10, 24);
            deltaLGraph.DecimalPlaces = 2;

            cmyBox.BackColor = abBox.BackColor;
            cmyCheckGraph1.BackColor = abGraph.BackColor;
            cmyCheckGraph1.GraphBackColor = abGraph.GraphBackgroundColor;
            cmyCheckGraph1.Margins = new Padding(36, 20, 10, 24);
            cmyCheckGraph1.DecimalPlaces = 2;

            // Subscribed last, so colour changes made while the designer code runs do not reach
            // the handler.
            this.BackColorChanged += G7_HRView_BackColorChanged;
        }

		/// <summary>
		/// Scales all four boxes by one factor so the row fills the control's free space without
		/// overflowing in either direction.
		/// </summary>
		void scaleGraphsToFit()
		{
			// Width factor example: boxes of 200+200+200+300 = 900 px, control width 1000,
			// abBox.Right 880 with right margin 3, gives unused 117 and factor 1017/900 ≈ 1.13.
			int totalGraphWidth = cmyBox.Width + deltaDBox.Width + deltaLBox.Width + abBox.Width;
			int unusedWidth = this.Width - (abBox.Right + abBox.Margin.Right);
			double widthScaleFactor = (totalGraphWidth + unusedWidth) / (double)totalGraphWidth;

			int totalGraphHeight = abBox.Height;
			int unusedHeight = this.Height - (abBox.Bottom + abBox.Margin.Bottom);
			double heightScaleFactor = (totalGraphHeight + unusedHeight) / (double)totalGraphHeight;

            // The smaller factor wins so no box grows past either edge; a negative unused space
            // gives a factor below 1 and shrinks the boxes.
            double scaleFactor = Math.Min(widthScaleFactor, heightScaleFactor);

            // The first box keeps its Left; each later box is placed after the previous one has
            // been resized, so the gaps stay one Margin.Horizontal wide.
            cmyBox.Width = (int)(scaleFactor * cmyBox.Width);
            cmyBox.Height = (int)(scaleFactor * cmyBox.Height);

            deltaDBox.Left = cmyBox.Right + cmyBox.Margin.Horizontal;
            deltaDBox.Width = (int)(scaleFactor * deltaDBox.Width);
            deltaDBox.Height = (int)(scaleFactor * deltaDBox.Height);

            deltaLBox.Left = deltaDBox.Right + deltaDBox.Margin.Horizontal;
            deltaLBox.Width = (int)(scaleFactor * deltaLBox.Width);
            deltaLBox.Height = (int)(scaleFactor * deltaLBox.Height);

            abBox.Left = deltaLBox.Right + deltaLBox.Margin.Horizontal;
            abBox.Width = (int)(scaleFactor * abBox.Width);
            abBox.Height = (int)(scaleFactor * abBox.Height);

			// Scrolling is turned back on so content stays reachable if rounding leaves boxes
			// slightly larger than the control.
			this.AutoScroll = true;
        }

        /// <summary>
        /// Repeats the colour part of init whenever BackColor changes, so all four boxes and graphs
        /// follow the control.
        /// </summary>
        void G7_HRView_BackColorChanged(object sender, EventArgs e)
        {
            abBox.BackColor = this.BackColor;
            abGraph.BackColor = this.BackColor;
            // On a white control the plot area becomes Gainsboro, otherwise white; every other
            // graph copies that colour below.
            abGraph.GraphBackgroundColor = (this.BackColor == Color.White) ? Color.Gainsboro : Color.White;

            deltaDBox.BackColor = abBox.BackColor;
            deltaDGraph.BackColor = abGraph.BackColor;
            deltaDGraph.GraphBackColor = abGraph.GraphBackgroundColor;

            deltaLBox.BackColor = abBox.BackColor;
            deltaLGraph.BackColor = abGraph.BackColor;
            deltaLGraph.GraphBackColor = abGraph.GraphBackgroundColor;

            cmyBox.BackColor = abBox.BackColor;
            cmyCheckGraph1.BackColor = abGraph.BackColor;
            cmyCheckGraph1.GraphBackColor = abGraph.GraphBackgroundColor;
        }

        // Unload any existing data from the views. 
        public void ClearData()
        {
            deltaDGraph.UnloadData();
            deltaLGraph.UnloadData();
            abGraph.UnloadData();
            cmyCheckGraph1.UnloadData();
        }
        
        // Load the data from a job
        public void LoadFromJob(Job job, int scanIndex)
        {
            // Sanity checks
            if (job == null)
                return;
            // An out-of-range scan index leaves the graphs showing whatever they held before.
            if (scanIndex < 0 || scanIndex >= job.Scans.Length)
                return;

            // Resizes the boxes to the control before any data is loaded.
            scaleGraphsToFit();

            // CMY is the grey patch, CM at 50% is a second patch, and the paper reading uses the
            // job's density filter. Any of these may be null when there is no measurement or no
            // standard.
            ColorObject G7Obj = job.FindAvgMeasuredColorByType(scanIndex, ColorCMYKPlusN.ColorType.CMY);
            ColorObject G7Std = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
            ColorObject CM50Obj = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.CM, 50.0f);
            ColorObject CM50Std = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.CM, 50.0f);
            ColorObject paperObj = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);

            // GetLabch gives five values, read here as L*, a*, b*, C*, h at indexes 0 to 4. A
            // missing object gives zeros so the indexing below stays valid.
            double[] G7ObjArr = (G7Obj != null) ? G7Obj.GetLabch() : new double[5];
            double[] G7StdArr = (G7Std != null) ? G7Std.GetLabch() : new double[5];
            double[] CM50ObjArr = (CM50Obj != null) ? CM50Obj.GetLabch() : new double[5];
            double[] CM50StdArr = (CM50Std != null) ? CM50Std.GetLabch() : new double[5];

            // Graph 1. Calculate L* and CM50 L* Paper deltas and plot.

            double L1 = ((G7Std != null) && (G7Obj != null)) ? G7ObjArr[0] - G7StdArr[0] : 0;
            // Each delta is zero unless both the measurement and its standard exist, so a missing
            // standard is never plotted as a huge offset.
            double L2 = ((CM50Std != null) && (CM50Obj != null)) ? CM50ObjArr[0] - CM50StdArr[0] : 0;
            // Example: L1 = -2, L2 = 1.5 gives max |delta| 2, axis limit 2.5; a limit above 100 is
            // cut to 100.
            double maxAbsval = Math.Max(Math.Abs(L1), Math.Abs(L2)) * 1.25; //Make max y-axis value 25% larger than max abs delta plotted
            maxAbsval = Math.Min(maxAbsval, 100); //If 25% larger than max abs delta exceeds 100 limit it to 100
            deltaLGraph.LoadCMYKData(L1, L2, maxAbsval);

            // Graph 2. Calculate delta densities if filter set otherwise plot 0.

            double paperDens = (paperObj != null) ? paperObj.GetDensity(job.DensityFilter) : 0;
            // Measured densities are taken relative to paper, and the difference is rounded to two
            // places. The standard densities below are not reduced by paper.
            double G7ObjD = (G7Obj != null) ? Math.Round(G7Obj.GetDensity(job.DensityFilter) - paperDens, 2) : 0;
            double G7StdD = (G7Std != null) ? Math.Round(G7Std.GetDensity(job.DensityFilter), 2) : 0;
            double CM50ObjD = (CM50Obj != null) ? Math.Round(CM50Obj.GetDensity(job.DensityFilter) - paperDens, 2) : 0;
            double CM50StdD = (CM50Std != null) ? Math.Round(CM50Std.GetDensity(job.DensityFilter), 2) : 0;

            double deltaD1 = ((G7Std != null) && (G7Obj != null)) ? G7ObjD - G7StdD : 0;
            double deltaD2 = ((CM50Std != null) && (CM50Obj != null)) ? CM50ObjD - CM50StdD : 0;
            // Example: deltas 0.08 and -0.12 give limit 0.15; the cap is 4.
            maxAbsval = Math.Max(Math.Abs(deltaD1), Math.Abs(deltaD2)) * 1.25; //Make max y-axis value 25% larger than max abs delta plotted
            maxAbsval = Math.Min(maxAbsval, 4); //Maximum possible density is 4
            deltaDGraph.LoadCMYKData(deltaD1, deltaD2, maxAbsval);
    
            // Graph 3.  Plot only if G7 field and G7 field std are not nil

            if(G7Obj != null && G7Std != null)
            {
                // Plot da * da b* elipse
                double dA1 = G7ObjArr[1] - G7StdArr[1];
                // dA1 is the a* delta and dA2 the b* delta, from indexes 1 and 2 of the Labch
                // arrays.
                double dA2 = G7ObjArr[2] - G7StdArr[2];

                // The ellipse plot needs a real grey measurement and standard; otherwise the graph
                // is hidden and the no-data label shown in its place.
                abGraph.LoadData(dA1, dA2);
                abGraph.Show();
                abNoDataLabel.Hide();
            }
            else //illustrate no data available to plot
            {
                abGraph.Hide();
                abNoDataLabel.Show();
            }

            //------- Graph 2 - G7 Densities - Cyan, Magenta, and Yellow primaries plus the CMY substrate balance and the Density of the substrate.
            ColorObject fieldFullC = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.C, 100.0f);
            // Full-strength (100%) cyan, magenta and yellow patches feed the correction
            // calculation with the grey patch and the paper.
            ColorObject fieldFullM = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.M, 100.0f);
            ColorObject fieldFullY = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.Y, 100.0f);

            // The calculation runs only when all six inputs exist; any missing one gives the
            // all-zero plot below.
            if (paperObj != null && G7Obj != null && fieldFullC != null && fieldFullM != null && fieldFullY != null && G7Std != null)
            {
                Lab smpLab = new Lab(G7ObjArr[0], G7ObjArr[1], G7ObjArr[2]);
                Lab stdLab = new Lab(G7StdArr[0], G7StdArr[1], G7StdArr[2]);
                // Illuminant and observer come from the grey standard, so the sample Lab is judged
                // under the same conditions as the standard's Lab.
                IlluminantObserver io = new IlluminantObserver();
                if (G7Std != null)
                {
                    io.Illuminant = G7Std.GetIlluminantType();
                    io.Observer = G7Std.GetObserverType();
                }

                // Each 31-value reflectance curve is paired with ColorLib's matching 31
                // wavelengths.
                Remission G7 = ColorLib.CreateRemission31(G7Obj.GetRef31(), ColorLib.Ref31WaveLengths);
                Remission C = ColorLib.CreateRemission31(fieldFullC.GetRef31(), ColorLib.Ref31WaveLengths);
                Remission M = ColorLib.CreateRemission31(fieldFullM.GetRef31(), ColorLib.Ref31WaveLengths);
                Remission Y = ColorLib.CreateRemission31(fieldFullY.GetRef31(), ColorLib.Ref31WaveLengths);
                Remission paper = ColorLib.CreateRemission31(paperObj.GetRef31(), ColorLib.Ref31WaveLengths);
                // The filter passed here falls back through densityFilter, while the density reads
                // above use job.DensityFilter as it is.
                List<double> outVals = ColorCheck.calcG7DensCorrections(smpLab, stdLab, densityFilter(job), io, G7, C, M, Y, paper);
                // Only the first three returned values are used; they are rounded to two places
                // before plotting.
                double C1 = Math.Round(outVals[0], 2);
                double C2 = Math.Round(outVals[1], 2);
                double B = Math.Round(outVals[2], 2);
                double maxAbsDens = Math.Max(Math.Max(Math.Abs(C1), Math.Abs(C2)), Math.Abs(B));
                // The axis range is at least 0.1. Example: values 0.02, -0.03, 0.01 have max 0.03,
                // raised to 0.1, so the axis limit is 1.2 × 0.1 = 0.12.
                maxAbsDens = Math.Max(0.1, maxAbsDens);
                cmyCheckGraph1.LoadData(C1, C2, B, 1.2*maxAbsDens);

            }
            else //Plot all zeros
            {
                // Zeros for the values and the axis limit mark the no-data case for this graph.
                cmyCheckGraph1.LoadData(0, 0, 0, 0);
            }        
        }

        /// <summary>
        /// The job's density filter. A value of -1 falls back to the global preference. If that is
        /// also -1, DIN16536 is used.
        /// </summary>
        static Zalterix.ColorLibrary.FilterType densityFilter(Job job)
        {
            // The job's own setting is tried first, then the global preference, then the fixed
            // filter.
            Zalterix.ColorLibrary.FilterType dType = job.DensityFilter;
            if ((int)dType == -1)
                dType = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference().DensityFilterType;
            if ((int)dType == -1)
                dType = Zalterix.ColorLibrary.FilterType.DIN16536;
            return dType;
        }

        private void abNoDataLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same four graphs as LoadFromJob, but each measured value is the mean over all production
        /// scans. The standards are read once, since they do not depend on the scan.
        /// </summary>
        internal void LoadFromAvgProdScans(Job job)
        {
            // Sanity checks
            if (job == null)
                return;
            
            int[] productionScanIndexes = job.GetProductionScanIndexes();
            // With no production scans nothing is loaded, so scanCount below is always at least 1.
            if (productionScanIndexes.Length == 0)
                return;
            
            ColorObject G7Std = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
            ColorObject CM50Std = job.FindStandardByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType.CM, 50.0f);
            double[] G7StdArr = (G7Std != null) ? G7Std.GetLabch() : new double[5];
            double[] CM50StdArr = (CM50Std != null) ? CM50Std.GetLabch() : new double[5];
            double paperDens;
            double G7ObjD;
            double CM50ObjD;
            double sumL1 = 0, sumA1 = 0, sumB1 = 0, sumC1 = 0, sumH1 = 0;
            double sumL2 = 0, sumA2 = 0, sumB2 = 0, sumC2 = 0, sumH2 = 0;
            double sumPaperDens = 0;
            double sumDeltaDensG7 = 0, sumDeltaDensCM50 = 0;
            double[] scans_addedRef31_G7 = new double[31];
            double[] scans_addedRef31_C = new double[31];
            double[] scans_addedRef31_M = new double[31];
            double[] scans_addedRef31_Y = new double[31];
            double[] scans_addedRef31_P = new double[31];
            double avgG7_L = 0, avgG7_A = 0, avgG7_B = 0, avgG7_C = 0, avgG7_H = 0;
            double avgCM50_L = 0, avgCM50_A = 0, avgCM50_B = 0, avgCM50_C = 0, avgCM50_H = 0;
            double avgPaperDens = 0;
            double avgDeltaDensG7 = 0, avgDeltaDensCM50 = 0;
            double[] avgRef31_G7 = new double[31];
            double[] avgRef31_C = new double[31];
            double[] avgRef31_M = new double[31];
            double[] avgRef31_Y = new double[31];
            double[] avgRef31_P = new double[31];
            int scanCount = 0;
            // Each flag is set once any scan lacks that patch and never cleared. A set flag blocks
            // every later use of that patch, so an average is only used when every scan supplied
            // it.
            bool hasNoG7Data = false, hasNoCMData = false, hasNoPaperData = false, hasNoCyanData = false, hasNoMagData = false, hasNoYelData = false;
            
            foreach (int scanIndex in productionScanIndexes)
            {
                ColorObject G7Obj = job.FindAvgMeasuredColorByType(scanIndex, ColorCMYKPlusN.ColorType.CMY);
                if (G7Obj == null)
                    hasNoG7Data = true;
                
                ColorObject CM50Obj = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.CM, 50.0f);
                if (CM50Obj == null)
                    hasNoCMData = true;
                
                ColorObject paperObj = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
                if (paperObj == null)
                    hasNoPaperData = true;

                double[] G7ObjArr = (G7Obj != null) ? G7Obj.GetLabch() : new double[5];
                double[] CM50ObjArr = (CM50Obj != null) ? CM50Obj.GetLabch() : new double[5];
                // Missing scans add zeros to these sums. This does not skew any plotted value,
                // because a missing scan also sets the flag that stops the sum from being used.
                sumL1 += G7ObjArr[0];
                sumA1 += G7ObjArr[1];
                sumB1 += G7ObjArr[2];
                sumC1 += G7ObjArr[3];
                sumH1 += G7ObjArr[4];
                // Reflectance is summed only while every scan so far had the patch. Once the flag
                // is set, the partial sum is never used.
                if (!hasNoG7Data)
                    scans_addedRef31_G7 = AddRef31sToPreviousRef31s(G7Obj.GetRef31(), scans_addedRef31_G7);
                
                sumL2 += CM50ObjArr[0];
                sumA2 += CM50ObjArr[1];
                sumB2 += CM50ObjArr[2];
                sumC2 += CM50ObjArr[3];
                sumH2 += CM50ObjArr[4];

                paperDens = (paperObj != null) ? paperObj.GetDensity(job.DensityFilter) : 0;
                sumPaperDens += paperDens;

                // Here the density is rounded before the paper density is subtracted, and the
                // per-scan differences are summed for averaging.
                G7ObjD = (G7Obj != null) ? Math.Round(G7Obj.GetDensity(job.DensityFilter), 2) - paperDens : 0;
                sumDeltaDensG7 += G7ObjD;

                CM50ObjD = (CM50Obj != null) ? Math.Round(CM50Obj.GetDensity(job.DensityFilter), 2) - paperDens : 0;
                sumDeltaDensCM50 += CM50ObjD;

                // Full C, M and Y patches follow the same pattern: set the flag on the first
                // missing scan, otherwise add the reflectance to the running sum.
                ColorObject fieldFullC = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.C, 100.0f);
                if (fieldFullC == null)
                    hasNoCyanData = true;
                if (!hasNoCyanData)
                    scans_addedRef31_C = AddRef31sToPreviousRef31s(fieldFullC.GetRef31(), scans_addedRef31_C);

                ColorObject fieldFullM = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.M, 100.0f);
                if (fieldFullM == null)
                    hasNoMagData = true;
                if (!hasNoMagData)
                    scans_addedRef31_M = AddRef31sToPreviousRef31s(fieldFullM.GetRef31(), scans_addedRef31_M);

                ColorObject fieldFullY = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, ColorCMYKPlusN.ColorType.Y, 100.0f);
                if (fieldFullY == null)
                    hasNoYelData = true;
                if (!hasNoYelData)
                    scans_addedRef31_Y = AddRef31sToPreviousRef31s(fieldFullY.GetRef31(), scans_addedRef31_Y);

                // The paper object is null-checked only through the sticky flag. Since the flag is
                // set in this same pass whenever paperObj is null, GetRef31 is reached only for
                // real objects.
                if (!hasNoPaperData)
                    scans_addedRef31_P = AddRef31sToPreviousRef31s(paperObj.GetRef31(), scans_addedRef31_P);

                // Counts every production scan, so scanCount equals the number of indexes, not the
                // number of scans with data.
                ++scanCount;
            }

            // Averages are plain sums divided by the scan count. Example: L* sums of 150 over 3
            // scans gives 50.
            if (scanCount > 0)
            {
                avgG7_L = sumL1 / scanCount;
                avgG7_A = sumA1 / scanCount;
                avgG7_B = sumB1 / scanCount;
                avgG7_C = sumC1 / scanCount;
                avgG7_H = sumH1 / scanCount;
                avgCM50_L = sumL2 / scanCount;
                avgCM50_A = sumA2 / scanCount;
                avgCM50_B = sumB2 / scanCount;
                avgCM50_C = sumC2 / scanCount;
                avgCM50_H = sumH2 / scanCount;
                avgPaperDens = sumPaperDens / scanCount;
                avgDeltaDensG7 = sumDeltaDensG7 / scanCount;
                avgDeltaDensCM50 = sumDeltaDensCM50 / scanCount;

                // Reflectance averages are computed only for patches present in every scan; the
                // others stay as all-zero arrays.
                if (!hasNoG7Data)
                    avgRef31_G7 = DivideEachRef31ValByScanCount(scans_addedRef31_G7, scanCount);
                if (!hasNoCyanData)
                    avgRef31_C = DivideEachRef31ValByScanCount(scans_addedRef31_C, scanCount);
                if (!hasNoMagData)
                    avgRef31_M = DivideEachRef31ValByScanCount(scans_addedRef31_M, scanCount);
                if (!hasNoYelData)
                    avgRef31_Y = DivideEachRef31ValByScanCount(scans_addedRef31_Y, scanCount);
                if (!hasNoPaperData)
                    avgRef31_P = DivideEachRef31ValByScanCount(scans_addedRef31_P, scanCount);
            }

            // Graph 1. Calculate L* and CM50 L* Paper deltas and plot.

            double L1 = ((G7Std != null) && !hasNoG7Data) ? avgG7_L - G7StdArr[0] : 0;
            // Same delta and axis rules as LoadFromJob, but a delta needs the patch in every scan,
            // not only in one.
            double L2 = ((CM50Std != null) && !hasNoCMData) ? avgCM50_L - CM50StdArr[0] : 0;
            double maxAbsval = Math.Max(Math.Abs(L1), Math.Abs(L2)) * 1.25; //Make max y-axis value 25% larger than max abs delta plotted
            maxAbsval = Math.Min(maxAbsval, 100); //If 25% larger than max abs delta exceeds 100 limit it to 100
            deltaLGraph.LoadCMYKData(L1, L2, maxAbsval);

            // Graph 2. Calculate delta densities if filter set otherwise plot 0.

            paperDens = !hasNoPaperData ? avgPaperDens : 0;
            paperDens = Math.Round(paperDens, 2);
            avgDeltaDensCM50 = !hasNoCMData ? avgDeltaDensCM50 : 0;

            // The standard densities are read and rounded exactly as in LoadFromJob, so the two
            // methods compare against the same targets.
            double G7StdD = (G7Std != null) ? Math.Round(G7Std.GetDensity(job.DensityFilter), 2) : 0;
            avgDeltaDensG7 = !hasNoG7Data ? avgDeltaDensG7 : 0;

            double CM50StdD = (CM50Std != null) ? Math.Round(CM50Std.GetDensity(job.DensityFilter), 2) : 0;
            // Example: average relative density 1.32 against a standard of 1.30 gives deltaD1 =
            // 0.02.
            double deltaD1 = ((G7Std != null) && !hasNoG7Data) ? avgDeltaDensG7 - G7StdD : 0;
            double deltaD2 = ((CM50Std != null) && !hasNoCMData) ? avgDeltaDensCM50 - CM50StdD : 0;
            maxAbsval = Math.Max(Math.Abs(deltaD1), Math.Abs(deltaD2)) * 1.25; //Make max y-axis value 25% larger than max abs delta plotted
            maxAbsval = Math.Min(maxAbsval, 4); //Maximum possible density is 4
            deltaDGraph.LoadCMYKData(deltaD1, deltaD2, maxAbsval);

            // Graph 3.  Plot only if G7 field and G7 field std are not nil

            if (!hasNoG7Data && G7Std != null)
            {
                // Plot da * da b* elipse
                double dA1 = avgG7_A - G7StdArr[1];
                double dA2 = avgG7_B - G7StdArr[2];

                abGraph.LoadData(dA1, dA2);
                abGraph.Show();
                abNoDataLabel.Hide();
            }
            else //illustrate no data available to plot
            {
                abGraph.Hide();
                abNoDataLabel.Show();
            }

            //------- Graph 2 - G7 Densities - Cyan, Magenta, and Yellow primaries plus the CMY substrate balance and the Density of the substrate.

            if (!hasNoPaperData && !hasNoG7Data && !hasNoCyanData && !hasNoMagData && !hasNoYelData && G7Std != null)
            {
                // The sample Lab is built from the averaged L*, a* and b*, not recomputed from the
                // averaged reflectance.
                Lab smpLab = new Lab(avgG7_L, avgG7_A, avgG7_B);
                Lab stdLab = new Lab(G7StdArr[0], G7StdArr[1], G7StdArr[2]);
                IlluminantObserver io = new IlluminantObserver();
                io.Illuminant = G7Std.GetIlluminantType();
                io.Observer = G7Std.GetObserverType();

                Remission G7 = ColorLib.CreateRemission31(avgRef31_G7, ColorLib.Ref31WaveLengths);
                Remission C = ColorLib.CreateRemission31(avgRef31_C, ColorLib.Ref31WaveLengths);
                Remission M = ColorLib.CreateRemission31(avgRef31_M, ColorLib.Ref31WaveLengths);
                Remission Y = ColorLib.CreateRemission31(avgRef31_Y, ColorLib.Ref31WaveLengths);
                Remission paper = ColorLib.CreateRemission31(avgRef31_P, ColorLib.Ref31WaveLengths);

                // Same correction call and axis rule as LoadFromJob, fed with averaged inputs.
                List<double> outVals = ColorCheck.calcG7DensCorrections(smpLab, stdLab, densityFilter(job), io, G7, C, M, Y, paper);
                double C1 = Math.Round(outVals[0], 2);
                double C2 = Math.Round(outVals[1], 2);
                double B = Math.Round(outVals[2], 2);
                double maxAbsDens = Math.Max(Math.Max(Math.Abs(C1), Math.Abs(C2)), Math.Abs(B));
                maxAbsDens = Math.Max(0.1, maxAbsDens);
                cmyCheckGraph1.LoadData(C1, C2, B, 1.2 * maxAbsDens);

            }
            else //Plot all zeros
            {
                cmyCheckGraph1.LoadData(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Returns a new 31-slot array holding each summed value divided by scanCount. Example: a
        /// sum of 1.2 over 3 scans gives 0.4. The caller guarantees scanCount &gt; 0.
        /// </summary>
        double[] DivideEachRef31ValByScanCount(double[] intRef31, int scanCount)
        {
            double[] intRef31Avd = new double[31];
            for (int loopCount = 0; loopCount < intRef31.Length; loopCount++)
            {
                intRef31Avd[loopCount] = intRef31[loopCount] / scanCount;
            }

            return intRef31Avd;
        }

        /// <summary>
        /// Adds one scan's reflectance to the running sum and returns a new array, so the caller
        /// replaces its sum with the result each time.
        /// </summary>
        double[] AddRef31sToPreviousRef31s(double[] thisScanRef31, double[] previousScansRef31sAdded)
        {
            // A null running sum returns the scan's own array as the start of the sum. The callers
            // in LoadFromAvgProdScans always pass a preallocated zero array, so they take the loop
            // path.
            if (previousScansRef31sAdded == null)
                return thisScanRef31;

            double[] new_intRef31AddSums = new double[31];
            // The loop runs over the running sum's length and indexes the scan array at the same
            // positions, so both are expected to hold 31 values.
            for (int loopCount = 0; loopCount < previousScansRef31sAdded.Length; loopCount++)
            {
                new_intRef31AddSums[loopCount] = previousScansRef31sAdded[loopCount] + thisScanRef31[loopCount];
            }

            return new_intRef31AddSums;
        }
    }
}
