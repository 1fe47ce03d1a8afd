using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Gray balance tab of the press window: the gray balance table, the ΔLab graphs of the gray
    /// patches and their ΔE trend over the scans. A job without gray balance patches lists nothing.
    /// </summary>
    public class GraysTabControl : ViewTabControl
    {
        private readonly string TABLE_STRING = StringConstants.Table;
        private readonly string DELTA_LAB_STRING = StringConstants.DeltaLab;
        private readonly string DE_TREND_STRING = StringConstants.DeltaETrend;

        private readonly GraysTablePanel graysTablePanel1;
        private readonly DeltaLabGraphView deltaLabGraphView1;
        private readonly GrayBalanceDeltaETrendView grayBalanceDeltaETrendView1;

        public event EventHandler PatchSelectionChanged;

        public GraysTabControl()
        {
            graysTablePanel1 = new GraysTablePanel();
            graysTablePanel1.SelectionChanged += (s, e) => PatchSelectionChanged?.Invoke(this, e);
            deltaLabGraphView1 = new DeltaLabGraphView();
            grayBalanceDeltaETrendView1 = new GrayBalanceDeltaETrendView();
            registerView(TABLE_STRING, graysTablePanel1);
            registerView(DELTA_LAB_STRING, deltaLabGraphView1);
            registerView(DE_TREND_STRING, grayBalanceDeltaETrendView1);
        }

        public bool ShowLCH
        {
            get { return graysTablePanel1.ShowLCH; }
            set { graysTablePanel1.ShowLCH = value; }
        }

        /// <summary>
        /// Patch index of the row selected in the table, or -1.
        /// </summary>
        public int SelectedPatch
        {
            get { return graysTablePanel1.SelectedPatchIndex; }
            set { graysTablePanel1.SelectedPatchIndex = value; }
        }

        /// <summary>
        /// Lists the views for the job (the ΔE views only when the job rates gray balance ΔE) and
        /// resets them; the scans are loaded by LoadFromScan.
        /// </summary>
        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob)
        {
            clearTabs();
            if (!job.ColorBar.HasPatchType(PelvaNix.PatchType.BAL)) return;

            addTab(Properties.Resources.table, TABLE_STRING);
            if (job.AllowGrayBalanceDE)
            {
                addTab(Properties.Resources.ellipse, DELTA_LAB_STRING);
                addTab(Properties.Resources.delta_e_trend_icon_18x18, DE_TREND_STRING);
            }
            graysTablePanel1.InitFromJob(job);
            deltaLabGraphView1.ClearData();
            deltaLabGraphView1.LoadGrayBalanceDataFromJob(newJob, -1);
            grayBalanceDeltaETrendView1.InitFromJob(newJob);
            selectTab(TABLE_STRING);
        }

        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex)
        {
            if (!job.ColorBar.HasPatchType(PelvaNix.PatchType.BAL)) return;
            graysTablePanel1.LoadFromScan(job, newJob, scanIndex);
            deltaLabGraphView1.LoadGrayBalanceDataFromJob(newJob, scanIndex);
            grayBalanceDeltaETrendView1.LoadFromScans(newJob);
        }

        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            return graysTablePanel1.CalcStatus(ignorePatches);
        }

        /// <summary>
        /// Shows the view a dashboard cell stands for (the table for any other cell type).
        /// </summary>
        internal void SelectNewTab(DashboardCellType cellType)
        {
            switch (cellType)
            {
                case DashboardCellType.GrayBalDeltaLab: selectTab(DELTA_LAB_STRING); break;
                case DashboardCellType.GrayBalanceDeltaETrend: selectTab(DE_TREND_STRING); break;
                default: selectTab(TABLE_STRING); break;
            }
        }
    }

    /// <summary>
    /// G7 tab of the press window: the G7 table and the HC, HR, SC and 100% CMY graphs of the
    /// chosen scan.
    /// </summary>
    public class G7TabControl : ViewTabControl
    {
        private readonly string TABLE_STRING = StringConstants.Table;
        private const string HC_STRING = DashboardCell.HC;
        private const string HR_STRING = DashboardCell.HR;
        private const string SC_STRING = DashboardCell.SC;
        private const string CMY100_STRING = DashboardCell.CMY100;

        private readonly G7TablePanel g7TablePanel1;
        private readonly G7_HCView g7HCView1;
        private readonly G7_HRView g7HRView1;
        private readonly G7_SCView g7SCView1;
        private readonly G7_CMY100View g7CMY100View1;

        private Zalterix.Object.Job m_job;
        private int m_scanIndex;

        public G7TabControl()
        {
            g7TablePanel1 = new G7TablePanel();
            g7HCView1 = new G7_HCView();
            g7HRView1 = new G7_HRView();
            g7SCView1 = new G7_SCView();
            g7CMY100View1 = new G7_CMY100View();
            registerView(TABLE_STRING, g7TablePanel1);
            registerView(HC_STRING, g7HCView1);
            registerView(HR_STRING, g7HRView1);
            registerView(SC_STRING, g7SCView1);
            registerView(CMY100_STRING, g7CMY100View1);
            foreach (Control view in new Control[] { g7HCView1, g7HRView1, g7SCView1, g7CMY100View1 })
            {
                view.VisibleChanged += graphView_Refit;
                view.SizeChanged += graphView_Refit;
            }
        }

        /// <summary>
        /// A G7 graph view fits its boxes to its own size when it loads a scan; a view that is not
        /// shown keeps an old size, so the scan is loaded into it again once it is shown or resized.
        /// </summary>
        private void graphView_Refit(object sender, EventArgs e)
        {
            if (m_job == null || !((Control)sender).Visible) return;
            if (sender == g7HCView1) g7HCView1.LoadFromJob(m_job, m_scanIndex);
            else if (sender == g7HRView1) g7HRView1.LoadFromJob(m_job, m_scanIndex);
            else if (sender == g7SCView1) g7SCView1.LoadFromJob(m_job, m_scanIndex);
            else g7CMY100View1.LoadFromJob(m_job, m_scanIndex);
        }

        public int SelectedPatch
        {
            get { return g7TablePanel1.SelectedPatchIndex; }
            set { g7TablePanel1.SelectedPatchIndex = value; }
        }

        public void InitFromJob(Zalterix.Object.Job job)
        {
            clearTabs();
            m_job = null;
            if (job == null) return;
            addTab(Properties.Resources.table, TABLE_STRING);
            addTab(Properties.Resources.curve_graph, HC_STRING);
            addTab(Properties.Resources.curve_graph, HR_STRING);
            addTab(Properties.Resources.curve_graph, SC_STRING);
            addTab(Properties.Resources.ellipse, CMY100_STRING);
            g7TablePanel1.InitFromJob(job);
            g7HCView1.ClearData();
            g7HRView1.ClearData();
            g7SCView1.ClearData();
            g7CMY100View1.ClearData();
            selectTab(TABLE_STRING);
        }

        public void LoadFromScan(Zalterix.Object.Job job, int scanIndex)
        {
            if (job == null) return;
            m_job = job;
            m_scanIndex = scanIndex;
            g7TablePanel1.LoadFromScan(job, scanIndex);
            g7HCView1.LoadFromJob(job, scanIndex);
            g7HRView1.LoadFromJob(job, scanIndex);
            g7SCView1.LoadFromJob(job, scanIndex);
            g7CMY100View1.LoadFromJob(job, scanIndex);
        }

        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            return g7TablePanel1.CalcStatus(ignorePatches);
        }

        internal void SelectNewTab(DashboardCellType cellType)
        {
            switch (cellType)
            {
                case DashboardCellType.G7HC: selectTab(HC_STRING); break;
                case DashboardCellType.G7HR: selectTab(HR_STRING); break;
                case DashboardCellType.G7SC: selectTab(SC_STRING); break;
                case DashboardCellType.G7CMY100: selectTab(CMY100_STRING); break;
                default: selectTab(TABLE_STRING); break;
            }
        }
    }
}
