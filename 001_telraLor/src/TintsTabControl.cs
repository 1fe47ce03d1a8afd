/*
 * Shows tint data for a job in one of three views (a tints table, dot-gain curves and a dot-gain
 * trend), picked from a read-only grid whose rows act as tabs and whose label text is also the tab
 * identifier. InitFromJob builds the rows, loads all three views, each with the press side saved
 * for its tab, and keeps both job objects for later reloads; LoadFromScan pushes a scan into all
 * three views. Selecting a row shows one view and restores its saved side. Changing the side
 * reloads only the visible view and saves the new side to user settings. m_isLoading makes side
 * changes do nothing while InitFromJob runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelvaNix;
using Zalterix.Object;
using Zalterix;
using DashboardCellType = Zalterix.Object.DashboardCellType;
using JobType = PelvaNix.JobType;
using PatchType = Zalterix.Object.PatchType;

namespace telraLor
{
    public partial class TintsTabControl : UserControl
    {
        /// <summary>
        /// Raised with this control as sender each time the tints table panel reports a selection
        /// change.
        /// </summary>
        public event EventHandler PatchSelectionChanged;
        /// <summary>
        /// When true, the curves and trend rows use the TV labels instead of the TVI labels.
        /// </summary>
        bool m_showDotArea = false;

        /// <summary>
        /// Every handler finds the current tab by comparing the grid's column 1 text with these
        /// strings, so row labels must be built from these same fields.
        /// </summary>
        string TINTS_TABLE = Strings.StringConstants.Table;
        string TINTS_TVI_CURVES = Strings.StringConstants.TVI;
        string TINTS_TVI_TREND = Strings.StringConstants.TVITrend;
        string TINTS_TV_CURVES = Strings.MasterLocalizationList.TV_Curves;
        string TINTS_TV_TREND = Strings.MasterLocalizationList.TV_Trend;

        /// <summary>
        /// Write-only. Acts only on a real change: it passes the flag to all three views and
        /// relabels rows 1 and 2, checking the row count first because InitFromJob adds those rows
        /// only when the job allows tint TVI.
        /// </summary>
        public bool ShowDotArea
        {
            set
            {
                if (value != m_showDotArea)
                {
                    m_showDotArea = value;
                    tintsTablePanel1.ShowDotArea = value;
                    dotGainCurvesView1.ShowDotArea = value;
                    dotGainTrendView1.ShowDotArea = value;

                    if (tabGridView.RowCount > 1)
                        tabGridView[1, 1].Value = m_showDotArea ? TINTS_TV_CURVES : TINTS_TVI_CURVES;

                    if (tabGridView.RowCount > 2)
                        tabGridView[1, 2].Value = m_showDotArea ? TINTS_TV_TREND : TINTS_TVI_TREND;
                }
            }
        }

        public int SelectedPatch
        {
            get { return tintsTablePanel1.SelectedPatchIndex; }
            set { tintsTablePanel1.SelectedPatchIndex = value; }
        }

        /// <summary>
        /// Both jobs and the scan index are stored by InitFromJob and LoadFromScan and read back in
        /// pressSide_SelectionChanged to reload a view for a new side.
        /// </summary>
        private PelvaNix.Job m_job = null;
        private Zalterix.Object.Job m_newJob = null;
        bool m_isLoading = false;
        private int m_scanIndex = -1;

        /// <summary>
        /// The split option is turned off here, overriding the designer, because the table tab is
        /// the one shown first. The curves and trend views start hidden so that only the table is
        /// visible.
        /// </summary>
        public TintsTabControl()
        {
            InitializeComponent();
            tabGridView.SelectionChanged += new EventHandler(tabGridView_SelectionChanged);
            tintsTablePanel1.SelectionChanged += new EventHandler(tintsTablePanel1_SelectionChanged);
            dotGainTrendComboBox.SelectedIndexChanged += new EventHandler(dotGainTrendComboBox_SelectedIndexChanged);
            dotGainTrendComboBox.DrawItem += new DrawItemEventHandler(dotGainTrendComboBox_DrawItem);
            dotGainTrendComboBox.MouseWheel += new MouseEventHandler(dotGainTrendComboBox_MouseWheel);
            dotGainTrendComboBox.Cursor = Cursors.Hand;

            // Hover handling is shared with SolidsTabControl through its static handlers.
            tabGridView.CellMouseEnter += SolidsTabControl.TabGridView_CellMouseEnter;
            tabGridView.CellMouseLeave += SolidsTabControl.TabGridView_CellMouseLeave;
            operatorGearSelector1.SelectionChanged += new EventHandler(pressSide_SelectionChanged);
            operatorGearSelector1.AllowSplitOption = false;

            dotGainCurvesView1.Hide();
            dotGainTrendView1.Hide();
        }

        /// <summary>
        /// Turns combo text such as "25%" back into a number by dropping the last character (the
        /// "%" added in loadDotTrendComboBox) and parsing the rest. Returns 0.0 when nothing is
        /// selected, and also when parsing fails, because TryParse then leaves percent at 0.
        /// </summary>
        private double selectedDotPercent()
        {
            if (dotGainTrendComboBox.SelectedItem == null)
                return 0.0;

            string str = dotGainTrendComboBox.SelectedItem as string;
            str = str.Remove(str.Length - 1, 1);
            double percent;
            double.TryParse(str, out percent);
            return percent;
        }

        /// <summary>
        /// Also runs when loadDotTrendComboBox selects index 0, so the trend view follows every
        /// refill of the list.
        /// </summary>
        private void dotGainTrendComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            double percent = selectedDotPercent();
            dotGainTrendView1.ShowDotPercent(percent);
        }

        /// <summary>
        /// Collects the distinct dot percentages of all tints of every solid standard, leaves out
        /// 1.0, sorts them ascending and lists each as whole-number text plus "%". Example: tints
        /// at 50, 25 and 50 become "25%" and "50%", and "25%" is selected. With no tints the combo
        /// is left empty and nothing is selected.
        /// </summary>
        void loadDotTrendComboBox(Zalterix.Object.Job job)
        {
            List<double> list = new List<double>();

            ColorObject[] solids = job.FindSolidStandards();
            foreach (ColorObject sol in solids)
            {
                ColorObject[] tints = job.FindTintColors(sol);
                foreach (ColorObject tint in tints)
                {
                    double p = tint.GetDotPercent();
                    if (!list.Contains(p))
                    {
                        if (p != 1.0)
                            list.Add(p);
                    }
                }
            }
            list.Sort();

            dotGainTrendComboBox.Items.Clear();
            foreach (double p in list)
            {
                dotGainTrendComboBox.Items.Add(p.ToString("F0") + "%");
            }
            if (dotGainTrendComboBox.Items.Count > 0)
                dotGainTrendComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Needs a selected row, because it reads the label of SelectedRows[0]. Only the visible
        /// view is reloaded, and the side is saved under that tab's own setting before Save
        /// persists all settings.
        /// </summary>
        void pressSide_SelectionChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            string tabType = (string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value;
            Zalterix.Object.PressSideType pressSideType = operatorGearSelector1.SelectedSide;

            if (tabType == TINTS_TABLE)
            {
                tintsTablePanel1.LoadPatches(pressSideType, -1, false, m_job, m_newJob);
                Properties.Settings.UserSettings.TintsTable_Sides = pressSideType.ToString();
            }
            else if (tabType == TINTS_TVI_CURVES || tabType == TINTS_TV_CURVES)
            {
                dotGainCurvesView1.LoadFromPressSide(m_job, pressSideType, -1);
                Properties.Settings.UserSettings.TintsCurves_Sides = pressSideType.ToString();
            }
            else if (tabType == TINTS_TVI_TREND || tabType == TINTS_TV_TREND)
            {
                // When the two job objects disagree on scan count, the new-style job is rebuilt
                // from the old one so the trend view sees the same scans as m_job.
                if (m_newJob.ScanCount != m_job.ScanCount)
                    m_newJob = ObjectConverter.OldJobToNewJob(m_job);
                dotGainTrendView1.InitFromJob(m_newJob, m_scanIndex, pressSideType, selectedDotPercent());
                Properties.Settings.UserSettings.TintsTrend_Sides = pressSideType.ToString();
            }
            Properties.Settings.UserSettings.Save();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Rectangle rect = this.ClientRectangle;
            rect.Width--;
            rect.Height--;
        }

        /// <summary>
        /// Order matters here. Selecting row 0 raises tabGridView_SelectionChanged, which shows the
        /// table. The selector is filled before GetPressSideFromUserSettings runs, because that
        /// method checks which sides the selector offers. The job fields are stored only at the
        /// end.
        /// </summary>
        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob)
        {
            m_isLoading = true;

            // The first row gets its values before it is added, for the reason given below.
            tabGridView.RowCount = 0;
            // The row gets its values before it is added: under Mono, Rows.Add(values) adds the row
            // (raising SelectionChanged on the first one) before it sets them, and no view would show.
            DataGridViewRow firstRow = new DataGridViewRow();
            firstRow.CreateCells(tabGridView, Properties.Resources.table, TINTS_TABLE);
            tabGridView.Rows.Add(firstRow);
            // Without AllowTintsTVI only the table row exists. Name lookups then fall back to row
            // 0, and ShowDotArea skips the relabeling.
            if (job.AllowTintsTVI)
                tabGridView.Rows.Add(new object[] { Properties.Resources.curve_graph, m_showDotArea ? TINTS_TV_CURVES : TINTS_TVI_CURVES });
            if (job.AllowTintsTVI)
                tabGridView.Rows.Add(new object[] { Properties.Resources.bar_graph, m_showDotArea ? TINTS_TV_TREND : TINTS_TVI_TREND });
            tabGridView.Rows[0].Selected = true;

            operatorGearSelector1.InitFromJob(newJob, PatchType.PATCH_TYPE_TINTS);

            Zalterix.Object.PressSideType currentPressSide = GetPressSideFromUserSettings(job.JobType, TINTS_TABLE);

            // The side selector appears only for vision jobs. The combo panel sits 6 px to the
            // right of the selector, or takes the selector's place when it is hidden.
            if (job.IsVisionJob)
            {
                operatorGearSelector1.SelectedSide = currentPressSide;
                operatorGearSelectorPanel.Show();
                dotGainTrendComboBoxPanel.Left = operatorGearSelectorPanel.Right + 6;
            }
            else
            {
                operatorGearSelectorPanel.Hide();
                dotGainTrendComboBoxPanel.Left = operatorGearSelectorPanel.Left;
            }
            tintsTablePanel1.InitFromJob(job, newJob, currentPressSide, false);

            // Each view gets the side saved for its own tab, looked up by that tab's current
            // label.
            currentPressSide = GetPressSideFromUserSettings(job.JobType, m_showDotArea ? TINTS_TV_CURVES : TINTS_TVI_CURVES);
            dotGainCurvesView1.LoadFromJob(job, -1, currentPressSide);

            loadDotTrendComboBox(newJob);
            currentPressSide = GetPressSideFromUserSettings(job.JobType, m_showDotArea ? TINTS_TV_TREND : TINTS_TVI_TREND);
            dotGainTrendView1.InitFromJob(newJob, -1, currentPressSide, selectedDotPercent());

            m_job = job;
            m_newJob = newJob;
            m_scanIndex = -1;
            m_isLoading = false;
        }

        /// <summary>
        /// Only SpectroEdge and SpectroEdge2 jobs use saved sides; every other job gets Both. The
        /// saved text goes through Enum.Parse, which throws if the setting holds a name that is not
        /// a PressSideType. A saved side the selector does not offer is replaced by the selector's
        /// last item. For example, with items A and B offered and no Both, a saved Split becomes B.
        /// </summary>
        private Zalterix.Object.PressSideType GetPressSideFromUserSettings(PelvaNix.JobType jobType, string tabName)
        {
            Zalterix.Object.PressSideType currentPressSide = Zalterix.Object.PressSideType.Both;
            if (jobType == JobType.SpectroEdge || jobType == JobType.SpectroEdge2)
            {
                if (tabName == TINTS_TABLE)
                    currentPressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.TintsTable_Sides);
                if (tabName == TINTS_TVI_CURVES || tabName == Strings.MasterLocalizationList.TV_Curves)
                    currentPressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.TintsCurves_Sides);
                if (tabName == TINTS_TVI_TREND || tabName == Strings.MasterLocalizationList.TV_Trend)
                    currentPressSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.TintsTrend_Sides);

                // A saved Split is kept while the selector offers Both, and otherwise falls back
                // to the last offered side. An empty selector keeps the saved side.
                if (currentPressSide == PressSideType.Split)
                {
                    if (operatorGearSelector1.IndexOfItem(Zalterix.Object.PressSideType.Both) == -1)
                    {
                        if (operatorGearSelector1.ItemCount > 0)
                            currentPressSide = operatorGearSelector1.ItemAtIndex(operatorGearSelector1.ItemCount - 1);
                    }
                }
                else
                {
                    if (operatorGearSelector1.IndexOfItem(currentPressSide) == -1)
                    {
                        if (operatorGearSelector1.ItemCount > 0)
                            currentPressSide = operatorGearSelector1.ItemAtIndex(operatorGearSelector1.ItemCount - 1);
                    }
                }
            }
            return currentPressSide;
        }

        /// <summary>
        /// Maps a dashboard cell type to a tab label, following the dot-area flag; any other type
        /// opens the table. Does nothing while no row is selected.
        /// </summary>
        internal void SelectNewTab(DashboardCellType viewType, double dotPercent)
        {
            if (tabGridView.SelectedRows.Count < 1)
                return;

            string tabType = TINTS_TABLE;
            if (viewType == DashboardCellType.TintsTable)
                tabType = TINTS_TABLE;

            else if (viewType == DashboardCellType.TintsTVI)
            {
                if (!m_showDotArea)
                    tabType = TINTS_TVI_CURVES;
                else
                    tabType = TINTS_TV_CURVES;
            }
            else if (viewType == DashboardCellType.TintsTVITrend)
            {
                if (!m_showDotArea)
                    tabType = TINTS_TVI_TREND;
                else
                    tabType = TINTS_TV_TREND;
            }
            LoadTintsTabFromDashboardCellDoubleClick(tabType, dotPercent);
        }

        /// <summary>
        /// Selecting the row raises tabGridView_SelectionChanged, which swaps the visible view.
        /// Only a trend tab applies the percent. The TVI trend label applies any value, while the
        /// TV trend label applies only a positive one. The combo text is built with plain ToString,
        /// so it matches a listed item only when it formats like the list's whole-number text, e.g.
        /// 50 gives "50%".
        /// </summary>
        private void LoadTintsTabFromDashboardCellDoubleClick(string selectedName, double dotPercent)
        {
            int index = GetSelectedIndexFromName(selectedName);
            tabGridView.Rows[index].Selected = true;

            if (selectedName == Strings.StringConstants.TVITrend
                || (selectedName == Strings.MasterLocalizationList.TV_Trend && dotPercent > 0))
            {
                dotGainTrendView1.ShowDotPercent(dotPercent);
                dotGainTrendComboBox.SelectedItem = dotPercent.ToString() + "%";
            }
        }

        /// <summary>
        /// Linear search over the row labels. Returns 0, the table row, when no label matches, for
        /// example when the TVI rows were never added.
        /// </summary>
        public int GetSelectedIndexFromName(string name)
        {
            for (int i = 0; i < tabGridView.Rows.Count; i++)
            {
                if (tabGridView[1, tabGridView.Rows[i].Index].Value.ToString() == name)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Stores the scan index and both jobs so that later side changes reload the same scan.
        /// With isNew the trend view only appends the latest scan; otherwise it reloads the trend
        /// for scanIndex.
        /// </summary>
        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex, bool isNew)
        {
            m_scanIndex = scanIndex;
            m_job = job;
            m_newJob = newJob;

            tintsTablePanel1.LoadFromScan(job, newJob, scanIndex, false);
            dotGainCurvesView1.LoadFromScan(job, scanIndex);
            if (isNew)
                dotGainTrendView1.AddLatestScan(newJob);
            else
                dotGainTrendView1.LoadFromScans(newJob, scanIndex);
        }

        /// <summary>
        /// The status comes from the tints table alone; the curves and trend views take no part.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            return tintsTablePanel1.CalcStatus(ignorePatches);
        }

        void tintsTablePanel1_SelectionChanged(object sender, EventArgs e)
        {
            if (PatchSelectionChanged != null)
                PatchSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Empty selections are ignored, as happen while rows are cleared. Split is offered only on
        /// the curves and trend tabs. Exactly one view is shown, and the selector is set to that
        /// tab's saved side, parsed with Enum.Parse as in GetPressSideFromUserSettings.
        /// </summary>
        void tabGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (tabGridView.SelectedRows.Count < 1)
                return;

            string tab_type = (string)tabGridView[1, tabGridView.SelectedRows[0].Index].Value;
            if (tab_type == TINTS_TVI_TREND || tab_type == TINTS_TV_TREND || tab_type == TINTS_TVI_CURVES || tab_type == TINTS_TV_CURVES)
                operatorGearSelector1.AllowSplitOption = true;
            else
                operatorGearSelector1.AllowSplitOption = false;

            if (tab_type == TINTS_TABLE)
            {
                tintsTablePanel1.Show();
                dotGainCurvesView1.Hide();
                dotGainTrendView1.Hide();
                dotGainTrendComboBoxPanel.Hide();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.TintsTable_Sides);
            }
            else if (tab_type == TINTS_TVI_CURVES || tab_type == TINTS_TV_CURVES)
            {
                tintsTablePanel1.Hide();
                dotGainCurvesView1.Show();
                dotGainTrendView1.Hide();
                dotGainTrendComboBoxPanel.Hide();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.TintsCurves_Sides);
            }
            else if (tab_type == TINTS_TVI_TREND || tab_type == TINTS_TV_TREND)
            {
                tintsTablePanel1.Hide();
                dotGainCurvesView1.Hide();
                dotGainTrendView1.Show();
                dotGainTrendComboBoxPanel.Show();
                operatorGearSelector1.SelectedSide = (PressSideType)Enum.Parse(typeof(PressSideType), Properties.Settings.UserSettings.TintsTrend_Sides);
            }
            else
            {
                tintsTablePanel1.Hide();
                dotGainCurvesView1.Hide();
                dotGainTrendView1.Hide();
                dotGainTrendComboBoxPanel.Hide();
                operatorGearSelector1.SelectedSide = PressSideType.Both;
            }
        }

        /// <summary>
        /// Marking the wheel event handled keeps scrolling over the closed combo from changing the
        /// selected percentage.
        /// </summary>
        void dotGainTrendComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Owner-draws the percentage list. The system background is drawn only when the item is
        /// neither hot nor flagged by the ODS_COMBOBOXEDIT mask. A flagged, non-hot item of an
        /// enabled combo is filled with the highlight brush instead. Text is left-aligned,
        /// vertically centred and drawn in the combo's ForeColor.
        /// </summary>
        private void dotGainTrendComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)sender;
            int state = (int)e.State;
            int ODS_COMBOBOXEDIT = 65;
            int ODS_HOTLIGHT = 0x1000;
            bool isHot = ((state & ODS_HOTLIGHT) != 0);
            bool isSelected = ((state & ODS_COMBOBOXEDIT) != 0);

            System.Drawing.Brush brush = Zalterix.Utilities.HiliteBrush;

            if (!isHot && !isSelected)
                e.DrawBackground();

            if (e.Index >= 0 && e.Index < comboBox.Items.Count)
            {
                if (comboBox.Items[e.Index] is string)
                {
                    string itemText = comboBox.Items[e.Index] as string;
                    System.Drawing.Rectangle rect = e.Bounds;

                    if (isSelected && !isHot && comboBox.Enabled)
                        e.Graphics.FillRectangle(brush, rect);

                    System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                    sf.Alignment = System.Drawing.StringAlignment.Near;
                    sf.LineAlignment = System.Drawing.StringAlignment.Center;
                    e.Graphics.DrawString(itemText, comboBox.Font,
                        new System.Drawing.SolidBrush(comboBox.ForeColor), rect, sf);
                }
            }
        }

        /// <summary>
        /// RowTemplate height affects only rows added after this call, so the taller 64 px tabs
        /// appear only if this runs before InitFromJob builds the rows.
        /// </summary>
        public void AdjustForTouchScreen()
        {
            tabGridView.RowTemplate.Height = 64;
            operatorGearSelector1.AdjustForTouchScreen(40);
            tintsTablePanel1.AdjustForTouchScreen();
            dotGainTrendComboBox.ItemHeight = 34;
        }
    }
}
