/*
 * Runs an interactive query editor. Criteria rows live as QueryScopePanel controls in
 * queryFlowPanel and output columns in querySelectedFieldsPanel1, and updateQuery copies both into
 * m_query before it is checked, run or saved. A run sends m_query to
 * ChromaDatabase.GlobalChromaDatabase.RunQuery, then SetGridColumnTypes, FillReturnGrid and
 * FillAverageJobScore rebuild resultsGridView. Several of its columns hold Tuple values, and the
 * sort, paint, width and CSV code must cast them back to the same shapes. m_returnList and
 * m_specialFieldsList, set on each run, map grid columns to field info and field names to column
 * indexes; the later grid handlers rely on both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.PantoneLIVE;
using System.IO;


namespace telraLor
{
    /// <summary>
    /// Query Builder main ui class
    /// </summary>
    public partial class QueryBuilderWindow : Form
    {
        /// <summary>
        /// The query being edited. TryLoadQuery replaces it, and so does saveQuery, with the copy
        /// reread from the database after a successful save. updateQuery rewrites its criteria,
        /// return and order lists from the controls.
        /// </summary>
        Query m_query = null;
        /// <summary>
        /// Every group from the database, loaded in loadQueryData. saveQuery resolves the query's
        /// group ids against it and offers the full list to QuerySaveDlg.
        /// </summary>
        Group[] m_groups = null;
        private bool m_do_not_show_save_dlg = false;

        /// <summary>
        /// True when the last FillReturnGrid met a row flagged '1' in 'IsPantoneLive Ref' while
        /// Pantone_Live.PantoneLiveUserLoggedIn was false. runButton_Click clears it before each
        /// run, and viewReport reads it to decide whether to load the clicked job for a login
        /// check.
        /// </summary>
        private bool m_hasPL = false;

        /// <summary>
        /// Outputs read after the window closes. RunReportOfSelectedRow fills them just before
        /// Close; otherwise they keep 0 and -1.
        /// </summary>
        public int JobId = 0;
        public int ScanIndex = (int)-1;

        /// <summary>
        /// Pixel sizes shared by resultsGridView_CellPainting and adjustColumns: the Delta E bar,
        /// its number box, the Job Score text offset and the colour swatch. A Delta E column is
        /// never sized below 75 + 45 = 120 pixels, the width the painter needs before it draws the
        /// bar.
        /// </summary>
        const int DE_BAR_WIDTH = 75;
        const int DE_TEXT_WIDTH = 45;
        const int JOB_SCORE_IMAGE_WIDTH = 20;
        const int COLOR_BOX_WIDTH = 20;

        /// <summary>
        /// Maps field name to grid column index and is rebuilt by SetGridColumnTypes on every run
        /// that returns rows. FillReturnGrid reads helper values through it, such as tolerance, RGB
        /// text and passed value. Sort, paint, width and CSV code use it to spot the special
        /// columns. It stays null until the first such run.
        /// </summary>
        Dictionary<string, int> m_specialFieldsList = null;
        /// <summary>
        /// Field info for each grid column, in column order, from the last non-empty result. Entry
        /// i describes resultsGridView column i because SetGridColumnTypes creates exactly one
        /// column per entry.
        /// </summary>
        List<QueryFieldInfo> m_returnList = null;

        /// <summary>
        /// Built in loadQueryData from groups, custom field data and users. It is shared with the
        /// scope panels, the output panel, QuerySelectFieldsWin and SwitchToBasic, which use it to
        /// turn field names into QueryFieldInfo.
        /// </summary>
        private QueryFieldInfoCreator m_queryFieldInfoCreator = null;
        /// <summary>
        /// True only while TryLoadQuery runs. The mode toggle and grid selection handlers then
        /// ignore events raised while the saved state is applied.
        /// </summary>
        private bool m_isLoading = false;
            
        public QueryBuilderWindow()
        {
            InitializeComponent();

            // The designer wires the click, paint and sort-completed handlers; the ones below are
            // added here. The toggle titles replace the designer's literal ones with localized
            // text. Index 0 stays Basic and 1 stays Advanced, which
            // BasicAdvanced_SelectedIndexChanged and saveQuery depend on.
            this.resultsGridView.CellDoubleClick += new DataGridViewCellEventHandler(ResultsGridView_CellDoubleClick);
            this.resultsGridView.SelectionChanged += new EventHandler(ResultsGridView_SelectionChanged);
            this.resultsGridView.SortCompare += new DataGridViewSortCompareEventHandler(ResultsGridView_SortCompare);
            this.basicAdvancedButton.ButtonTitles = new String[] { Strings.MasterLocalizationList.Basic, Strings.MasterLocalizationList.Advanced };
            this.basicAdvancedButton.SelectedIndexChanged += new EventHandler(BasicAdvanced_SelectedIndexChanged);
            // Reordering output fields writes the new order straight into m_query.ReturnList
            // through getReturnList.
            this.querySelectedFieldsPanel1.FieldMoveEvent += new FieldMoveHandler(QuerySelectedFieldsPanel1_FieldMoveEvent);
        }

        /// <summary>
        /// Mono: a CenterParent dialog is not kept inside the screen's working area as Windows
        /// keeps it, so the builder, centred on a Query window near the screen's edge, is moved in.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            GUITools.KeepInsideWorkingArea(this);
        }

        /// <summary>
        /// Query builder loads the query
        /// </summary>
        /// <param name="query"></param>
        /// <param name="isNew"></param>
        /// <returns> Return empty string if query loaded successfully otherwise return error message </returns>
        public string TryLoadQuery(Query query, bool isNew)
        {
            string str = string.Empty;
            this.m_isLoading = true;
            try
            {
                // A null query starts a blank one; loadQueryData repeats the same check for its
                // other callers.
                m_query = query ?? new Query();
                this.loadQueryData(this.m_query);
                // Bit 2 of the mode's int value picks the toggle entry: a value of 2 or 3 selects
                // index 1, a value of 1 selects index 0. m_isLoading keeps this assignment from
                // starting a mode switch.
                this.basicAdvancedButton.SelectedIndex = ((int)m_query.QueryMode & 2) > 0 ? 1 : 0;
                // Only a QueriesAccess of 2 lets the user change mode; any other value leaves the
                // toggle fixed where it was just set.
                this.basicAdvancedButton.Enabled = m_query.QueriesAccess == 2;
                // The login button is enabled only while Pantone_Live.PantoneLiveUserLoggedIn is
                // false.
                btnPLLogin.Enabled = !Pantone_Live.PantoneLiveUserLoggedIn;
                // A saved query runs at once so its results appear on opening. runButton_Click
                // uses neither argument, so nulls are fine, and it catches its own failures and
                // shows them in message boxes.
                if (!isNew) runButton_Click(null, null);
            }
            catch (Exception ex)
            {
                // A failure while loading comes back as text rather than an exception, and
                // m_isLoading is still reset below.
                str = Strings.MasterLocalizationList.ErrorOpenQueryBuilder + "\n" + ex.Message;
            }
            this.m_isLoading = false;
            return str;
        }

        private void QuerySelectedFieldsPanel1_FieldMoveEvent()
        {
            m_query.ReturnList = this.getReturnList();
        }

        /// <summary>
        /// Custom ordering for resultsGridView. In the special columns the cell is a tuple, so its
        /// first item, the shown value as text, is compared. Other columns compare as numbers
        /// first, then put 'N/A' first, then compare as dates, then as plain strings. Handled is
        /// set even after an error, so the grid does not apply its own comparison to the tuples.
        /// </summary>
        private void ResultsGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {

                // The Job Score column is found by index through m_specialFieldsList. Its cells
                // are (score, passed value, image) tuples built in FillReturnGrid.
                if (m_specialFieldsList.ContainsKey("Job Score") && e.Column.Index == m_specialFieldsList["Job Score"])
                {
                    System.Tuple<String, String, Image> val1 = (System.Tuple<String, String, Image>)e.CellValue1;
                    System.Tuple<String, String, Image> val2 = (System.Tuple<String, String, Image>)e.CellValue2;

                    string s1 = val1.Item1;
                    string s2 = val2.Item1;
                    double d1, d2;

                    bool v1 = double.TryParse(s1, out d1);
                    bool v2 = double.TryParse(s2, out d2);

                    // Text that is not a number sorts before any number: 'N/A' against '2.5' gives
                    // -1, so it comes first in ascending order. When neither side parses,
                    // SortResult is left as it was.
                    if (v1 || v2)
                    {
                        if (!v1 && v2)
                            e.SortResult = -1;
                        else if (v1 && !v2)
                            e.SortResult = 1;
                        else if (!v1 && !v2)
                            e.SortResult = 0;
                        else
                        {
                            // Only the sign of the difference is used: 1.25 against 3.5 gives
                            // -2.25 and a result of -1.
                            double r = d1 - d2;
                            e.SortResult = r < 0 ? -1 : (r > 0 ? 1 : 0);
                        }
                    }
                }
                else if (m_specialFieldsList.ContainsKey("Measured - Delta E") && e.Column.Index == m_specialFieldsList["Measured - Delta E"])
                {
                    // Delta E cells are (measured, tolerance) tuples; only the measured value
                    // takes part in the comparison.
                    System.Tuple<String, String> val1 = (System.Tuple<String, String>)e.CellValue1;
                    System.Tuple<String, String> val2 = (System.Tuple<String, String>)e.CellValue2;

                    string s1 = val1.Item1;
                    string s2 = val2.Item1;
                    double d1, d2;

                    bool v1 = double.TryParse(s1, out d1);
                    bool v2 = double.TryParse(s2, out d2);

                    if (v1 || v2)
                    {
                        if (!v1 && v2)
                            e.SortResult = -1;
                        else if (v1 && !v2)
                            e.SortResult = 1;
                        else if (!v1 && !v2)
                            e.SortResult = 0;
                        else
                        {
                            double r = d1 - d2;
                            e.SortResult = r < 0 ? -1 : (r > 0 ? 1 : 0);
                        }
                    }
                }
                else if (m_specialFieldsList.ContainsKey("Measured - Max Delta E") && e.Column.Index == m_specialFieldsList["Measured - Max Delta E"])
                {
                    // Max Delta E cells are (max measured, reference, colour name, RGB) tuples;
                    // only the first item is compared.
                    System.Tuple<String, String, String, int[]> val1 = (System.Tuple<String, String, String, int[]>)e.CellValue1;
                    System.Tuple<String, String, String, int[]> val2 = (System.Tuple<String, String, String, int[]>)e.CellValue2;

                    string s1 = val1.Item1;
                    string s2 = val2.Item1;
                    double d1, d2;

                    bool v1 = double.TryParse(s1, out d1);
                    bool v2 = double.TryParse(s2, out d2);

                    if (v1 || v2)
                    {
                        if (!v1 && v2)
                            e.SortResult = -1;
                        else if (v1 && !v2)
                            e.SortResult = 1;
                        else if (!v1 && !v2)
                            e.SortResult = 0;
                        else
                        {
                            double r = d1 - d2;
                            e.SortResult = r < 0 ? -1 : (r > 0 ? 1 : 0);
                        }
                    }
                }
                else if (m_specialFieldsList.ContainsKey("Color Name") && e.Column.Index == m_specialFieldsList["Color Name"])
                {
                    // Color Name cells are (name, RGB) tuples and sort by name with a
                    // culture-sensitive String.Compare, ignoring the colour.
                    System.Tuple<String, int[]> val1 = (System.Tuple<String, int[]>)e.CellValue1;
                    System.Tuple<String, int[]> val2 = (System.Tuple<String, int[]>)e.CellValue2;
                    string s1 = val1.Item1;
                    string s2 = val2.Item1;
                    e.SortResult = String.Compare(s1, s2);
                }
                else
                {
                    // Plain cells hold the strings FillReturnGrid put there. Each value goes
                    // through ToString and is tried both as a date and as a number.
                    string s1 = e.CellValue1.ToString();
                    string s2 = e.CellValue2.ToString();
                    DateTime d1, d2;

                    bool b1 = DateTime.TryParse(s1, out d1);
                    bool b2 = DateTime.TryParse(s2, out d2);

                    Double dv1, dv2;
                    Boolean bv1 = double.TryParse(s1, out dv1);
                    Boolean bv2 = double.TryParse(s2, out dv2);

                    // Numbers are tested before dates, so a value that parses as both, such as
                    // '2021', is compared as a number.
                    if (bv1 && bv2)
                    {
                        e.SortResult = dv1.CompareTo(dv2);
                    }
                    else if (s1 == "N/A" && s2 != "N/A")
                    {
                        // 'N/A', which FillReturnGrid writes for empty values, sorts before any
                        // value that is not itself 'N/A', numbers included. 'N/A' against 'Blue'
                        // or '5' gives -1.
                        e.SortResult = -1;
                    }
                    else if (s1 != "N/A" && s2 == "N/A")
                    {
                        e.SortResult = 1;
                    }
                    else if (b1 && b2)
                    {
                        e.SortResult = DateTime.Compare(d1, d2);
                    }
                    else
                    {
                        // Values that are neither both numbers nor both dates fall back to text
                        // comparison, so '10' against 'abc' compares as strings.
                        e.SortResult = String.Compare(s1, s2);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed cast or parse shows a message with the stack trace. The result stays
                // whatever was set before the failure.
                MessageBox.Show(Strings.MasterLocalizationList.ErrorSorting + "\n" + ex.Message + "\n" + ex.StackTrace);
            }
            e.Handled = true;
        }

        private void resultsGridView_Sorted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking a data cell enables the report button; header clicks arrive with row index -1
        /// and are ignored.
        /// </summary>
        void resultsGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                viewReportButton.Enabled = true;
            }
        }

        /// <summary>
        /// Index 0 is Basic. Moving to Basic can drop criteria and output fields, so the user
        /// confirms first, and declining moves the toggle back to Advanced. Moving to Advanced
        /// needs no confirmation.
        /// </summary>
        private void BasicAdvanced_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the index set by TryLoadQuery, which restores saved state and is not a user
            // choice.
            if (this.m_isLoading) return;
            try
            {
                if (basicAdvancedButton.SelectedIndex == 0)
                {
                    DialogResult r = MessageBox.Show(Strings.MasterLocalizationList.SwithToBasicModeMsg, "", MessageBoxButtons.OKCancel);
                    if (r == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        SwitchToBasic();
                    }
                    else
                    {
                        basicAdvancedButton.SelectedIndex = 1;
                    }
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    SwitchToAdvance();
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(Strings.MasterLocalizationList.ErrorChangeQueryMode + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the button states in step with the grid selection, except while loading.
        /// </summary>
        private void ResultsGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading) return;

            updateControls();
        }

        /// <summary>
        /// Double-clicking a row opens its report directly. viewReport returns at once for a
        /// negative row index, so double-clicking a header does nothing.
        /// </summary>
        private void ResultsGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.viewReport(e.RowIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorViewingReport + "\n" + ex.Message + "\n" + ex.StackTrace);
                this.Cursor = Cursors.Default;
            }
            this.Cursor = Cursors.Default;
        }

        private void viewReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedRows[0] throws when no row is selected, and the catch turns that into an
                // error message. MultiSelect is off, so at most one row is selected.
                int rowIndex = this.resultsGridView.SelectedRows[0].Index;
                this.viewReport(rowIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorViewingReport + "\n" + ex.Message + "\n" + ex.StackTrace);
                this.Cursor = Cursors.Default;
            }
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Loads the jobs that were found with the query
        /// </summary>
        /// <param name="rowIndex"></param>
        private void viewReport(int rowIndex)
        {
            try
            {
                if (rowIndex < 0) return;

                // 0 is JobId column
                int jobId = (this.resultsGridView[0, rowIndex].Value != null) ? Int32.Parse(this.resultsGridView[0, rowIndex].Value.ToString()) : -1;
                // An empty job cell gives -1, which skips the report further down. The job is
                // loaded and checked only when the last run hid reference values for some row. A
                // job whose standards carry a PantoneColorID is then refused without a login.
                if (m_hasPL && IsPantoneLiveJob(jobId) && !Pantone_Live.PantoneLiveUserLoggedIn)
                {
                    MessageBox.Show(Strings.MasterLocalizationList.QueryExprtRprtPLNoLoginMsg);
                    return;
                }

                // The scan index comes from the column named 'Scan Index' when the query returned
                // one. With no such column, or an empty cell, -1 is passed on to the report.
                int iMatchIndex = FindCol();
                int scanIndex = (iMatchIndex > -1) ? (this.resultsGridView[iMatchIndex, rowIndex].Value != null) ? Int32.Parse(this.resultsGridView[iMatchIndex, rowIndex].Value.ToString()) : -1 : -1;

                if (jobId != -1)
                    showJobReport(jobId, scanIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorViewingReport + "\n" + ex.Message + "\n" + ex.StackTrace);
                this.Cursor = Cursors.Default;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Run Report (the query window's menu on the results grid): keeps the selected row's job
        /// and scan in JobId and ScanIndex, which the query window opens in Reports once this
        /// window has closed.
        /// </summary>
        public void RunReportOfSelectedRow()
        {
            // Any failure shows a message and keeps the window open, including having no selected
            // row. ScanIndex is assigned before JobId, so if the JobId parse fails, the new
            // ScanIndex stays set.
            try
            {
                int rowIndex = this.resultsGridView.SelectedRows[0].Index;
                int iMatchIndex = FindCol();
                this.ScanIndex = (iMatchIndex > -1) ? Int32.Parse(this.resultsGridView[iMatchIndex, rowIndex].Value.ToString()) : -1;
                this.JobId = Int32.Parse(this.resultsGridView[0, rowIndex].Value.ToString());
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorViewingReport + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the index of the first column named 'Scan Index', or -1. FillReturnGrid sets the
        /// names from QueryFieldUtils.GetFieldDisplayName, so the column is found only after a run
        /// that returned rows.
        /// </summary>
        private Int32 FindCol()
        {
            Int32 scanIndexCol = -1;

            for (Int32 col = 0; col < this.resultsGridView.Columns.Count; col++)
            {
                if (this.resultsGridView.Columns[col].Name == "Scan Index")
                {
                    scanIndexCol = col;
                    break;
                }
            }

            return scanIndexCol;
        }

        /// <summary>
        /// Opens the job in a modal ReportWizard. A job already marked locked is refused. Otherwise
        /// this window locks it before the wizard opens and unlocks it after ShowDialog returns, so
        /// the lock lasts while the report is shown.
        /// </summary>
        private void showJobReport(int jobId, int scanIndex)
        {
            // CheckNetwork receives this window as its owner. When it returns false, nothing else
            // happens, not even a cursor change.
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            this.Cursor = Cursors.WaitCursor;
            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(jobId))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(telraLor.Strings.MessageBoxStrings.JobLocked);
                return;
            }

            // A null job means the load failed, and the database's LastError is shown instead.
            Job job = ChromaDatabase.GlobalChromaDatabase.GetJob(this, jobId, true, true, true, false);
            if (job == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }
            ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, true);
            bool resetGuid = true;

            ReportWizard rptWizard = new ReportWizard(resetGuid);

            // Using this report wizard for view reporting
            rptWizard.LoadData(ChromaDatabase.GlobalChromaDatabase, job);
            // The scan index read from the grid, or -1, is handed on after the job data is loaded.
            rptWizard.SetScanIndex(scanIndex);
            this.Cursor = Cursors.Default;
            // BackClicked closes the wizard, which ends the ShowDialog call below and leads on to
            // the unlock.
            rptWizard.BackClicked += new EventHandler(rptWizard_BackClicked);

            rptWizard.ShowDialog();

            ChromaDatabase.GlobalChromaDatabase.SetJobLocked(jobId, false);

            this.Cursor = Cursors.Default;
        }

        private void rptWizard_BackClicked(object sender, EventArgs e)
        {
            if (sender is ReportWizard)
            {
                ReportWizard rptWiz = (ReportWizard)sender;
                // Closed rather than hidden: under Mono a modal form that is hidden ends its
                // ShowDialog but leaves this window disabled.
                rptWiz.Close();
                this.Show();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads and sets up gui state for 'query' struct
        /// </summary>
        /// <param name="query"></param>
        private void loadQueryData(Query query)
        {
            m_query = query ?? new Query();
            // The title joins the query label and the query name. An unsaved query, with Id below
            // 1, shows the new-query title instead.
            this.Text = Strings.QueryStrings.Query + m_query.QueryName;
            if (m_query.Id < 1)
            {
                this.Text = Strings.QueryStrings.NewQuery;
            }
            // Groups, job custom fields and users are fetched on every load, including each mode
            // switch, and feed a fresh QueryFieldInfoCreator.
            m_groups = ChromaDatabase.GlobalChromaDatabase.GetGroupList();
            JobCustomFieldData fieldData = ChromaDatabase.GlobalChromaDatabase.SelectJobCustomFieldData(false, 0);
            var users = ChromaDatabase.GlobalChromaDatabase.GetUsersForQuery(false).ToList();

            this.m_queryFieldInfoCreator = new QueryFieldInfoCreator(m_groups, fieldData, users, false);

            // Initial criteria display
            if (m_query.QueryCriteriaList == null || m_query.QueryCriteriaList.Length == 0)
            {
                // An empty criteria list becomes one null criterion, so the user sees a single
                // blank Title row to fill in.
                m_query.QueryCriteriaList = new QueryCriteria[1];
                m_query.QueryCriteriaList[0] = null;
            }
            List<QueryCriteria> criteriaList = m_query.QueryCriteriaList.ToList();
            // Rows are added in criteria order, the first as Title and the rest as And rows.
            // Panels already in queryFlowPanel are kept, so a caller that reloads must clear it
            // first, as SwitchToBasic and SwitchToAdvance do.
            for (int index = 0; index < criteriaList.Count; index++)
            {
                QueryScopePanelType panelType = (index == 0) ? QueryScopePanelType.Title : QueryScopePanelType.And;
                this.addQueryScopePanel(panelType, criteriaList[index]);
            }

            // Make sure we at least have 1 return valued (Job Name)
            m_query.ReturnList = m_query.ReturnList ?? new QueryFieldId[0];
            // Job Name is forced to the front of the output list, so the query always asks for it.
            // For example, [Color Name, Delta E] becomes [Job Name, Color Name, Delta E].
            m_query.ReturnList = MakeSureJobNameIsPresent(m_queryFieldInfoCreator, m_query.ReturnList.ToList());
            m_query.ReturnList = m_query.ReturnList ?? new QueryFieldId[0];
            // The output panel is rebuilt from names and ids alone; CorrectField fills in the rest
            // of each field's info.
            loadOutputFieldsFromQueryReturnList(m_query.ReturnList);

            updateControls();
        }

        /// <summary>
        /// A list that already holds a 'Job Name' entry comes back in the same order, wherever that
        /// entry sits. The field is inserted only when it is missing. Add and Insert(0) give the
        /// same result on an empty list.
        /// </summary>
        private QueryFieldId[] MakeSureJobNameIsPresent(QueryFieldInfoCreator fieldInfoCreator, List<QueryFieldId> selections)
        {
            selections = selections ?? new List<QueryFieldId>();

            QueryFieldId jobName = selections.Find(x => x.Name == "Job Name");
            if (jobName == null)
            {
                QueryFieldInfo jobNameFieldInfo = fieldInfoCreator.GetFieldInfoFromFieldName("Job Name");
                QueryFieldId newJobName = new QueryFieldId { DisplayName = jobNameFieldInfo.FieldName, Id = jobNameFieldInfo.Id, Name = jobNameFieldInfo.FieldName };
                if (selections.Count < 1)
                    selections.Add(newJobName);
                else
                    selections.Insert(0, newJobName);
            }

            return selections.ToArray();
        }

        /// <summary>
        /// Each panel gets a new GUID as its Name. The output panel uses that name to link an
        /// output field to the criteria row that added it; see
        /// refreshOutputFieldsFromBuildQuerySelections and findScopePanelByName.
        /// </summary>
        private void addQueryScopePanel(QueryScopePanelType panelType, QueryCriteria qualityCriteria = null)
        {
            QueryScopePanel panel = new QueryScopePanel(panelType);
            panel.QueryMode = this.m_query.QueryMode;
            panel.Name = Guid.NewGuid().ToString();
            panel.Init(
                this.m_queryFieldInfoCreator.Groups,
                this.m_queryFieldInfoCreator.JobCustomFieldData,
                qualityCriteria);

            panel.AndClicked += new EventHandler(ScopePanel_AndClicked);
            panel.DeleteClicked += new EventHandler(ScopePanel_DeleteClicked);
            panel.FieldSelectionChanged += new EventHandler(ScopePanel_FieldSelectionChanged);
            // ScrollControlIntoView keeps the newly added row visible in the flow panel.
            this.queryFlowPanel.Controls.Add(panel);
            this.queryFlowPanel.ScrollControlIntoView(panel);

            // Every row is restyled after each addition. With three rows, row 0 is Title and rows
            // 1 and 2 are And, only row 2 shows its And button, and all three can be deleted. A
            // single row has its delete button disabled, so the user can't remove the last
            // criteria row.
            for (int i = 0; i < this.queryFlowPanel.Controls.Count; i++)
            {
                if (i == 0)
                    ((QueryScopePanel)this.queryFlowPanel.Controls[i]).SetPanelType(QueryScopePanelType.Title);
                else
                    ((QueryScopePanel)this.queryFlowPanel.Controls[i]).SetPanelType(QueryScopePanelType.And);

                ((QueryScopePanel)this.queryFlowPanel.Controls[i]).ShowAndButton(i == this.queryFlowPanel.Controls.Count - 1);
                ((QueryScopePanel)this.queryFlowPanel.Controls[i]).EnableDeleteButton((this.queryFlowPanel.Controls.Count > 1));
            }

            updateControls();
        }

        /// <summary>
        /// Keeps output fields in step with criteria rows. The backward loop lets RemoveField shift
        /// later entries without skipping any. A field whose linked row no longer exists is
        /// removed. A field still linked takes the row's current field info, unless that info is
        /// Job Name.
        /// </summary>
        private void refreshOutputFieldsFromBuildQuerySelections()
        {
            // delete fields that are removed
            for (int i = this.querySelectedFieldsPanel1.FieldCount - 1; i >= 0; i--)
            {
                string name = this.querySelectedFieldsPanel1.GetFieldName(i);
                // Fields with an empty link name came from the field picker or the saved return
                // list, and are left alone here.
                if (name.Length > 0)
                {
                    QueryScopePanel scopePanel = findScopePanelByName(name);
                    if (scopePanel == null)
                    {
                        this.querySelectedFieldsPanel1.RemoveField(i);
                    }
                    else
                    {
                        QueryFieldInfo fieldInfo = scopePanel.GetFieldInfo();
                        if (fieldInfo.ColumnName != "JobName")
                            this.querySelectedFieldsPanel1.SetFieldInfo(i, fieldInfo);
                    }
                }
            }
            // fill in fields that are added
            foreach (QueryScopePanel panel in this.queryFlowPanel.Controls)
            {
                // A row not yet linked to an output field adds its field, unless it is Job Name,
                // is already present, or its CriteriaQueryMode shares no bit with the current
                // query mode.
                QueryFieldInfo fieldInfo = this.querySelectedFieldsPanel1.FindFieldByName(panel.Name);
                if (fieldInfo == null)
                {
                    fieldInfo = panel.GetFieldInfo();
                    if (fieldInfo != null)
                    {
                        if (fieldInfo.ColumnName != "JobName")
                        {
                            if (!this.querySelectedFieldsPanel1.HasField(fieldInfo) &&
                                (fieldInfo.CriteriaQueryMode & m_query.QueryMode) > 0)
                            {
                                this.querySelectedFieldsPanel1.AddField(panel.Name, fieldInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the field picker's result. Fields missing from the selection are removed,
        /// matched by FieldName and walked backward so indexes stay valid. Newly selected fields
        /// are added with an empty link name, and the kept fields are not moved.
        /// </summary>
        private void refreshOutputFieldsFromUserSelections(List<QueryFieldInfo> userSelectedFields)
        {
            // delete fields that are removed
            for (int i = this.querySelectedFieldsPanel1.FieldCount - 1; i >= 0; i--)
            {
                QueryFieldInfo fieldInfo = this.querySelectedFieldsPanel1.GetFieldInfo(i);
                if (!this.fieldInfoListContainsFieldInfo(userSelectedFields, fieldInfo))
                {
                    this.querySelectedFieldsPanel1.RemoveField(i);
                }
            }

            // fill in fields that are added
            foreach (QueryFieldInfo userSelectedField in userSelectedFields)
            {
                if (!this.querySelectedFieldsPanel1.HasField(userSelectedField))
                {
                    this.querySelectedFieldsPanel1.AddField(string.Empty, userSelectedField);
                }
            }
        }

        /// <summary>
        /// Clear and Refresh empty the output panel before it is refilled from the saved ids. Each
        /// field is added without a link to any criteria row.
        /// </summary>
        private void loadOutputFieldsFromQueryReturnList(QueryFieldId[] fieldIds)
        {
            this.querySelectedFieldsPanel1.Clear();
            this.querySelectedFieldsPanel1.Refresh();

            foreach (QueryFieldId fieldId in fieldIds)
            {
                QueryFieldInfo fieldInfo = new QueryFieldInfo();
                fieldInfo.FieldName = fieldId.Name;
                fieldInfo.Id = fieldId.Id;

                fieldInfo.CorrectField(m_queryFieldInfoCreator, fieldId.Name);

                this.querySelectedFieldsPanel1.AddField(string.Empty, fieldInfo);
            }
        }

        /// <summary>
        /// Matches on FieldName only, so two infos with the same name and different ids count as
        /// one field.
        /// </summary>
        private bool fieldInfoListContainsFieldInfo(List<QueryFieldInfo> fieldInfoList, QueryFieldInfo fieldInfo)
        {
            foreach (QueryFieldInfo item in fieldInfoList)
            {
                if (item.FieldName == fieldInfo.FieldName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up a criteria row by its GUID name; null means that row was deleted.
        /// </summary>
        private QueryScopePanel findScopePanelByName(string name)
        {
            foreach (QueryScopePanel panel in this.queryFlowPanel.Controls)
            {
                if (panel.Name == name)
                    return panel;
            }
            return null;
        }

        /// <summary>
        /// Finds a panel's position by its Guid property, not its Name. It returns -1 when the
        /// panel is not in queryFlowPanel, and then ScopePanel_DeleteClicked only refreshes the
        /// buttons.
        /// </summary>
        private int findScopePanelControlIndex(QueryScopePanel inPanel)
        {
            int foundIndex = -1;
            for (int i = 0; i < this.queryFlowPanel.Controls.Count; i++)
            {
                if (this.queryFlowPanel.Controls[i] is QueryScopePanel)
                {
                    QueryScopePanel panel = this.queryFlowPanel.Controls[i] as QueryScopePanel;
                    if (panel.Guid == inPanel.Guid)
                    {
                        foundIndex = i;
                        break;
                    }
                }
            }
            return foundIndex;
        }

        /// <summary>
        /// Removes the clicked row and the criterion at the same position in m_query, so row order
        /// and QueryCriteriaList order are expected to match. A stored list shorter than that
        /// position is left as it is. The restyling mirrors addQueryScopePanel: deleting the first
        /// of three rows makes the former second row the Title.
        /// </summary>
        private void ScopePanel_DeleteClicked(object sender, EventArgs e)
        {
            try
            {
                int controlIndex = this.findScopePanelControlIndex(sender as QueryScopePanel);
                if (controlIndex >= 0)
                {
                    this.queryFlowPanel.Controls.RemoveAt(controlIndex);
                    if (m_query.QueryCriteriaList != null)
                    {
                        List<QueryCriteria> criteraList = m_query.QueryCriteriaList.ToList();
                        if (controlIndex < criteraList.Count)
                        {
                            criteraList.RemoveAt(controlIndex);
                            m_query.QueryCriteriaList = criteraList.ToArray();
                        }
                    }

                    for (int i = 0; i < this.queryFlowPanel.Controls.Count; i++)
                    {
                        if (i == 0)
                            ((QueryScopePanel)this.queryFlowPanel.Controls[i]).SetPanelType(QueryScopePanelType.Title);
                        else
                            ((QueryScopePanel)this.queryFlowPanel.Controls[i]).SetPanelType(QueryScopePanelType.And);

                        ((QueryScopePanel)this.queryFlowPanel.Controls[i]).ShowAndButton(i == this.queryFlowPanel.Controls.Count - 1);
                        ((QueryScopePanel)this.queryFlowPanel.Controls[i]).EnableDeleteButton((this.queryFlowPanel.Controls.Count > 1));
                    }
                }
                updateControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorDelScope + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The And button appends a blank And row at the end of the flow panel.
        /// </summary>
        private void ScopePanel_AndClicked(object sender, EventArgs e)
        {
            try
            {
                this.addQueryScopePanel(QueryScopePanelType.And);
                updateControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorAddScope + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Changing the field in a row does not touch the output list here; it only refreshes the
        /// button states.
        /// </summary>
        private void ScopePanel_FieldSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                updateControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorChangeFieldScope + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Run and Save need at least one output field, export needs result rows, and the report
        /// button needs a selected row. Save copies Run's state, so the two are always enabled
        /// together.
        /// </summary>
        private void updateControls()
        {
            this.runButton.Enabled = this.querySelectedFieldsPanel1.FieldCount > 0;
            this.exportButton.Enabled = this.resultsGridView.RowCount > 0;
            this.excelButton.Enabled = this.resultsGridView.RowCount > 0;
            this.saveButton.Enabled = this.runButton.Enabled;
            this.viewReportButton.Enabled = this.resultsGridView.SelectedRows.Count > 0;
        }

        private void runButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The controls are copied into m_query first, so the check and the database see
                // what is on screen now.
                this.updateQuery();

                this.viewReportButton.Enabled = false;
                // Cleared here and recomputed by FillReturnGrid; a run that stops early leaves it
                // false.
                this.m_hasPL = false;
                // verify all criteria has at least 1 field value filled in
                {
                    string msg = this.verifyAllCriteriaHasValue();
                    if (msg.Length > 0)
                    {
                        MessageBox.Show(msg);
                        return;
                    }
                }

                // A non-empty LastError after RunQuery counts as failure, whatever output came
                // back.
                QueryOutput queryOutput = ChromaDatabase.GlobalChromaDatabase.RunQuery(m_query);
                if (ChromaDatabase.GlobalChromaDatabase.LastError != null && ChromaDatabase.GlobalChromaDatabase.LastError.Trim().Length > 0)
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                    return;
                }

                // When no rows come back, the grid is emptied entirely and the label says nothing
                // was found.
                if (queryOutput?.Data?.Rows == null || queryOutput.Data.Rows.Count == 0)
                {
                    // Clear grid
                    this.resultsGridView.DataSource = null;
                    this.resultsGridView.Rows.Clear();
                    this.resultsGridView.Columns.Clear();

                    this.numFoundLabel.Text = Strings.QueryStrings.NoResultsFound;
                    return;
                }

                // m_returnList and the column map are set before any row is added. The paint,
                // sort, width and CSV code read both for every cell of the new grid.
                m_returnList = queryOutput.ReturnList;
                this.SetGridColumnTypes(queryOutput.ReturnList);
                try
                {
                    this.FillReturnGrid(queryOutput.Data, queryOutput.ReturnList);
                    // FillAverageJobScore reads the Job Score tuples that FillReturnGrid has just
                    // placed, so it must come second.
                    this.FillAverageJobScore(queryOutput.ReturnList);
                }
                catch (Exception exx)
                {
                    MessageBox.Show(exx.Message);
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Shows the number of returned rows followed by the localized text, as in '12 '
                // plus that text.
                this.numFoundLabel.Text = string.Format("{0} {1}", queryOutput.Data.Rows.Count, Strings.QueryStrings.ResultsFound);
                // Column widths are fitted only after every cell is filled, because adjustColumns
                // measures the cell values.
                this.adjustColumns();
                this.updateControls();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorRunningQuery + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets each column to the widest of its header text and cell texts, plus 10 pixels. Text
        /// is measured with the grid's default cell font and a 1000-pixel layout width.
        /// </summary>
        private void adjustColumns()
        {

            // Graphics.FromHwnd gives a drawing surface for this window, used here only to measure
            // text.
            Graphics g = Graphics.FromHwnd(this.Handle);
            string s1 = Strings.MasterLocalizationList.Measured + " - ";
            string s2 = Strings.MasterLocalizationList.Reference + " - ";
            string s3 = s1 + Strings.MasterLocalizationList.DeltaE;
            string s4 = Strings.MasterLocalizationList.ColorName;
            string s5 = Strings.MasterLocalizationList.JobScore;

            // Widths of the localized 'Measured - ' and 'Reference - ' prefixes. The Reference
            // width serves below as the minimum for any prefixed header.
            SizeF s1s = g.MeasureString(s1, resultsGridView.DefaultCellStyle.Font, 1000);
            SizeF s2s = g.MeasureString(s2, resultsGridView.DefaultCellStyle.Font, 1000);

            for (Int32 col = 0; col < resultsGridView.Columns.Count; col++)
            {

                float maxWidth = 0;
                var text = resultsGridView.Columns[col].HeaderText;
                SizeF s;
                s = new SizeF();

                // A header equal to the localized 'Measured - Delta E' gets at least 75 + 45 = 120
                // pixels, the width resultsGridView_CellPainting requires before it draws the bar.
                if (text.Equals(s3))
                {
                    s = g.MeasureString(text, resultsGridView.DefaultCellStyle.Font, 1000);
                    maxWidth = Math.Max(DE_BAR_WIDTH + DE_TEXT_WIDTH, s.Width);
                }
                else if (text.StartsWith(s2))
                {
                    // A prefixed header is measured without its prefix, and no narrower than the
                    // prefix. 'Reference - L' counts the width of 'L' or of 'Reference - ',
                    // whichever is larger.
                    text = text.Substring(s2.Length);
                    s = g.MeasureString(text, resultsGridView.DefaultCellStyle.Font, 1000);
                    maxWidth = Math.Max(s2s.Width, s.Width);
                }
                else if (text.StartsWith(s1))
                {
                    text = text.Substring(s1.Length);
                    s = g.MeasureString(text, resultsGridView.DefaultCellStyle.Font, 1000);
                    maxWidth = Math.Max(s2s.Width, s.Width);
                }
                else
                {
                    s = g.MeasureString(text, resultsGridView.DefaultCellStyle.Font, 1000);
                    maxWidth = s.Width;
                }

                foreach (DataGridViewRow r in resultsGridView.Rows)
                {

                    if (r.Cells[col].Value != null)
                    {
                        // Tuple cells are measured by their text plus extra digits. A Job Score of
                        // '87.5' is measured as '87.5205', the score followed by
                        // JOB_SCORE_IMAGE_WIDTH and 5, and a Color Name 'Red' as 'Red205'.
                        if (m_specialFieldsList.ContainsKey("Job Score") && col == m_specialFieldsList["Job Score"])
                        {
                            System.Tuple<String, String, Image> val = (System.Tuple<String, String, Image>)r.Cells[col].Value;
                            string val1 = val.Item1 + JOB_SCORE_IMAGE_WIDTH.ToString() + 5.ToString();
                            s = g.MeasureString(val1, resultsGridView.DefaultCellStyle.Font, 1000);
                        }
                        else if (m_specialFieldsList.ContainsKey("Color Name") && col == m_specialFieldsList["Color Name"])
                        {
                            System.Tuple<String, int[]> val = (System.Tuple<String, int[]>)r.Cells[col].Value;
                            string val1 = val.Item1.Trim() + COLOR_BOX_WIDTH.ToString() + 5.ToString();
                            s = g.MeasureString(val1, resultsGridView.DefaultCellStyle.Font, 1000);
                        }
                        else
                        {
                            // Other cells are measured by ToString. A Delta E tuple gives text
                            // such as '(1.2, 3)'.
                            s = g.MeasureString(r.Cells[col].Value.ToString(), resultsGridView.DefaultCellStyle.Font, 1000);
                        }
                        maxWidth = Math.Max(s.Width, maxWidth);
                    }
                }

                // Example: a widest text of 63.2 pixels gives Math.Ceiling 64 plus 10, a width of
                // 74.
                resultsGridView.Columns[col].Width = (int)Math.Ceiling(maxWidth) + 10;
            }
        }

        /// <summary>
        /// Reuses the export dialog with the open-in-spreadsheet title. The control named
        /// 'okButton' is relabelled when Controls.Find locates it anywhere inside the dialog.
        /// </summary>
        private void excelButton_Click(object sender, EventArgs e)
        {
            try
            {
                QueryExportResultsDlg exportResultsWin = new QueryExportResultsDlg();
                exportResultsWin.Text = Strings.MasterLocalizationList.OpenInExcel;
                Control[] ctrls = exportResultsWin.Controls.Find("okButton", true);

                if (ctrls.Length != 0)
                    ctrls[0].Text = Strings.MasterLocalizationList.Open;

                if (exportResultsWin.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // Path.GetTempFileName creates an empty file and returns its name.
                        // Appending '.csv' gives a second, new path, so the written file ends in
                        // .csv.
                        string filePath = Path.GetTempFileName() + ".csv";
                        // The separator chosen in the dialog is used for both the header line and
                        // the values.
                        string csvData = this.DataTableToCSVString(this.resultsGridView, exportResultsWin.SeparatorChar);
                        Zalterix.Utility.FileIO.WriteFullFile(filePath, csvData);
                        Zalterix.Utilities.OpenDocument(filePath);

                        this.Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(Strings.MasterLocalizationList.ErrorOpeningCSVFile + ": " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorExportingToExcel + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Writes the same CSV text as excelButton_Click, to a path the user picks through
        /// GUITools.ShowSaveCSVFileDialog. A false return from that dialog ends the export without
        /// a message.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            try
            {
                QueryExportResultsDlg exportResultsWin = new QueryExportResultsDlg();
                if (exportResultsWin.ShowDialog() == DialogResult.OK)
                {
                    string filePath = string.Empty;
                    if (GUITools.ShowSaveCSVFileDialog(this, ref filePath))
                    {
                        try
                        {
                            string csvData = this.DataTableToCSVString(this.resultsGridView, exportResultsWin.SeparatorChar);
                            Zalterix.Utility.FileIO.WriteFullFile(filePath, csvData);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Strings.MasterLocalizationList.ErrorExportingCSVFile + ": " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorExporting + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the grid, not the DataTable, so values come out as shown after FillReturnGrid's
        /// conversions. Grid column i is described by m_returnList[i], since both come from the
        /// same run. Lines end with a single '\n'.
        /// </summary>
        private string DataTableToCSVString(DataGridView dgv, char csvSeparator)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string s = csvSeparator.ToString();
            // The last visible column decides where separators stop. With columns A, hidden B and
            // C and ';' as separator, the header line is 'A;C'.
            int lastVisible = -1;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if (dgv.Columns[i].Visible) lastVisible = i;
            }
            // Headers only where visible
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if (dgv.Columns[i].Visible)
                {
                    sb.Append(dgv.Columns[i].Name);
                    // Trailing delimiter is problem with Excel, skip if last
                    if (i < lastVisible) sb.Append(s);
                }
            }
            sb.Append("\n");
            for (int j = 0; j < dgv.Rows.Count; j++)
            {
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (dgv.Columns[i].Visible)
                    {
                        // An empty cell still gets its separator, so the columns stay aligned.
                        if (dgv.Rows[j].Cells[i].Value == null)
                        {
                            sb.Append(string.Empty);

                        }
                        else
                        {

                            // Job Score writes only the score text from its tuple; 'N/A' and blank
                            // scores become empty cells.
                            if (m_returnList[i].ColumnName == "JobScore")
                            {
                                System.Tuple<String, String, Image> val1 = (System.Tuple<String, String, Image>)dgv.Rows[j].Cells[i].Value;
                                if (val1 == null || string.IsNullOrWhiteSpace(val1.Item1) || val1.Item1 == "N/A")
                                    sb.Append(string.Empty);
                                else
                                    sb.Append(string.Format("{0:F2}", val1.Item1));
                            }
                            else if (dgv.Rows[j].Cells[m_specialFieldsList["IsPantoneLive Ref"]].Value.ToString() == "1" && 
                                     (m_returnList[i].FieldName == "Reference - L" || 
                                     m_returnList[i].FieldName == "Reference - a" || 
                                     m_returnList[i].FieldName == "Reference - b" || 
                                     m_returnList[i].FieldName == "Reference - C" || 
                                     m_returnList[i].FieldName == "Reference - H"))
                            {
                                // Reference L, a, b, C and H are left empty for any row whose
                                // 'IsPantoneLive Ref' cell is '1', whether or not the user is
                                // logged in.
                                sb.Append(string.Empty);
                            }
                            else if (m_returnList[i].ColumnName == "ColorName")
                            {
                                // Color Name exports only the name, not its RGB values.
                                System.Tuple<String, int[]> val1 = (System.Tuple<String, int[]>)dgv.Rows[j].Cells[i].Value;
                                if (val1 == null || string.IsNullOrWhiteSpace(val1.Item1))
                                    sb.Append(string.Empty);
                                else
                                    sb.Append(val1.Item1);
                            }
                            else if (m_returnList[i].ColumnName == "MaxMeaDeltaE")
                            {
                                // For Max Delta E, and Delta E below, only the measured value is
                                // written. The reference, tolerance, colour name and RGB parts of
                                // the tuples are dropped.
                                System.Tuple<String, String, String, int[]> val1 = (System.Tuple<String, String, String, int[]>)dgv.Rows[j].Cells[i].Value;
                                if (val1 == null || string.IsNullOrWhiteSpace(val1.Item1) || val1.Item1 == "N/A")
                                    sb.Append(string.Empty);
                                else
                                    sb.Append(val1.Item1);
                            }
                            else if (m_returnList[i].ColumnName == "DeltaE")
                            {
                                System.Tuple<String, String> val1 = (System.Tuple<String, String>)dgv.Rows[j].Cells[i].Value;
                                if (val1 == null || string.IsNullOrWhiteSpace(val1.Item1) || val1.Item1 == "N/A")
                                    sb.Append(string.Empty);
                                else
                                    sb.Append(val1.Item1);
                            }
                            else if (m_returnList[i].QueryDataType == QueryFieldDataType.Decimal)
                            {
                                // Decimal fields that parse are written with two decimals, so
                                // '3.14159' becomes '3.14'. 'N/A' is written unchanged.
                                var value = dgv.Rows[j].Cells[i].Value;
                                if (value == null)
                                {
                                    sb.Append(string.Empty);
                                }
                                else
                                {
                                    double d;
                                    bool isDouble = Double.TryParse(value.ToString(), out d);
                                    if (isDouble)
                                    {
                                        string data = string.Format("{0:F2}", d);
                                        sb.Append(data);
                                    }
                                    else
                                    {
                                        sb.Append(value.ToString());
                                    }
                                }
                            }
                            else
                            {
                                sb.Append(dgv.Rows[j].Cells[i].Value.ToString());
                            }
                        }
                        // Trailing delimiter is problem with Excel, skip if last
                        if (i < lastVisible) sb.Append(s);
                    }
                }
                sb.Append("\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Build a struct Query with started form data
        /// </summary>
        private void updateQuery()
        {
            m_query.QueryCriteriaList = getCriteria();
            m_query.ReturnList = getReturnList();
            // The order-by list is a second copy of the output list, so ordering requests follow
            // the output columns in panel order.
            m_query.OrderByList = getReturnList();
        }

        /// <summary>
        /// Builds ids in output-panel order, with Index set to each field's position. A position
        /// whose field info is null stays null, so the array length always equals FieldCount.
        /// </summary>
        private QueryFieldId[] getReturnList()
        {
            QueryFieldId[] outputs = new QueryFieldId[this.querySelectedFieldsPanel1.FieldCount];
            for (int i = 0; i < this.querySelectedFieldsPanel1.FieldCount; i++)
            {
                QueryFieldInfo fieldInfo = this.querySelectedFieldsPanel1.GetFieldInfo(i);
                if (fieldInfo != null)
                {
                    QueryFieldId returnFieldId = new QueryFieldId();
                    returnFieldId.Index = i;
                    returnFieldId.Name = fieldInfo.FieldName;
                    returnFieldId.Id = fieldInfo.Id;
                    outputs[i] = returnFieldId;
                }
            }
            return outputs;
        }

        /// <summary>
        /// Same walk as getReturnList, but null infos are skipped, so the result can be shorter
        /// than FieldCount.
        /// </summary>
        private QueryFieldInfo[] getReturnFieldInfoList()
        {
            List<QueryFieldInfo> outputs = new List<QueryFieldInfo>();
            for (int i = 0; i < this.querySelectedFieldsPanel1.FieldCount; i++)
            {
                QueryFieldInfo fieldInfo = this.querySelectedFieldsPanel1.GetFieldInfo(i);
                if (fieldInfo != null)
                {
                    outputs.Add(fieldInfo);
                }
            }
            return outputs.ToArray();
        }

        /// <summary>
        /// Counts only the QueryScopePanel controls in queryFlowPanel.
        /// </summary>
        private int getCriteriaCount()
        {
            int count = 0;
            for (int i = this.queryFlowPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (this.queryFlowPanel.Controls[i] is QueryScopePanel)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The array length comes from getCriteriaCount, and entry i is read from the panel at
        /// control position i, so the criteria follow row order.
        /// </summary>
        private QueryCriteria[] getCriteria()
        {
            QueryCriteria[] nodes = new QueryCriteria[this.getCriteriaCount()];
            for (int i = 0; i < this.queryFlowPanel.Controls.Count; i++)
            {
                if (this.queryFlowPanel.Controls[i] is QueryScopePanel)
                {
                    nodes[i] = ((QueryScopePanel)this.queryFlowPanel.Controls[i]).GetCriteria();
                }
            }
            return nodes;
        }

        /// <summary>
        /// Returns an empty string when the criteria can be used, otherwise the localized prompt. A
        /// null or empty list passes. A null criterion, or one with no values, fails. Between needs
        /// an even, non-zero number of values: 2 or 4 pass, 3 fails.
        /// </summary>
        private string verifyAllCriteriaHasValue()
        {
            if (m_query.QueryCriteriaList == null || m_query.QueryCriteriaList.Length < 1)
                return "";

            foreach (QueryCriteria criteria in m_query.QueryCriteriaList)
            {
                if (criteria == null || criteria.Values == null || criteria.Values.Length < 1)
                {
                    return Strings.QueryStrings.MakeSureValuesAreEntered;
                }

                if (criteria.Operator == QueryOperatorType.Between && (criteria.Values.Length == 0 || criteria.Values.Length % 2 == 1))
                {
                    return Strings.QueryStrings.MakeSureValuesAreEntered;
                }
            }

            return "";
        }

        /// <summary>
        /// Opens the field picker with the current outputs, in the current mode. It is placed
        /// against this window's right edge, as tall as the client area and at least as wide as the
        /// output pane.
        /// </summary>
        private void editOutputFieldsButton_Click(object sender, EventArgs e)
        {
            try
            {
                QuerySelectFieldsWin fieldsWin = new QuerySelectFieldsWin();
                fieldsWin.QueryMode = m_query.QueryMode;
                fieldsWin.LoadFields(this.m_queryFieldInfoCreator, this.getReturnList(), true);

                Rectangle parentRect = this.RectangleToScreen(this.ClientRectangle);

                fieldsWin.Width = Math.Max(this.splitContainer1.Panel2.Width, fieldsWin.Width);
                fieldsWin.Height = parentRect.Height;
                fieldsWin.Location = new Point(parentRect.Right - fieldsWin.Width, parentRect.Top);
                // The picker's selection is applied in FormClosed, which runs whenever the picker
                // closes, before ShowDialog returns.
                fieldsWin.FormClosed += new FormClosedEventHandler(this.QuerySelectFieldsWin_FormClosed);
                fieldsWin.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorEditOutputFields + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        private void QuerySelectFieldsWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                QuerySelectFieldsWin fieldsWin = sender as QuerySelectFieldsWin;
                List<QueryFieldInfo> fieldsList = fieldsWin.GetSelectedFields();
                this.refreshOutputFieldsFromUserSelections(fieldsList);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorClosingQueryWin + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // saveButton has no DialogResult of its own (Mono closes a modal form once a button's
            // DialogResult reaches it, even when the handler resets it to None), so the window
            // stays open when validation fails, the save is declined or the database rejects it.
            // Only a successful save sets OK below.
            try
            {
                bool saveCanceled = false;
                if (this.saveQuery(ref saveCanceled) && !saveCanceled)
                {

                    this.DialogResult = DialogResult.OK;
                    this.m_do_not_show_save_dlg = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorSavingQuery + "\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true only when the database accepted the query, and saveCanceled reports whether
        /// the user dismissed the save dialog. A declined replace prompt returns false with
        /// saveCanceled still false, so the window stays open.
        /// </summary>
        private bool saveQuery(ref bool saveCanceled)
        {
            bool retVal = false;

            // The controls are copied into m_query first, as in runButton_Click.
            this.updateQuery();

            // verify all criteria has at least 1 field value filled in
            string msg = this.verifyAllCriteriaHasValue();
            if (msg.Length > 0)
            {
                MessageBox.Show(msg);
                return retVal;
            }

            // seek the groups in m_query among all groups
            List<Group> groups = new List<Group>();
            // Group ids stored on the query are mapped to current group objects; ids with no
            // matching group are dropped.
            for (int i = 0; i < m_query.Groups.Length; i++)
            {
                QueryFieldId queryGroup = m_query.Groups[i];
                Group foundGroup = m_groups.ToList().Find(x => x.Id == queryGroup.Id);
                if (foundGroup != null)
                    groups.Add(foundGroup);
            }

            if (m_query.Id > 0)     // if updating an existing query...
            {
                // For an existing query the stored copy is reread. A different ClientLastModified
                // means the stored query changed since this copy was loaded, and the user then
                // chooses to save as new or not to save. A query no longer in the database is
                // saved as new.
                Query existingQuery = ChromaDatabase.GlobalChromaDatabase.SelectQuery(m_query.Id, false);
                if (existingQuery != null && m_query.ClientLastModified != existingQuery.ClientLastModified)
                {
                    msg = Strings.QueryStrings.ReplaceQuery;
                    DialogResult d = MessageBox.Show(msg, "", MessageBoxButtons.YesNo);
                    if (d == DialogResult.No)
                    {
                        return false;
                    }
                    m_query.Id = -1;    // show as a new one rather than replacing the existing one
                }
                else if (existingQuery == null)
                {
                    m_query.Id = -1; // show as a new one rather than replacing the existing one
                }
            }

            var saveAsdlg = new QuerySaveDlg();
            saveAsdlg.SetQuery(m_query.Id, m_query.QueryName, m_groups, groups.ToArray());
            // The mode saved comes from the toggle: index 0 means Basic, any other index means
            // Advanced.
            m_query.QueryMode = this.basicAdvancedButton.SelectedIndex == 0 ? QueryMode.Basic : QueryMode.Advanced;
            if (saveAsdlg.ShowDialog() == DialogResult.OK)
            {
                // Gets back the updated selected groups
                List<QueryFieldId> groupIdList = new List<QueryFieldId>();
                foreach (Group item in saveAsdlg.SelectedGroups)
                {
                    groupIdList.Add(new QueryFieldId() { Id = item.Id, Name = item.Name });
                }
                m_query.Groups = groupIdList.ToArray();

                m_query.QueryName = saveAsdlg.SelectedName;
                m_query.Id = saveAsdlg.SelectedID;    // -1 when "Save as new" is ticked
                if (m_query.Id < 1)
                {
                    // AddQuery returns the new id, and -1 marks failure.
                    m_query.Id = ChromaDatabase.GlobalChromaDatabase.AddQuery(m_query);
                    retVal = m_query.Id != -1;
                }
                else
                    retVal = ChromaDatabase.GlobalChromaDatabase.UpdateQuery(m_query);
                if (!retVal)
                {
                    string dbMsg = telraLor.Strings.MessageBoxStrings.QueryErrorSaving + ChromaDatabase.GlobalChromaDatabase.LastError;
                    MessageBox.Show(dbMsg);
                }
                // After a successful save, m_query is replaced by the database's copy, so later
                // edits start from the stored state.
                if (retVal)
                    m_query = ChromaDatabase.GlobalChromaDatabase.SelectQuery(m_query.Id, true);

                saveCanceled = false;
            }
            else
            {
                saveCanceled = true;
            }
            return retVal;
        }

        private void QueryBuilderWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Draws the special columns by hand and sets Handled, so the grid does not draw the tuple
        /// text; other cells keep the default painting. Each branch first paints background, border
        /// and selection with e.Paint, then adds its own text, bar, image or swatch.
        /// </summary>
        private void resultsGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            // Header cells, with row -1, keep the default painting.
            if (e.RowIndex < 0 || e.RowIndex >= this.resultsGridView.RowCount)
                return;

            try
            {
                if (m_specialFieldsList.ContainsKey("Job Score") && e.ColumnIndex == m_specialFieldsList["Job Score"])
                {
                    if (e.Value == null)
                        return;

                    System.Tuple<String, String, Image> val = (System.Tuple<String, String, Image>)e.Value;

                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                    SolidBrush brush = new SolidBrush(e.CellStyle.ForeColor);

                    StringFormat fmt = new StringFormat();
                    fmt.Alignment = StringAlignment.Near;

                    Rectangle rawCellBounds = e.CellBounds;

                    // The score text gets a box of 20 + 25 = 45 pixels, one font line tall and
                    // vertically centred. In a 32-pixel row with a 15-pixel line, it starts 8
                    // pixels down.
                    rawCellBounds.Width = JOB_SCORE_IMAGE_WIDTH + 25;
                    rawCellBounds.Height = Math.Min(rawCellBounds.Height, e.CellStyle.Font.Height);
                    rawCellBounds.Y = rawCellBounds.Y + (e.CellBounds.Height - rawCellBounds.Height) / 2;

                    // A non-numeric score gives -1, which prints 'N/A' and skips the status image.
                    // '{0,5:#0.00}' pads to five characters, so 7.5 prints as ' 7.50'.
                    decimal m_Deviation = (e.Value != null && Zalterix.Utility.Utility.IsNumeric(val.Item1)) ?
                        decimal.Parse(val.Item1) : -1;
                    string val1 = (m_Deviation > -1) ? string.Format("{0,5:#0.00}", m_Deviation) : "N/A";
                    e.Graphics.DrawString(val1, e.CellStyle.Font, brush, rawCellBounds, fmt);

                    if (m_Deviation > -1)
                    {
                        Rectangle imageRect;
                        imageRect = new Rectangle();
                        // The status image is a square as tall as the text line, drawn just right
                        // of the text box.
                        imageRect.X = rawCellBounds.X + rawCellBounds.Width;
                        imageRect.Y = rawCellBounds.Y;
                        imageRect.Height = rawCellBounds.Height;
                        imageRect.Width = rawCellBounds.Height;
                        e.Graphics.DrawImage(val.Item3, imageRect);
                    }
                    e.Handled = true;
                }
                else if (m_specialFieldsList.ContainsKey("Color Name") && e.ColumnIndex == m_specialFieldsList["Color Name"])
                {
                    if (e.Value == null)
                        return;

                    System.Tuple<String, int[]> val = (System.Tuple<String, int[]>)e.Value;
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                    Rectangle rawCellBounds = e.CellBounds;
                    // The swatch is 20 pixels wide less 2 and the row height less 2, at the cell's
                    // left edge. It is filled and outlined in the RGB from the tuple.
                    rawCellBounds.Width = COLOR_BOX_WIDTH;
                    rawCellBounds.Width -= 2;
                    rawCellBounds.Height -= 2;

                    System.Drawing.Color color = System.Drawing.Color.FromArgb(val.Item2[0], val.Item2[1], val.Item2[2]);
                    System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(color);
                    e.Graphics.FillRectangle(solidBrush, rawCellBounds);
                    e.Graphics.DrawRectangle(new System.Drawing.Pen(color), rawCellBounds);

                    System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(e.CellStyle.ForeColor);
                    System.Drawing.StringFormat format2 = new System.Drawing.StringFormat();
                    format2.Alignment = System.Drawing.StringAlignment.Near;

                    Rectangle rawCellBounds2 = e.CellBounds;
                    rawCellBounds2.Height = Math.Min(rawCellBounds2.Height, e.CellStyle.Font.Height);
                    rawCellBounds2.Y = rawCellBounds2.Y + (e.CellBounds.Height - rawCellBounds2.Height) / 2;
                    // The name starts 7 pixels right of the swatch, and the composite format pads
                    // a short name to five characters.
                    rawCellBounds2.X = rawCellBounds.Right + 7;
                    e.Graphics.DrawString(string.Format("{0,5:#0.00}", val.Item1), e.CellStyle.Font, brush2, rawCellBounds2, format2);
                    e.Handled = true;

                }
                else if (m_specialFieldsList.ContainsKey("Measured - Delta E") && e.ColumnIndex == m_specialFieldsList["Measured - Delta E"])
                {
                    if (e.RowIndex < 0)
                        return;
                    System.Tuple<String, String> val1 = (System.Tuple<String, String>)e.Value;
                    // Measured and tolerance values that are not numeric become -1. Either one at
                    // -1 prints 'N/A' with no bar.
                    double l1 = (e.Value != null && Zalterix.Utility.Utility.IsNumeric(val1.Item1)) ? double.Parse(val1.Item1) : -1;
                    double l2 = (e.Value != null && Zalterix.Utility.Utility.IsNumeric(val1.Item2)) ? double.Parse(val1.Item2) : -1;

                    if (l1 == -1 || l2 == -1)
                    {

                        e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(e.CellStyle.ForeColor);
                        Rectangle rawCellBounds = e.CellBounds;
                        rawCellBounds.Height = Math.Min(rawCellBounds.Height, e.CellStyle.Font.Height);
                        rawCellBounds.Y = rawCellBounds.Y + (e.CellBounds.Height - rawCellBounds.Height) / 2;

                        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                        format.Alignment = System.Drawing.StringAlignment.Near;

                        e.Graphics.DrawString("N/A", e.CellStyle.Font, brush, rawCellBounds, format);
                        e.Handled = true;
                    }
                    else
                    {

                        e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                        double d1 = Math.Round(l1, 2);
                        double d2 = Math.Round(l2, 2);
                        // Values are compared after rounding to two places. 2.004 against 2.0
                        // rounds to 2.00 on both sides and is green; 2.01 against 2.0 is red.
                        var color = (d1 > d2) ? System.Drawing.Color.Red : System.Drawing.Color.Green;
                        System.Drawing.Brush brush = new System.Drawing.SolidBrush(color);

                        Rectangle rawCellBounds = e.CellBounds;
                        rawCellBounds.Width = DE_TEXT_WIDTH;
                        rawCellBounds.Height = Math.Min(rawCellBounds.Height, e.CellStyle.Font.Height);
                        rawCellBounds.Y = rawCellBounds.Y + (e.CellBounds.Height - rawCellBounds.Height) / 2;

                        string str = (string.IsNullOrWhiteSpace(val1.Item1)) ? "" : string.Format("{0,5:#0.00}", d1);

                        e.Graphics.DrawString(str, e.CellStyle.Font, brush, rawCellBounds);

                        // The bar is drawn only in a cell at least 75 + 45 = 120 pixels wide, and
                        // only for a non-blank value.
                        if (e.CellBounds.Width >= (DE_BAR_WIDTH + rawCellBounds.Width) && str.Trim().Length > 0)
                        {
                            Rectangle cellBounds = e.CellBounds;
                            cellBounds.X += rawCellBounds.Width;
                            cellBounds.Width = DE_BAR_WIDTH;
                            cellBounds.Inflate(-4, -4);
                            Rectangle barRect = cellBounds;
                            int iBarWidth = barRect.Width;
                            // The bar is full at twice the tolerance, so the tolerance sits at its
                            // middle. Inflate(-4, -4) leaves 67 pixels, and measured 1.5 with
                            // tolerance 3 gives 1.5 / 6 * 67 = 16.75, cut to 16 pixels.
                            int progressBarDiff = Math.Min(iBarWidth, (int)(d1 / (2 * d2) * iBarWidth));
                            barRect.Width = progressBarDiff;
                            e.Graphics.FillRectangle(brush, barRect);
                            e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.LightGray), cellBounds);
                        }
                    }

                    e.Handled = true;

                }
                else if (m_specialFieldsList.ContainsKey("Measured - Max Delta E") && e.ColumnIndex == m_specialFieldsList["Measured - Max Delta E"])
                {
                    if (e.RowIndex < 0)
                        return;
                    System.Tuple<String, String, String, int[]> val = (System.Tuple<String, String, String, int[]>)e.Value;
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);

                    // Same -1 rule as Delta E, applied to the max measured value and its
                    // reference.
                    double l1 = (e.Value != null && Zalterix.Utility.Utility.IsNumeric(val.Item1)) ? double.Parse(val.Item1) : -1;
                    double l2 = (e.Value != null && Zalterix.Utility.Utility.IsNumeric(val.Item2)) ? double.Parse(val.Item2) : -1;

                    if (l1 == -1 || l2 == -1)
                    {

                        System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(e.CellStyle.ForeColor);

                        System.Drawing.SizeF tsize = e.Graphics.MeasureString("N/A     ", e.CellStyle.Font);

                        Rectangle rawCellBounds2 = e.CellBounds;
                        rawCellBounds2.Width = (int)tsize.Width;
                        rawCellBounds2.Height = Math.Min(rawCellBounds2.Height, e.CellStyle.Font.Height);
                        rawCellBounds2.Y = rawCellBounds2.Y + (e.CellBounds.Height - rawCellBounds2.Height) / 2;
                        e.Graphics.DrawString("N/A     ", e.CellStyle.Font, brush2, rawCellBounds2);
                        e.Handled = true;
                    }
                    else
                    {

                        Rectangle rawCellBounds = e.CellBounds;
                        rawCellBounds.Width = COLOR_BOX_WIDTH;

                        Rectangle rawCellBounds2 = e.CellBounds;

                        double d1 = Math.Round(l1, 2);
                        double d2 = Math.Round(l2, 2);
                        var color = (d1 > d2) ? System.Drawing.Color.Red : System.Drawing.Color.Green;

                        System.Drawing.Brush brush = new System.Drawing.SolidBrush(color);

                        rawCellBounds2.Height = Math.Min(rawCellBounds2.Height, e.CellStyle.Font.Height);
                        rawCellBounds2.Y = rawCellBounds2.Y + (e.CellBounds.Height - rawCellBounds2.Height) / 2;

                        string str = (string.IsNullOrWhiteSpace(val.Item1)) ? "" : string.Format("{0,5:#0.00}", d1);

                        SizeF tsize = e.Graphics.MeasureString(str, e.CellStyle.Font);

                        // The number box here is 35 pixels, and the bar test uses that width, so
                        // the cell needs 75 + 35 = 110 pixels.
                        rawCellBounds2.Width = 35;

                        e.Graphics.DrawString(str, e.CellStyle.Font, brush, rawCellBounds2);

                        int x = rawCellBounds2.X + rawCellBounds2.Width;

                        if (e.CellBounds.Width >= (DE_BAR_WIDTH + rawCellBounds2.Width) && str.Trim().Length > 0)
                        {
                            Rectangle cellBounds = e.CellBounds;
                            cellBounds.X = x;
                            cellBounds.Width = DE_BAR_WIDTH;
                            cellBounds.Inflate(-4, -4);
                            Rectangle barRect = cellBounds;
                            int iBarWidth = barRect.Width;
                            int progressBarDiff = Math.Min(iBarWidth, (int)(d1 / (2 * d2) * iBarWidth));
                            barRect.Width = progressBarDiff;
                            e.Graphics.FillRectangle(brush, barRect);
                            e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.LightGray), cellBounds);
                            // After a bar, x moves past the 67-pixel bar and a further 30 pixels,
                            // where the swatch goes. Without a bar, the swatch follows the
                            // 35-pixel number box directly.
                            x += cellBounds.Width + 30;
                        }

                        System.Drawing.Color color2 = System.Drawing.Color.FromArgb(val.Item4[0], val.Item4[1], val.Item4[2]);
                        System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(color2);

                        rawCellBounds.X = x;
                        rawCellBounds.Width -= 2;
                        rawCellBounds.Height -= 2;
                        e.Graphics.FillRectangle(solidBrush, rawCellBounds);
                        e.Graphics.DrawRectangle(new System.Drawing.Pen(color2), rawCellBounds);

                        System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(e.CellStyle.ForeColor);

                        rawCellBounds2.Height = Math.Min(rawCellBounds2.Height, e.CellStyle.Font.Height);
                        rawCellBounds2.X = rawCellBounds.Right + 7;

                        // A blank colour name prints as 'N/A' with trailing spaces. The text box
                        // gets the width of the name plus ten 'M' characters.
                        string str2 = (string.IsNullOrWhiteSpace(val.Item3)) ? "N/A      " : val.Item3;

                        tsize = e.Graphics.MeasureString(str2 + "MMMMMMMMMM", e.CellStyle.Font);
                        rawCellBounds2.Width = (int)tsize.Width;

                        e.Graphics.DrawString(str2, e.CellStyle.Font, brush2, rawCellBounds2);

                        e.Handled = true;
                    }
                    e.Handled = true;
                }
                else if (m_returnList[e.ColumnIndex].QueryDataType == QueryFieldDataType.Decimal && e.Value != null)
                {
                    double d;
                    bool isDouble = Double.TryParse(e.Value.ToString(), out d);
                    if (isDouble)
                    {
                        string data = string.Format("{0,5:#0.00}", d);

                        e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(e.CellStyle.ForeColor);

                        Rectangle rawCellBounds = e.CellBounds;
                        rawCellBounds.Height = Math.Min(rawCellBounds.Height, e.CellStyle.Font.Height);
                        rawCellBounds.Y = rawCellBounds.Y + (e.CellBounds.Height - rawCellBounds.Height) / 2;
                        e.Graphics.DrawString(data, e.CellStyle.Font, brush, rawCellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.MasterLocalizationList.ErrorPaintingCell + "\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the grid as plain text columns, one per return field, along with the
        /// name-to-index map. A repeated field name keeps the index of its first column. Fields
        /// marked OnlyForOtherField get hidden columns; FillReturnGrid still reads their values
        /// from the DataTable through the map.
        /// </summary>
        private void SetGridColumnTypes(List<QueryFieldInfo> returnList)
        {
            var g = this.resultsGridView;

            // Rows.Add, which FillReturnGrid uses, is not allowed on a bound grid, so DataSource
            // is dropped first.
            g.DataSource = null;
            g.Columns.Clear();

            m_specialFieldsList = new Dictionary<string, int>();

            int index = 0;
            foreach (QueryFieldInfo item in returnList)
            {
                var col = new DataGridViewTextBoxColumn();
                g.Columns.Add(col);

                if (!m_specialFieldsList.ContainsKey(item.FieldName))
                    m_specialFieldsList.Add(item.FieldName, index);

                if (item.OnlyForOtherField)
                {
                    g.Columns[index].Visible = false;
                }
                index++;
            }
        }

        /// <summary>
        /// Turns each DataTable row into grid cells. DataTable column positions are taken to match
        /// returnList, both for row[colIdx] and for helper fields read by the indexes in
        /// m_specialFieldsList. The order of the checks decides each cell's form. The tuple shapes
        /// built here must match the casts in sorting, painting, sizing, CSV export and
        /// FillAverageJobScore.
        /// </summary>
        private void FillReturnGrid(DataTable dt, List<QueryFieldInfo> returnList)
        {
            var g = this.resultsGridView;

            bool hasPL = false;
            for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
            {

                DataRow row = dt.Rows[rowIdx];
                // The array is sized to the grid's columns, which SetGridColumnTypes made one per
                // returnList entry.
                object[] rowData = new object[g.ColumnCount];
                for (int colIdx = 0; colIdx < returnList.Count; colIdx++)
                {
                    // Column names are set again on every row; FindCol and the CSV header read
                    // them.
                    g.Columns[colIdx].Name = QueryFieldUtils.GetFieldDisplayName(returnList[colIdx]);
                    // An empty 'PantoneLIVE' value is shown as 'FALSE' rather than 'N/A'.
                    if (returnList[colIdx].FieldName == "PantoneLIVE" && (row[colIdx] == null || string.IsNullOrWhiteSpace(row[colIdx].ToString()) || row[colIdx].ToString() == "N/A"))
                    {
                        rowData[colIdx] = "FALSE";
                    }
                    else if (row[colIdx] == null || row[colIdx].ToString() == "N/A")
                    {
                        // A value that already reads 'N/A' stays as it is. Empty database values
                        // pass this test, since DBNull is not null, and are handled by the
                        // branches below.
                        rowData[colIdx] = "N/A";

                    }
                    else if (returnList[colIdx].FieldName == "Job Score")
                    {
                        // Job Score becomes (score, passed value, status image), and a passed
                        // value of '-1' turns the score into 'N/A'.
                        string passed = row[m_specialFieldsList["Production Score Passed Value"]].ToString();
                        string score = (passed == "-1") ? "N/A" : row[m_specialFieldsList["Job Score"]].ToString();
                        Tuple<String, String, Image> ret = new Tuple<String, String, Image>(score, passed, GetStatusImage(passed));
                        rowData[colIdx] = ret;

                    }
                    else if (!Pantone_Live.PantoneLiveUserLoggedIn &&
                         row[m_specialFieldsList["IsPantoneLive Ref"]].ToString() == "1" &&
                         (returnList[colIdx].FieldName == "Reference - L" ||
                         returnList[colIdx].FieldName == "Reference - a" ||
                         returnList[colIdx].FieldName == "Reference - b" ||
                         returnList[colIdx].FieldName == "Reference - C" ||
                         returnList[colIdx].FieldName == "Reference - H"))
                    {
                        // Without a login, reference L, a, b, C and H are blanked in rows flagged
                        // '1' in 'IsPantoneLive Ref'. hasPL is set so that viewReport checks jobs
                        // before opening them.
                        rowData[colIdx] = "";
                        hasPL = true;
                    }
                    else if (returnList[colIdx].FieldName == "Measured - Delta E")
                    {

                        // Delta E pairs the measured value with its tolerance from a helper
                        // column; a blank measured value becomes 'N/A'.
                        string tolerance = row[m_specialFieldsList["Tolerance - Delta E"]].ToString();
                        string measured = row[m_specialFieldsList["Measured - Delta E"]].ToString();
                        measured = (string.IsNullOrWhiteSpace(measured) ? "N/A" : measured);

                        Tuple<String, String> ret = new Tuple<String, String>(measured, tolerance);
                        rowData[colIdx] = ret;

                    }
                    else if (returnList[colIdx].FieldName == "Measured - Max Delta E")
                    {
                        string maxRef = row[m_specialFieldsList["Measured - Max Delta E Ref"]].ToString();
                        string measuredMax = row[m_specialFieldsList["Measured - Max Delta E"]].ToString();
                        string colorName = row[m_specialFieldsList["MaxMeaDeltaEColorName"]].ToString();


                        string rgb = row[m_specialFieldsList["MaxMeaDeltaERGB"]].ToString();
                        // The RGB helper holds 'r;g;b' text, so '255;128;0' gives [255, 128, 0],
                        // and fewer than three parts gives black. A part that is not a whole
                        // number makes int.Parse throw, which runButton_Click reports.
                        string[] split = rgb.Split(';');
                        split = (split != null && split.Length >= 3) ? split : new string[] { "0", "0", "0" };
                        int[] nums = new int[3];
                        if (split != null && split.Length >= 3)
                        {
                            nums[0] = int.Parse(split[0]);
                            nums[1] = int.Parse(split[1]);
                            nums[2] = int.Parse(split[2]);
                        }

                        measuredMax = (string.IsNullOrWhiteSpace(measuredMax) ? "N/A" : measuredMax);
                        Tuple<String, String, String, int[]> ret = new Tuple<String, String, String, int[]>(measuredMax, maxRef, colorName, nums);
                        rowData[colIdx] = ret;

                    }
                    else if (returnList[colIdx].FieldName == "Color Name")
                    {
                        string rgb = row[m_specialFieldsList["Color Patch Value"]].ToString();
                        string colorName = row[m_specialFieldsList["Color Name"]].ToString();

                        // Same 'r;g;b' format, parsed with TryParse. If any part fails, the swatch
                        // is white (255, 255, 255); too few parts still give black.
                        string[] split = rgb.Split(';');
                        split = (split != null && split.Length >= 3) ? split : new string[] { "0", "0", "0" };
                        int[] nums = new int[3];
                        bool r1 = int.TryParse(split[0], out nums[0]);
                        bool r2 = int.TryParse(split[1], out nums[1]);
                        bool r3 = int.TryParse(split[2], out nums[2]);

                        if (r3 && r2 && r1)
                        {
                            nums[0] = int.Parse(split[0]);
                            nums[1] = int.Parse(split[1]);
                            nums[2] = int.Parse(split[2]);
                            Tuple<String, int[]> ret = new Tuple<String, int[]>(colorName, nums);
                            rowData[colIdx] = ret;
                        }
                        else
                        {
                            nums[0] = 255;
                            nums[1] = 255;
                            nums[2] = 255;
                            Tuple<String, int[]> ret = new Tuple<String, int[]>(colorName, nums);
                            rowData[colIdx] = ret;
                        }

                    }
                    else if (returnList[colIdx].FieldName == "Roll Distance (ft)")
                    {
                        var val = row[m_specialFieldsList[returnList[colIdx].FieldName]];
                        val = (val == null || string.IsNullOrWhiteSpace(val.ToString())) ? "N/A" : val;
                        var dist = val.ToString();
                        int intDist;
                        if (dist != "N/A" && int.TryParse(dist, out intDist)) {
                            // Example: a stored 3048 gives 3048 / 304.8 = 10, shown as '10'. Text
                            // that is not an integer is shown as it is.
                            int res = (int)Math.Round(intDist / 304.8);
                            rowData[colIdx] = res.ToString();
                        }
                        else
                            rowData[colIdx] = val.ToString();
                    }
                    else if (returnList[colIdx].FieldName == "Roll Distance (m)")
                    {
                        var val = row[m_specialFieldsList[returnList[colIdx].FieldName]];
                        val = (val == null || string.IsNullOrWhiteSpace(val.ToString())) ? "N/A" : val;
                        var dist = val.ToString();
                        int intDist;
                        if (dist != "N/A" && int.TryParse(dist, out intDist))
                        {
                            // Example: 2500 / 1000 = 2.5 rounds to 2, since Math.Round sends
                            // halves to the even neighbour; 3500 gives 4.
                            int res = (int)Math.Round(intDist / 1000.0f);
                            rowData[colIdx] = res.ToString();
                        }
                        else
                            rowData[colIdx] = val.ToString();
                    }
                    else
                    {
                        // Other fields read their value through the map, which points to the same
                        // column unless the field name repeats. Blank values become 'N/A'.
                        var val = row[m_specialFieldsList[returnList[colIdx].FieldName]];
                        val = (val == null || string.IsNullOrWhiteSpace(val.ToString())) ? "N/A" : val;
                        rowData[colIdx] = val.ToString();
                    }

                    // hasPL is set for any flagged row while no one is logged in, even when no
                    // reference column is shown.
                    if (!Pantone_Live.PantoneLiveUserLoggedIn && row[m_specialFieldsList["IsPantoneLive Ref"]].ToString() == "1")
                    {
                        hasPL = true;
                    }

                }

                g.Rows.Add(rowData);
            }
            // m_hasPL reflects only the rows of this run.
            m_hasPL = hasPL;
        }

        /// <summary>
        /// Fills the 'AveJobScore' column, when it was returned, with the mean Job Score over
        /// distinct jobs. Only the first row of each job id in column 0 counts, and only scores
        /// that parse. Rows for job 7 (80), job 7 (90) and job 9 (70) give (80 + 70) / 2 = 75.00 in
        /// every row. A mean of 0 leaves the column as FillReturnGrid filled it.
        /// </summary>
        private void FillAverageJobScore(List<QueryFieldInfo> returnList)
        {
            if (!returnList.Exists(q => q.ColumnName == "AveJobScore"))
                return;

            DataGridView dataGrid = this.resultsGridView;

            int avgPassedTargetCount = 0;
            double avgPassedAvgTargetJobScore = 0;
            List<string> uniqueJobList = new List<string>();
            int aveJobScoreColIndex = returnList.FindIndex(q => q.ColumnName == "AveJobScore");
            int jobscoreColIndex = returnList.FindIndex(q => q.ColumnName == "JobScore");
            int jobIdindex = 0;

            for (int rowIndex = 0; rowIndex < dataGrid.Rows.Count; rowIndex++)
            {
                DataGridViewRow row = dataGrid.Rows[rowIndex];
                var tuple = row.Cells[jobscoreColIndex].Value != null ? (Tuple<String, String, Image>)row.Cells[jobscoreColIndex].Value : null;

                double val = 0.0;
                if (tuple != null
                    && double.TryParse(tuple.Item1, out val)
                    && !uniqueJobList.Exists(j => j == row.Cells[jobIdindex].Value.ToString())
                    )
                {
                    avgPassedTargetCount++;
                    avgPassedAvgTargetJobScore += val;
                    uniqueJobList.Add(row.Cells[jobIdindex].Value.ToString());
                }
            }

            if (avgPassedTargetCount > 0)
            {
                avgPassedAvgTargetJobScore /= avgPassedTargetCount;
            }

            if (avgPassedAvgTargetJobScore > 0)
            {
                for (int rowIndex = 0; rowIndex < dataGrid.Rows.Count; rowIndex++)
                {
                    dataGrid.Rows[rowIndex].Cells[aveJobScoreColIndex].Value = string.Format("{0:F2}", avgPassedAvgTargetJobScore);
                }
            }
        }

        /// <summary>
        /// Maps the passed value to imageList1 entries: '0' gives the image keyed 'fail.png', '1'
        /// gives 'pass.png', and anything else, such as '-1', gives 'pending.png'.
        /// </summary>
        private Image GetStatusImage(string val)
        {
            if (val == "0")
                return imageList1.Images[2];
            else if (val == "1")
                return imageList1.Images[1];

            return imageList1.Images[0];
        }

        /// <summary>
        /// Reads the controls into m_query, keeps only the criteria and output fields whose mode
        /// bits include Basic, then clears the rows and reloads. If the first criterion is null,
        /// all criteria are dropped and loadQueryData shows one blank row. An output field the
        /// creator can't resolve is dropped, and loadQueryData puts Job Name back at the front.
        /// </summary>
        private void SwitchToBasic()
        {
            this.updateQuery();
            this.m_query.QueryMode = QueryMode.Basic;
            List<QueryCriteria> criteriaList = m_query.QueryCriteriaList != null ? m_query.QueryCriteriaList.ToList() : new List<QueryCriteria>();
            List<QueryCriteria> newCriteriaList = new List<QueryCriteria>();
            if (criteriaList != null && criteriaList.Count > 0 && criteriaList[0] != null)
            {

                for (int index = 0; index < criteriaList.Count; index++)
                {
                    if (criteriaList[index] != null && (criteriaList[index].Field.CriteriaQueryMode & m_query.QueryMode) > 0)
                    {
                        newCriteriaList.Add(criteriaList[index]);
                    }
                }
            }

            List<QueryFieldId> returnList = m_query.ReturnList != null ? m_query.ReturnList.ToList() : new List<QueryFieldId>();
            List<QueryFieldId> newReturnList = new List<QueryFieldId>();

            for (int index = 0; index < returnList.Count; index++)
            {
                QueryFieldInfo fieldInfo = m_queryFieldInfoCreator.GetFieldInfoFromFieldName(returnList[index].Name);
                if (fieldInfo != null && (fieldInfo.ReturnQueryMode & m_query.QueryMode) > 0)
                {
                    newReturnList.Add(returnList[index]);
                }
            }

            // Rows are cleared before the reload, because loadQueryData only adds panels.
            this.queryFlowPanel.Controls.Clear();
            m_query.QueryCriteriaList = newCriteriaList.ToArray();
            m_query.ReturnList = newReturnList.ToArray();
            this.loadQueryData(this.m_query);

        }
        /// <summary>
        /// Keeps every criterion and output field, clears the rows and rebuilds them in Advanced
        /// mode.
        /// </summary>
        private void SwitchToAdvance()
        {
            this.updateQuery();
            this.queryFlowPanel.Controls.Clear();
            this.m_query.QueryMode = QueryMode.Advanced;
            this.loadQueryData(this.m_query);

        }

        /// <summary>
        /// This button is also the form's CancelButton, so Escape arrives here too. DialogResult is
        /// set before Close so the caller sees Cancel.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void QueryBuilderWindow_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// After a successful login the button is disabled. Reference cells already blanked stay
        /// blank until the query runs again, because FillReturnGrid checks the login only while
        /// filling.
        /// </summary>
        private void btnPLLogin_Click(object sender, EventArgs e)
        {
            PantoneLIVELogin pl = new PantoneLIVELogin(ChromaDatabase.GlobalChromaDatabase.PantoneLIVEServer, false, false, false);            
            if (pl.ShowDialog() == DialogResult.OK)
            {
                btnPLLogin.Enabled = !Pantone_Live.PantoneLiveUserLoggedIn;
            }
        }
        
        /// <summary>
        /// Loads the job from the database on every call. The job counts as linked when any of its
        /// standards has a non-empty PantoneColorID.
        /// </summary>
        private bool IsPantoneLiveJob(Int32 jobId)
        {   
            Job job = ChromaDatabase.GlobalChromaDatabase.GetJob(this, jobId, true, true, false, false);
            foreach (ColorObject cObj in job.Standards)
            {
                if (!string.IsNullOrEmpty(cObj.PantoneColorID))
                    return true;
            }
            return false;
        }
    }
}
