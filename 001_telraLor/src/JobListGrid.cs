/*
 * Shows one page of jobs or templates from the global database in a read-only grid, and lets the
 * user search by name prefix, filter, sort and page through them. Each search, filter, sort, tab
 * or page change builds a JobBatchParams from the shared m_filter, m_pageSize and the
 * Parent-dependent return types, then calls loadJobList. loadJobList asks the database to load
 * that batch, and LoadJobs rebuilds the rows from the database's JobBatchResults, then refreshes
 * the page control, the clear-filter buttons and the search controls. Much behaviour depends on
 * the Parent window type (press, match, spec or report), so Parent should be set before the first
 * load. m_isLoading keeps the sort and tab handlers from starting reloads while the control
 * changes those selections itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    ///////////////////////////////////////////////////////////////////////////////
    /// JobListGrid UI control, for Windows Forms.  Facilitates showing a list of
    /// Jobs, including searching by name.
    /// "Glass Box" Design - "What your see (mostly) is what you get"
    /// - just set Anchors, Docks etc for control positioning to work properly
    ///
    public partial class JobListGrid : UserControl
    {
        #region Private Variables
        /// <summary>
        /// Indexes into templatesJobsButton, whose titles the constructor sets in this order:
        /// Templates, then Jobs.
        /// </summary>
        public const int TEMPLATES_TAB = 0;
        public const int JOBS_TAB = 1;

        /// <summary>
        /// Rows requested per batch; UpdatePageControl also divides by this value, so it must stay
        /// above zero.
        /// </summary>
        private int m_pageSize = 40;
        /// <summary>
        /// Guard checked by the sort and tab handlers; while true they return without reloading.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Created by InitFilter and later replaced by the filter dialog's result and by LoadJobs'
        /// argument. The same object goes into every JobBatchParams, so edits here carry into the
        /// next load.
        /// </summary>
        private JobFilter m_filter; // non-null
        /// <summary>
        /// Written only by the ShowJobs setter, which recomputes it from the tab and parent instead
        /// of storing the given value.
        /// </summary>
        private bool m_showJobs = false;
        /// <summary>
        /// Set when Shift or Control goes down in the grid and cleared on any key release;
        /// JobGridView_MouseDown reads it to choose single or multi select.
        /// </summary>
        private bool m_shiftOrControlKeyIsPressed = false;


        #endregion

        #region Public Events

        // a job from the list was edited (clicked on)
        public event EventHandler EditJobEvent = null;
        // a job from the list was launched/run (double clicked on)
        public event EventHandler RunJobEvent = null;
        // a job from the list was deleted
        public event EventHandler DeleteJobEvent = null;
        // there was a selection change in the job list
        public event EventHandler JobSelectionChanged = null;
        // the show-templates-jobs toggle button was clicked
        public event EventHandler TemplatesJobsButtonClicked = null;
        // the name of a job from the job list was changed (from edit-in-place)
        public event EventHandler JobNameChanged = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// Set around self-made selection changes so handlers skip reloads; LoadJobs always leaves
        /// it false when it reaches the end.
        /// </summary>
        public bool IsLoading
        {
            get { return m_isLoading; }
            set { m_isLoading = value; }
        }

        /// <summary>
        /// Counts only the rows on the current page, not the total RecordCount of the batch.
        /// </summary>
        public int JobCount
        {
            get { return jobGridView.Rows.Count; }
        }

        public RadioButtonBar TemplatesJobsButton
        {
            get { return this.templatesJobsButton; }
        }

        /// <summary>
        /// When false, Shift and Control never turn on the grid's MultiSelect, so selection stays
        /// single.
        /// </summary>
        public bool AllowMultiSelect { get; set; }

        /// <summary>
        /// The setter discards the assigned value: the result is true on the Jobs tab or when
        /// GetJobTemplateReturnType gives NEW_JOB, otherwise false. For example, in a spec window
        /// on the Templates tab, setting true still leaves false.
        /// </summary>
        public bool ShowJobs
        {
            get
            {
                return m_showJobs;
            }
            set
            {
                m_showJobs = value;

                // template behaviors
                if (this.templatesJobsButton.SelectedIndex == JOBS_TAB)
                        m_showJobs = true;

                // new job behaviors
                else if (GetJobTemplateReturnType() == JobBatchParams.NEW_JOB)
                    m_showJobs = true;

                // spec window behaviors
                else
                    m_showJobs = false;
            }

        }

        /// <summary>
        /// Setting this changes the filter the next load sends; LoadJobs replaces it again with the
        /// filter it was given.
        /// </summary>
        public JobFilter Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        /// <summary>
        /// LoadJobs checks only whether this is positive: in a press window, a positive value sets
        /// the grid's minimum row height to 35.
        /// </summary>
        public int RowHeight { get; set; }

        /// <summary>
        /// Counts selected rows, which can exceed one only while multi-select is on.
        /// </summary>
        public int SelectedCount
        {
            get { return this.jobGridView.SelectedRows.Count; }
        }

        #endregion
        #region Constructor
       //Default constructor
        public JobListGrid()
        {
            // Zero leaves the default minimum row height in press windows.
            this.RowHeight = 0;

            // Stays true after construction so the SelectedIndex set in initSortMenu, and any tab
            // change, cannot start a database load yet. The first LoadJobs or ResetFilter clears
            // it.
            m_isLoading = true;
            InitializeComponent();
            // Blocks wheel scrolling from changing the sort order, which would otherwise reload
            // the list.
            sortComboBox.MouseWheel += ComboBox_MouseWheel;
            // sortComboBox is owner-drawn (OwnerDrawFixed), so comboBox_DrawItem paints every
            // item.
            sortComboBox.DrawItem += comboBox_DrawItem;

            pageControl1.PageChanged += PageControl1_PageChanged;

            jobSearchBox.KeyDown += JobSearchBox_KeyDown;

            jobGridView.SelectionChanged += jobGridView_SelectionChanged;
            jobGridView.KeyPress += jobGridView_KeyPress;
            jobGridView.KeyDown += JobGridView_KeyDown;
            jobGridView.KeyUp += JobGridView_KeyUp;
            jobGridView.MouseDown += JobGridView_MouseDown;
            jobGridView.CellPainting += JobGridView_CellPainting;

            // The grid starts in single-select; JobGridView_KeyDown switches multi-select on only
            // while Shift or Control is held.
            this.jobGridView.MultiSelect = false;
            // Replaces the titles from InitializeComponent with localized strings in tab order, so
            // index 0 stays Templates and index 1 stays Jobs.
            templatesJobsButton.ButtonTitles = new string[]
            {
                telraLor.Strings.MasterLocalizationList.Templates,
                telraLor.Strings.MasterLocalizationList.Jobs
            };

            // m_filter must exist before initSortMenu; its SelectedIndex change reaches the sort
            // handler, which is stopped here only by the loading guard.
            InitFilter();
            initSortMenu();

            // set initial focus
            jobSearchBox.Select();
        }


        #endregion

        #region Control Events

        /// <summary>
        /// Any key release clears the flag, not only Shift or Control, so releasing another key
        /// while a modifier is held also ends multi-select on the next click.
        /// </summary>
        private void JobGridView_KeyUp(object sender, KeyEventArgs e)
        {
            m_shiftOrControlKeyIsPressed = false;
        }

        /// <summary>
        /// A plain click returns the grid to single-select before the click selects, so the new row
        /// replaces the earlier multi-row selection.
        /// </summary>
        private void JobGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (!m_shiftOrControlKeyIsPressed)
                this.jobGridView.MultiSelect = false;
        }

        /// <summary>
        /// Shift or Control turns on multi-select when AllowMultiSelect is set; other keys are
        /// ignored here.
        /// </summary>
        private void JobGridView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ShiftKey:
                case Keys.ControlKey:
                    m_shiftOrControlKeyIsPressed = true;
                    if (AllowMultiSelect)
                    {
                        // Records the current first selected row before the mode switch, or -1
                        // when nothing is selected.
                        int selIndex = ((this.jobGridView.SelectedRows.Count > 0)? this.jobGridView.SelectedRows[0].Index : -1);
                        this.jobGridView.MultiSelect = true;
                        // Marks that row selected again after MultiSelect is switched on, so it
                        // stays part of the selection the user extends.
                        if(selIndex > -1)
                            this.jobGridView.Rows[selIndex].Selected = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Takes over cell painting: the cell is drawn normally, then a one-pixel gray line is
        /// added along its bottom edge. Header cells from column index 2 onward also get a line on
        /// their left edge, giving header separators everywhere except before the second column.
        /// </summary>
        private void JobGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.Handled = true;
            e.Paint(e.ClipBounds, e.PaintParts);

            // Despite their names these are the bottom-left and bottom-right corners of the cell,
            // inset one pixel so the line stays inside CellBounds.
            Point maxX = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            Point minX = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, maxX, minX);
            if (e.RowIndex == -1 && e.ColumnIndex>1)
            {
                maxX = new Point(e.CellBounds.Left, e.CellBounds.Top);
                minX = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, maxX, minX);
            }      
        }

        /// <summary>
        /// Loads the page the page control now shows, keeping the current filter, sort and tab.
        /// </summary>
        private void PageControl1_PageChanged(object sender, EventArgs e)
        {
            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = pageControl1.PageNum;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        // called when the double clicked
        private void jobGridView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header cells report RowIndex -1; double-clicking them must not run anything.
            if (e.RowIndex < 0)
                return;

            //Double clicking to run a job does not also select that job
            //Make that happen.
            jobGridView.Rows[e.RowIndex].Selected = true;

            // Owners find the job to run through SelectedJob or SelectedJobID, which read the row
            // selected just above.
            if (RunJobEvent != null)
                RunJobEvent(this, EventArgs.Empty);
        }

        // called when the "Delete" key is pressed in the list
        private void jobGridView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 127 is Delete and 8 is Backspace; either raises DeleteJobEvent only when
            // rows are selected, and the owner does the deleting.
            if (e.KeyChar == (char)127 || e.KeyChar == (char)8) //Delete or Backspace
            {
                if (jobGridView.SelectedRows.Count > 0)
                {
                    if (DeleteJobEvent != null)
                        this.DeleteJobEvent(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Forwards every grid selection change, including those caused while LoadJobs clears and
        /// refills the rows.
        /// </summary>
        private void jobGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (JobSelectionChanged != null)
                JobSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Enter is swallowed so it neither beeps nor adds a newline, and runs a search only while
        /// the search button is enabled.
        /// </summary>
        private void JobSearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (searchButton.Enabled) //perform search
                    searchButton_Click(searchButton, new EventArgs());
            }
            else
            {
                // KeyDown runs before the key changes the text, so this updates the undo button
                // from the text as it was before the key.
                updateSearchControls();
            }
        }

        private void jobSearchBox_TextChanged(object sender, EventArgs e)
        {
            // Only turns the search and undo buttons on; text that is empty or only spaces leaves
            // them as they were.
            if (jobSearchBox.Text.Trim().Length > 0)
            {
                searchButton.Enabled = true;
                undoSearchButton.Show();
            }
        }

        /// <summary>
        /// WinForms passes HandledMouseEventArgs for wheel events; marking it handled keeps the
        /// combo from moving its selection.
        /// </summary>
        private void ComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Fills ten sort choices, each field once ascending and once descending; GetOrderByField
        /// and GetOrderByDirection map these same strings back to the filter.
        /// </summary>
        private void initSortMenu()
        {
            sortComboBox.Items.Clear();

            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.JobNameAZ);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.JobNameZA);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.DeviceAZ);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.DeviceZA);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.ColorsLowHigh);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.ColorsHighLow);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.ScansLowHigh);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.ScansHighLow);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.LastModifiedOldNew);
            sortComboBox.Items.Add(telraLor.Strings.JobSortStrings.LastModifiedNewOld);

            // Selects the last entry, last-modified newest first, which matches the sort
            // ResetFilter sets.
            sortComboBox.SelectedIndex = sortComboBox.Items.Count - 1;
        }
        
        /// <summary>
        /// Chooses templates or jobs from the Parent type. Press and match windows follow the tab,
        /// spec windows always ask for templates, report windows always ask for jobs, and any other
        /// or missing parent gets templates.
        /// </summary>
        public int GetJobTemplateReturnType()
        {
            // new press window
            if (this.Parent is telraLor.PressWindow || this.Parent is telraLor.MatchWindow)
            {
                // Both press and match windows go through this tab check, so the tab decides what
                // they load.
                if (this.templatesJobsButton.SelectedIndex == TEMPLATES_TAB)
                    return JobBatchParams.NEW_TEMPLATE;
                else
                    return JobBatchParams.NEW_JOB;
            }

            // spec window
            if (this.Parent is SpecWindow)
                return JobBatchParams.NEW_TEMPLATE;

            // report window
            if (this.Parent is ReportWindow)
                return JobBatchParams.NEW_JOB;

            // Reached for any parent not listed above, including null before the control is placed
            // in a window.
            return JobBatchParams.NEW_TEMPLATE;

        }

        /// <summary>
        /// Only a match window asks for jobs with their data; every other parent, or none, gets
        /// NO_DATA.
        /// </summary>
        public int GetJobReturnType()
        {
            // new if it's the MatchWindow, else old window
            if (this.Parent is telraLor.MatchWindow)
                return JobBatchParams.WITH_DATA;
            else
                return JobBatchParams.NO_DATA;
    }

        // reloads the job list from the current position in the list
        public void RefreshJobList(bool reload = false, bool refreshFilter = false)
        {
            // Page 1 when reload is set or no page has been shown yet, otherwise the current page.
            // For example, reload false on page 3 reloads page 3 with the current filter.
            int newPageIndex = ((reload || pageControl1.PageNum <= 0) ? 1 : pageControl1.PageNum);

            // assume all but filter have not changed
            if (refreshFilter)
            {
                // Resets the filter, then sets run jobs from the tab and sorts by last modified;
                // the direction is left as it is after ClearAll.
                m_filter.ClearAll();
                m_filter.IncludeRunJobs = this.templatesJobsButton.SelectedIndex == JOBS_TAB;
                m_filter.OrderByField = "UtcClientLastModified";
            }

            // Builds the request from the current tab, Parent and shared filter, the same way
            // every other reload path does.
            JobBatchParams jbp = new JobBatchParams();
            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = newPageIndex;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Runs the same steps as RefreshJobList; what makes a match load differ comes from
        /// GetJobReturnType reading the Parent, not from this method.
        /// </summary>
        public void RefreshMatchJobList(bool reload = false, bool refreshFilter = false)
        {
            int newPageIndex = ((reload || pageControl1.PageNum <= 0) ? 1 : pageControl1.PageNum);

            // assume all but filter have not changed
            if (refreshFilter)
            {
                m_filter.ClearAll();
                m_filter.IncludeRunJobs = this.templatesJobsButton.SelectedIndex == JOBS_TAB;
                m_filter.OrderByField = "UtcClientLastModified";
            }
            
            JobBatchParams jbp = new JobBatchParams();
            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = newPageIndex;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Opens the filter dialog on the current filter and hides the scan options when templates
        /// are listed, either by tab or because the parent is a spec window.
        /// </summary>
        private void jobFilterButton_Click(object sender, EventArgs e)
        {
            JobFilterDlg dlg = new JobFilterDlg();
            dlg.Filter = m_filter;
            //in templates mode
            //hide scans
            if (this.templatesJobsButton.SelectedIndex == TEMPLATES_TAB)
                dlg.HideScans();

            //in spec window hide scans
            if (this.Parent is SpecWindow)
                dlg.HideScans();

            // Only OK adopts the dialog's filter and reloads, starting from page 1 because the
            // result set changes.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_filter = dlg.Filter;
                JobBatchParams jbp = new JobBatchParams();

                jbp.JobTemplateReturnType = GetJobTemplateReturnType();
                jbp.JobReturnType = GetJobReturnType();
                jbp.JobFilter = m_filter;
                jbp.PageIndex = 1;
                jbp.PageSize = m_pageSize;

                loadJobList(jbp);
            }
        }

        /// <summary>
        /// The database call stores its results on the global database instead of returning them,
        /// so LoadJobs reads them from ChromaDatabase.GlobalChromaDatabase.JobBatchResults.
        /// </summary>
        private bool loadJobList(JobBatchParams jbp)
        {

            bool success = ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(this.TopLevelControl, jbp);

            if (success)
            {
                // Filter is m_filter, the same object put into jbp, so LoadJobs keeps the filter
                // that was sent.
                LoadJobs(Filter);
            }
            else
            {
                // On failure the grid keeps its old rows and the database's LastError text is
                // shown.
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            // No caller here uses the result.
            return success;
        }

        /// <summary>
        /// Drops only the name search and reloads from page 1; other filter parts and the sort
        /// stay.
        /// </summary>
        private void clearJobButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearJobNameQuery();

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Removes the device type restriction; each clear button restarts at page 1 because a
        /// looser filter changes which jobs fall on each page.
        /// </summary>
        private void clearDevButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearJobTypes();

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Removes the color count range and reloads the first page.
        /// </summary>
        private void clearColorsButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearColors();

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Removes the scan count range and reloads the first page.
        /// </summary>
        private void clearScansButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearScans();

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Removes the group restriction and reloads the first page.
        /// </summary>
        private void clearGroupsButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearGroups();

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Removes the last-modified date limit and reloads the first page.
        /// </summary>
        private void clearLastModButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearLastModified();

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Resets every filter part and the name query, then restores the tab's run-job choice and
        /// the sort the combo shows, so clearing filters never changes sort order.
        /// </summary>
        private void clearAllButton_Click(object sender, EventArgs e)
        {
            m_filter.ClearAll();

            // refresh job list        
            m_filter.IncludeRunJobs = this.templatesJobsButton.SelectedIndex == JOBS_TAB;
            // SelectedItem must not be null here; after initSortMenu it always holds one of the
            // ten entries.
            m_filter.OrderByField = GetOrderByField(sortComboBox.SelectedItem.ToString());
            m_filter.OrderByDirection = GetOrderByDirection(sortComboBox.SelectedItem.ToString());

            JobBatchParams jbp = new JobBatchParams();

            jbp.JobTemplateReturnType = GetJobTemplateReturnType();
            jbp.JobReturnType = GetJobReturnType();
            jbp.JobFilter = m_filter;
            jbp.PageIndex = 1;
            jbp.PageSize = m_pageSize;

            loadJobList(jbp);
        }

        /// <summary>
        /// Keeps the user's new sort and reloads from page 1.
        /// </summary>
        private void sortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // Holding the guard during the reload stops the tab handler from starting a second
            // load when LoadJobs syncs the tab to the batch.
            IsLoading = true;
            // refresh job list      
            m_filter.OrderByField = GetOrderByField(sortComboBox.SelectedItem.ToString());
            m_filter.OrderByDirection = GetOrderByDirection(sortComboBox.SelectedItem.ToString());
            // LoadJobs sets IsLoading back to false on success, so the guard is already off when
            // this returns.
            RefreshJobList(true, false);
            IsLoading = false;
        }

        /// <summary>
        /// Same guarded pattern as the sort handler: the run-job flag follows the tab, then page 1
        /// reloads.
        /// </summary>
        private void IncludeAlreadyRunJobs_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            IsLoading = true;
            // refresh job list                    
            m_filter.IncludeRunJobs = this.templatesJobsButton.SelectedIndex == JOBS_TAB;
            RefreshJobList(true, false);
            IsLoading = false;
        }

        /// <summary>
        /// Clearing the text fires TextChanged, which does nothing for empty text; the query is
        /// then cleared and page 1 reloads.
        /// </summary>
        private void undoSearchButton_Click(object sender, EventArgs e)
        {
            jobSearchBox.Text = string.Empty;
            m_filter.JobNameQuery = string.Empty;
            RefreshJobList(true, false);
        }

        // handles changes between Templates and Jobs mode
        private void templatesJobsButton_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips reloads while the control itself sets the tab, such as LoadJobs matching the
            // tab to a loaded batch under a caller's guard.
            if (IsLoading)
                return;

            // include run jobs only when showing jobs
            m_filter.IncludeRunJobs = this.templatesJobsButton.SelectedIndex == JOBS_TAB;
            // Reloads from page 1 because GetJobTemplateReturnType now reads the new tab for press
            // and match windows.
            RefreshJobList(true, false);

            // Raised after the reload, so owners see the list for the new tab.
            if (TemplatesJobsButtonClicked != null)
                TemplatesJobsButtonClicked(this, new EventArgs());
        }
        #endregion

        #region Filter Methods
        /// <summary>
        /// Sets the filter's full ranges, which the ShowingAll checks in updateFilterButtons likely
        /// compare against; narrowing a range counts as an applied filter.
        /// </summary>
        private void InitFilter()
        {
            m_filter = new JobFilter();

            m_filter.IdRange[0] = 0;
            m_filter.IdRange[1] = Int32.MaxValue;

            m_filter.IdSelected[0] = 0;
            m_filter.IdSelected[1] = Int32.MaxValue;

            // Device types come from the global preference flags, one for each enabled device
            // kind.
            List<JobType> jobTypePossible = new List<JobType>();

            GlobalPreference globalPreference = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            if (globalPreference.SpectroDensDevice) jobTypePossible.Add(JobType.Basic);
            if (globalPreference.SpectroEdgeDevice) jobTypePossible.Add(JobType.SpectroEdge);
            if (globalPreference.SpectroEdge2Device) jobTypePossible.Add(JobType.SpectroEdge2);
            if (globalPreference.DradeVioDevice) jobTypePossible.Add(JobType.DradeVio);
            if (globalPreference.DatacolorPSeriesDevice) jobTypePossible.Add(JobType.DatacolorPSeries);
            m_filter.JobTypeAll = jobTypePossible.ToArray();

            // Exactly one enabled device preselects that type, for example only one flag set; two
            // or more, or none, leave JobType.None.
            m_filter.JobTypeSelected = (jobTypePossible.Count == 1) ? m_filter.JobTypeAll[0] : JobType.None;

            // Color and scan ranges span 0 to the Job maximums, both as the allowed range and as
            // the current selection.
            m_filter.ColorRange[0] = 0;
            m_filter.ColorRange[1] = Job.MAX_COLORS;
            m_filter.ColorSelected[0] = 0;
            m_filter.ColorSelected[1] = Job.MAX_COLORS;

            m_filter.ScanRange[0] = 0;
            m_filter.ScanRange[1] = Job.MAX_SCANS;
            m_filter.ScanSelected[0] = 0;
            m_filter.ScanSelected[1] = Job.MAX_SCANS;

            // Without a user or a group list, the group fields keep the JobFilter defaults.
            if (ChromaDatabase.GlobalChromaDatabase.User != null && ChromaDatabase.GlobalChromaDatabase.User.Groups != null)
            {
                Group[] userGroups = ChromaDatabase.GlobalChromaDatabase.User.Groups;
                string[] groups = new string[userGroups.Length];
                for (int n = 0; n < userGroups.Length; ++n)
                    groups[n] = userGroups[n].Name;

                m_filter.GroupsAll = groups;
                // The same array is set as both all and selected groups, so a change to one
                // element is seen through both properties.
                m_filter.GroupsSelected = groups;
            }
        }

        /// <summary>
        /// Restores the default filter and sort and moves the combo to match without reloading; the
        /// caller must refresh the list.
        /// </summary>
        public void ResetFilter()
        {
            m_filter.ClearAll();

            // refresh job list        
            m_filter.IncludeRunJobs = this.templatesJobsButton.SelectedIndex == JOBS_TAB;
            m_filter.OrderByField = "UtcClientLastModified";

            m_filter.OrderByDirection = JobFilter.OrderByDirectionType.Descending;
            // Guards the combo change so the sort handler does not reload. Clearing the guard
            // afterwards also ends the loading state set in the constructor.
            m_isLoading = true;
            // With the values just set this resolves to the last-modified newest-first entry.
            this.sortComboBox.SelectedItem = GetOrderByMenuItemFromFilter(m_filter);
            m_isLoading = false;
        }

        #endregion

        #region Load Methods

        // NOTE: Don't load from a Job[], rather load from the database
        public void LoadJobs(JobFilter filter)
        {
            // clear existing list
            jobGridView.RowCount = 0;

            // The scans column is shown only when the filter includes run jobs; the spec-window
            // branch below can hide it again.
            jobGridView.Columns[(int)JobColumn.scans].Visible = filter.IncludeRunJobs;

            // Match windows rename the scans column and center its header; other parents restore
            // the usual scans header, since the grid keeps its columns across loads.
            if (this.Parent is telraLor.MatchWindow)
            {
                jobGridView.Columns[(int)JobColumn.scans].HeaderText = telraLor.Strings.MasterLocalizationList.MeasurementSets;
                jobGridView.Columns[(int)JobColumn.scans].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            }

            else
            {
                jobGridView.Columns[(int)JobColumn.scans].HeaderText = telraLor.Strings.MasterLocalizationList.Scans;
            }
            

            
            //for the spec window then display the section of the window
            //to indicate the window is for templates


            if (this.Parent is telraLor.SpecWindow)
            {
                // Spec windows list templates only, so the count and type columns are hidden and
                // the name header says template.
                jobGridView.Columns[(int)JobColumn.scans].Visible = false;
                jobGridView.Columns[(int)JobColumn.type].Visible = false;
                jobGridView.Columns[(int)JobColumn.name].HeaderText = telraLor.Strings.MasterLocalizationList.TemplateName;
            }

            // Report windows hide the type column and use the job-name header.
            if (this.Parent is telraLor.ReportWindow)
            {
                jobGridView.Columns[(int)JobColumn.type].Visible = false;
                jobGridView.Columns[(int)JobColumn.name].HeaderText = telraLor.Strings.MasterLocalizationList.JobName;
            }

            if (this.Parent is telraLor.PressWindow)
            {
                jobGridView.Columns[(int)JobColumn.type].Visible = false;
            }


            // RowHeight only acts as an on switch; 35 is the fixed minimum used.
            if ((this.Parent is telraLor.PressWindow) && this.RowHeight > 0)
            {
                jobGridView.RowTemplate.MinimumHeight = 35;
            }

            // An empty or failed result returns early with the grid already cleared; the page
            // control, filter buttons and m_filter are then left unchanged.
            JobBatchResults jb = ChromaDatabase.GlobalChromaDatabase.JobBatchResults;

            if (jb == null || jb.Jobs == null)
                return;

            // select the Jobs or Templates tab to match the loaded batch
            if (jb.JobBatchParams.JobTemplateReturnType == JobBatchParams.NEW_JOB)
                templatesJobsButton.SelectedIndex = JOBS_TAB;
            else
                templatesJobsButton.SelectedIndex = TEMPLATES_TAB;

            // The columns are filled in JobColumn order, so rowToAdd indexes match the grid's
            // column positions.
            var JobList = jb.Jobs;
            // One buffer of ColumnCount strings serves every row; each job overwrites all eight
            // slots before its row is created.
            var rowToAdd = new string[jobGridView.ColumnCount];
            for (int n = 0; n < JobList.Length; ++n)
            {
                // Skipped jobs leave fewer rows than PageSize, while UpdatePageControl's range
                // label still counts by RecordCount and page size.
                if (JobList[n].IsSpecialTVICurvesJob)
                {
                    continue; // don't even put in the list!
                }
                // Spec windows also leave out jobs that JobUtils2 reports as on-the-fly.
                if (this.Parent is telraLor.SpecWindow && telraLor.JobUtils2.IsOnTheFlyJob(JobList[n])) 
                {
                    continue;
                }

                int numColors = JobList[n].ColorCount;
                int numScans = JobList[n].ScanCountNotFromScanArr;
                // Cast directly to DateTime; the value is shown later with the current culture's
                // default format.
                DateTime utcLastModified = (DateTime)JobList[n].ClientLastModified;

                bool isTemplate = JobList[n].IsTemplate;
                int nMeasurement = JobList[n].ScanCount;
                
                rowToAdd[0] = JobList[n].Id.ToString();
                rowToAdd[1] = JobList[n].Name;
                // The device text is one of two fixed labels, chosen only by IsVisionJob.
                rowToAdd[2] = JobList[n].IsVisionJob ? "SpectroEdge Vision" : "SpectroDens";
                // The type cell holds the localized template or job word; SelectedJob and
                // GetTypeColumnValue compare against the same string.
                rowToAdd[3] = isTemplate ? telraLor.Strings.MasterLocalizationList.Template : telraLor.Strings.MasterLocalizationList.Job;
                rowToAdd[4] = numColors.ToString();
                 // Match windows show ScanCount; other parents show ScanCountNotFromScanArr in the
                 // same column.
                 if(this.Parent is telraLor.MatchWindow)
                    rowToAdd[5] = nMeasurement.ToString();
                else
                    rowToAdd[5] = numScans.ToString();

                // The groups cell shows the comma-joined list ANDGroupsJobList builds from the
                // signed-in user's groups and the job's group names; this reads User without a
                // null check.
                var list = ChromaDatabase.ANDGroupsJobList(ChromaDatabase.GlobalChromaDatabase.User.Groups, JobList[n].GroupNameList);
                rowToAdd[6] = string.Join(",", list);

                rowToAdd[7] = utcLastModified.ToString();

                // The row gets its values before it is added: Mono makes an added row current, and
                // raises SelectionChanged, before Rows.Add(values) has filled its cells.
                var row = new DataGridViewRow();
                row.CreateCells(jobGridView, rowToAdd);
                jobGridView.Rows.Add(row);
            }

            // UpdatePageControl may move the page control; the guard is set false afterwards no
            // matter what it was before, which also ends a caller's guard.
            IsLoading = true;
            UpdatePageControl(jb.JobBatchParams.PageIndex, jb.JobBatchParams.PageSize, jb.RecordCount);
            IsLoading = false;

            // The filter is adopted only after a successful load, so the clear buttons describe
            // what the grid shows.
            m_filter = filter;
            updateFilterButtons();
            updateSearchControls();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Works out the page count by rounding up and shows which rows of the total this page
        /// covers.
        /// </summary>
        private void UpdatePageControl(int pageNum, int pageSize, int totJobs)
        {
            // Rounds up: for 85 jobs at 40 per page, 85 % 40 = 5 adds one page to 85 / 40 = 2,
            // giving 3 pages. A pageSize of zero would divide by zero.
            int modCount = ((totJobs % pageSize) > 0 ? 1 : 0);
            int maxPageNum = (totJobs / pageSize) + modCount;

            // No results still shows one page, so the control never offers page 0.
            pageControl1.MaxPageNum = (maxPageNum == 0) ? 1 : maxPageNum;
            pageControl1.PageNum = pageNum;

            if (totJobs > 0)
            {
                // For page 3 of 85 at 40 per page: first is 2 * 40 + 1 = 81, last is min(85, 120)
                // = 85.
                int firstIndex = (pageNum - 1) * pageSize + 1;
                int lastIndex = Math.Min(totJobs, pageNum * pageSize);

                // The label format follows the Parent; press and match windows pick templates or
                // jobs from the return type, and any other parent leaves the old text.
                if (this.Parent is SpecWindow)
                {
                    totalJobs.Text = String.Format( telraLor.Strings.MasterLocalizationList.OfTemplates, firstIndex, lastIndex, totJobs);
                }
                else if (this.Parent is ReportWindow)
                {
                    totalJobs.Text = string.Format(telraLor.Strings.StringConstants.OfJobs, firstIndex, lastIndex, totJobs);
                }
                else if (this.Parent is PressWindow)
                {
                    //for templates
                    if (GetJobTemplateReturnType() == Zalterix.Object.JobBatchParams.NEW_TEMPLATE)
                        totalJobs.Text = string.Format(telraLor.Strings.MasterLocalizationList.OfTemplates, firstIndex, lastIndex, totJobs);
                    //for jobs
                    else if (GetJobTemplateReturnType() == Zalterix.Object.JobBatchParams.NEW_JOB)
                    {
                        totalJobs.Text = string.Format(telraLor.Strings.MasterLocalizationList.OfJobs, firstIndex, lastIndex, totJobs);
                    }
                }
                else if (this.Parent is MatchWindow)
                {
                    //for templates
                    if (GetJobTemplateReturnType() == Zalterix.Object.JobBatchParams.NEW_TEMPLATE)
                        totalJobs.Text = string.Format(telraLor.Strings.MasterLocalizationList.OfTemplates, firstIndex, lastIndex, totJobs);
                    //for jobs
                    else if (GetJobTemplateReturnType() == Zalterix.Object.JobBatchParams.NEW_JOB)
                    {
                        totalJobs.Text = string.Format(telraLor.Strings.MasterLocalizationList.OfJobs, firstIndex, lastIndex, totJobs);
                    }
                }
            }
            else
            {
                // An empty result clears the label instead of showing a zero range.
                totalJobs.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows one clear button per active filter part, fills in their texts, and packs the
        /// visible ones left to right; the grid is then moved to sit below that row.
        /// </summary>
        private void updateFilterButtons()
        {
            // Each flag is true when that part of the filter no longer covers everything.
            bool typeFilterApplied = !m_filter.ShowingAllJobTypes();
            bool colorFilterApplied = !m_filter.ShowingAllColors();
            bool scanFilterApplied = !m_filter.ShowingAllScans();
            bool groupsFilterApplied = !m_filter.ShowingAllGroups();

            bool lastModFilterApplied = !m_filter.ShowingAllLastModified();
            int numFiltersApplied = 0;
            if (typeFilterApplied == true) ++numFiltersApplied;
            if (colorFilterApplied == true) ++numFiltersApplied;
            if (scanFilterApplied == true) ++numFiltersApplied;
            if (groupsFilterApplied == true) ++numFiltersApplied;
            if (lastModFilterApplied == true) ++numFiltersApplied;


            // The label appears with any active filter; the clear-all button needs two or more,
            // since a single active filter already has its own button.
            filterByLabel.Visible = (numFiltersApplied > 0);
            clearDevButton.Visible = typeFilterApplied;
            clearColorsButton.Visible = colorFilterApplied;
            clearScansButton.Visible = scanFilterApplied;
            clearGroupsButton.Visible = groupsFilterApplied;
            clearLastModButton.Visible = lastModFilterApplied;
            clearAllButton.Visible = (numFiltersApplied > 1);

            // reposition grid between search panel and page control
            int heightOfTemplatesJobSelector = templatesJobsButton.Top;

            // With filters, the grid starts under the clear buttons; without, it starts under the
            // tab bar with a gap equal to the bar's Top, e.g. Top 10 and Bottom 40 put it at 50.
            if (numFiltersApplied > 0)
                jobGridView.Top = clearAllButton.Bottom + this.clearAllButton.Margin.Vertical;
            else
                jobGridView.Top = templatesJobsButton.Bottom + heightOfTemplatesJobSelector;
            // The grid grows or shrinks to end just above the page control and its margin.
            jobGridView.Height = pageControl1.Top - pageControl1.Margin.Vertical - jobGridView.Top;

            // reposition filters
            if (false == typeFilterApplied)
            {
                clearColorsButton.Location = clearDevButton.Location;
            }
            else
            {
                // The text is set before Right is read, so AutoSize layout from the resources can
                // widen the button before the next one is placed.
                clearDevButton.Text = Zalterix.Object.Job.JobTypeToString(m_filter.JobTypeSelected);
                clearColorsButton.Location = new Point(clearDevButton.Right + 6, clearDevButton.Top);
            }

            // use "Colors: " to differentiate from Last Modified Date button
            if (false == colorFilterApplied)
            {
                clearScansButton.Location = clearColorsButton.Location;
            }
            else
            {
                // A single value uses the one-number format and a range uses the two-number
                // format; colors [4,4] shows 4, and [2,6] shows 2 and 6.
                if (m_filter.ColorSelected[0] == m_filter.ColorSelected[1])
                    clearColorsButton.Text = String.Format(telraLor.Strings.MessageBoxStrings.Colors, m_filter.ColorSelected[0]);
                else
                    clearColorsButton.Text = String.Format(telraLor.Strings.MessageBoxStrings.Colors2, m_filter.ColorSelected[0], m_filter.ColorSelected[1]);
                clearScansButton.Location = new Point(clearColorsButton.Right + 6, clearColorsButton.Top);
            }
           
            if (false == scanFilterApplied)
            {
                clearGroupsButton.Location = clearScansButton.Location;
            }
            else
            {
                // Same single-value or range choice for scan counts.
                if (m_filter.ScanSelected[0] == m_filter.ScanSelected[1])
                    clearScansButton.Text = String.Format(telraLor.Strings.MessageBoxStrings.Scans, m_filter.ScanSelected[0]);
                else
                    clearScansButton.Text = String.Format(telraLor.Strings.MessageBoxStrings.Scans2, m_filter.ScanSelected[0], m_filter.ScanSelected[1]);
                clearGroupsButton.Location = new Point(clearScansButton.Right + 6, clearScansButton.Top);
            }

            if (false == groupsFilterApplied)
            {
                clearLastModButton.Location = clearGroupsButton.Location;
            }
            else
            {
                // Shows the first selected group, so at least one selected group is expected
                // whenever this filter counts as applied.
                string groupsButtonText = "Groups: ";

                groupsButtonText += m_filter.GroupsSelected[0];

                // Caps the prefix plus name at 16 characters: "Groups: Production" (18) becomes
                // "Groups: Producti...", and with three groups "+2 more" is added after.
                if (groupsButtonText.Length > 16)
                {
                    groupsButtonText = groupsButtonText.Remove(16);
                    groupsButtonText += "...";
                }

                if (m_filter.GroupsSelected.Length > 1)
                {
                    groupsButtonText += String.Format("+{0:D} more", m_filter.GroupsSelected.Length - 1);
                }

                clearGroupsButton.Text = groupsButtonText;

                clearLastModButton.Location = new Point(clearGroupsButton.Right + 6, clearGroupsButton.Top);
            }

            if (false == lastModFilterApplied)
            {
                clearAllButton.Location = clearLastModButton.Location;
            }
            else
            {
                // One day shows the last-24-hours text; any other count uses the days format.
                int numDays = m_filter.GetLastModDateAsNumDays();
                if (numDays == 1)
                    clearLastModButton.Text = String.Format(telraLor.Strings.MessageBoxStrings.Last24Hours);
                else
                    clearLastModButton.Text = String.Format(telraLor.Strings.MessageBoxStrings.Days, numDays);
                clearAllButton.Location = new Point(clearLastModButton.Right + 6, clearLastModButton.Top);
            }
        }

        /// <summary>
        /// Maps either direction of a sort entry to the database field name; a string that is not a
        /// sort entry gives null.
        /// </summary>
        private string GetOrderByField(string menuItem)
        {
            if (menuItem == telraLor.Strings.JobSortStrings.JobNameAZ || menuItem == telraLor.Strings.JobSortStrings.JobNameZA)
                return "Name";

            if (menuItem == telraLor.Strings.JobSortStrings.DeviceAZ || menuItem == telraLor.Strings.JobSortStrings.DeviceZA)
                return "JobTypeId";

            if (menuItem == telraLor.Strings.JobSortStrings.ColorsLowHigh || menuItem == telraLor.Strings.JobSortStrings.ColorsHighLow)
                return "ColorCount";

            if (menuItem == telraLor.Strings.JobSortStrings.ScansLowHigh || menuItem == telraLor.Strings.JobSortStrings.ScansHighLow)
                return "Measurements";

            if (menuItem == telraLor.Strings.JobSortStrings.LastModifiedOldNew || menuItem == telraLor.Strings.JobSortStrings.LastModifiedNewOld)
                return "UtcClientLastModified";

            return null;
        }

        /// <summary>
        /// Only the five second-of-pair entries sort descending; everything else, unknown strings
        /// included, is ascending.
        /// </summary>
        private JobFilter.OrderByDirectionType GetOrderByDirection(string menuItem)
        {
            if (menuItem == telraLor.Strings.JobSortStrings.JobNameZA || menuItem == telraLor.Strings.JobSortStrings.DeviceZA ||
                menuItem == telraLor.Strings.JobSortStrings.ColorsHighLow || menuItem == telraLor.Strings.JobSortStrings.ScansHighLow ||
                menuItem == telraLor.Strings.JobSortStrings.LastModifiedNewOld)
                return JobFilter.OrderByDirectionType.Descending;
            else
                return JobFilter.OrderByDirectionType.Ascending;
        }

        /// <summary>
        /// Reverses GetOrderByField and GetOrderByDirection so the combo can show the filter's
        /// sort; an unknown field gives an empty string, which matches no entry.
        /// </summary>
        private string GetOrderByMenuItemFromFilter(JobFilter filter)
        {
            switch (filter.OrderByField)
            {
                case "UtcClientLastModified":
                    {
                        if (filter.OrderByDirection == JobFilter.OrderByDirectionType.Descending)
                            return telraLor.Strings.JobSortStrings.LastModifiedNewOld;
                        else
                            return telraLor.Strings.JobSortStrings.LastModifiedOldNew;
                    }
                case "Name":
                    {
                        if (filter.OrderByDirection == JobFilter.OrderByDirectionType.Descending)
                            return telraLor.Strings.JobSortStrings.JobNameZA;
                        else
                            return telraLor.Strings.JobSortStrings.JobNameAZ;
                    }
                case "JobTypeId":
                    {
                        if (filter.OrderByDirection == JobFilter.OrderByDirectionType.Descending)
                            return telraLor.Strings.JobSortStrings.DeviceZA;
                        else
                            return telraLor.Strings.JobSortStrings.DeviceAZ;
                    }
                case "ColorCount":
                    {
                        if (filter.OrderByDirection == JobFilter.OrderByDirectionType.Descending)
                            return telraLor.Strings.JobSortStrings.ColorsHighLow;
                        else
                            return telraLor.Strings.JobSortStrings.ColorsLowHigh;
                    }
                case "Measurements":
                    {
                        if (filter.OrderByDirection == JobFilter.OrderByDirectionType.Descending)
                            return telraLor.Strings.JobSortStrings.ScansHighLow;
                        else
                            return telraLor.Strings.JobSortStrings.ScansLowHigh;
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// Parses the id column of the first entry in SelectedRows; -1 means nothing is selected.
        /// </summary>
        public int SelectedJobID()
        {
            int jobID = -1;

            int row = selectedJobRowIndex();
            if (row != -1)
                jobID = System.Int32.Parse((jobGridView[0, row].Value as string));

            return jobID;
        }

        /// <summary>
        /// Uses the selected row rather than a row found from jobID, so a row must be selected or
        /// the indexer gets -1.
        /// </summary>
        public bool GetTypeColumnValue(int jobID)
        {
            int row = selectedJobRowIndex();
            string typeString = (string)this.jobGridView[(int)JobColumn.type, row].Value;
            // Trim before comparing, so padded text still matches the localized template word.
            if (typeString.Trim() == telraLor.Strings.MasterLocalizationList.Template)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Fetches the selected job from the database, or returns null when nothing is selected.
        /// </summary>
        public Job SelectedJob()
        {
            Job job = null;
                        
            bool isTemplate = false;

            int jobID = SelectedJobID();
            if (jobID != -1)
            {
                // Spec windows list only templates, so the type column, which they hide, is not
                // consulted.
                if (this.Parent is telraLor.SpecWindow)
                    isTemplate = true;
                else
                {
                    int row = selectedJobRowIndex();
                    string typeString = (string)this.jobGridView[(int)JobColumn.type, row].Value;
                    if (typeString.Trim() == telraLor.Strings.MasterLocalizationList.Template)
                        isTemplate = true;
                }
                    

                // The database is told whether the id refers to a template, because that depends
                // on the type cell.
                return ChromaDatabase.GlobalChromaDatabase.GetJob(this.TopLevelControl, jobID, false, true, false, isTemplate);
            }
                       

            return job;
        }

        /// <summary>
        /// -1 when nothing is selected; with multi-select only the first SelectedRows entry is
        /// used.
        /// </summary>
        private int selectedJobRowIndex()
        {
            int index = -1;
            if (jobGridView.SelectedRows.Count > 0)
                index = jobGridView.SelectedRows[0].Index;
            return index;
        }

        /// <summary>
        /// Searches for names that start with the typed text and reloads from page 1.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            m_filter.JobNameQuery = jobSearchBox.Text;
            m_filter.JobNameCompare = JobFilter.JobNameCompareType.StartsWith;
            RefreshJobList(true, false);
        }

        /// <summary>
        /// Undo is visible for any text, spaces included, and hidden when the box is empty.
        /// </summary>
        private void updateSearchControls()
        {
            if (jobSearchBox.Text.Length > 0)
                undoSearchButton.Show();
            else
                undoSearchButton.Hide();
        }

        #endregion

        /// <summary>
        /// Paints each sort entry itself because the combo is OwnerDrawFixed.
        /// </summary>
        private void comboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            DrawItemState State = e.State;
            DrawItemState editArea = DrawItemState.ComboBoxEdit;
            DrawItemState selectedOrHot = DrawItemState.Selected | DrawItemState.HotLight;
            // The disabled text brush shows the combo is inactive.
            var Text = (comboBox.Enabled ? Zalterix.Utilities.TextBrush : Zalterix.Utilities.DisabledTextBrush);

            // The edit area shown when the combo is closed gets no fill; only drop-down items are
            // filled, with highlight for a selected or hot item.
            if ((State & editArea) == 0)
            {
                // not the edit-field area
                // If this is the selected (ie. highlighted) item...
                if ((State & selectedOrHot) != 0)
                {
                    // Yes, so fill drop-down item with visible "select" color
                    e.Graphics.FillRectangle(Zalterix.Utilities.HiliteBrush, e.Bounds);
                }
                else
                {
                    // No, so fill drop-down item with visible "unselect" color
                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(comboBox.BackColor), e.Bounds);
                }
            }

            // Index is -1 when there is no item to draw, so text is drawn only for a real string
            // entry.
            if ((e.Index >= 0) && (e.Index < comboBox.Items.Count))
            {
                if (comboBox.Items[e.Index] is System.String)
                {
                    System.Drawing.Rectangle r = e.Bounds;

                    string text = (string)comboBox.Items[e.Index];
                    r.Height = comboBox.Font.Height;
                    // Centers one line of text: bounds top 0 and height 16 with font height 15
                    // give y = 0 + 8 - 7 = 1.
                    r.Y = e.Bounds.Top + (e.Bounds.Height / 2) - (r.Height / 2);
                    e.Graphics.DrawString(text, comboBox.Font, Text, r);
                }
            }

            // The focus rectangle is drawn only for drop-down items, not in the edit area.
            if ((State & DrawItemState.ComboBoxEdit) == 0)
                e.DrawFocusRectangle();
        }

        #region Adjust Fonts for React
        /// <summary>
        /// Resizes buttons, fonts, rows and the search panel for maximized versus any other window
        /// state; each size pair below uses its first value only when maximized.
        /// </summary>
        public void AdjustForWindowState(System.Windows.Forms.FormWindowState winState)
        {
            // button height & width
            const int BUTTON_LARGE = 64;
            const int BUTTON_SMALL = 25;
            int buttonSize = (winState == System.Windows.Forms.FormWindowState.Maximized ? BUTTON_LARGE : BUTTON_SMALL);

            // grid row height
            const int ROW_HEIGHT_LARGE = 40;
            const int ROW_HEIGHT_SMALL = 22;
            int rowHeight = (winState == System.Windows.Forms.FormWindowState.Maximized ? ROW_HEIGHT_LARGE : ROW_HEIGHT_SMALL);

            // long column width
            const int LONG_COLUMN_WIDTH_LARGE = 600;
            const int LONG_COLUMN_WIDTH_SMALL = 300;
            int longColumnWidth = (winState == System.Windows.Forms.FormWindowState.Maximized ? LONG_COLUMN_WIDTH_LARGE : LONG_COLUMN_WIDTH_SMALL);

            // combobox item height
            const int COMBOBOX_ITEM_HEIGHT_LARGE = 55;
            const int COMBOBOX_ITEM_HEIGHT_SMALL = 16;
            int comboBoxItemHeight = (winState == System.Windows.Forms.FormWindowState.Maximized ? COMBOBOX_ITEM_HEIGHT_LARGE : COMBOBOX_ITEM_HEIGHT_SMALL);

            // last modified undo search button
            const int LAST_MOD_BUTTON_LARGE = 26;
            const int LAST_MOD_BUTTON_SMALL = 16;
            int undoSearchButtonSize = (winState == System.Windows.Forms.FormWindowState.Maximized ? LAST_MOD_BUTTON_LARGE : LAST_MOD_BUTTON_SMALL);

            // font
            Font fontLarge = new Font(this.Font.FontFamily, 11.25f, System.Drawing.FontStyle.Regular);
            Font fontSmall = new Font(this.Font.FontFamily, 9.0f, System.Drawing.FontStyle.Regular);
            // Both fonts are built each call and this.Font takes one; the large font also sets the
            // label height below.
            this.Font = (winState == System.Windows.Forms.FormWindowState.Maximized ? fontLarge : fontSmall);

            // TEMPLATES/JOBS BUTTONS
            this.templatesJobsButton.Font = this.Font;
            // The tab bar always gets the large button size, whatever the window state.
            this.templatesJobsButton.AdjustForWindowState(BUTTON_LARGE);

            // SEARCH
            // button height
            int buttonSizeDelta = (buttonSize - this.searchButton.Height);
            this.searchButton.Height = buttonSize;

            // button width
            this.searchButton.Width = buttonSize;

            // button image
            this.searchButton.Image = telraLor.Properties.Resources.search_sm_black;              

            // JOB FILTER BUTTON
            this.jobFilterButton.Left = searchButton.Right + searchButton.Margin.Horizontal;
            this.jobFilterButton.Height = buttonSize;
            this.jobFilterButton.Width = buttonSize;
            this.jobFilterButton.Image = telraLor.Properties.Resources.filter;

            // search panel (contains JOB_SEARCH_BOX & UNDO_BUTTON)
            // panel height
            searchPanel.Height = searchButton.Height;
             
            // Centers the search panel on the search button; since the heights now match, this
            // equals the button's Top.
            this.searchPanel.Top = this.searchButton.Top + this.searchButton.Height/2 - this.searchPanel.Height/2;
            // undo button width
            this.undoSearchButton.Width = undoSearchButtonSize;
            // undo button height
            this.undoSearchButton.Height = undoSearchButtonSize ;
            // undo button top 
            this.undoSearchButton.Top = searchPanel.Height/2 - undoSearchButton.Height/2;
            // undo button left
            this.undoSearchButton.Left = this.searchPanel.Width - this.undoSearchButton.Width - this.undoSearchButton.Margin.Horizontal;
            // undo button image
            this.undoSearchButton.Image = telraLor.Properties.Resources.reset_sm; 
            // job search box width
            this.jobSearchBox.Width = this.undoSearchButton.Left - jobSearchBox.Left;
            // job search box height
            this.jobSearchBox.Top = this.searchPanel.Height / 2 - 10;

            // type icon button height & width
            Bitmap reset_sm = telraLor.Properties.Resources.reset_sm;
            // Each clear button grows by how much wider the reset image is than the image on
            // clearDevButton now; once that image is set, later calls add only the size
            // difference.
            int widthDifferenceResetSM = reset_sm.Width - this.clearDevButton.Image.Width;
            // The clear buttons sit right under the search button, all the same height as
            // clearDevButton.
            this.clearDevButton.Top = this.searchButton.Bottom;
            this.clearDevButton.Height = buttonSize;
            this.clearDevButton.Width += widthDifferenceResetSM;
            this.clearDevButton.Image = reset_sm;

            // color count icon button
            this.clearColorsButton.Left = this.clearDevButton.Right;
            this.clearColorsButton.Top = this.clearDevButton.Top;
            this.clearColorsButton.Height = this.clearDevButton.Height;
            this.clearColorsButton.Width += widthDifferenceResetSM;
            this.clearColorsButton.Image = reset_sm;

            // groups icon button
            this.clearGroupsButton.Left = this.clearColorsButton.Right;
            this.clearGroupsButton.Top = this.clearDevButton.Top;
            this.clearGroupsButton.Height = this.clearDevButton.Height;
            this.clearGroupsButton.Width += widthDifferenceResetSM;
            this.clearGroupsButton.Image = reset_sm;

            // last mod icon button
            this.clearLastModButton.Left = this.clearGroupsButton.Right;
            this.clearLastModButton.Top = this.clearDevButton.Top;
            this.clearLastModButton.Height = this.clearDevButton.Height;
            this.clearLastModButton.Width += widthDifferenceResetSM;
            this.clearLastModButton.Image = reset_sm;

            // scan count icon button
            this.clearScansButton.Left = this.clearLastModButton.Right;
            this.clearScansButton.Top = this.clearDevButton.Top;
            this.clearScansButton.Height = this.clearDevButton.Height;
            this.clearScansButton.Width += widthDifferenceResetSM;
            this.clearScansButton.Image = reset_sm;

            // clear all icon button
            this.clearAllButton.Left = this.clearScansButton.Right;
            this.clearAllButton.Top = this.clearDevButton.Top;
            this.clearAllButton.Height = this.clearDevButton.Height;
            this.clearAllButton.Width += widthDifferenceResetSM;
            this.clearAllButton.Image = reset_sm;

            // Centers the filter label on the row of clear buttons.
            this.filterByLabel.Top = this.clearDevButton.Top + this.clearDevButton.Height / 2 - this.filterByLabel.Height/2;
            // total jobs label
            this.totalJobs.Top = pageControl1.Top;
            // Always sized from the large font, plus 2 pixels of padding.
            this.totalJobs.Height = (int)(fontLarge.Height + 2); //pad 2

            // JOB LIST
            this.jobGridView.Top = searchButton.Bottom + searchButton.Margin.Vertical;
            this.jobGridView.Height = pageControl1.Top - pageControl1.Margin.Vertical - jobGridView.Top;

            // header height
            jobGridView.ColumnHeadersHeight = rowHeight;

            // row height
            jobGridView.RowTemplate.Height = rowHeight;

            // long column width
            jobGridView.Columns[(int)JobColumn.groups].Width = longColumnWidth;

            // SORT BY COMBO BOX
            // item height
            this.sortComboBox.ItemHeight = comboBoxItemHeight;
            // Centers the sort label on the combo box.
            sortLabel.Top = sortComboBox.Top + sortComboBox.Height / 2 - sortLabel.Height/2;
        }
        #endregion

        /// <summary>
        /// Positions in the grid's Columns collection, which InitializeComponent fills as Column1,
        /// Column2, Column7, Column8, Column3, Column4, Column6, Column5. So scans = 5 is Column4
        /// and groups = 6 is Column6. LoadJobs fills rowToAdd in this same order.
        /// </summary>
        public enum JobColumn : int
        {
            id = 0,
            name = 1,
            device = 2,
            type = 3,
            colors = 4,
            scans = 5,
            groups = 6,
            lastMod = 7
        }

        /// <summary>
        /// Returns null for a row outside the grid; otherwise a new Job copied from a default Job
        /// whose name is the row's trimmed name cell, with every other field at its default.
        /// </summary>
        public Zalterix.Object.Job GetJob(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= jobGridView.RowCount)
                return null;

            Zalterix.Object.Job job = null;
            Zalterix.Object.Job origJob = new Zalterix.Object.Job(); // use defaults
            if (origJob != null)
            {
                // rename in place - use original Job, replace name
                job = new Zalterix.Object.Job(origJob);
                job.Name = jobGridView[(int)JobColumn.name, rowIndex].Value as string;
                job.Name = job.Name.Trim();
            }

            return job;
        }

        /// <summary>
        /// Writes the default Job's name into the name cell; rowIndex must be a valid row, as there
        /// is no range check.
        /// </summary>
        public void UndoNameChange(int rowIndex)
        {
            Zalterix.Object.Job origJob = new Zalterix.Object.Job(); // use defaults
            if (origJob != null)
                jobGridView[(int)JobColumn.name, rowIndex].Value = origJob.Name;
        }

        /// <summary>
        /// Rewrites one row from a Job, leaving the groups column unchanged; rows outside the grid
        /// are ignored.
        /// </summary>
        public void SetJob(int rowIndex, Zalterix.Object.Job job)
        {
            if (rowIndex < 0 || rowIndex >= jobGridView.RowCount)
                return;

            bool wasLoading = m_isLoading; //NOTE: Sloppy to modify shared params here...
            m_isLoading = true;

            var lastMod = (DateTime)job.ClientLastModified;
            // A job with no sets is shown as a template even when IsTemplate is false.
            bool isTemplate = job.IsTemplate || job.SetCount == 0;

            jobGridView[(int)JobColumn.id, rowIndex].Value = job.Id.ToString();
            jobGridView[(int)JobColumn.name, rowIndex].Value = job.Name;
            jobGridView[(int)JobColumn.device, rowIndex].Value = job.IsVisionJob ? "SpectroEdge Vision" : "SpectroDens";
            jobGridView[(int)JobColumn.type, rowIndex].Value = isTemplate ? telraLor.Strings.MasterLocalizationList.Template : telraLor.Strings.MasterLocalizationList.Job;
            jobGridView[(int)JobColumn.colors, rowIndex].Value = job.ColorCount.ToString();
            // Shows SetCount, while LoadJobs fills this column from ScanCount or
            // ScanCountNotFromScanArr.
            jobGridView[(int)JobColumn.scans, rowIndex].Value = job.SetCount.ToString();
            jobGridView[(int)JobColumn.lastMod, rowIndex].Value = lastMod.ToString();


            // Restores the earlier value instead of clearing it, so a caller's guard survives this
            // call.
            m_isLoading = wasLoading;
        }

        // indicates if job name edit field should be activated for selected job
        public bool SelectedJobCanBeRenamed()
        {
            // Renaming needs exactly one selected row; none or several give false.
            if (jobGridView.SelectedRows.Count == 1)
            {
                return JobCanBeRenamedAtRow(jobGridView.SelectedRows[0].Index);
            }

            return false;
        }

        // checks to see if can be renamed
        public bool JobCanBeRenamedAtRow(int rowIndex)
        {
            // Any row inside the grid can be renamed; out-of-range indexes give false.
            if (rowIndex >= 0 && rowIndex < jobGridView.RowCount)
            {
                // all jobs can be edited now
                const bool knownJob = true;
                if (knownJob)
                    return true;
            }

            return false;
        }
    }
}
