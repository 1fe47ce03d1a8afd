/*
 * Builds a WinForms user control that draws SpotDeltaLabGraph charts comparing a colour standard
 * with measured samples or matching standards. Each Load method first calls ClearData, then
 * creates one hidden name label and one graph, converts the colour data to LabCh values with
 * ColorLib, calls the graph's LoadData, and hides noDataLabel once a graph is added. CalcGraphSize
 * and calcGridSize turn the screen's working area and the number of solid standards into a graph
 * size and a grid. ShowSolid later lays out the graphs in m_graphList, either all of them or only
 * the one whose Tag matches a solid name. Mouse events from the graphs are passed on through this
 * control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using System.Resources;

namespace telraLor
{
    /// <summary>
    /// Holds the loaded job, the graph list and the layout sizes as shared state. The Load methods
    /// fill them, and ShowSolid and calcGridSize read them back.
    /// </summary>
    public class MatchChromaHueView : UserControl
    {
        protected Job m_job = null;
        protected int m_scanIndex = -1;
        /// <summary>
        /// Chooses the layout rules. Report gets a fixed graph size and its own column count,
        /// Dashboard halves the space, and Normal takes 20 pixels off each side.
        /// </summary>
        protected ViewType m_viewType = ViewType.Normal;
        /// <summary>
        /// Raised after Graph_DoubleClick has stored the clicked graph's Tag in m_refName, so
        /// handlers can read RefName.
        /// </summary>
        public event EventHandler GraphDoubleClick;
        public event EventHandler LoadSampleFromMouseClick;
        public event EventHandler DeleteSampleFromMouseClick;

        public int SampleIndex { get; set; }

        /// <summary>
        /// Left edge and top of the first graph. ShowSolid goes back to this X at the start of each
        /// row.
        /// </summary>
        protected Point m_graphLoc;
        protected Size m_graphSize;
        protected PressSideType m_pressSide;
        /// <summary>
        /// Graphs in the order they were loaded. ClearData empties it, and ShowSolid walks it to
        /// show, hide and position each graph.
        /// </summary>
        protected List<SpotDeltaLabGraph> m_graphList = new List<SpotDeltaLabGraph>();
        /// <summary>
        /// Starts as the "All" value, which matches ShowSolid's all-solids mode.
        /// </summary>
        String m_selectedSolidName = Strings.MasterLocalizationList.All;
        /// <summary>
        /// Set only by Graph_DoubleClick to the Tag of the graph that was double-clicked.
        /// </summary>
        string m_refName;

        private System.ComponentModel.IContainer components = null;
        protected Label titleLabel1;
        protected Label noDataLabel;

        public MatchChromaHueView()
        {
            init();
        }
        /// <summary>
        /// init runs before m_viewType is set, so the first size is computed for Normal. The
        /// ParentChanged handler recomputes it with this view type once the control gets a parent.
        /// Report mode hides the title and turns off scrolling.
        /// </summary>
        public MatchChromaHueView(ViewType viewType)
        {
            init();
            m_viewType = viewType;
            switch (viewType)
            {
                case ViewType.Normal:
                    break;
                case ViewType.Report:
                    this.titleLabel1.Hide();
                    this.AutoScroll = false;
                    break;
                default:
                    break;
            }
        }
        private void init()
        {
            InitializeComponent();
            // The size depends on the screen of the owning form, which is known only once the
            // control sits in a form. Recomputing on ParentChanged picks up that form.
            ParentChanged += MatchChromaHueView_ParentChanged;
            m_graphLoc = new Point(10, this.Top + 6);
            // With no parent form yet, the cast gives null, and FindParentScreenSize falls back to
            // the primary screen.
            m_graphSize = MatchChromaHueView.CalcGraphSize(TopLevelControl as Form);
        }

        void MatchChromaHueView_ParentChanged(object sender, EventArgs e)
        {
            m_graphSize = MatchChromaHueView.CalcGraphSize(TopLevelControl as Form, m_viewType);
        }

        /// <summary>
        /// Returns the working area of the first screen whose bounds contain the form's top-left
        /// corner. When the form is null or no screen contains that point, the primary screen's
        /// working area is used.
        /// </summary>
        public static System.Drawing.Size FindParentScreenSize(Form parentForm)
        {
            if (parentForm != null)
            {
                foreach (Screen s in Screen.AllScreens)
                {
                    if (s.Bounds.Contains(parentForm.Bounds.Location))
                    {
                        return s.WorkingArea.Size;
                    }
                }
            }
            return Screen.PrimaryScreen.WorkingArea.Size;
        }
        /// <summary>
        /// Derives one graph's size from the screen's working area. Example: a 1920x1040 area
        /// becomes 1680x615 after the fixed deductions. With the default numGraphs of -1 the
        /// default case gives 420x307, and Normal mode's 20-pixel cut makes that 400x287. The
        /// result is never smaller than 300x225.
        /// </summary>
        public static System.Drawing.Size CalcGraphSize(Form parentForm, ViewType viewType = ViewType.Normal, int numGraphs = -1, bool isSplitView = false)
        {
            // Report mode returns a fixed size whatever the screen or graph count.
            if (viewType == ViewType.Report)
                return new System.Drawing.Size(315, 236);

            // 425 pixels of height and 240 of width are taken off before splitting the space among
            // graphs.
            Size parentScreenSize = FindParentScreenSize(parentForm);
            parentScreenSize.Height -= 425;
            parentScreenSize.Width -= 240;
            // A split view halves the width before any Dashboard halving, so the two reductions
            // multiply.
            if (isSplitView)
                parentScreenSize.Width = parentScreenSize.Width / 2;

            // Dashboard halves both sides and forces the count to 1 or 2. Example: 1680x615
            // becomes 840x307, and two graphs then give 420x307 each, with no 20-pixel cut.
            if (viewType == ViewType.Dashboard)
            {
                double newDims = 0.5;
                parentScreenSize.Width = (int)(newDims * parentScreenSize.Width);
                parentScreenSize.Height = (int)(newDims * parentScreenSize.Height);

                numGraphs = numGraphs == 1 ? 1 : 2;
            }
            Size graphSize = new Size(parentScreenSize.Width / 3, parentScreenSize.Height / 2);

            // The cases match calcGridSize's column and row counts: 1–3 graphs in one row, 4 as
            // 2x2, 5–6 as 3x2, and any other count, including -1, in 4 columns over 2 rows'
            // height.
            switch (numGraphs)
            {
                case 1:
                    graphSize = new Size(parentScreenSize.Width, parentScreenSize.Height);
                    break;
                case 2:
                    graphSize = new Size(parentScreenSize.Width / 2, parentScreenSize.Height);
                    break;
                case 3:
                    graphSize = new Size(parentScreenSize.Width / 3, parentScreenSize.Height);
                    break;
                case 4:
                    graphSize = new Size((parentScreenSize.Width - 40) / 2, parentScreenSize.Height / 2);
                    break;
                case 5:
                case 6:
                    graphSize = new Size(parentScreenSize.Width / 3, parentScreenSize.Height / 2);
                    break;
                default:
                    graphSize = new Size(parentScreenSize.Width / 4, parentScreenSize.Height / 2);
                    break;
            }

            // Only Normal mode leaves a 20-pixel gap around each graph.
            if (viewType == ViewType.Normal)
                graphSize = new Size(graphSize.Width - 20, graphSize.Height - 20);


            // The minimum is applied last, so even a tiny screen or a large graph count gives at
            // least 300x225.
            graphSize.Width = Math.Max(graphSize.Width, 300);
            graphSize.Height = Math.Max(graphSize.Height, 225);

            return graphSize;
        }
        /// <summary>
        /// Every Load method calls this first, so a load replaces the earlier graphs instead of
        /// adding to them.
        /// </summary>
        public void ClearData()
        {
            m_job = null;
            m_scanIndex = -1;
            // Walk backwards because RemoveAt shifts the later controls down. Every label other
            // than noDataLabel and titleLabel1 is removed and disposed. noDataLabel is shown again until a load
            // hides it.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is SpotDeltaLabGraph)
                {
                    SpotDeltaLabGraph lDeltaGraph = (SpotDeltaLabGraph)Controls[i];
                    this.Controls.RemoveAt(i);
                    lDeltaGraph.Dispose();
                }
                else if (Controls[i] is Label)
                {
                    if (Controls[i] != noDataLabel && Controls[i] != titleLabel1)
                    {
                        Label lLabel = (Label)Controls[i];
                        this.Controls.RemoveAt(i);
                        lLabel.Dispose();
                    }
                }
            }
            // The list is emptied after its graphs have been disposed, so ShowSolid does not walk
            // disposed graphs.
            this.m_graphList.Clear();
            noDataLabel.Show();
        }
        /// <summary>
        /// Uses the number of solid standards in the job, with a floor of 1, to pick the columns
        /// and rows ShowSolid lays out. A null job gives a 1x1 grid.
        /// </summary>
        private void calcGridSize(Job job, out int rows, out int columns)
        {
            columns = 1;
            rows = 1;
            if (job == null) return;

            int numberOfGraphs = Math.Max(1, job.FindSolidStandards().Length);
            switch (numberOfGraphs)
            {
                case 1:
                    columns = 1;
                    rows = 1;
                    break;
                case 2:
                    columns = 2;
                    rows = 1;
                    break;
                case 3:
                    columns = 3;
                    rows = 1;
                    break;
                case 4:
                    columns = 2;
                    rows = 2;
                    break;
                case 5:
                case 6:
                    columns = 3;
                    rows = 2;
                    break;
                default:
                    columns = 4;
                    // Example: 9 solids give 4 columns and 1 + 8/4 = 3 rows.
                    rows = 1 + ((numberOfGraphs - 1) / columns);
                    break;
            }

            // In Report mode the table above is replaced by as many fixed-size graphs (plus a
            // 6-pixel gap) as fit across the control. When both press sides are shown, the width
            // is shared between two views.
            if (m_viewType == ViewType.Report)
            {
                int prs = (m_pressSide == PressSideType.Both ? 2 : 1);
                // Example: Width 1300 with one press side gives (1300 - 10) / 321 = 4 columns.
                // With both sides and Width 700 it gives 340 / 321 = 1.
                int col = (this.Width / prs - 10) / (m_graphSize.Width + 6);
                if (col == 0) col = 1;
                // Columns never exceed the graph count. The rows round up, so 5 graphs in 4
                // columns take 2 rows.
                columns = Math.Min(col, numberOfGraphs);
                if (columns != 0)
                    rows = numberOfGraphs / columns;
                else
                    rows = 1;
                if (columns != 0)
                {
                    if ((numberOfGraphs % columns) != 0)
                        rows = rows + 1;
                }
            }
        }
        /// <summary>
        /// Height needed for every row of graphs at the current graph size, with 20 pixels plus a
        /// 6-pixel margin per row. Example: 2 rows of 287-pixel graphs need (287 + 26) * 2 = 626.
        /// </summary>
        public int CalcPreferredHeight(Job job)
        {
            int rows, columns;
            calcGridSize(job, out rows, out columns);

            int graphMargin = 6;
            int height = (m_graphSize.Height + 20 + graphMargin) * rows;

            return height;
        }
        /// <summary>
        /// Draws every measured draw-down of the standard in the chosen sample set and returns,
        /// through avgDE and avgDD, the colour and density difference between the standard and the
        /// average of those measurements. Both outputs stay 0 when nothing can be averaged.
        /// </summary>
        public void LoadAllSamplesFromSpotStandard(ColorObject std, double deTolerance, Job job, int sampleSetIndex, out double avgDE, out double avgDD, bool spotDetailsView = false, bool loadAllDetailsView = false)
        {
            avgDE = avgDD = 0d;

            ClearData();

            // job is used right after this check, so callers must pass a job whenever std is
            // non-null.
            if (std == null)
                return;

            Point graphLoc = new Point(0, 0);
            // The spot details view makes the graph fill the whole control instead of using the
            // computed size.
            if (spotDetailsView)
                this.m_graphSize = new Size(this.Width, this.Height);

            this.m_job = job;
            int numGraphs = 0;
            int numLoadedGraphs = 1;
            bool graphLoaded = false;

            ColorObject[] boList = { std };
            DeltaEFormulaType deFormula = job.GetSpotDeltaEFormula();
            double[] cmc = job.GetSpotDeltaEFormulaLCHFactors(deFormula);
            double[] sumRef31 = new double[31];
            int stdIndex = -1;
            // The standard's position is found by its first name match among the job's standards
            // without substrate. -1 means it is not in the job, and the sample lookup is then
            // skipped.
            for (int i = 0; i < job.StandardsNoSubstrate.Length; ++i)
            {
                if (std.Name == job.StandardsNoSubstrate[i].Name)
                {
                    stdIndex = i;
                    break;
                }
            }
            // boList holds only std, so this loop runs once.
            foreach (ColorObject row in boList)
            {
                Label label = new Label();
                label.AutoSize = false;
                label.Text = row.Name;
                // The 1-pixel, hidden label is not seen. It carries the standard's name so
                // FindLabelForGraph can pair it with the graph, and its location places the graph.
                label.Width = 1;
                label.Height = 1;
                label.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
                label.ForeColor = Color.FromArgb(64, 64, 64);
                label.Location = graphLoc;
                label.Visible = false;

                SpotDeltaLabGraph dlgraph = new SpotDeltaLabGraph();
                if (spotDetailsView)
                {
                    dlgraph.EllipsePanel.Dock = DockStyle.Fill;
                }
                dlgraph.Location = new Point(label.Left, label.Top);
                dlgraph.Size = m_graphSize;
                dlgraph.Tag = row.Name;
                dlgraph.BackColor = System.Drawing.Color.White;
                dlgraph.GraphBackColor = System.Drawing.Color.White;
                dlgraph.Visible = true;
                // The load-by-click event is wired only for the all-details view. The delete event
                // is always wired.
                if (loadAllDetailsView)
                dlgraph.LoadSampleFromClick +=new EventHandler(Dlgraph_LoadSampleFromClick);
                dlgraph.DeleteSampleFromRightClick += new EventHandler(Dlgraph_DeleteSampleFromClick);

                ColorObject[] cos;
                int usageIndex = 0;
                if (job.Sets == null || job.Sets.Length == 0)
                {
                    cos = null;
                }

                // Reads measurements only when both the standard and the sample set index were
                // found in the job.
                if (stdIndex != -1 && sampleSetIndex != -1 && job.Sets != null && sampleSetIndex <= job.Sets.Length - 1)
                {
                    cos = new ColorObject[job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues.Length];
                    double[] labchStd = new double[5];
                    List<Tuple<ColorObject, double[]>> cosList = new List<Tuple<ColorObject, double[]>>();
                    // Samples whose reflectance is null add nothing to the sum and are not
                    // counted, so the average divides only by the samples that were added.
                    // labchStd ends up holding the LabCh of the last sample read.
                    for (int k = 0; k < job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues.Length; k++) // let's draw all the sample scans
                    {
                        cos[k] = job.FindMeasuredColorForSpotStandardDetails(job.Sets[sampleSetIndex].StandardSet[stdIndex], job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues[k], sampleSetIndex);
                        if (cos[k] != null)
                        {
                            double[] r31Std = cos[k].GetRef31();
                            if (r31Std != null)
                            {
                                addRef31(ref sumRef31, r31Std);
                                usageIndex++;
                            }
                            labchStd = cos[k].GetLabch();
                            if (labchStd != null)
                                cosList.Add(new Tuple<ColorObject, double[]>(cos[k], labchStd));
                        }
                    }
                    // Averaging needs at least one sample with LabCh for the list and one with
                    // reflectance for the sum.
                    if (cosList.Count > 0 && usageIndex > 0)
                    {
                        double[] labchOrig = std.GetLabch();
                        divRef31(ref sumRef31, usageIndex);
                        // The average reflectance is converted to Lab with the job's illuminant
                        // and observer, then compared with the standard's stored LabCh.
                        double[] labchImpr = ColorLib.Ref31ToLab(sumRef31, job.GetIlluminant(), job.GetObserver());
                        avgDE = ColorLib.DeltaE(labchOrig, labchImpr, deFormula, job.GetSpotDeltaEFormulaLCHFactors(deFormula));
                        double dOrig = std.GetDensity(job.SpotDensityFilter);
                        double dImpr = ColorLib.Ref31ToDensity(sumRef31, job.SpotDensityFilter);
                        // A positive avgDD means the averaged samples are denser than the standard
                        // under the job's spot density filter.
                        avgDD = dImpr - dOrig;
                        // The average L value is passed separately so the graph can mark it
                        // alongside the individual samples in cosList.
                        dlgraph.LoadData(labchOrig, labchStd, deTolerance, deFormula, cmc, true, job.StandardsNoSubstrate.Length, spotDetailsView, cosList, false, avgL: labchImpr[0]);
                    }
                    else
                    {
                        double[] emptyFlatList = new double[5];
                        // An all-zero standard, zero tolerance and an average L of -1 make the
                        // graph show an empty state, while still passing any samples that had
                        // LabCh.
                        dlgraph.LoadData(emptyFlatList, labchStd, 0d, deFormula, cmc, true, job.StandardsNoSubstrate.Length, false, cosList, true, avgL: -1d);
                    }
                }

                // These adds sit outside the lookup branch, so a graph is added, and noDataLabel
                // hidden, even when the standard or set was not found and LoadData was never
                // called.
                this.Controls.Add(label);
                this.Controls.Add(dlgraph);

                this.m_graphList.Add(dlgraph);
                numGraphs++;
                // With one graph per row, each graph moves the next position down by its height.
                if (numGraphs % numLoadedGraphs == 0)
                {
                    graphLoc.X = m_graphLoc.X;
                    graphLoc.Y += dlgraph.Height;
                }
                else
                {
                    graphLoc.X += dlgraph.Width + dlgraph.Margin.Horizontal;
                }

                dlgraph.BringToFront();
                graphLoaded = true;
                if (graphLoaded)
                {
                    noDataLabel.Hide();
                }

            }
        }
        /// <summary>
        /// Same averaging as LoadAllSamplesFromSpotStandard, but only over the draw-down positions
        /// listed in sampleIndexes. The label and graph are added only when the standard and set
        /// are found, so otherwise noDataLabel stays visible.
        /// </summary>
        public void LoadMultipleSamplesFromSpotStandard(
            ColorObject std, 
            double deTolerance, 
            Job job, 
            int sampleSetIndex, 
            int[] sampleIndexes, 
            out double avgDE, 
            out double avgDD, 
            bool spotDetailsView = false, 
            bool loadAllDetailsView = false)
        {
            avgDE = avgDD = 0d;
            double[] sumRef31 = new double[31];

            ClearData();

            if (std == null)
                return;

            Point graphLoc = new Point(0, 0);
            if (spotDetailsView)
                this.m_graphSize = new Size(this.Width, this.Height);

            this.m_job = job;
            int numGraphs = 0;
            int numLoadedGraphs = 1;
            bool graphLoaded = false;

            DeltaEFormulaType deFormula = job.GetSpotDeltaEFormula();
            double[] cmc = job.GetSpotDeltaEFormulaLCHFactors(deFormula);
            int stdIndex = -1;
            for (int i = 0; i < job.StandardsNoSubstrate.Length; ++i)
            {
                if (std.Name == job.StandardsNoSubstrate[i].Name)
                {
                    stdIndex = i;
                    break;
                }
            }

            Label label = new Label();
            label.Text = std.Name;
            label.Location = graphLoc;
            label.Width = 1;
            label.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
            label.ForeColor = Color.FromArgb(64, 64, 64);
            label.Visible = false;

            SpotDeltaLabGraph dlgraph = new SpotDeltaLabGraph();
            // Unlike the all-samples load, this graph always fills its bounds, whatever
            // spotDetailsView is.
            dlgraph.EllipsePanel.Dock = DockStyle.Fill;
            dlgraph.Location = new Point(label.Left, label.Top);
            dlgraph.Size = m_graphSize;
            dlgraph.Tag = std.Name;
            dlgraph.BackColor = System.Drawing.Color.White;
            dlgraph.GraphBackColor = System.Drawing.Color.White;
            dlgraph.Visible = true;
            if (loadAllDetailsView)
                dlgraph.LoadSampleFromClick += new EventHandler(Dlgraph_LoadSampleFromClick);
            dlgraph.DeleteSampleFromRightClick += new EventHandler(Dlgraph_DeleteSampleFromClick);

            ColorObject[] cos;
            int usageIndex = 0;
            if (job.Sets == null || job.Sets.Length == 0)
            {
                cos = null;
            }

            if (stdIndex != -1 && sampleSetIndex != -1 && job.Sets != null && sampleSetIndex <= job.Sets.Length - 1)
            {
                cos = new ColorObject[job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues.Length];
                double[] labchStd = new double[5];
                List<Tuple<ColorObject, double[]>> cosList = new List<Tuple<ColorObject, double[]>>();
                for (int k = 0; k < job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues.Length; k++)
                {
                    // Positions not in sampleIndexes are skipped and their slots in cos stay null.
                    if (!sampleIndexes.Contains(k))
                        continue;

                    // The all-details view uses the details lookup, as the all-samples load does.
                    // Otherwise the plain standard lookup is used.
                    if (loadAllDetailsView)
                        cos[k] = job.FindMeasuredColorForSpotStandardDetails(job.Sets[sampleSetIndex].StandardSet[stdIndex], job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues[k], sampleSetIndex);
                    else
                        cos[k] = job.FindMeasuredColorForSpotStandard(job.Sets[sampleSetIndex].StandardSet[stdIndex], job.Sets[sampleSetIndex].StandardSet[stdIndex].DrawDownValues[k], sampleSetIndex);
                    if (cos[k] != null)
                    {
                        double[] r31Std = cos[k].GetRef31();
                        if (r31Std != null)
                        {
                            addRef31(ref sumRef31, r31Std);
                            usageIndex++;
                        }
                        labchStd = cos[k].GetLabch();
                        if (labchStd != null)
                            cosList.Add(new Tuple<ColorObject, double[]>(cos[k], labchStd));
                    }
                }
                // Averaging needs only one sample with reflectance. cosList can still be empty if
                // no sample returned LabCh.
                if (usageIndex > 0)
                {
                    divRef31(ref sumRef31, usageIndex);
                    double[] labchOrig = std.GetLabch();
                    double[] labchImpr = ColorLib.Ref31ToLab(sumRef31, job.GetIlluminant(), job.GetObserver());
                    avgDE = ColorLib.DeltaE(labchOrig, labchImpr, deFormula, cmc);
                    double dOrig = std.GetDensity(job.SpotDensityFilter);
                    double dImpr = ColorLib.Ref31ToDensity(sumRef31, job.SpotDensityFilter);
                    avgDD = dImpr - dOrig;
                    // sampleIndexes is passed to the graph so it knows which draw-downs were
                    // selected.
                    dlgraph.LoadData(labchOrig, labchStd, deTolerance, deFormula, cmc, true, job.StandardsNoSubstrate.Length, false, cosList, false, true, false, labchImpr[0], false, null, sampleIndexes);
                }
                else
                {
                    double[] emptyFlatList = new double[5];
                    dlgraph.LoadData(emptyFlatList, labchStd, 0d, deFormula, cmc, true, job.StandardsNoSubstrate.Length, false, cosList, true, false, false, -1d, false, null, null);
                }

                this.Controls.Add(label);
                this.Controls.Add(dlgraph);

                this.m_graphList.Add(dlgraph);
                numGraphs++;
                if (numGraphs % numLoadedGraphs == 0)
                {
                    graphLoc.X = m_graphLoc.X;
                    graphLoc.Y += dlgraph.Height;
                }
                else
                {
                    graphLoc.X += dlgraph.Width + dlgraph.Margin.Horizontal;
                }

                dlgraph.BringToFront();
                graphLoaded = true;
                if (graphLoaded)
                {
                    noDataLabel.Hide();
                }
            }
        }

        /// <summary>
        /// Compares one colour (std) with the average LabCh of the matching standards in
        /// matchingStdsList and returns that average and its delta E. The double in each tuple is
        /// not read here. This graph gets no Tag and no double-click wiring.
        /// </summary>
        public void LoadAllMatchesSearchByDE(
            ColorObject std, 
            double deTolerance, 
            DeltaEFormulaType deFormula, 
            double[] cmc, 
            List<Tuple<ColorObject, double>> matchingStdsList, 
            out double avgDE, 
            out double[] avgLABCH, 
            bool spotDetailsView = false, 
            bool loadAllDetailsView = false)
        {
            avgDE = 0;
            avgLABCH = new double[5];

            ClearData();

            if (std == null)
                return;

            Point graphLoc = new Point(0, 0);
            if (spotDetailsView)
                this.m_graphSize = new Size(this.Width, this.Height);

            int numGraphs = 0;
            int numLoadedGraphs = 1;
            bool graphLoaded = false;

            DeltaEFormulaType deFormulaType = deFormula;
            double[] cmcVals = cmc;

            Label label = new Label();
            label.Location = graphLoc;
            label.Width = 1;
            label.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
            label.ForeColor = Color.FromArgb(64, 64, 64);
            label.Visible = true;

            SpotDeltaLabGraph dlgraph = new SpotDeltaLabGraph();
            dlgraph.EllipsePanel.Dock = DockStyle.Fill;
            dlgraph.Location = new Point(label.Left, label.Top);
            dlgraph.Size = m_graphSize;
            dlgraph.BackColor = System.Drawing.Color.White;
            dlgraph.GraphBackColor = System.Drawing.Color.White;
            dlgraph.Visible = true;
            dlgraph.DeleteSampleFromRightClick += new EventHandler(Dlgraph_DeleteSampleFromRightClick);

            List<Tuple<ColorObject, double[]>> multiLabchRefList = new List<Tuple<ColorObject, double[]>>();

            // Each match's LabCh comes from its reflectance when present, and from its stored
            // LabCh otherwise.
            for (int i = 0; i < matchingStdsList.Count; i++)
            {
                ColorObject stdCO = matchingStdsList[i].Item1;
                double[] r31Ref = stdCO.GetRef31();
                double[] refLab;
                if (r31Ref != null)
                    refLab = ColorLib.Ref31ToLabCh(r31Ref);
                else
                    refLab = stdCO.GetLabch();

                // The five components are summed one by one and divided by the match count below.
                // Example: L values of 50 and 60 average to 55.
                for (int j = 0; j < avgLABCH.Length; j++)
                    avgLABCH[j] += refLab[j];

                multiLabchRefList.Add(new Tuple<ColorObject, double[]>(stdCO, refLab));
            }
            // An empty match list leaves avgLABCH all zero and avgDE at 0, and loads the empty
            // graph.
            if (multiLabchRefList.Count > 0)
            {
                for (int j = 0; j < avgLABCH.Length; j++)
                    avgLABCH[j] /= multiLabchRefList.Count;

                double[] sampleLabCh = std.GetLabch();

                // The averaged standards act as the reference for this delta E, using the formula
                // and factors the caller passed in.
                avgDE = ColorLib.DeltaE(sampleLabCh, avgLABCH, deFormulaType, cmcVals);
                dlgraph.LoadData(sampleLabCh, avgLABCH, deTolerance, deFormulaType, cmcVals, true, 1, false, multiLabchRefList, false, true, false, avgLABCH[0], true, null); // loads the global graph
            }
            else
            {
                double[] emptyFlatList = new double[5];
                dlgraph.LoadData(emptyFlatList, avgLABCH, 0d, deFormulaType, cmcVals, true, 1, false, multiLabchRefList, true, false, false, -1, false); // loads an empty graph
            }

            // This label is visible but has no text and is added after the graph.
            this.Controls.Add(dlgraph);

            this.m_graphList.Add(dlgraph);
            this.Controls.Add(label);
            numGraphs++;
            if (numGraphs % numLoadedGraphs == 0)
            {
                graphLoc.X = 0;
                graphLoc.Y = graphLoc.Y + dlgraph.Height + label.Height;
            }
            else
            {
                graphLoc.X = graphLoc.X + dlgraph.Width + dlgraph.Margin.Horizontal;
            }

            graphLoaded = true;
            dlgraph.BringToFront();
            if (graphLoaded)
            {
                noDataLabel.Hide();
            }
        }

        /// <summary>
        /// Passes the graph's right-click delete on as this control's DeleteSampleFromMouseClick.
        /// The event args become null if they are not SampleClickEventArgs.
        /// </summary>
        void Dlgraph_DeleteSampleFromRightClick(object sender, EventArgs e)
        {
            var vArgs = e as SampleClickEventArgs;
            DeleteSampleFromMouseClick?.Invoke(this, vArgs);
        }

        /// <summary>
        /// Raises the same DeleteSampleFromMouseClick event as the right-click handler. This one is
        /// wired by the other loaders.
        /// </summary>
        void Dlgraph_DeleteSampleFromClick(object sender, EventArgs e)
        {
            var vArgs = e as SampleClickEventArgs;
            DeleteSampleFromMouseClick?.Invoke(this, vArgs);
        }

        /// <summary>
        /// Passes a sample-load click on, with the same null result for other event-arg types.
        /// </summary>
        void Dlgraph_LoadSampleFromClick(object sender, EventArgs e)
        {
            var vArgs = e as SampleClickEventArgs;
            LoadSampleFromMouseClick?.Invoke(this, vArgs);
        }

        /// <summary>
        /// Loads the chroma and hue difference graph of one sample against the standard.
        /// </summary>
        /// <param name="sampleAsCO">The sample as CO.</param>
        /// <param name="std">The std.</param>
        /// <param name="deTolerance">The de tolerance.</param>
        /// <param name="deFormula">The de formula.</param>
        /// <param name="cmc">The cmc.</param>
        public void LoadFromStandard(ColorObject sampleAsCO, ColorObject std, double deTolerance, DeltaEFormulaType deFormula, double[] cmc, Job job = null, bool spotDetailsView = false, bool standardsDetailsView = false)
        {
            ClearData();
            if (sampleAsCO == null || std == null)
            {
                return;
            }

            Point graphLoc = new Point(0, 0);

            // The spot details view sizes the graph to the whole control. Either details view also
            // docks the ellipse panel to fill.
            if (spotDetailsView)
                this.m_graphSize = new Size(this.Width, this.Height);

            int numGraphs = 0;
            int numLoadedGraphs = 1;
            bool graphLoaded = false;

            DeltaEFormulaType deFormulaType = deFormula;
            double[] cmcVals = cmc;

            Label label = new Label();
            label.Location = graphLoc;
            label.Width = 1;
            label.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
            label.ForeColor = Color.FromArgb(64, 64, 64);
            label.Visible = false;
            label.Text = std.Name;

            SpotDeltaLabGraph dlgraph = new SpotDeltaLabGraph();
            if (spotDetailsView || standardsDetailsView)
            {
                dlgraph.EllipsePanel.Dock = DockStyle.Fill;
            }

            dlgraph.Location = new Point(label.Left, label.Top);
            dlgraph.Size = m_graphSize;
            dlgraph.Tag = (object)std.Name;
            dlgraph.BackColor = System.Drawing.Color.White;
            dlgraph.GraphBackColor = System.Drawing.Color.White;
            dlgraph.Visible = true;
            // Double-clicks on the graph and on its ellipse, light bar and light title all go to
            // Graph_DoubleClick, which records the standard's name from the Tag.
            dlgraph.DoubleClick += new EventHandler(Graph_DoubleClick);
            dlgraph.EllipseDoubleClick += new EventHandler(Graph_DoubleClick);
            dlgraph.LightBarDoubleClick += new EventHandler(Graph_DoubleClick);
            dlgraph.LightTitleDoubleClick += new EventHandler(Graph_DoubleClick);
            dlgraph.DeleteSampleFromRightClick += new EventHandler(Dlgraph_DeleteSampleFromClick);

            // The job is optional here. When it is null, the standard's own illuminant and
            // observer are used for conversions.
            m_job = job;

            ColorObject sampleBo = sampleAsCO;

            if (sampleBo != null)
            {
                double[] sampleLab;
                // A sample with reflectance is converted under the job's conditions, or the
                // standard's when there is no job. Without reflectance its stored Lab is used.
                if (sampleBo.GetRef31() != null)
                {
                    if (m_job != null)
                        sampleLab = ColorLib.Ref31ToLabCh(sampleBo.GetRef31(), m_job.GetIlluminant(), m_job.GetObserver());
                    else
                        sampleLab = ColorLib.Ref31ToLabCh(sampleBo.GetRef31(), std.GetIlluminantType(), std.GetObserverType());
                }
                else
                    sampleLab = sampleBo.GetLab();

                // The Lab result is turned into LabCh so both sides reach the graph in the same
                // form.
                double[] sampleLabCh = ColorLib.LabToLabCh(sampleLab[0], sampleLab[1], sampleLab[2]);
                double[] stdLabCh;
                // A stored LabCh on the standard takes priority. Otherwise it is converted from
                // its reflectance with the same choice of conditions as the sample.
                if (std.GetLabch() != null)
                    stdLabCh = std.GetLabch();
                else if (std.GetLabch() == null && m_job != null)
                    stdLabCh = ColorLib.Ref31ToLabCh(std.GetRef31(), m_job.GetIlluminant(), m_job.GetObserver());
                else
                    stdLabCh = ColorLib.Ref31ToLabCh(std.GetRef31(), std.GetIlluminantType(), std.GetObserverType());
                // The standard comes first and the sample second. The sample object is also passed
                // on to the graph.
                dlgraph.LoadData(stdLabCh, sampleLabCh, deTolerance, deFormulaType, cmcVals, true, -1, spotDetailsView, null, false, false, false, -1, standardsDetailsView, sampleAsCO);
                this.Controls.Add(label);
                this.Controls.Add(dlgraph);
                this.m_graphList.Add(dlgraph);
                numGraphs++;
                if (numGraphs % numLoadedGraphs == 0)
                {
                    graphLoc.X = 0;
                    graphLoc.Y = graphLoc.Y + dlgraph.Height + label.Height;
                }
                else
                {
                    graphLoc.X = graphLoc.X + dlgraph.Width + dlgraph.Margin.Horizontal;
                }
                dlgraph.BringToFront();
                graphLoaded = true;
            }

            if (graphLoaded)
            {
                noDataLabel.Hide();
            }
        }



        /// <summary>
        /// Shows either every graph in a grid with its name label, or only the graph whose Tag
        /// equals solidName, resized and placed at the origin. m_job must be set, since each graph
        /// is reloaded with the job's standard count.
        /// </summary>
        internal void ShowSolid(string solidName)
        {
            if (m_graphList == null)
                return;
            int numGraphs = 0;
            // Locations are relative to the scrolled client area, so the scroll offsets are
            // subtracted to place the first graph at the visible origin.
            Point graphLoc = new Point(m_graphLoc.X - this.HorizontalScroll.Value, m_graphLoc.Y - this.VerticalScroll.Value);
            bool oneGraph = false;
            bool isAllSolids = (solidName == Strings.MasterLocalizationList.All);
            // In all-solids mode every control except those named titleLabel*, including
            // noDataLabel, is hidden first. The loop below then shows each graph and its label
            // again.
            if (isAllSolids)
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.Name.StartsWith("titleLabel"))
                    {
                        continue;
                    }
                    ctrl.Hide();
                }
            }
            m_selectedSolidName = solidName;
            foreach (SpotDeltaLabGraph dlGraph in m_graphList)
            {
                if (dlGraph == null)
                    continue;

                // The label is found by text equal to the graph's Tag, which the loaders set to
                // the standard's name.
                Label label = FindLabelForGraph(dlGraph.Tag.ToString());

                if (solidName != Strings.MasterLocalizationList.All)
                {
                    label.Hide();
                    if (dlGraph.Tag as string == solidName)
                    {
                        oneGraph = true;
                        dlGraph.Location = graphLoc;
                        // The selected graph is sized as one of two across, on half the width when
                        // both press sides are shown. Dashboard and Report keep their size.
                        AdjustGraphSize(dlGraph, oneGraph);
                        dlGraph.ReloadData(m_job.StandardsNoSubstrate.Length, oneGraph);
                        dlGraph.Show();
                    }
                    else
                    {
                        dlGraph.Hide();
                    }
                }
                else
                {
                    // Each label goes at the current grid position and its graph just below it,
                    // with the label's vertical margin between.
                    numGraphs++;

                    label.Location = graphLoc;
                    label.Show();

                    dlGraph.Location = new Point(label.Left, label.Bottom + label.Margin.Vertical);
                    dlGraph.Size = m_graphSize;
                    int rows, columns;

                    // After every columns graphs the position goes back to the left edge and moves
                    // down by one graph, one label and both margins. Otherwise it moves right by
                    // one graph width and margin.
                    calcGridSize(m_job, out rows, out columns);

                    if (numGraphs % columns == 0)
                    {
                        graphLoc.X = m_graphLoc.X - this.HorizontalScroll.Value;
                        graphLoc.Y = graphLoc.Y + dlGraph.Height + dlGraph.Margin.Vertical + label.Height + label.Margin.Vertical;
                    }
                    else
                    {
                        graphLoc.X = graphLoc.X + dlGraph.Width + dlGraph.Margin.Horizontal;
                    }

                    // oneGraph stays false in this mode, so each graph reloads in its multi-graph
                    // form.
                    dlGraph.ReloadData(m_job.StandardsNoSubstrate.Length, oneGraph);
                    dlGraph.Show();
                }
            }
        }

        /// <summary>
        /// Name of the standard whose graph was last double-clicked. It is null until the first
        /// double-click.
        /// </summary>
        public string RefName
        {
            get { return m_refName; }
        }

        /// <summary>
        /// Used for the graph and its inner parts, whose sender is expected to be the graph. Any
        /// other sender raises nothing.
        /// </summary>
        public void Graph_DoubleClick(object sender, EventArgs e)
        {
            var dlgraph = sender as SpotDeltaLabGraph;
            if (dlgraph != null)
            {
                string spotStdName = dlgraph.Tag.ToString();
                m_refName = spotStdName;

                if (GraphDoubleClick != null)
                    GraphDoubleClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Resizes a graph only for a single-solid display in Normal mode.
        /// </summary>
        private void AdjustGraphSize(SpotDeltaLabGraph graph , bool oneGraph)
        {
            if (m_viewType == ViewType.Dashboard || m_viewType == ViewType.Report)
                return;

            if (oneGraph)
            {
                graph.Size = MatchChromaHueView.CalcGraphSize(TopLevelControl as Form, m_viewType, 2, (m_pressSide == PressSideType.Both));
            }
        }
        /// <summary>
        /// Returns the first label whose text equals the name, or null if none matches.
        /// </summary>
        private Label FindLabelForGraph(string solidGraphName)
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Label)
                {
                    if (ctrl.Text == solidGraphName)
                        return ctrl as Label;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the second array to the first element by element, over the first array's length.
        /// The loaders use it to build the 31-value sum.
        /// </summary>
        private void addRef31(ref double[] ref31, double[] ref31_2)
        {
            for (int j = 0; j < ref31.Length; j++)
                ref31[j] += ref31_2[j];
        }
        /// <summary>
        /// Divides each element in place. Example: a sum of three samples divided by 3 gives their
        /// average.
        /// </summary>
        private void divRef31(ref double[] ref31, double div)
        {
            for (int j = 0; j < ref31.Length; j++)
                ref31[j] /= div;
        }

        /// <summary>
        /// Disposes designer components when disposing. The base call handles the child controls.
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
        /// Designer setup: creates the title and no-data labels, applies their localized resources
        /// and adds both to Controls. ClearData and ShowSolid rely on these two being the fixed
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchChromaHueView));
            this.titleLabel1 = new System.Windows.Forms.Label();
            this.noDataLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // titleLabel1
            // 
            this.titleLabel1.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.titleLabel1, "titleLabel1");
            this.titleLabel1.Name = "titleLabel1";
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // MatchChromaHueView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.noDataLabel);
            this.Controls.Add(this.titleLabel1);
            this.Name = "MatchChromaHueView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
