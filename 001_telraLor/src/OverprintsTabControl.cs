/*
 * A Windows Forms user control with a list of views on the left (overprint table, chroma/hue plot,
 * delta E trend), one view shown at a time beside it, and a press-side selector above. InitFromJob
 * rebuilds the list from the job, sets up the selector and initializes every view. LoadFromScan
 * then passes one scan index to all three views. Picking a row swaps the visible view and restores
 * that view's saved side. Changing the side reloads only the visible view and stores the choice.
 * m_newJob and m_scanIndex are set by the load methods and reused by the side handler.
 */
using System;
using System.Collections.Generic;
using PelvaNix;
using telraLor.Strings;

namespace telraLor
{
    public class OverprintsTabControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each row's text cell holds one of these exact strings, and every handler decides which
        /// view a row stands for by comparing that text with them.
        /// </summary>
        string OVERPRINTS_TABLE_STRING = StringConstants.Table;
        string OVERPRINTS_DELTA_LAB = StringConstants.DeltaLab;
        string OVERPRINTS_DE_TREND = StringConstants.DeltaETrend;

        /// <summary>
        /// The table row is added first both in the constructor and in InitFromJob, so it is always
        /// row 0.
        /// </summary>
        private const int OVERPRINTS_TABLE = 0;
        /// <summary>
        /// True only while InitFromJob runs, so side changes raised while the selector is being
        /// filled neither reload views nor write user settings.
        /// </summary>
        private bool m_isLoading = false;

        public event EventHandler PatchSelectionChanged;

        private Zalterix.Object.Job m_newJob;
        /// <summary>
        /// Stays -1 until LoadFromScan supplies a scan; InitFromJob resets it to -1.
        /// </summary>
        private int m_scanIndex = -1;

        private System.Windows.Forms.DataGridView tabGridView;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private OverprintsTablePanel overprintsTablePanel1;
        private OverprintsChromaHueView overprintsChromaHueView1;
        private OverprintsDeltaETrendView overprintsDeltaETrendView1;
        private OperatorGearSelector operatorGearSelector1;
        private System.Windows.Forms.Panel operatorGearSelectorPanel;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Forwards to the table panel, so the selected patch belongs to the table view even while
        /// a chart is shown.
        /// </summary>
        public int SelectedPatch
        {
            get { return this.overprintsTablePanel1.SelectedPatchIndex; }
            set { this.overprintsTablePanel1.SelectedPatchIndex = value; }
        }

        public OverprintsTabControl()
        {
            InitializeComponent();

            #region Load dashboard icons (JUM-1339)
            // This single row is temporary: InitFromJob sets RowCount to 0 and rebuilds the list
            // for the job.
            this.tabGridView.Rows.Add(
                new object[] {
                    telraLor.Properties.Resources.table, telraLor.Strings.StringConstants.Table 
                }
            );

            // Row 0 is selected before SelectionChanged is hooked, so the handler does not run
            // here; the table panel is the visible view because the other two are hidden below.
            this.tabGridView.Rows[OVERPRINTS_TABLE].Selected = true;
            this.tabGridView.SelectionChanged += new System.EventHandler(this.tabGridView_SelectionChanged);

            // The hover handlers are static methods on SolidsTabControl, shared with that tab's
            // list.
            this.tabGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(SolidsTabControl.TabGridView_CellMouseEnter);
            this.tabGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(SolidsTabControl.TabGridView_CellMouseLeave);

            this.overprintsTablePanel1.SelectionChanged += new System.EventHandler(this.overprintsTablePanel1_SelectionChanged);

            this.operatorGearSelector1.SelectionChanged += pressSide_SelectionChanged;
            // Split starts disabled; tabGridView_SelectionChanged turns it on only while the trend
            // row is selected.
            this.operatorGearSelector1.AllowSplitOption = false;

            this.overprintsChromaHueView1.Hide();
            this.overprintsDeltaETrendView1.Hide();
            #endregion
            // Mono leaves a hidden anchored view at its old size while the tab is resized (and
            // takes that as its anchoring), so each view is fitted beside the list when shown.
            foreach (System.Windows.Forms.Control view in new System.Windows.Forms.Control[] { overprintsTablePanel1, overprintsChromaHueView1, overprintsDeltaETrendView1 })
                view.VisibleChanged += (s, e) => { if (view.Visible) view.SetBounds(view.Left, view.Top, ClientSize.Width - view.Left, ClientSize.Height - view.Top); };
        }

        private void pressSide_SelectionChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading)
                return;

            // The text of the selected row picks the view to reload with the new side. Each view
            // stores its own setting, so switching rows later restores a different side per view.
            string item = (string)this.tabGridView[(int)DashboardColumnType.Table, this.tabGridView.SelectedRows[0].Index].Value;
            var val = this.operatorGearSelector1.SelectedSide;

            if (item == OVERPRINTS_TABLE_STRING)
            {
                this.overprintsTablePanel1.LoadPatches(val, false);
                telraLor.Properties.Settings.UserSettings.OverprintsTable_Sides = val.ToString();
            }
            else if (item == OVERPRINTS_DELTA_LAB)
            {
                this.overprintsChromaHueView1.LoadFromJob(this.m_newJob, this.m_scanIndex, val);
                telraLor.Properties.Settings.UserSettings.OverprintsDeltaLab_Sides = val.ToString();
            }
            else if (item == OVERPRINTS_DE_TREND)
            {
                this.overprintsDeltaETrendView1.InitFromJob(this.m_newJob, this.m_scanIndex, val);
                telraLor.Properties.Settings.UserSettings.OverprintsTrend_Sides = val.ToString();
            }

            // Settings are saved even when the row text matches none of the three names.
            telraLor.Properties.Settings.UserSettings.Save();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Rectangle r = this.ClientRectangle;
            r.Width -= 1;
            r.Height -= 1;
        }

        /// <summary>
        /// Only SpectroEdge and SpectroEdge2 jobs read stored sides; every other job type, and any
        /// unknown tab name, gets Both. The selector must already hold the job's items, because the
        /// result is checked against them.
        /// </summary>
        private Zalterix.Object.PressSideType getPressSideFromUserSettings(JobType jobType, string tabName)
        {
            Zalterix.Object.PressSideType currentSide = Zalterix.Object.PressSideType.Both;

            if (jobType == JobType.SpectroEdge || jobType == JobType.SpectroEdge2)
            {
                if(tabName == OVERPRINTS_TABLE_STRING)
                    currentSide = (Zalterix.Object.PressSideType)Enum.Parse(typeof(Zalterix.Object.PressSideType), telraLor.Properties.Settings.UserSettings.OverprintsTable_Sides);

                if (tabName == OVERPRINTS_DELTA_LAB)
                    currentSide = (Zalterix.Object.PressSideType)Enum.Parse(typeof(Zalterix.Object.PressSideType), telraLor.Properties.Settings.UserSettings.OverprintsDeltaLab_Sides);

                if (tabName == OVERPRINTS_DE_TREND)
                    currentSide = (Zalterix.Object.PressSideType)Enum.Parse(typeof(Zalterix.Object.PressSideType), telraLor.Properties.Settings.UserSettings.OverprintsTrend_Sides);


                // Split is kept only if the selector offers Both. Otherwise the last offered item
                // is used. With no items, the stored side is returned unchanged.
                if (currentSide == Zalterix.Object.PressSideType.Split)
                {
                    if (this.operatorGearSelector1.IndexOfItem(Zalterix.Object.PressSideType.Both) == -1)
                    {
                        if (this.operatorGearSelector1.ItemCount > 0)
                            currentSide = (Zalterix.Object.PressSideType)this.operatorGearSelector1.ItemAtIndex(this.operatorGearSelector1.ItemCount - 1);
                    }
                }
                else
                {
                    // A stored side the selector does not offer is replaced by its last item; with
                    // three items, ItemAtIndex(2) is used.
                    if (this.operatorGearSelector1.IndexOfItem(currentSide) == -1)
                    {
                        if (this.operatorGearSelector1.ItemCount > 0)
                            currentSide = (Zalterix.Object.PressSideType)this.operatorGearSelector1.ItemAtIndex(this.operatorGearSelector1.ItemCount - 1);
                    }
                }
            }
            return currentSide;
        }

        public void InitFromJob(PelvaNix.Job job, Zalterix.Object.Job newJob)
        {
            // Set first so selector events raised during setup are ignored by
            // pressSide_SelectionChanged; cleared again at the end.
            this.m_isLoading = true;
            this.m_scanIndex = -1;
            this.tabGridView.RowCount = 0;
            // The row gets its values before it is added: under Mono, Rows.Add(values) adds the row
            // (raising SelectionChanged on the first one) before it sets them, and no view would show.
            System.Windows.Forms.DataGridViewRow firstRow = new System.Windows.Forms.DataGridViewRow();
            // The table row is always present; the two chart rows follow only when the job allows
            // overprint delta E.
            firstRow.CreateCells(this.tabGridView, telraLor.Properties.Resources.table, OVERPRINTS_TABLE_STRING);
            this.tabGridView.Rows.Add(firstRow);
            if (job.AllowOverprintsDE)
            {
                this.tabGridView.Rows.Add(
                    new object[] {
                        telraLor.Properties.Resources.ellipse, OVERPRINTS_DELTA_LAB
                    }
                );
                this.tabGridView.Rows.Add(
                    new object[] {
                        telraLor.Properties.Resources.delta_e_trend_icon_18x18, OVERPRINTS_DE_TREND
                    }
                );
            }
            this.tabGridView.Rows[OVERPRINTS_TABLE].Selected = true;

            this.m_newJob = newJob;
            // The selector is filled from the job before the stored sides are read, since
            // getPressSideFromUserSettings looks up its items.
            this.operatorGearSelector1.InitFromJob(this.m_newJob, Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS);
            Zalterix.Object.PressSideType sidesType = this.getPressSideFromUserSettings(job.JobType, OVERPRINTS_TABLE_STRING);
            Zalterix.Object.PressSideType sidesTypeDeltaE = this.getPressSideFromUserSettings(job.JobType, OVERPRINTS_DE_TREND);

            // Only vision jobs show the selector and apply the stored side to it. Other jobs hide
            // it, yet the table still loads with sidesType.
            if (job.IsVisionJob)
            {
                this.operatorGearSelector1.SelectedSide = sidesType;
                this.operatorGearSelectorPanel.Show();
            }
            else
            {
                this.operatorGearSelectorPanel.Hide();
            }

            this.overprintsTablePanel1.InitFromJob(job, this.m_newJob, sidesType, false);
            // No scan is loaded yet, so the chroma/hue view is emptied and the trend view gets
            // scan index -1.
            this.overprintsChromaHueView1.ClearData();
            this.overprintsDeltaETrendView1.InitFromJob(this.m_newJob, -1, sidesTypeDeltaE);
            this.m_isLoading = false;
        }

        public void LoadFromScan(PelvaNix.Job job, Zalterix.Object.Job newJob, int scanIndex)
        {
            // Stored before the views load, so later side changes in pressSide_SelectionChanged
            // reload the same scan.
            this.m_scanIndex = scanIndex;
            this.overprintsTablePanel1.LoadFromScan(job, newJob, this.m_scanIndex, false);
            this.m_newJob = newJob;
            // The chroma/hue side is resolved here from its own setting, not in InitFromJob.
            this.overprintsChromaHueView1.LoadFromJob(this.m_newJob, this.m_scanIndex
                , this.getPressSideFromUserSettings(job.JobType, OVERPRINTS_DELTA_LAB));
            this.overprintsDeltaETrendView1.LoadFromScans(this.m_newJob, this.m_scanIndex);
        }

        /// <summary>
        /// Only the table panel contributes to the status; the chart views are not consulted.
        /// </summary>
        public TriStatus CalcStatus(List<PatchAlertStatus> ignorePatches)
        {
            return this.overprintsTablePanel1.CalcStatus(ignorePatches);
        }

        private void overprintsTablePanel1_SelectionChanged(object sender, EventArgs e)
        {
            // Re-raised with this control as sender, so listeners see the tab rather than the
            // inner panel.
            if (this.PatchSelectionChanged != null)
                this.PatchSelectionChanged(this, new EventArgs());
        }

        private void tabGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Returns when nothing is selected, such as while the rows are being cleared and
            // rebuilt.
            if (this.tabGridView.SelectedRows.Count < 1)
                return;

            string item = (string)this.tabGridView[(int)DashboardColumnType.Table, this.tabGridView.SelectedRows[0].Index].Value;
            // AllowSplitOption is updated before SelectedSide is assigned below, so the selector's
            // options match the chosen row.
            this.operatorGearSelector1.AllowSplitOption = (item == OVERPRINTS_DE_TREND);

            if (item == OVERPRINTS_TABLE_STRING)
            {
                this.overprintsTablePanel1.Show();
                this.overprintsChromaHueView1.Hide();
                this.overprintsDeltaETrendView1.Hide();
                // The stored side is parsed straight from settings here, without the item check
                // done in getPressSideFromUserSettings.
                this.operatorGearSelector1.SelectedSide = (Zalterix.Object.PressSideType)Enum.Parse(typeof(Zalterix.Object.PressSideType), telraLor.Properties.Settings.UserSettings.OverprintsTable_Sides);
            }
            else if (item == OVERPRINTS_DELTA_LAB)
            {
                this.overprintsTablePanel1.Hide();
                this.overprintsChromaHueView1.Show();
                this.overprintsDeltaETrendView1.Hide();
                this.operatorGearSelector1.SelectedSide = (Zalterix.Object.PressSideType)Enum.Parse(typeof(Zalterix.Object.PressSideType), telraLor.Properties.Settings.UserSettings.OverprintsDeltaLab_Sides);
            }
            else if (item == OVERPRINTS_DE_TREND)
            {
                this.overprintsTablePanel1.Hide();
                this.overprintsChromaHueView1.Hide();
                this.overprintsDeltaETrendView1.Show();
                this.operatorGearSelector1.SelectedSide = (Zalterix.Object.PressSideType)Enum.Parse(typeof(Zalterix.Object.PressSideType), telraLor.Properties.Settings.UserSettings.OverprintsTrend_Sides);
            }
            else
            {
                // Row text that matches no view name hides all three views and resets the side to
                // Both.
                this.overprintsTablePanel1.Hide();
                this.overprintsChromaHueView1.Hide();
                this.overprintsDeltaETrendView1.Hide();
                this.operatorGearSelector1.SelectedSide = Zalterix.Object.PressSideType.Both;
            }
        }

        public bool ShowLCH
        {
            get { return this.overprintsTablePanel1.ShowLCH; }
            set { this.overprintsTablePanel1.ShowLCH = value; }
        }


        #region Touch Screen Support
        public void AdjustForTouchScreen()
        {
            // RowTemplate applies to rows added after this call, so rows that already exist keep
            // their height.
            this.tabGridView.RowTemplate.Height = 64;
            this.operatorGearSelector1.AdjustForTouchScreen(40);
            // The panel is 2 pixels larger than the selector, which sits at (1,1), leaving a
            // 1-pixel light gray border on each side.
            this.operatorGearSelectorPanel.Size = new System.Drawing.Size(this.operatorGearSelector1.Width + 2, this.operatorGearSelector1.Height + 2);
            this.overprintsTablePanel1.AdjustForTouchScreen();
        }
        #endregion

        #region Dashboard Handling

        internal void SelectNewTab(Zalterix.Object.DashboardCellType viewType)
        {
            // Without a current selection no tab is switched.
            if (this.tabGridView.SelectedRows.Count < 1)
                return;

            // A cell type not listed below falls back to the table view.
            string selectedTab = OVERPRINTS_TABLE_STRING;
            switch (viewType)
            {
                case Zalterix.Object.DashboardCellType.OverprintsTable:
                    selectedTab = OVERPRINTS_TABLE_STRING;
                    break;
                case Zalterix.Object.DashboardCellType.OverprintsChromaHue:
                    selectedTab = OVERPRINTS_DELTA_LAB;
                    break;
                case Zalterix.Object.DashboardCellType.OverprintsDeltaETrend:
                    selectedTab = OVERPRINTS_DE_TREND;
                    break;
            }
            this.LoadOverprintsTabFromDashboardCellDoubleClick(selectedTab);
        }

        private void LoadOverprintsTabFromDashboardCellDoubleClick(string selectedName)
        {
            int index = GetSelectedIndexFromName(selectedName);
            // Selecting the row goes through tabGridView_SelectionChanged, which shows the
            // matching view and restores its side.
            this.tabGridView.Rows[index].Selected = true;
        }

        public int GetSelectedIndexFromName(string name)
        {
            // Matches on the text column using the same strings the rows were built with.
            for (int i = 0; i < this.tabGridView.Rows.Count; i++)
            {
                if (this.tabGridView[(int)DashboardColumnType.Table, this.tabGridView.Rows[i].Index].Value.ToString() == name)
                    return i;
            }
            // Returns 0, the table row, when no row matches, for example when the chart rows were
            // not added because the job disallows overprint delta E.
            return 0;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and the call comes from Dispose
            // rather than a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list sits at x 0 below a 24-pixel header strip, 146 pixels wide. All three views
        /// share location (146, 0) and the same size and anchoring, so only visibility decides
        /// which one is seen. The selector panel overlaps their top left corner at (145, 0).
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operatorGearSelector1 = new OperatorGearSelector();
            this.overprintsChromaHueView1 = new OverprintsChromaHueView();
            this.overprintsDeltaETrendView1 = new OverprintsDeltaETrendView();
            this.overprintsTablePanel1 = new OverprintsTablePanel();
            this.operatorGearSelectorPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).BeginInit();
            this.operatorGearSelectorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGridView
            // 
            this.tabGridView.AllowUserToAddRows = false;
            this.tabGridView.AllowUserToDeleteRows = false;
            this.tabGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabGridView.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tabGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tabGridView.ColumnHeadersVisible = false;
            this.tabGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.tabGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGridView.Location = new System.Drawing.Point(0, 24);
            this.tabGridView.Margin = new System.Windows.Forms.Padding(1, 1, 0, 1);
            this.tabGridView.MultiSelect = false;
            this.tabGridView.Name = "tabGridView";
            this.tabGridView.ReadOnly = true;
            this.tabGridView.RowHeadersVisible = false;
            this.tabGridView.RowTemplate.Height = 40;
            this.tabGridView.RowTemplate.ReadOnly = true;
            this.tabGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tabGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tabGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tabGridView.Size = new System.Drawing.Size(146, 361);
            this.tabGridView.TabIndex = 1;
            this.tabGridView.TabStop = false;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Icon";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.Width = 32;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Graph";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // operatorGearSelector1
            // 
            this.operatorGearSelector1.AllowSplitOption = true;
            this.operatorGearSelector1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.operatorGearSelector1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.operatorGearSelector1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.operatorGearSelector1.Location = new System.Drawing.Point(1, 1);
            this.operatorGearSelector1.Name = "operatorGearSelector1";
            this.operatorGearSelector1.SelectedSide = Zalterix.Object.PressSideType.Both;
            this.operatorGearSelector1.Size = new System.Drawing.Size(71, 28);
            this.operatorGearSelector1.TabIndex = 14;
            // 
            // overprintsChromaHueView1
            // 
            this.overprintsChromaHueView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.overprintsChromaHueView1.AutoScroll = true;
            this.overprintsChromaHueView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.overprintsChromaHueView1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.overprintsChromaHueView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.overprintsChromaHueView1.Location = new System.Drawing.Point(146, 0);
            this.overprintsChromaHueView1.Margin = new System.Windows.Forms.Padding(0);
            this.overprintsChromaHueView1.Name = "overprintsChromaHueView1";
            this.overprintsChromaHueView1.Size = new System.Drawing.Size(1231, 385);
            this.overprintsChromaHueView1.TabIndex = 3;
            // 
            // overprintsDeltaETrendView1
            // 
            this.overprintsDeltaETrendView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.overprintsDeltaETrendView1.AutoScroll = true;
            this.overprintsDeltaETrendView1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.overprintsDeltaETrendView1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.overprintsDeltaETrendView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.overprintsDeltaETrendView1.Location = new System.Drawing.Point(146, 0);
            this.overprintsDeltaETrendView1.Margin = new System.Windows.Forms.Padding(0);
            this.overprintsDeltaETrendView1.Name = "overprintsDeltaETrendView1";
            this.overprintsDeltaETrendView1.Size = new System.Drawing.Size(1231, 385);
            this.overprintsDeltaETrendView1.TabIndex = 4;
            // 
            // overprintsTablePanel1
            // 
            this.overprintsTablePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.overprintsTablePanel1.AutoScroll = true;
            this.overprintsTablePanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.overprintsTablePanel1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.overprintsTablePanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.overprintsTablePanel1.Location = new System.Drawing.Point(146, 0);
            this.overprintsTablePanel1.Margin = new System.Windows.Forms.Padding(0);
            this.overprintsTablePanel1.Name = "overprintsTablePanel1";
            this.overprintsTablePanel1.PantoneColorsHidden = false;
            this.overprintsTablePanel1.SelectedPatchIndex = -1;
            this.overprintsTablePanel1.SelectedRow = -1;
            this.overprintsTablePanel1.ShowLCH = false;
            this.overprintsTablePanel1.Size = new System.Drawing.Size(1231, 385);
            this.overprintsTablePanel1.TabIndex = 2;
            // 
            // operatorGearSelectorPanel
            // 
            this.operatorGearSelectorPanel.BackColor = System.Drawing.Color.LightGray;
            this.operatorGearSelectorPanel.Controls.Add(this.operatorGearSelector1);
            this.operatorGearSelectorPanel.Location = new System.Drawing.Point(145, 0);
            this.operatorGearSelectorPanel.Name = "operatorGearSelectorPanel";
            this.operatorGearSelectorPanel.Size = new System.Drawing.Size(73, 30);
            this.operatorGearSelectorPanel.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(147, 24);
            this.panel1.TabIndex = 22;
            // 
            // OverprintsTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.operatorGearSelectorPanel);
            this.Controls.Add(this.tabGridView);
            this.Controls.Add(this.overprintsTablePanel1);
            this.Controls.Add(this.overprintsChromaHueView1);
            this.Controls.Add(this.overprintsDeltaETrendView1);
            this.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OverprintsTabControl";
            this.Size = new System.Drawing.Size(1377, 385);
            ((System.ComponentModel.ISupportInitialize)(this.tabGridView)).EndInit();
            this.operatorGearSelectorPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
