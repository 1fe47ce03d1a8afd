/*
 * A WinForms control that shows one Lab/chroma-hue graph per overprint standard for a single
 * selected scan, arranged in a grid. A "no data" label stays visible until at least one graph has
 * a measurement. LoadFromJob drives the work. It clears the previous graphs, styles the title for
 * the press side, and recomputes the shared graph size. It then asks calcGridSize for the column
 * count and places graphs left to right, wrapping into rows. CalcPreferredHeight reuses
 * calcGridSize and the current graph size, so its result depends on whether LoadFromJob or the
 * ParentChanged handler has already updated that size.
 */
using Zalterix.CommonControls;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using telraLor.Properties;
using System.Linq;

namespace telraLor
{
    public class OverprintsChromaHueView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// LoadFromJob stores the job and scan index here, even when it then returns early for
        /// invalid input; ClearData resets them to null and -1.
        /// </summary>
        private Job m_job; //data source
        private int m_scanIndex = -1;
        /// <summary>
        /// The top-left corner of the first graph: 30 pixels below the title label in Normal view,
        /// or (0,0) in Dashboard and Report views, where the title is hidden.
        /// </summary>
        private System.Drawing.Point m_graphLoc;
        /// <summary>
        /// The ParentChanged handler and LoadFromJob overwrite this; calcGridSize and
        /// CalcPreferredHeight read whatever value is current.
        /// </summary>
        private System.Drawing.Size m_graphSize;

        //How to render this view...
        private ViewType m_viewType = ViewType.Normal;

        private System.Windows.Forms.Label noDataLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.ComponentModel.IContainer components = null;

        public OverprintsChromaHueView()
        {
            init();
        }

        /// <summary>
        /// init runs first and computes positions for Normal view. Dashboard and Report then move
        /// the graphs to the corner and hide the title, and Report also turns off scrolling. Any
        /// other view type keeps init's values.
        /// </summary>
        public OverprintsChromaHueView(ViewType viewType)
        {
            init();

            m_viewType = viewType;

            switch (viewType)
            {
                case ViewType.Dashboard:
                    {
                        m_graphLoc = new System.Drawing.Point(0, 0);
                        titleLabel.Hide();                                        
                        break;
                    }
                case ViewType.Report:
                    {
                        m_graphLoc = new System.Drawing.Point(0, 0);
                        titleLabel.Hide();
                        AutoScroll = false;                      
                        break;
                    }
            }
        }

        public void ClearData()
        {
            m_job = null;
            m_scanIndex = -1;

            // Walks backwards because RemoveAt shifts later indexes down; a forward loop would
            // skip the control after each removal.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is DeltaLabGraph)
                {
                    var graph = (DeltaLabGraph)Controls[i];
                    Controls.RemoveAt(i);
                    // Each graph gets its own Font in LoadFromJob, so the font is read before the
                    // graph is disposed and then released separately.
                    var titleFont = graph.TitleFont;
                    graph.Dispose();
                    if (titleFont != null) titleFont.Dispose();
                }
                else if (Controls[i] is System.Windows.Forms.Label)
                {
                    // Only the two designer labels survive a clear; any other label is removed and
                    // disposed.
                    if (Controls[i] != noDataLabel && Controls[i] != titleLabel)
                    {
                        var label = Controls[i];
                        Controls.RemoveAt(i);
                        label.Dispose();
                    }
                }
            }

            // LoadFromJob hides this again only when at least one graph received measured data.
            noDataLabel.Show();
        }

        private void init()
        {
            InitializeComponent();

            // During construction the control usually has no parent, so TopLevelControl may not be
            // the final form. The handler repeats the size calculation with the real view type
            // once the control is placed. init itself passes Normal because m_viewType is not yet
            // set when the second constructor calls it.
            ParentChanged += OverprintsChromaHueView_ParentChanged;

            m_graphLoc = new System.Drawing.Point(0, titleLabel.Bottom + titleLabel.Margin.Vertical + 30);
            m_graphSize = ChromaHueView.CalcGraphSize((System.Windows.Forms.Form)TopLevelControl, ViewType.Normal, -1, false);
        }

        private void OverprintsChromaHueView_ParentChanged(object sender, System.EventArgs e)
        {
            m_graphSize = ChromaHueView.CalcGraphSize((System.Windows.Forms.Form)TopLevelControl, m_viewType, -1, false);
        }

        /// <summary>
        /// Report view fits as many columns as the width allows (graph width plus 6 pixels each, at
        /// least one); other views use 4. With 7 standards and 4 columns: rows = 7 / 4 = 1,
        /// remainder 3, so rows becomes 2. A null job, or one with no overprint standards, gives a
        /// 1x1 grid.
        /// </summary>
        private void calcGridSize(Job job, out int rows, out int columns)
        {
            rows = 1;
            columns = 1;

            // Calculate the number of columns available, so that we know how many rows we need.
            // Don't like this because it's based on the graph size and the width of it parent,
            // when it should based on the graph size and its own width. Not sure if this will work.
            var graphsPerRow = m_viewType == ViewType.Report ? System.Math.Max(1, (Width - m_graphLoc.X) / (m_graphSize.Width + 6)) : 4;
            if (job != null)
            {
                var totalOverprintCount = System.Math.Max(1, job.FindOverprintStandards().Length);

                // If there are more graphs than what would fit on a single row,
                // adjust the number of columns to show the graphs in a more circular fashion.
                columns = System.Math.Min(graphsPerRow, totalOverprintCount);
                rows = (totalOverprintCount / columns); // rows we need to satisfy the total number of graphs to render.

                var graphCountNotDividsibleByColumns = ((totalOverprintCount % columns) != 0); // there is a remainder left over, so round up.
                if (graphCountNotDividsibleByColumns)
                    rows = rows + 1;
            }
        }

        /// <summary>
        /// Each row takes the graph height plus 26 pixels of spacing; for example, a graph height
        /// of 200 with 2 rows gives 452.
        /// </summary>
        public int CalcPreferredHeight(Job job)
        {
            int rows, columns;
            calcGridSize(job, out rows, out columns);

            int marginFor = 6;
            // Need to add some extra height for the graph spacing.
            int minHeight = ((m_graphSize.Height + 20 + marginFor) * rows);

            return minHeight;
        }

        public void LoadFromJob(Job job, int scanIndex, PressSideType pressSide)
        {
            // Clearing first releases the previous graphs and fonts, so an early return below
            // leaves an empty view with the no-data label showing.
            ClearData();

            m_job = job;
            m_scanIndex = scanIndex;
            if (job == null) return;

            // A scan index outside the job's scans adds no graphs.
            if (scanIndex < 0 || scanIndex >= job.Scans.Length) return;

            setPressSide(job, pressSide);

            var standards = job.FindOverprintsStandardsAndTolerances();
            int overprintCount = System.Math.Max(1, standards.Length);
            // Split view asks CalcGraphSize for the combined layout, and the standard count feeds
            // the size.
            var showCombined = pressSide == PressSideType.Split;
            m_graphSize = ChromaHueView.CalcGraphSize((System.Windows.Forms.Form)TopLevelControl, m_viewType, overprintCount, showCombined);

            int x = m_graphLoc.X;
            int y = m_graphLoc.Y;

            // Calculate the Size grid.
            int graphsPerRow;
            int rows;
            // Runs after m_graphSize is updated, so in Report view the column count uses the new
            // graph width.
            calcGridSize(job, out rows, out graphsPerRow);

            int count = 0;
            bool hasScannedData = false;

            var newDeltaEFormula = job.GetProcessDeltaEFormula();
            var newDeltaEFormulaCH = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);

            var validScans = JobUtils2.FindValidPatchesForSides(job, pressSide);
            // With no valid patches for the chosen side, no graphs are created.
            if (validScans.Count > 0)
            {
                foreach (var standard in standards)
                {
                    DeltaLabGraph graph = new DeltaLabGraph();
                    graph.Location = new System.Drawing.Point(x, y);
                    graph.Size = m_graphSize;
                    // The backgrounds swap: on a white control the plot area is light grey,
                    // otherwise it is white, so the plot always contrasts with its surroundings.
                    graph.BackColor = (BackColor == System.Drawing.Color.White) ?
                        System.Drawing.Color.White : System.Drawing.Color.FromArgb(250, 250, 250);
                    graph.GraphBackColor = (BackColor == System.Drawing.Color.White) ?
                        System.Drawing.Color.FromArgb(250, 250, 250) : System.Drawing.Color.White;

                    graph.Title = standard.Name;
                    graph.TitleFont = new System.Drawing.Font("Segoe UI Semibold", 9, System.Drawing.FontStyle.Regular);

                    var measure = job.FindMeasuredColorForStandard(standard, scanIndex, validScans);
                    // Only standards with a measurement are added and counted. Unmeasured
                    // standards therefore take no grid slot and leave no gap.
                    if (measure != null)
                    {
                        var scanned = measure.GetLabch();
                        var target = standard.GetLabch();
                        graph.LoadData(target, scanned, standard.GetDeltaE(), newDeltaEFormula, newDeltaEFormulaCH, false);

                        Controls.Add(graph);

                        count += 1;
                        // With 4 graphs per row, the fourth graph makes count 4, so x returns to
                        // the left edge and y drops by the graph height plus its vertical margin;
                        // otherwise x moves right by the graph's width plus its horizontal margin.
                        if ((count % graphsPerRow) == 0)
                        {
                            x = m_graphLoc.X;
                            y = y + graph.Height + graph.Margin.Vertical;
                        }
                        else
                        {
                            x += graph.Width + graph.Margin.Horizontal;
                        }

                        hasScannedData = true;
                    }
                }
            }
            if (hasScannedData)

                noDataLabel.Hide();
        }

        /// <summary>
        /// Trim before padding so repeated calls don't pile up spaces. The leading spaces keep the
        /// text clear of the image: eight for the 32x16 image and four for the 16x16 ones. Combined
        /// leaves the title as it is. For Both, the markup decides the orientation and the user
        /// setting is used when no markup loads.
        /// </summary>
        private void setPressSide(Job job, PressSideType pressSide)
        {
            // Split and any other unlisted value match no case, so the title keeps the image and
            // text from the previous call.
            switch (pressSide)
            {
                case PressSideType.Both:
                    {
                        // A non-vision job under Both gets no image and has the padding trimmed
                        // away.
                        if (job.IsVisionJob)
                        {
                            var markup = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
                            var gearOnRight = (markup == null) ? Settings.UserSettings.GearIsOnRight : markup.GearSideRight;
                            titleLabel.Image = (gearOnRight) ?
                                global::telraLor.Properties.Resources.person_gear_32x16 :
                                global::telraLor.Properties.Resources.gear_person_32x16;
                            titleLabel.Text = "        " + titleLabel.Text.Trim();
                        }
                        else
                        {
                            titleLabel.Image = null;
                            titleLabel.Text = titleLabel.Text.Trim();
                        }

                        break;
                    }
                case PressSideType.Operator:
                    {
                        titleLabel.Image = global::telraLor.Properties.Resources.person_16x16;
                        titleLabel.Text = "    " + titleLabel.Text.Trim();
                        break;
                    }
                case PressSideType.Gear:
                    {
                        titleLabel.Image = global::telraLor.Properties.Resources.gear_16x16;
                        titleLabel.Text = "    " + titleLabel.Text.Trim();
                        break;
                    }
            }
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes child controls still in Controls, including graphs that
            // LoadFromJob added.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverprintsChromaHueView));
            this.noDataLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDataLabel.ForeColor = System.Drawing.Color.Silver;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel.Name = "titleLabel";
            // 
            // OverprintsChromaHueView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;            
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.noDataLabel);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "OverprintsChromaHueView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
