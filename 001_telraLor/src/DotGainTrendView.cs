using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Trend over the scans of the tint patches' dot gain (TVI), one line per tint. The check box
    /// switches to the printed dot area (TV); the owner is told so it can lay the report out again.
    /// </summary>
    public class DotGainTrendView : UserControl
    {
        private readonly ViewType m_viewType;
        private readonly CheckBox deltaTviCheckBox;
        private readonly TrendGraphView trendGraphView1;
        private PelvaNix.Job m_job;
        private int[] m_scanIndexes = new int[0];
        private PressSideType m_pressSide;

        public event DotGainTrendViewChckChngHandler DotGainTrendViewChckChngEvent;

        public DotGainTrendView() : this(ViewType.Normal)
        {
        }

        public DotGainTrendView(ViewType viewType)
        {
            m_viewType = viewType;
            deltaTviCheckBox = new CheckBox { Text = telraLor.Strings.StringConstants.TVI, Checked = true, AutoSize = true, Dock = DockStyle.Top };
            deltaTviCheckBox.CheckedChanged += (s, e) =>
            {
                loadGraph();
                DotGainTrendViewChckChngEvent?.Invoke();
            };
            trendGraphView1 = new TrendGraphView { Dock = DockStyle.Fill };
            if (viewType == ViewType.Report)
                trendGraphView1.AdjustForReport();
            Controls.Add(trendGraphView1);
            Controls.Add(deltaTviCheckBox);
            BackColor = Color.White;
            Size = new Size(865, 300);
        }

        /// <summary>
        /// Charts the tints of the job over the given scans.
        /// </summary>
        public void LoadJob(PelvaNix.Job job, int[] scanIndexes, PressSideType pressSide)
        {
            m_job = job;
            m_scanIndexes = scanIndexes ?? new int[0];
            m_pressSide = pressSide;
            loadGraph();
        }

        private void loadGraph()
        {
            if (m_job == null) return;
            TrendGraphOptions options = new TrendGraphOptions();
            options.m_DataType = deltaTviCheckBox.Checked ? "Dot Gain" : "Dot Area";
            options.m_IsLine = true;
            options.m_ShowTints = true;
            options.m_scanIndexes = m_scanIndexes;

            // One line per tint (ink and dot percent) found on the colour bar, in its ink's colour:
            // a tint patch keeps no colour of its own once a Press run has saved the job (white).
            var tints = new List<GraphColorInfo>();
            foreach (PelvaNix.Patch patch in m_job.ColorBar.Patches)
            {
                double dp = patch.DotPercent;
                if (dp <= 0 || dp >= 100) continue;
                if (tints.Any(t => t.m_InkIndex == patch.InkIndex && t.m_DotPercent == dp)) continue;
                GraphColorInfo info = new GraphColorInfo();
                info.m_Color = m_job.Inks[patch.InkIndex].calcScreenColor();
                info.m_DotPercent = dp;
                info.m_InkIndex = patch.InkIndex;
                info.m_PatchType = patch.PatchType;
                tints.Add(info);
            }
            options.m_WhichTints = tints.ToArray();
            trendGraphView1.LoadData(m_job, options, false);
        }
    }
}
