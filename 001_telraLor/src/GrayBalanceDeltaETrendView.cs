using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// ΔE trend of some of a job's standards: one bar graph per standard with a bar per scan, red
    /// where the ΔE is over the standard's tolerance. Built like the overprints ΔE trend, for both
    /// press sides together. TriStatus holds the result of the last load.
    /// </summary>
    public abstract class StandardsDeltaETrendView : UserControl
    {
        private readonly ViewType m_viewType;
        private readonly List<BarGraph> m_graphList = new List<BarGraph>();
        private readonly Panel panel1;
        private TriStatus m_triStatus = TriStatus.none;

        public TriStatus TriStatus { get { return m_triStatus; } }

        protected StandardsDeltaETrendView(ViewType viewType)
        {
            m_viewType = viewType;
            panel1 = new Panel { AutoSize = true, Location = new Point(0, 0), Margin = new Padding(0) };
            Controls.Add(panel1);
            AutoScroll = true;
            BackColor = Color.FromArgb(250, 250, 250);
            Font = new Font("Segoe UI", 9F);
            ForeColor = Color.FromArgb(28, 28, 28);
            Size = new Size(865, 437);
        }

        /// <summary>
        /// The standards the view shows a graph for.
        /// </summary>
        protected abstract bool isShown(ColorObject standard);

        /// <summary>
        /// One graph per shown standard of the job, filled from its scans.
        /// </summary>
        public void InitFromJob(Zalterix.Object.Job job)
        {
            m_graphList.Clear();
            panel1.Controls.Clear();
            if (job == null) return;

            int height = m_viewType == ViewType.Dashboard ? 75 : 125;
            var validPatches = JobUtils2.FindValidPatchesForSides(job, PressSideType.Both);
            var standards = job.GetStandards().Where(s => isShown(s) && job.ColorBar.FindPatchIndexesForStandard(s, validPatches).Length > 0).ToList();
            for (int i = 0; i < standards.Count; i++)
            {
                ColorObject std = standards[i];
                BarGraph graph = new BarGraph();
                graph.Tag = std;
                graph.GraphTitleAlignment = StringAlignment.Center;
                graph.setTitle(StringConstants.DeltaE + ": " + std.Name);
                graph.Height = height;
                graph.Left = 0;
                graph.Width = Width - SystemInformation.VerticalScrollBarWidth;
                graph.Top = 56 + i * (height + 10);
                graph.AutoScaleY = false;
                graph.ExpectedBarCount = graph.CalcMaxBarsForWidth(graph.Width);
                graph.MinY = 0.0;
                graph.MaxY = 10.0;
                graph.LabelCountY = 3;
                graph.LabelDecimalPlacesY = 2;
                graph.ShowValue = false;
                graph.GraphBackColor = Color.White;
                graph.GridColor = Color.FromArgb(240, 240, 240);
                graph.ForeColor = Zalterix.Utilities.TextColor;
                graph.GraphTitleFont = m_viewType == ViewType.Dashboard ? new Font("Segoe UI", 9.0f) : new Font("Segoe UI", 11.0f);

                Tolerance tol = job.FindToleranceByStandardName(std.Name);
                if (tol != null)
                {
                    double maxDeltaE = tol.ColorObject.GetDeltaE();
                    graph.setGoodYRange(0.0, maxDeltaE);
                    // The scale reaches twice the tolerance, as in the overprints trend.
                    graph.MaxY = 2.0 * maxDeltaE;
                }
                panel1.Controls.Add(graph);
                m_graphList.Add(graph);
            }
            LoadFromScans(job);
        }

        /// <summary>
        /// Draws a bar per scan in every graph; scans without the patch keep no bar.
        /// </summary>
        public void LoadFromScans(Zalterix.Object.Job job)
        {
            if (job == null) return;
            TriStatus status = job.ScanCount > 0 ? TriStatus.pass : TriStatus.none;
            var validPatches = JobUtils2.FindValidPatchesForSides(job, PressSideType.Both);
            foreach (BarGraph graph in m_graphList)
            {
                ColorObject standard = graph.Tag as ColorObject;
                if (standard == null) continue;
                Tolerance tol = job.FindToleranceByStandardName(standard.Name);
                if (tol == null) continue;
                double maxDeltaE = System.Math.Round(tol.ColorObject.GetDeltaE(), 2);
                double[] lab1 = standard.GetLab().Select(v => System.Math.Round(v, 2)).ToArray();

                graph.BarCount = job.ScanCount;
                if (job.ScanCount >= graph.ExpectedBarCount)
                {
                    graph.Width = graph.CalcMinWidthToHoldBars(graph.BarCount);
                    graph.ExpectedBarCount = graph.BarCount;
                }
                for (int scanIndex = 0; scanIndex < job.ScanCount; scanIndex++)
                {
                    var measure = job.FindMeasuredColorForStandard(standard, scanIndex, validPatches);
                    if (measure == null) continue;
                    double[] lab2 = measure.GetLab().Select(v => System.Math.Round(v, 2)).ToArray();
                    // A gray balance standard takes the job's G7 formula, as the Grays table does.
                    double deltaE = System.Math.Round(standard.IsGrayBalance ? Zalterix.Object.ColorLib.DeltaE(lab1, lab2, job.G7DeltaEFormula, job.GetG7DeltaEFormulaLCHFactors())
                        : Zalterix.Object.ColorLib.DeltaE(lab1, lab2, job.GetProcessDeltaEFormula(), job.GetProcessDeltaEFormulaLCHFactors(job.GetProcessDeltaEFormula())), 2);
                    graph.setBar(scanIndex, deltaE, standard.GetColor(), (scanIndex + 1).ToString(), string.Format("∆E: {0:F2}\nScan: {1:D}", deltaE, scanIndex + 1));
                    if (deltaE > maxDeltaE)
                        status = TriStatus.fail;
                }
                graph.Refresh();
            }
            m_triStatus = status;
            // Mono does not stop at the last full page as Windows does: Maximum scrolls the graphs out of sight.
            HorizontalScroll.Value = HorizontalScroll.Maximum - HorizontalScroll.LargeChange + 1;
            PerformLayout();
        }
    }
}

namespace telraLor
{
    /// <summary>
    /// ΔE trend of the gray balance patches.
    /// </summary>
    public class GrayBalanceDeltaETrendView : StandardsDeltaETrendView
    {
        public GrayBalanceDeltaETrendView() : this(ViewType.Normal) { }
        public GrayBalanceDeltaETrendView(ViewType viewType) : base(viewType) { }
        protected override bool isShown(ColorObject standard) { return standard.IsGrayBalance; }
    }

    /// <summary>
    /// ΔE trend of the substrate (paper) patch; a new scan is drawn by loading all scans again.
    /// </summary>
    public class SpectroEdgeSubstrateDeltaETrendView : StandardsDeltaETrendView
    {
        public SpectroEdgeSubstrateDeltaETrendView() : this(ViewType.Normal) { }
        public SpectroEdgeSubstrateDeltaETrendView(ViewType viewType) : base(viewType) { }
        protected override bool isShown(ColorObject standard) { return standard.IsSubstrate; }

        public void AddLatestScan(Zalterix.Object.Job job)
        {
            LoadFromScans(job);
        }
    }
}
