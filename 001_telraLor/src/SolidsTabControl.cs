/*
 * Hosts a job's solids views. A two-column grid of icon and name rows acts as a tab strip:
 * selecting a row hides all views and shows the one whose name string matches. InitFromJob builds
 * the rows from the job's DE/DD permissions and resets each view. LoadFromScan then feeds one scan
 * to every view at once and stores the job and scan index that later side changes and SmartInk
 * alerts reuse. The press side chosen in the selector is saved per tab in user settings and read
 * back when that tab is shown. A More/Less row toggles extra rows that start hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Object;
using Zalterix.Object.Notification.Teams;
using PelvaNix;
using DaldaVex.Extensions.CopyProperties;
using telraLor.Common.SmartInk;
using telraLor.Properties;
using DashboardCellType = Zalterix.Object.DashboardCellType;
using PatchType = Zalterix.Object.PatchType;


namespace telraLor
{
    public partial class SolidsTabControl : UserControl
    {
        /// <summary>
        /// True only while InitFromJob runs, so pressSide_SelectionChanged ignores side changes
        /// made while the rows and views are being rebuilt.
        /// </summary>
        bool m_isLoading = false;

        /// <summary>
        /// Both job objects are set by InitFromJob and LoadFromScan; pressSide_SelectionChanged
        /// reloads views from them, and the SmartInk alert takes its job name from m_job.
        /// </summary>
        PelvaNix.Job m_job;
        Zalterix.Object.Job m_newJob;
        /// <summary>
        /// -1 after InitFromJob means no scan has been loaded yet; views reloaded on a side change
        /// then get -1 as their scan index.
        /// </summary>
        int m_scanIndex = -1; // used to save the most recent scanIndex displayed

        /// <summary>
        /// Makes SetStandardSize run only the first time the SmartInk tab is shown in this
        /// control's lifetime.
        /// </summary>
        bool m_didSetStandardSize = false;

        private int m_deltaEIndex = -1;
        private int m_deltaDIndex = -1;
        private int m_chromaHueIndex = -1;
        private int m_deltaETrendIndex = -1;
        private int m_deltaDTrendIndex = -1;
        /// <summary>
        /// Row positions of the rows that start hidden behind More; -1 means the row was not added
        /// for this job.
        /// </summary>
        private int m_spiderIndex = -1;
        private int m_curvesIndex = -1;

        /// <summary>
        /// Last selected row that is a real tab, never the More/Less row, so toggling More/Less can
        /// put the selection back where it was.
        /// </summary>
        private int m_tabGridViewPreviousSelectedIndex = 0;


        /// <summary>
        /// Every view except the solids table starts hidden, so the table is the one visible view
        /// until a tab row is selected. AllowSplitOption is turned off here after the designer
        /// turned it on; the selection handler sets it again per tab.
        /// </summary>
        public SolidsTabControl()
        {
            InitializeComponent();

            tabGridView.SelectionChanged += tabGridView_SelectionChanged;
            solidsTablePanel1.SelectionChanged += solidsTablePanel1_SelectionChanged;
            operatorGearSelector1.SelectionChanged += pressSide_SelectionChanged;
            operatorGearSelector1.AllowSplitOption = false;

            //Cursor Hover Handler
            tabGridView.CellMouseEnter += TabGridView_CellMouseEnter;
            tabGridView.CellMouseLeave += TabGridView_CellMouseLeave;

            solidsInkCheckListPanel1.Hide();
            smartInkPanel.Hide();
            deltaEGraphView1.Hide();
            densityGraphView1.Hide();
            spiderGamutView1.Hide();
            chromaHueView1.Hide();
            curvesView1.Hide();
            deltaDTrendView.Hide();
            deltaETrendView.Hide();

            smartInkPanel.SubmitSmartInkCorrectionForReview += SmartInkPanelOnSubmitSmartInkCorrectionForReview;
        }

        private void SmartInkPanelOnSubmitSmartInkCorrectionForReview(object sender, BaseSmartInkAlertArgs args)
        {
            // Builds the press alert from the job name, the selected standard's name (null when no
            // standard is selected) and a 1-based scan number, then copies the panel's alert
            // properties onto it. Example: with m_scanIndex 2 the alert carries ScanNumber 3;
            // straight after InitFromJob, -1 gives 0.
            var smartInkArgs = args.CopyPropertiesTo(new PressSmartInkAlertArgs
            {
                JobName = m_job.Name,
                StandardName = smartInkPanel.ViewModel.SelectedStandard?.Name,
                ScanNumber = m_scanIndex + 1
            }, true);

            ChromaDatabase.GlobalChromaDatabase.PushSmartInkAlert(smartInkArgs);
        }

        /// <summary>
        /// Static so it can be attached to any DataGridView through sender; RowIndex is -1 for the
        /// column header, so the cursor only changes over data rows.
        /// </summary>
        public static void TabGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                DataGridView tabGridView = sender as DataGridView;
                tabGridView.Cursor = Cursors.Default;
            }
        }

        //Hover cursor handler
        public static void TabGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                DataGridView tabGridView = sender as DataGridView;
                tabGridView.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Reloads only the view behind the selected tab for the new side and saves that side under
        /// the tab's own setting, so each tab remembers its side separately. Delta E returns before
        /// Save, so no side is stored for it. The name is read from column 1 of the first selected
        /// row.
        /// </summary>
        private void pressSide_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            string name = (string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value;
            PressSideType pressSide = operatorGearSelector1.SelectedSide;

            if (name == SOLIDS_TABLE)
            {
                solidsTablePanel1.LoadPatches(pressSide, -1, false, m_job, m_newJob);
                Settings.UserSettings.SolidsTable_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_INKCHECK)
            {
                solidsInkCheckListPanel1.InitFromJob(m_job, m_newJob, pressSide);
                solidsInkCheckListPanel1.LoadFromScan(m_newJob, m_scanIndex);
                Settings.UserSettings.SolidsInkCheck_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_SMARTINK)
            {
                smartInkPanel.LoadFromJob(m_newJob, m_scanIndex, pressSide);
                Settings.UserSettings.SolidsSmartInk_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_DELTA_E)
            {
                return; //DeltaEGraph doesn't have a side
            }
            else if (name == SOLIDS_DELTA_D)
            {
                densityGraphView1.LoadData(m_newJob, m_scanIndex, pressSide, false);
                Settings.UserSettings.SolidsDeltaD_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_CHROMA_HUE)
            {
                chromaHueView1.LoadFromJob(m_newJob, m_scanIndex, pressSide, null, false);
                Settings.UserSettings.SolidsChromaHue_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_SPIDER)
            {
                spiderGamutView1.LoadFromJob(m_newJob, m_scanIndex, pressSide, false);
                Settings.UserSettings.SolidsSpiderGamut_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_CURVES)
            {
                curvesView1.LoadFromJob(m_newJob, m_scanIndex, pressSide);
                Settings.UserSettings.SolidsCurves_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_DE_TREND)
            {
                deltaETrendView.InitFromJob(m_newJob, m_scanIndex, pressSide);
                Settings.UserSettings.SolidsDeltaETrend_Sides = pressSide.ToString();
            }
            else if (name == SOLIDS_DD_TREND)
            {
                deltaDTrendView.InitFromJob(m_newJob, m_scanIndex, pressSide);
                Settings.UserSettings.SolidsDeltaDTrend_Sides = pressSide.ToString();
            }

            Settings.UserSettings.Save();
        }


        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle drawRect = this.ClientRectangle;
            drawRect.Width--;
            drawRect.Height--;
        }

        #endregion

        #region public properties

        public int SelectedPatch
        {
            get { return solidsTablePanel1.SelectedPatchIndex; }
            set { solidsTablePanel1.SelectedPatchIndex = value; }
        }

        public string SelectedTab
        {
            get
            {
                // Column 1 holds the tab name string; a selected row must exist, which InitFromJob
                // ensures by selecting row 0.
                return (string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value;
            }
        }

        #endregion

        #region InitFromJob

        /// <summary>
        /// Rebuilds the tab rows and resets every view for a new job; LoadFromScan is expected
        /// afterwards to fill the views with scan data.
        /// </summary>
        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob)
        {
            m_isLoading = true;

            // The SmartInk row is left out when this setting equals 4.
            var isCmykPlus = Settings.UserSettings.ChromaProductType == 4;

            // clean up the tab grid view so it can be refilled
            tabGridView.RowCount = 0;

            // the order here specifies what order the icons will be displayed
            // The row gets its values before it is added: under Mono, Rows.Add(values) adds the row
            // (raising SelectionChanged on the first one) before it sets them, and no view would show.
            DataGridViewRow firstRow = new DataGridViewRow();
            // Example of the resulting order with DE and DD both allowed and product type not 4: 0
            // table, 1 Delta E, 2 Delta D, 3 InkCheck, 4 SmartInk, 5 chroma hue, 6 DE trend, 7 DD
            // trend, 8 More, 9 spider, 10 curves, so m_spiderIndex is 9 and m_curvesIndex is 10.
            // With DD allowed but not DE: 0 table, 1 Delta D, 2 DD trend, 3 More, 4 curves, and
            // m_spiderIndex is -1.
            firstRow.CreateCells(tabGridView, telraLor.Properties.Resources.table, SOLIDS_TABLE);
            tabGridView.Rows.Add(firstRow);
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.delta_E, SOLIDS_DELTA_E });
            if (job.AllowProcessSolidsDD || job.AllowSpotSolidsDD) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.delta_D, SOLIDS_DELTA_D });
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.inkcheck, SOLIDS_INKCHECK });
            if (!isCmykPlus && (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE)) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.smartink, SOLIDS_SMARTINK });
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.ellipse, SOLIDS_CHROMA_HUE });
            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.delta_e_trend_icon_18x18, SOLIDS_DE_TREND });
            if (job.AllowProcessSolidsDD || job.AllowSpotSolidsDD) tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.delta_d_trend_icon_18x18, SOLIDS_DD_TREND });
            
            // Rows added after this one are the extras that More reveals; the row's label and icon
            // are swapped between More and Less by the selection handler.
            tabGridView.Rows.Add(new object[] { determineImage(MORE), MORE });

            if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE)
            {
                tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.spider, SOLIDS_SPIDER });
                m_spiderIndex = tabGridView.Rows.Count - 1;
                if (m_spiderIndex != -1) tabGridView.Rows[m_spiderIndex].Visible = false;
            }
            else
                m_spiderIndex = -1;

            // Curves is added for every job, so m_curvesIndex always points at the last row.
            tabGridView.Rows.Add(new object[] { telraLor.Properties.Resources.spectral_curve, SOLIDS_CURVES });
            m_curvesIndex = tabGridView.Rows.Count - 1;
            if (m_curvesIndex != -1) tabGridView.Rows[m_curvesIndex].Visible = false;

            // Selecting row 0 runs the selection handler, which shows the table and records 0 as
            // the previous tab index for the new row set.
            tabGridView.Rows[0].Selected = true; // set selection made here

            // The selector must learn the job's sides before GetPressSideFromUserSettings, which
            // checks the stored side against the selector's items.
            operatorGearSelector1.InitFromJob(newJob, PatchType.PATCH_TYPE_SOLIDS);
            var pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_TABLE);

            // Panel visibility is set here from the job because the selection handler, triggered
            // above, still sees the previous m_newJob when it sets the same panel.
            if (job.IsVisionJob)
            {
                operatorGearSelector1.SelectedSide = pressSide;
                operatorGearSelectorPanel.Show();
            }
            else
            {
                operatorGearSelectorPanel.Hide();
            }

            solidsTablePanel1.InitFromJob(job, newJob, pressSide, false);

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_INKCHECK);
            solidsInkCheckListPanel1.InitFromJob(job, newJob, pressSide);

            // The graph views drop data from the previous job; they are refilled by LoadFromScan.
            deltaEGraphView1.ClearData();
            densityGraphView1.ClearData();
            spiderGamutView1.ClearData();
            chromaHueView1.ClearData();
            curvesView1.ClearData();
            smartInkPanel.ClearData();

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_DE_TREND);
            deltaETrendView.InitFromJob(newJob, -1, pressSide);

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_DD_TREND);
            deltaDTrendView.InitFromJob(newJob, -1, pressSide);

            // The job fields are stored only now, after every view has been initialised.
            m_job = job;
            m_newJob = newJob;
            m_scanIndex = -1;

            m_isLoading = false;
        }

        #endregion

        //This function will use to share the same function for up down
        private Bitmap determineImage(string text)
        {
            if (text == MORE) return telraLor.Properties.Resources.showMore16x16;

            return telraLor.Properties.Resources.showLess16x16;
        }

        #region GetPressSideFromUserSettings
        /// <summary>
        /// Only SpectroEdge and SpectroEdge2 jobs read the stored side for the tab; every other job
        /// type gets Both whatever is saved.
        /// </summary>
        private PressSideType GetPressSideFromUserSettings(PelvaNix.JobType jobType, string tabName)
        {
            // For job types other than Vision and Spot, the stored settings are ignored and Both
            // (the whole sheet) is returned.
            PressSideType pressSide = PressSideType.Both;

            if (jobType == PelvaNix.JobType.SpectroEdge || jobType == PelvaNix.JobType.SpectroEdge2)
            {
                // Each setting holds an enum name; a string that is not a PressSideType name makes
                // Enum.Parse throw rather than reach the fallback below.
                if (tabName == SOLIDS_TABLE) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsTable_Sides);
                if (tabName == SOLIDS_INKCHECK) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsInkCheck_Sides);
                if (tabName == SOLIDS_SMARTINK) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsSmartInk_Sides);
                if (tabName == SOLIDS_DELTA_E) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaE_Sides);
                if (tabName == SOLIDS_DELTA_D) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaD_Sides);
                if (tabName == SOLIDS_CHROMA_HUE) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsChromaHue_Sides);
                if (tabName == SOLIDS_SPIDER) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsSpiderGamut_Sides);
                if (tabName == SOLIDS_CURVES) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsCurves_Sides);
                if (tabName == SOLIDS_DD_TREND) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaDTrend_Sides);
                if (tabName == SOLIDS_DE_TREND) pressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaETrend_Sides);

                //need some special logic here because of split vision job. Split is allowed in one case it is allowed in another
                // Need to see if current pressSide is supported by job.  If not, try to use the highest available option
                if (pressSide == PressSideType.Split)
                {
                    // A stored Split stays only if the selector offers Both; otherwise the
                    // selector's last item is used.
                    if (operatorGearSelector1.IndexOfItem(PressSideType.Both) == -1) 
                    {
                        // If the index of item is -1, the item is missing. In case the string in Settings file is abnormal, take the last item in the operator gear selector control.
                        if (operatorGearSelector1.ItemCount > 0) pressSide = operatorGearSelector1.ItemAtIndex(operatorGearSelector1.ItemCount - 1);
                    }
                }
                else
                {
                    // Example: a stored side the selector does not list for this job is replaced
                    // by the selector's last item; with no items the stored value is returned as
                    // is.
                    if (operatorGearSelector1.IndexOfItem(pressSide) == -1)
                    {
                        // If the index of item is -1, the item is missing. In case the string in Settings file is abnormal, take the last item in the operator gear selector control.
                        if (operatorGearSelector1.ItemCount > 0) pressSide = operatorGearSelector1.ItemAtIndex(operatorGearSelector1.ItemCount - 1);
                    }
                }
            }

            return pressSide;
        }

        #endregion

        #region SelectNewTab

        /// <summary>
        /// Opens the tab for a dashboard cell type. Types without a case, SmartInk included, fall
        /// back to the solids table. Nothing happens before InitFromJob has created and selected
        /// rows.
        /// </summary>
        internal void SelectNewTab(DashboardCellType viewType)
        {
            if (tabGridView.SelectedRows.Count < 1) return;

            string selectedName = SOLIDS_TABLE;
            switch (viewType)
            {
                case DashboardCellType.SolidsTable: selectedName = SOLIDS_TABLE; break;
                case DashboardCellType.SolidsDeltaE: selectedName = SOLIDS_DELTA_E; break;
                case DashboardCellType.SolidsDeltaD: selectedName = SOLIDS_DELTA_D; break;
                case DashboardCellType.SolidsInkCheck: selectedName = SOLIDS_INKCHECK; break;
                case DashboardCellType.SolidsSpider: selectedName = SOLIDS_SPIDER; break;
                case DashboardCellType.SolidsChromaHue: selectedName = SOLIDS_CHROMA_HUE; break;
                case DashboardCellType.SolidsCurves: selectedName = SOLIDS_CURVES; break; ;
                case DashboardCellType.SolidsDeltaETrend: selectedName = SOLIDS_DE_TREND; break;
                case DashboardCellType.SolidsDeltaDTrend: selectedName = SOLIDS_DD_TREND; break;
                default: break;
            }

            LoadSolidsTabFromDashboardCellDoubleClick(selectedName);
        }

        #endregion

        #region GetSelectedIndexFromName

        /// <summary>
        /// Returns the first row whose column 1 text equals the name, hidden rows included. A name
        /// with no row, such as SmartInk for product type 4 or spider when DE is not allowed, gives
        /// 0, the table row.
        /// </summary>
        public int GetSelectedIndexFromName(string name)
        {
            // in the current (fixed) column arrangement the tab name is in column 1
            for (int x = 0; x < tabGridView.Rows.Count; ++x)
            {
                if (tabGridView[1, tabGridView.Rows[x].Index].Value.ToString() == name) return x;
            }

            return 0;
        }
        #endregion
        #region LoadSolidsTabFromDashboardCellDoubleClick

        /// <summary>
        /// Selecting the row raises the grid's SelectionChanged, and that handler shows the view;
        /// chroma hue is additionally set to show all inks.
        /// </summary>
        private void LoadSolidsTabFromDashboardCellDoubleClick(string selectedName)
        {
            int index = GetSelectedIndexFromName(selectedName);
            tabGridView.Rows[index].Selected = true;

            if (selectedName == SOLIDS_CHROMA_HUE)
            {
                chromaHueView1.ShowAllInks();
            }
        }

        #endregion


        #region LoadFromScan

        /// <summary>
        /// Loads the scan into every view, not just the visible one, so switching tabs shows
        /// current data without a reload. Each view gets the side stored for its own tab, except
        /// SmartInk, which uses the selector's current side.
        /// </summary>
        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex, bool isNew, bool isOkSheet)
        {
            solidsTablePanel1.LoadFromScan(job, newJob, scanIndex, false);
            solidsInkCheckListPanel1.LoadFromScan(newJob, scanIndex);
            smartInkPanel.LoadFromJob(newJob, scanIndex, operatorGearSelector1.SelectedSide);

            var pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_DELTA_D);
            densityGraphView1.LoadData(newJob, scanIndex, pressSide, false);

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_DELTA_E);
            deltaEGraphView1.LoadData(newJob, scanIndex, pressSide, false);

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_SPIDER);
            spiderGamutView1.LoadFromJob(newJob, scanIndex, pressSide, false);

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_CHROMA_HUE);
            chromaHueView1.LoadFromJob(newJob, scanIndex, pressSide, null, false);

            pressSide = GetPressSideFromUserSettings(job.JobType, SOLIDS_CURVES);
            curvesView1.LoadFromJob(newJob, scanIndex, pressSide);

            // A new scan is appended to the trend views; otherwise they are rebuilt from the scans
            // up to scanIndex.
            if (isNew) deltaETrendView.AddLatestScan(newJob);
            else deltaETrendView.LoadFromScans(newJob, scanIndex);

            if (isNew) deltaDTrendView.AddLatestScan(newJob);
            else deltaDTrendView.LoadFromScans(newJob, scanIndex);

            // Kept so later side changes and SmartInk alerts work against this same scan.
            m_job = job;
            m_newJob = newJob;
            m_scanIndex = scanIndex;
        }

        #endregion

       
        #region Status

        /// <summary>
        /// Status comes from the solids table alone; the other views do not take part.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            return solidsTablePanel1.CalcStatus(ignorePatches);
        }

        #endregion

        private void solidsTablePanel1_SelectionChanged(object sender, EventArgs e)
        {
            // Relays the table's selection change with this control as sender.
            PatchSelectionChanged?.Invoke(this, new EventArgs());
        }

		public event EventHandler PatchSelectionChanged;

        #region tabGridView_SelectionChanged

        /// <summary>
        /// Shows the view for the selected tab row and restores its stored side in the selector.
        /// Selecting More or Less first toggles the extra rows, then moves the selection back to
        /// the last real tab, so the view for that tab is shown again.
        /// </summary>
        private void tabGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (tabGridView.SelectedRows.Count < 1) return;

            string name = (string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value;
            
            if (name != SolidsTabControl.MORE && name != SolidsTabControl.LESS)
                m_tabGridViewPreviousSelectedIndex = tabGridView.SelectedRows[0].Index;

            // Split is offered only on these six tabs; the table, SmartInk, spider and curves get
            // no split option.
            operatorGearSelector1.AllowSplitOption = name == SOLIDS_INKCHECK
                                                 || name == SOLIDS_DELTA_E
                                                 || name == SOLIDS_DELTA_D
                                                 || name == SOLIDS_CHROMA_HUE
                                                 || name == SOLIDS_DE_TREND
                                                 || name == SOLIDS_DD_TREND;

            if (name == MORE)
            {
                // Reveals the extra rows, then turns this row into Less so the next click on it
                // hides them again.
                tabGridView.Rows[m_curvesIndex].Visible = true;
                if (m_spiderIndex != -1) tabGridView.Rows[m_spiderIndex].Visible = true;
                if (m_deltaEIndex != -1) tabGridView.Rows[m_deltaEIndex].Visible = true;
                if (m_deltaDIndex != -1) tabGridView.Rows[m_deltaDIndex].Visible = true;
                if (m_chromaHueIndex != -1) tabGridView.Rows[m_chromaHueIndex].Visible = true;
                if (m_deltaETrendIndex != -1) tabGridView.Rows[m_deltaETrendIndex].Visible = true;
                if (m_deltaDTrendIndex != -1) tabGridView.Rows[m_deltaDTrendIndex].Visible = true;

                tabGridView[0, tabGridView.SelectedRows[0].Index].Value = determineImage(LESS);
                tabGridView[1, tabGridView.SelectedRows[0].Index].Value = LESS;

                // Moving the selection off the More/Less row keeps it from staying highlighted;
                // name is then taken from the restored row so the code below shows that tab's
                // view.
                tabGridView.Rows[m_tabGridViewPreviousSelectedIndex].Selected = true;
                name = (string)tabGridView[1, m_tabGridViewPreviousSelectedIndex].Value;//if pressed More button ,required to sync the tab grid view,hence updating the name variable
            }
            else if (name == LESS)
            {
                tabGridView.Rows[m_curvesIndex].Visible = false;
                if (m_spiderIndex != -1) tabGridView.Rows[m_spiderIndex].Visible = false;
                if (m_deltaEIndex != -1) tabGridView.Rows[m_deltaEIndex].Visible = false;
                if (m_deltaDIndex != -1) tabGridView.Rows[m_deltaDIndex].Visible = false;
                if (m_chromaHueIndex != -1) tabGridView.Rows[m_chromaHueIndex].Visible = false;
                if (m_deltaETrendIndex != -1) tabGridView.Rows[m_deltaETrendIndex].Visible = false;
                if (m_deltaDTrendIndex != -1) tabGridView.Rows[m_deltaDTrendIndex].Visible = false;

                tabGridView[0, tabGridView.SelectedRows[0].Index].Value = determineImage(MORE);
                tabGridView[1, tabGridView.SelectedRows[0].Index].Value = MORE;

                tabGridView.Rows[m_tabGridViewPreviousSelectedIndex].Selected = true;
                name = (string)tabGridView[1, m_tabGridViewPreviousSelectedIndex].Value; //if pressed Less button ,required to sync the tab grid view,hence updating the name variable
            }

            // All views are hidden first, so exactly one is visible after the branches below, or
            // none when the name matches no tab.
            solidsTablePanel1.Hide();
            solidsInkCheckListPanel1.Hide();
            smartInkPanel.Hide();
            deltaEGraphView1.Hide();
            densityGraphView1.Hide();
            spiderGamutView1.Hide();
            chromaHueView1.Hide();
            curvesView1.Hide();
            deltaETrendView.Hide();
            deltaDTrendView.Hide();

            // The side selector is shown only for Vision jobs; the Delta E branch hides it again.
            operatorGearSelectorPanel.Visible = m_newJob != null && m_newJob.IsVisionJob;

            if (name == SOLIDS_TABLE)
            {
                solidsTablePanel1.Show();
                solidsTablePanel1.BringToFront();

                // Setting SelectedSide may raise the selector's SelectionChanged, which reloads
                // this tab for the restored side through pressSide_SelectionChanged.
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsTable_Sides);
            }
            else if (name == SOLIDS_INKCHECK)
            {
                solidsInkCheckListPanel1.Show();

                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsInkCheck_Sides);
            }
            else if (name == SOLIDS_SMARTINK)
            {
                // SetStandardSize runs only before the panel is first shown.
                if (!m_didSetStandardSize)
                {
                    smartInkPanel.SetStandardSize();
                    m_didSetStandardSize = true;
                }
                smartInkPanel.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsSmartInk_Sides);
            }
            else if (name == SOLIDS_DELTA_E)
            {
                operatorGearSelectorPanel.Hide();
                deltaEGraphView1.Show();
                //graph doesn't allow splits
            }
            else if (name == SOLIDS_DELTA_D)
            {
                densityGraphView1.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaD_Sides);
            }
            else if (name == SOLIDS_SPIDER)
            {
                spiderGamutView1.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsSpiderGamut_Sides);
            }
            else if (name == SOLIDS_CHROMA_HUE)
            {
                chromaHueView1.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsChromaHue_Sides);
            }
            else if (name == SOLIDS_CURVES)
            {
                curvesView1.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsCurves_Sides);
            }
            else if (name == SOLIDS_DE_TREND)
            {
                deltaETrendView.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaETrend_Sides);
            }
            else if (name == SOLIDS_DD_TREND)
            {
                deltaDTrendView.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Settings.UserSettings.SolidsDeltaDTrend_Sides);
            }
            else
            {
                // No tab matched the name, so the selector falls back to the whole sheet.
                operatorGearSelector1.SelectedSide = PressSideType.Both;
            }
        }

        #endregion

        /// <summary>
        /// Reads from the table panel but writes to both the table and the spider gamut view,
        /// keeping the two in step.
        /// </summary>
        public bool ShowLCH
        {
            get { return solidsTablePanel1.ShowLCH; }
            set
            {
                solidsTablePanel1.ShowLCH = value;
                spiderGamutView1.ShowLCH = value;
            }
        }

        /// <summary>
        /// The new template height only affects rows added afterwards, so existing tab rows keep
        /// their height until InitFromJob rebuilds them. The views start halfway down the selector
        /// panel, and Top plus Height equals this control's height, so they reach the bottom.
        /// Example: with the panel at Top 0 and Height 42, graphTop is 21 and each view gets Height
        /// equal to this.Height minus 21.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            tabGridView.RowTemplate.Height = 64;
            operatorGearSelector1.AdjustForTouchScreen(40);
            operatorGearSelectorPanel.Height = operatorGearSelector1.Height + 2;

            solidsTablePanel1.AdjustForTouchScreen();

            var graphTop = operatorGearSelectorPanel.Top + operatorGearSelectorPanel.Height / 2;
            var graphBottom = this.Height - graphTop;

            solidsInkCheckListPanel1.Top = graphTop;
            solidsInkCheckListPanel1.Height = graphBottom;

            smartInkPanel.Top = graphTop;
            smartInkPanel.Height = graphBottom;

            // These views adjust their own layout instead of taking graphTop and graphBottom.
            chromaHueView1.AdjustForTouchScreen();

            spiderGamutView1.Top = graphTop;
            spiderGamutView1.Height = graphBottom;

            deltaEGraphView1.AdjustForTouchScreen();

            densityGraphView1.Top = graphTop;
            densityGraphView1.Height = graphBottom;

            deltaETrendView.Top = graphTop;
            deltaETrendView.Height = graphBottom;

            deltaDTrendView.Top = graphTop;
            deltaDTrendView.Height = graphBottom;

            curvesView1.Top = graphTop;
            curvesView1.Height = graphBottom;
        }
    }
}
