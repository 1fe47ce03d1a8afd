/*
 * Hosts a job's substrate views beside a list of tabs: a table, a Delta L*a*b* graph and,
 * depending on the substrate tolerance, a Delta E trend or a Delta Lab trend. Each list row holds
 * an icon and a display string, and selecting a row shows the one view whose string matches and
 * hides the rest. InitFromJob rebuilds the rows and initializes every view. LoadFromScan then
 * feeds scans to the views, appending the newest scan or reloading all of them. Dashboard
 * double-clicks arrive through SelectNewTab, which selects a row by its string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using PelvaNix;
using System.Drawing;
using telraLor.Strings;
using DashboardCellType = Zalterix.Object.DashboardCellType;

namespace telraLor
{
    public partial class SubstrateTabControl : UserControl
    {
        const int TABLE = 0;

        /// <summary>
        /// These strings serve both as row labels and as the keys the selection handler and
        /// GetSelectedIndexFromName compare against, so the row text and these fields have to stay
        /// identical.
        /// </summary>
        string   SUBSTRATE_TABLE_STRING = StringConstants.Table;
        string   DELTA_LAB_STRING = "Delta L*a*b*";
        string   SUBSTRATE_DE_TREND = StringConstants.DeltaETrend;
        string   SUBSTRATE_DLAB_TREND = MasterLocalizationList.DeltaLabTrend;
                     
        public SubstrateTabControl()
        {
            InitializeComponent();
            // Two default rows so the list is not empty before a job is loaded; InitFromJob
            // replaces them.
            tabGridView.Rows.Add(Properties.Resources.table, SUBSTRATE_TABLE_STRING);
            tabGridView.Rows.Add(Properties.Resources.ellipse, DELTA_LAB_STRING);
            // This selection happens before the handler is attached, so it shows no view; every
            // view stays hidden until the selection changes.
            tabGridView.Rows[0].Selected = true;

            tabGridView.SelectionChanged += new EventHandler(tabGridView_SelectionChanged);
            // Hover behavior is shared with the solids tab through its static handlers.
            tabGridView.CellMouseEnter += SolidsTabControl.TabGridView_CellMouseEnter;
            tabGridView.CellMouseLeave += SolidsTabControl.TabGridView_CellMouseLeave;
            // Restricts the Delta L*a*b* graph to substrate data before any job is loaded.
            deltaLabGraphView1.ShowSubstrateOnly();
            substrateTablePanel1.Hide();
            deltaLabGraphView1.Hide();
            spectroEdgeSubstrateDeltaETrendView1.Hide();
            substrateDeltaLabTrendView1.Hide();  
            // Mono leaves a hidden anchored view at its old size while the tab is resized (and
            // takes that as its anchoring), so each view is fitted beside the list when shown.
            foreach (Control view in new Control[] { substrateTablePanel1, deltaLabGraphView1, spectroEdgeSubstrateDeltaETrendView1, substrateDeltaLabTrendView1 })
                view.VisibleChanged += (s, e) => { if (view.Visible) view.SetBounds(view.Left, view.Top, ClientSize.Width - view.Left, ClientSize.Height - view.Top); };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rc = this.ClientRectangle;
            rc.Width--;
            rc.Height--;
        }
        #region substrate tab
        /// <summary>
        /// Initialize from a Job (scans will be empty)
        /// </summary>
        /// <param name="job"></param>
        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob)
        {
            // Rows are cleared first. For a job whose color bar has no PAP patch the list stays
            // empty and none of the views is reinitialized.
            tabGridView.RowCount = 0;
            if (!job.ColorBar.HasPatchType(PatchType.PAP)) return;
            // The row gets its values before it is added: under Mono, Rows.Add(values) adds the row
            // (raising SelectionChanged on the first one) before it sets them, and no view would show.
            DataGridViewRow firstRow = new DataGridViewRow();
            firstRow.CreateCells(tabGridView, Properties.Resources.table, SUBSTRATE_TABLE_STRING);
            tabGridView.Rows.Add(firstRow);
            // With substrate ΔE allowed, the Delta L*a*b* row is added together with one trend
            // row: the ΔE trend when the tolerance has no delta Lab values, otherwise the ΔLab
            // trend. Without it, only the ΔLab trend can appear. A missing substrate tolerance
            // adds no trend row in either case.
            if (job.AllowSubstrateDE)
            { 
                tabGridView.Rows.Add(Properties.Resources.ellipse, DELTA_LAB_STRING);
                // 1) delta Euv trend, or 2) delta Lab trends
                Zalterix.Object.Tolerance sTol = newJob.FindToleranceForSubstrate();
                if (sTol != null && !sTol.ColorObject.HasDeltaLab)
                    tabGridView.Rows.Add(Properties.Resources.delta_e_trend_icon_18x18, SUBSTRATE_DE_TREND);
                else if (sTol != null && sTol.ColorObject.HasDeltaLab)
                    tabGridView.Rows.Add(Properties.Resources.bar_graph, SUBSTRATE_DLAB_TREND);
            }else
            { 
                Zalterix.Object.Tolerance sTol = newJob.FindToleranceForSubstrate();
                if (sTol != null && sTol.ColorObject.HasDeltaLab)
                    tabGridView.Rows.Add(Properties.Resources.bar_graph, SUBSTRATE_DLAB_TREND); 
            }   
            // Selects the table row once all rows exist.
            tabGridView.Rows[0].Selected = true;

            // The table is loaded from the first job object and the graphs from the second; the
            // trend view's InitFromJob also loads any scans the job already holds.
            substrateTablePanel1.InitFromJob(job, false);
            deltaLabGraphView1.ClearData();
            deltaLabGraphView1.LoadSubstrateDataFromJob(newJob, -1);
            spectroEdgeSubstrateDeltaETrendView1.InitFromJob(newJob);
            substrateDeltaLabTrendView1.InitFromJob(newJob);
        }

        /// <summary>
        /// Load from scan data
        /// </summary>
        /// <param name="job"></param>
        /// <param name="scanIndex"></param>
        /// <param name="isNew">whether this is a new scan, or we are loading the job</param>
        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex, bool isNew)
        {
            // The same PAP check as InitFromJob, so scans of a job without a substrate patch leave
            // every view unchanged.
            if (!job.ColorBar.HasPatchType(PatchType.PAP)) return;
            substrateTablePanel1.LoadFromScan(job, scanIndex, false);
            deltaLabGraphView1.LoadSubstrateDataFromJob(newJob, scanIndex);
            // A new scan is appended to the trend views; otherwise they reload every scan, which
            // also recomputes their status.
            if(isNew)
            {
                spectroEdgeSubstrateDeltaETrendView1.AddLatestScan(newJob);
                substrateDeltaLabTrendView1.AddLatestScan(newJob);
            }
            else
            {
                spectroEdgeSubstrateDeltaETrendView1.LoadFromScans(newJob);
                substrateDeltaLabTrendView1.LoadFromScans(newJob);
            }
        }

        /// <summary>
        /// Calculate status of tolerance exceedances
        /// </summary>
        /// <param name="ignorePatches"></param>
        /// <returns></returns>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            // The status comes only from the table panel; the trend views' own TriStatus is not
            // consulted here.
            return substrateTablePanel1.CalcStatus(ignorePatches);
        }

        #endregion

        #region Tab Control
        private void tabGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Does nothing while no row is selected, for example right after the rows are cleared.
            if (tabGridView.SelectedRows.Count < 1) return;

            // Column 1 holds the display string that identifies the view.
            string name = (string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value;

            if(name == SUBSTRATE_TABLE_STRING)
            {
                substrateTablePanel1.Show();
                deltaLabGraphView1.Hide();
                spectroEdgeSubstrateDeltaETrendView1.Hide();
                substrateDeltaLabTrendView1.Hide();
            }else if (name == DELTA_LAB_STRING)
            {
                substrateTablePanel1.Hide();
                deltaLabGraphView1.Show();
                spectroEdgeSubstrateDeltaETrendView1.Hide();
                substrateDeltaLabTrendView1.Hide();
            }
            else if ( name == SUBSTRATE_DE_TREND )
            {
                substrateTablePanel1.Hide();
                deltaLabGraphView1.Hide();
                spectroEdgeSubstrateDeltaETrendView1.Show();
                substrateDeltaLabTrendView1.Hide();  
            }
            else if (name == SUBSTRATE_DLAB_TREND)
            {
                substrateTablePanel1.Hide();
                deltaLabGraphView1.Hide();
                spectroEdgeSubstrateDeltaETrendView1.Hide();
                substrateDeltaLabTrendView1.Show();
            }
            else
            {
                substrateTablePanel1.Hide();
                deltaLabGraphView1.Hide();
                spectroEdgeSubstrateDeltaETrendView1.Hide();
                substrateDeltaLabTrendView1.Hide();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Show LCH
        /// </summary>
        public bool ShowLCH
        {
            // Passed straight through to the table panel, which owns the setting.
            get { return substrateTablePanel1.ShowLCH; }
            set { substrateTablePanel1.ShowLCH = value; }
        }
        #endregion
        #region dashboard panel double click event
        /// <summary>
        /// Hide or show the substrate tab contents
        /// </summary>
        internal void SelectNewTab(DashboardCellType viewType)
        {
            // Does nothing when no row is selected, which includes an empty list.
            if (tabGridView.SelectedRows.Count < 1) return;

            string selectedName = SUBSTRATE_TABLE_STRING;
            switch (viewType)
            {
                case DashboardCellType.SubstrateTable:
                    selectedName = SUBSTRATE_TABLE_STRING;
                    break;
                case DashboardCellType.SubstrateDeltaLab:
                    selectedName = DELTA_LAB_STRING;
                    break;
                case DashboardCellType.SubstrateDeltaETrend:
                    selectedName = SUBSTRATE_DE_TREND;
                    break;
                // Every other cell type, including any not listed here, maps to the ΔLab trend.
                default:
                    selectedName = SUBSTRATE_DLAB_TREND;
                    break;
            }
            LoadSubstrateTabFromDashboardCellDoubleClick(selectedName);
        }

        /// <summary>
        /// Load table or graphs 
        /// for substrate from dashboard cell double click
        /// </summary>
        /// <param name="selectedName"></param>
        private void LoadSubstrateTabFromDashboardCellDoubleClick(string selectedName)
        {
            // A name not in the list, such as a trend row this job did not add, falls back to row
            // 0, the table.
            int rowIndex = GetSelectedIndexFromName(selectedName);
            tabGridView.Rows[rowIndex].Selected = true;
            
        }
        public int GetSelectedIndexFromName(string name)
        {
            for (int i = 0; i < tabGridView.Rows.Count;i++)
            {
                // Compares the column's value as a string against the exact display text; the
                // first match wins.
                if (tabGridView[1,tabGridView.Rows[i].Index].Value.ToString() == name)
                    return i;
            }
           // 0 doubles as the not-found result, so callers cannot tell a miss from the first row.
           return 0;
        }
        #endregion

        /// <summary>
        /// Resize controls for touch screen
        /// </summary>
        public void AdjustForTouchScreen()
        {
            // The row template affects only rows added afterwards, such as those InitFromJob
            // rebuilds; rows already in the list keep their height.
            tabGridView.RowTemplate.Height = 64;
        }
    }
}
