using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// The chroma/hue (ΔLab) view of a job's solids: one graph per solid standard, each showing the
    /// solid measured in the chosen scan against its standard. It is the match view with the
    /// job-wide load added, so the spot loads and the one-solid display work here as well.
    /// </summary>
    public class ChromaHueView : MatchChromaHueView
    {
        private Color? m_graphBackColor;

        public ChromaHueView()
        {
        }

        public ChromaHueView(ViewType viewType) : base(viewType)
        {
        }

        /// <summary>
        /// Loads one graph per solid standard that has a measurement on the given press side of the
        /// scan; standards limits the graphs to those standards (all solids when null). Standards
        /// without a measurement get no graph; with none at all the no-data text stays. With
        /// averageProdScans (the Average (Production) report) each graph shows the standard's mean
        /// Lab over the production scans.
        /// </summary>
        public void LoadFromJob(Job job, int scanIndex, PressSideType pressSide, ColorObject[] standards, bool averageProdScans)
        {
            ClearData();
            m_job = job;
            m_scanIndex = scanIndex;
            m_pressSide = pressSide;
            if (job == null || job.Scans == null || scanIndex < 0 || scanIndex >= job.Scans.Length)
                return;

            ColorObject[] solids = standards ?? job.FindSolidStandards();
            m_graphSize = CalcGraphSize(TopLevelControl as Form, m_viewType, Math.Max(1, solids.Length), pressSide == PressSideType.Split);

            DeltaEFormulaType deFormula = job.GetProcessDeltaEFormula();
            double[] cmc = job.GetProcessDeltaEFormulaLCHFactors(deFormula);

            var validScans = JobUtils2.FindValidPatchesForSides(job, pressSide);
            if (validScans.Count == 0)
                return;

            foreach (ColorObject standard in solids)
            {
                var measure = job.FindMeasuredColorForStandard(standard, scanIndex, validScans);
                if (measure == null)
                    continue;
                double[] measLabch = measure.GetLabch();
                if (averageProdScans)
                {
                    // The mean as SpiderGamutView.loadSpiderGraphFromAvgProdScans works it out.
                    double[][] labs = job.GetProductionScanIndexes().Select(s => job.FindMeasuredColorForStandard(standard, s, validScans)).Where(c => c != null).Select(c => c.GetLab()).ToArray();
                    measLabch = ColorLib.LabToLabCh(labs.Average(l => l[0]), labs.Average(l => l[1]), labs.Average(l => l[2]));
                }

                // The label carries the standard's name, which is how ShowSolid pairs it with its graph.
                Label label = new Label();
                label.AutoSize = true;
                label.Text = standard.Name;
                label.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
                label.ForeColor = Color.FromArgb(64, 64, 64);

                SpotDeltaLabGraph dlgraph = new SpotDeltaLabGraph();
                dlgraph.Size = m_graphSize;
                dlgraph.Tag = standard.Name;
                dlgraph.BackColor = Color.White;
                dlgraph.GraphBackColor = m_graphBackColor ?? Color.White;
                dlgraph.EllipseDoubleClick += Graph_DoubleClick;
                dlgraph.LoadData(standard.GetLabch(), measLabch, standard.GetDeltaE(), deFormula, cmc, false);

                Controls.Add(label);
                Controls.Add(dlgraph);
                m_graphList.Add(dlgraph);
            }

            if (m_graphList.Count > 0)
            {
                noDataLabel.Hide();
                ShowAllInks();
            }
        }

        /// <summary>
        /// Shows the graphs of every solid again after one was shown alone.
        /// </summary>
        public void ShowAllInks()
        {
            ShowSolid(Strings.MasterLocalizationList.All);
        }

        /// <summary>
        /// Plot background of the graphs shown now and of those loaded later.
        /// </summary>
        public void SetGraphBackColor(Color color)
        {
            m_graphBackColor = color;
            foreach (SpotDeltaLabGraph graph in m_graphList)
                if (graph != null) graph.GraphBackColor = color;
        }

        public void HideTitleLabel()
        {
            titleLabel1.Hide();
        }

        /// <summary>
        /// Larger title text, for use on a touch screen.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            titleLabel1.Font = new Font(titleLabel1.Font.FontFamily, 14f, titleLabel1.Font.Style);
        }

        /// <summary>
        /// One print rectangle per row of graphs, with their labels above them, in this control's
        /// coordinates: the report stacks them, so graphs side by side share one.
        /// </summary>
        public List<Rectangle> CalcPrintRects()
        {
            var rects = new List<Rectangle>();
            foreach (SpotDeltaLabGraph graph in m_graphList)
            {
                if (graph == null)
                    continue;
                Label label = Controls.OfType<Label>().FirstOrDefault(l => l.Text == graph.Tag as string);
                Rectangle r = graph.Bounds;
                if (label != null)
                    r = Rectangle.Union(r, label.Bounds);
                if (rects.Count > 0 && rects[rects.Count - 1].Top == r.Top)
                    rects[rects.Count - 1] = Rectangle.Union(rects[rects.Count - 1], r);
                else
                    rects.Add(r);
            }
            return rects;
        }
    }
}
