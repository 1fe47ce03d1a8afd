/*
 * Shows one page of saved queries from ChromaDatabase in a grid and lets the user page, sort,
 * search, add, edit, duplicate and delete them. Every reload goes through FillGrid, which sends
 * the QueryBatchParams held in m_queryBatchResults and, on success, replaces that object with the
 * returned batch, so the last result also carries the parameters for the next request. The page,
 * sort and search controls all end in pageComboBox_SelectedIndexChanged, which rebuilds those
 * parameters with UpdateParams before reloading. The isLoading flag stops that handler from firing
 * while combo boxes are being filled from code. Adding or editing opens a QueryBuilderWindow as a
 * dialog, and a job chosen there is opened in the report branch through GoToJob.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Zalterix.Object;

namespace telraLor
{
    public partial class QueryWindow : Form
    {
        #region Variables

        /// <summary>
        /// Backing field for the lazily created shared instance returned by GlobalQueryWindow.
        /// </summary>
        private static QueryWindow s_queryWindow;
        public static QueryWindow GlobalQueryWindow
        {
            get
            {
                // The instance is created on first access and reused after that; sizing and the
                // FormClosed hook are applied only at creation and only when a home window exists.
                if (s_queryWindow == null)
                {
                    s_queryWindow = new QueryWindow();
                    if (Program.HomeWindow != null)
                    {
                        GUITools.AdjustFormSizeToFitInsideScreen(Program.HomeWindow, s_queryWindow);
                        s_queryWindow.FormClosed += new FormClosedEventHandler(Program.HomeWindow.BranchWin_FormClosed);
                    }
                }
                return s_queryWindow;
            }
        }

        /// <summary>
        /// JobId and ScanIndex are written by GoToJob from the job picked in the query builder;
        /// ScanIndex stays -1 until a job is chosen.
        /// </summary>
        public int JobId = 0;
        public int ScanIndex = -1;

        /// <summary>
        /// Rows per page. It is sent as the batch page size and is also used by UpdateControls to
        /// work out the first and last row numbers in the range label.
        /// </summary>
        private int m_pageSize = 40;
        /// <summary>
        /// Latest successful batch together with its QueryBatchParams. FillGrid replaces it only
        /// when the database returns a result, so after a failure the previous page and parameters
        /// stay in place.
        /// </summary>
        private QueryBatchResults m_queryBatchResults = null;

        /// <summary>
        /// While true, the page-change handler and the Previous and Next buttons return at once, so
        /// code that sets SelectedIndex does not start another reload.
        /// </summary>
        private bool isLoading = false;

        #endregion

        #region Ctor

        public QueryWindow()
        {
            InitializeComponent();

            Text = GUITools.MakeAssemblyNameVersion();

            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Query);
            ChromaDatabase.GlobalChromaDatabase.UserChanged += GlobalChromaDatabase_UserChanged;

            m_queryBatchResults = new QueryBatchResults();
            // Only the page size is set at this point; filters, order and page index are written
            // by UpdateParams on the first page, sort or search change.
            m_queryBatchResults.QueryBatchParams.PageSize = m_pageSize;
            queryGridView.Columns[2].Name = Strings.MasterLocalizationList.QueryMode;

            // Ignore the header cell to be painted
            queryGridView.CellPainting += QueryGridView_CellPainting;
            runReportToolStripMenuItem.Click += runReportToolStripMenuItem_Click;
            // Edit, Duplicate and Delete follow the list's selection, which comes once the window is shown
            queryGridView.SelectionChanged += (s, e) => UpdateControls();
            
            querySearchBox.Select();
        }

        /// <summary>
        /// Lets the grid draw each cell normally, then draws a one-pixel line along the cell's
        /// bottom edge. Header cells (RowIndex -1) from the second column on also get a line on
        /// their left edge, which separates the column headers.
        /// </summary>
        private void QueryGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Ignore the header cell to be painted
            e.Handled = true;
            e.Paint(e.ClipBounds, e.PaintParts);

            // bottom lines
            Point pointStart = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            Point pointEnnd = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pointStart, pointEnnd);

            // vertical line left and right
            if (e.RowIndex == -1 && e.ColumnIndex > 0)
            {
                pointStart = new Point(e.CellBounds.Left, e.CellBounds.Top);
                pointEnnd = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pointStart, pointEnnd);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the nav bar in step with the current user. If the window is on screen and the new
        /// user may not use the query branch, it hides itself and shows the form found as HomeWin,
        /// when one exists.
        /// </summary>
        private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Query);
            if (Visible)
            {
                if (!UserUtils.CanEnterQueryBranch(ChromaDatabase.GlobalChromaDatabase.User)) { Hide(); Form f = Program.FindForm("HomeWin"); if (f != null) f.Show(); }
                else {; }
            }
        }

        /// <summary>
        /// Sets up the sort list with isLoading raised, so selecting the default sort does not
        /// trigger a reload, and then loads the grid once with the parameters as they already
        /// stand.
        /// </summary>
        public bool LoadQueries(Control parent)
        {
            isLoading = true;
            initSortMenu();
            isLoading = false;
            return FillGrid(parent);
        }

        /// <summary>
        /// Runs the batch select behind a wait dialog. On success it rebuilds every grid row and
        /// the page list from the returned batch; on a null result it leaves the grid unchanged,
        /// shows LastError and returns false.
        /// </summary>
        private bool FillGrid(Control parent)
        {
            WaitDlg.StartWait(parent, Strings.MasterLocalizationList.GettingQueries);
            // =============================================
            QueryBatchResults results = ChromaDatabase.GlobalChromaDatabase.SelectQueryBatches(m_queryBatchResults.QueryBatchParams);
            // =============================================
            WaitDlg.EndWait();
            if (results != null)
            {
                m_queryBatchResults = results;
                Query[] queries = m_queryBatchResults.Queries;
                queryGridView.Rows.Clear();
                // Clearing first means the grid always shows exactly the returned batch, even when
                // the batch is empty.
                if (queries == null)
                    queries = new Query[0];
                // Adds the needed number of blank rows in one call, and the loop below fills them
                // by index. Column 1 receives the query Id as an int, which the Edit, Duplicate
                // and Delete handlers later cast back from Cells[1].
                if (queries.Length > 0)
                    queryGridView.Rows.Add(queries.Length);
                for (int i = 0; i < queries.Length; i++)
                {
                    queryGridView[0, i].Value = queries[i].QueryName;
                    queryGridView[1, i].Value = queries[i].Id;
                    // QueryMode is tested as a bit flag: any query with the Advanced bit set is
                    // shown as advanced, and every other query as basic.
                    queryGridView[2, i].Value = (Zalterix.Object.QueryMode.Advanced & queries[i].QueryMode) > 0 ? Strings.AccessStrings.queryAdvanced : Strings.AccessStrings.queryBasic;
                    queryGridView[3, i].Value = GetNameList(queries[i].Groups.ToList());
                    queryGridView[4, i].Value = queries[i].ClientLastModified.Value.ToString();
                }

                // update page combo box
                isLoading = true;
                pageComboBox.Items.Clear();
                // With a PageCount of zero the page list stays empty, and UpdateControls then
                // shows the no-queries text and disables paging.
                if (m_queryBatchResults.PageCount > 0)
                {
                    for (int i = 0; i < m_queryBatchResults.PageCount; i++)
                    {
                        pageComboBox.Items.Add((i + 1).ToString());
                    }
                    // PageIndex is 1-based while the combo index is 0-based, so page 3 selects
                    // item 2. This assignment runs under isLoading so it does not reload again.
                    pageComboBox.SelectedIndex = m_queryBatchResults.QueryBatchParams.PageIndex - 1;
                }
                isLoading = false;

                UpdateControls();
                
                queryGridView.Columns[2].Name = Strings.MasterLocalizationList.QueryMode;
                return true;
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return false;
            }
        }

        private void initSortMenu()
        {
            sortComboBox.Items.Clear();
            sortComboBox.Items.Add(Strings.StringConstants.QueryNameAToZ);
            sortComboBox.Items.Add(Strings.StringConstants.QueryNameZToA);
            sortComboBox.Items.Add(Strings.JobSortStrings.LastModifiedOldNew);
            sortComboBox.Items.Add(Strings.JobSortStrings.LastModifiedNewOld);

            // Selects the last item, newest first, which GetOrderBy maps to case 3.
            sortComboBox.SelectedIndex = sortComboBox.Items.Count - 1; // Newest first
        }

        /// <summary>
        /// Joins the group names with commas and no spaces, for example "A,B,C"; an empty list
        /// gives an empty string.
        /// </summary>
        private string GetNameList(List<QueryFieldId> groups)
        {
            string names = "";
            for (int i = 0; i < groups.Count; i++)
            {
                names += groups[i].Name;
                if (i < groups.Count - 1)
                    names += ",";
            }
            return names;
        }

        private void DelQueryButton_Click(object sender, EventArgs e)
        {
            // Asks for confirmation and checks the network before touching the database. Each
            // selected row is deleted in turn by the Id in column 1, and the first failure shows
            // LastError, reloads the grid and stops, so rows after it are left as they are.
            if (queryGridView.SelectedRows != null && queryGridView.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(Strings.StringConstants.AreYouSureDeleteQuery, Strings.MessageBoxStrings.QueryAlert, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                        return;

                    Cursor = Cursors.WaitCursor;
                    int id = 0;

                    for (int i = 0; i < queryGridView.SelectedRows.Count; i++)
                    {
                        id = (int)queryGridView.SelectedRows[i].Cells[1].Value;
                        // ============================
                        if (!ChromaDatabase.GlobalChromaDatabase.DeleteQuery(id, true))
                        {                        // ============================
                            MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                            // reload even though some failed to delete
                            refreshButton_Click(null, null);
                            return;
                        }
                    }

                    // reload the whole thing as it shows deleted queries
                    refreshButton_Click(null, null);

                    Cursor = Cursors.Default;

                    // reload the whole thing as it shows deleted queries
                    refreshButton_Click(null, null);
                }
            }
        }

        private void AddQueryButton_Click(object sender, EventArgs e)
        {
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            Cursor = Cursors.WaitCursor;
            var roles = ChromaDatabase.GlobalChromaDatabase.User.Roles.ToList();
            // The user gets advanced access if any one of their roles has advanced query access;
            // otherwise basic. A new query always starts in basic mode.
            int modeAccess = roles.FirstOrDefault(r => r.QueriesAccess == (int)AdvBasicMode.advanced) != null ? (int)AdvBasicMode.advanced : (int)AdvBasicMode.basic;

            Query query = new Query();
            query.QueriesAccess = modeAccess;
            query.QueryMode = Zalterix.Object.QueryMode.Basic;

            QueryBuilderWindow qbWindow = new QueryBuilderWindow();
            // TryLoadQuery returns an error message, or an empty string when the builder is ready
            // to be shown.
            string result = qbWindow.TryLoadQuery(query, true);
            if (result.Length > 0)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(result);
            }
            else
            {
                qbWindow.Height = Height;
                qbWindow.StartPosition = FormStartPosition.CenterParent;
                // Gives the builder's results grid this window's context menu, so its Run Report
                // item is handled by runReportToolStripMenuItem_Click here.
                qbWindow.Controls.Find("resultsGridView", true)[0].ContextMenuStrip = contextMenuStrip1;
                Cursor = Cursors.Default;
                // The list is reloaded only when the builder closes with OK. Opening a job is
                // checked separately, because the builder sets a positive JobId when the user
                // picked a job to open.
                if (qbWindow.ShowDialog(this) == DialogResult.OK)
                {
                    refreshButton_Click(null, null);
                }
                if (qbWindow.JobId > 0) GoToJob(qbWindow.JobId, qbWindow.ScanIndex);
            }
        }

        /// <summary>
        /// Uses the first selected row only. It reloads the query from the database before opening
        /// it in the builder, and refuses advanced-mode queries to users whose roles grant no
        /// advanced access.
        /// </summary>
        private void EditQueryButton_Click(object sender, EventArgs e)
        {
            if (queryGridView.SelectedRows == null || queryGridView.SelectedRows.Count < 1)
                return;

            Cursor = Cursors.WaitCursor;
            int id = (int)queryGridView.SelectedRows[0].Cells[1].Value;
            // =====================================
            Query query = ChromaDatabase.GlobalChromaDatabase.SelectQuery(id, true);
            // =====================================
            if (query != null)
            {
                var roles = ChromaDatabase.GlobalChromaDatabase.User.Roles.ToList();
                int modeAccess = roles.FirstOrDefault(r => r.QueriesAccess == (int)AdvBasicMode.advanced) != null ? (int)AdvBasicMode.advanced : (int)AdvBasicMode.basic;
                if (modeAccess != (int)AdvBasicMode.advanced && (Zalterix.Object.QueryMode.Advanced & query.QueryMode) > 0)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(Strings.MasterLocalizationList.ErrorUsrNoPermissionAdvncQueryModeMsg);
                }
                else
                {
                    QueryBuilderWindow qbWindow = new QueryBuilderWindow();
                    string result = qbWindow.TryLoadQuery(query, false);
                    if (result.Length > 0)
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(result);
                    }
                    else
                    {
                        qbWindow.Height = Height;
                        qbWindow.StartPosition = FormStartPosition.CenterParent;
                        qbWindow.Controls.Find("resultsGridView", true)[0].ContextMenuStrip = contextMenuStrip1;
                        Cursor = Cursors.Default;
                        if (qbWindow.ShowDialog(this) == DialogResult.OK)
                        {
                            refreshButton_Click(null, null);
                        }
                        if (qbWindow.JobId > 0) GoToJob(qbWindow.JobId, qbWindow.ScanIndex);
                    }
                }
            }
            else
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
        }

        /// <summary>
        /// Copies the selected query under a new unused name and saves the copy. AddQuery returning
        /// -1 is treated as failure; any other value reloads the grid so the copy appears.
        /// </summary>
        private void DupQueryButton_Click(object sender, EventArgs e)
        {
            if (queryGridView.SelectedRows == null || queryGridView.SelectedRows.Count < 1)
                return;

            Cursor = Cursors.WaitCursor;
            int id = (int)queryGridView.SelectedRows[0].Cells[1].Value;
            // =====================================
            Query query = ChromaDatabase.GlobalChromaDatabase.SelectQuery(id, true);
            // =====================================
            if (query != null)
            {
                Query qClone = new Query(query);
                qClone.QueryName = createDuplicateQueryName(qClone.QueryName);
                // ==============================
                int res = ChromaDatabase.GlobalChromaDatabase.AddQuery(qClone);
                // ==============================
                if (res == -1)
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                else
                    refreshButton_Click(null, null);
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }

            Cursor = Cursors.Default;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            FillGrid(this); // get the latest data
        }

        /// <summary>
        /// Lowering SelectedIndex fires pageComboBox_SelectedIndexChanged, which does the actual
        /// reload, and the check keeps the index from going below 0.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            if (pageComboBox.SelectedIndex < 1 || pageComboBox.Items.Count < 1)
                return;

            pageComboBox.SelectedIndex--;
        }

        /// <summary>
        /// Raising SelectedIndex fires the page handler that reloads. UpdateControls disables this
        /// button on the last page.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            if (pageComboBox.SelectedIndex > (pageComboBox.Items.Count - 1) || pageComboBox.Items.Count < 1)
                return;

            pageComboBox.SelectedIndex++;
        }

        /// <summary>
        /// Shared entry point for every reload driven by page, sort or search changes: it rebuilds
        /// the parameters from the controls, refetches, and then refreshes button states and the
        /// search controls.
        /// </summary>
        private void pageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            UpdateParams();

            FillGrid(this);

            UpdateControls();

            updateSearchControls();
        }

        /// <summary>
        /// A search box holding only whitespace is treated as a request to clear the search.
        /// Otherwise the search reloads using the page that is currently selected in the page combo
        /// box.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            undoSearchButton.Visible = true;
            
            if (querySearchBox.Text.Trim().Length == 0)
                undoSearchButton_Click(undoSearchButton, new EventArgs());
            else
                pageComboBox_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Clearing the text fires querySearchBox_TextChanged before the reload, so the search
        /// controls are updated first and the reload then runs without a filter.
        /// </summary>
        private void undoSearchButton_Click(object sender, EventArgs e)
        {
            undoSearchButton.Visible = false;
            searchButton.Text = string.Empty;
            querySearchBox.Text = string.Empty;
            pageComboBox_SelectedIndexChanged(null, null);
        }

        private void querySearchBox_TextChanged(object sender, EventArgs e)
        {
            updateSearchControls();
        }

        /// <summary>
        /// Any sort choice reloads through the page handler; during LoadQueries the isLoading flag
        /// turns this into a no-op.
        /// </summary>
        private void sortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            pageComboBox_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// With C standing for Strings.QueryStrings.Copy, a name without " C" becomes "Name C". A
        /// name that already has it loses any trailing digits. While the name is taken, digits are
        /// stripped and " 1", " 2" and so on are appended: if "Name C" and "Name C 1" both exist,
        /// the result is "Name C 2". When the name list cannot be read, LastError is shown and the
        /// unchecked name is returned.
        /// </summary>
        private string createDuplicateQueryName(string name)
        {
            string newName = name;

            if (newName.Contains(" " + Strings.QueryStrings.Copy))
            {
                // Take off any numbers
                newName = newName.TrimEnd(new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                newName = newName.Trim();
            }
            else
            {
                newName = newName + " " + Strings.QueryStrings.Copy;
            }

            int index = 0;

            System.Data.DataTable dt = ChromaDatabase.GlobalChromaDatabase.SelectQueryNames();
            if (dt != null)
            {
                while (QueryNameAlreadyUsed(newName, dt))
                {
                    newName = newName.TrimEnd(new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                    newName = newName.Trim();
                    newName += " ";
                    newName += (++index);
                }
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }

            return newName;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the QueryName column; a null or empty table
        /// counts as no match.
        /// </summary>
        private bool QueryNameAlreadyUsed(string name, System.Data.DataTable dt)
        {
            if (dt == null || dt.Rows == null || dt.Rows.Count < 1)
                return false;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["QueryName"].ToString() == name)
                    return true;
            }

            return false;
        }

        private void queryGridView_DoubleClick(object sender, EventArgs e)
        {
            EditQueryButton_Click(null, null);
        }

        private void homeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Records the chosen job and scan on this window and then asks HomeWin to switch to the
        /// report branch for them.
        /// </summary>
        private void GoToJob(int jobId, int scanIndex)
        {
            JobId = jobId;
            ScanIndex = scanIndex; // zero for job report
            HomeWin.GotoReportBranch(this, true, new HomeWin.GoToJobInfo { JobId = jobId, ScanIndex = scanIndex });
        }

        /// <summary>
        /// Run Report on the results grid of the query builder open over this window: the builder
        /// keeps the selected row's job and scan and closes, and the job's report opens in Reports.
        /// </summary>
        private void runReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((QueryBuilderWindow)Program.FindForm("QueryBuilderWindow")).RunReportOfSelectedRow();
        }

        #endregion

        #region Controls Update

        /// <summary>
        /// Builds the range label from the 1-based page index, the total record count and the rows
        /// on this page. With 40 per page, page 2 of 95 records holding 40 rows shows "41 - 80 of
        /// 95"; page 3 with 15 rows shows "81 - 95 of 95"; 12 records in total show "1 - 12 of 12".
        /// </summary>
        private void UpdateControls()
        {
            int index = m_queryBatchResults.QueryBatchParams.PageIndex;
            int count = m_queryBatchResults.RecordCount;
            int qCount = m_queryBatchResults.Queries == null ? 0 : m_queryBatchResults.Queries.Length;

            totalQueries.Text =
                (pageComboBox.Items.Count < 1 ? Strings.StringConstants.NoQueries : (((index - 1) * m_pageSize) + 1).ToString() + " - "
                + ((count <= m_pageSize) ? count.ToString() + " " + Strings.StringConstants.Of + " " + count.ToString() + " " + Strings.StringConstants.Queries
                    : ((qCount + ((index - 1) * m_pageSize)).ToString() + " " + Strings.StringConstants.Of + " " + count.ToString() + " " + Strings.StringConstants.Queries)));

            // With no pages, only the paging controls are changed; the Delete, Edit, Duplicate and
            // Search buttons are updated only when at least one page exists.
            if (pageComboBox.Items.Count < 1)
            {
                pageComboBox.Enabled = false;
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
            }
            else
            {
                if (m_queryBatchResults.QueryBatchParams.PageIndex > 1)
                {
                    btnPrevious.Enabled = true;
                }
                else
                {
                    btnPrevious.Enabled = false;
                }
                if (m_queryBatchResults.QueryBatchParams.PageIndex < pageComboBox.Items.Count)
                {
                    btnNext.Enabled = true;
                }
                else
                {
                    btnNext.Enabled = false;
                }
            
                DelQueryButton.Enabled = queryGridView.SelectedRows.Count > 0;
                EditQueryButton.Enabled = queryGridView.SelectedRows.Count > 0;
                DupQueryButton.Enabled = queryGridView.SelectedRows.Count > 0;
                searchButton.Enabled = querySearchBox.Text.Length > 0;
            }
        }

        #endregion

        #region Assemble Query Batch Params

        /// <summary>
        /// Writes the search filter, sort order, page index and page size into the params object
        /// that FillGrid will send next, creating that object first if it is missing. An empty
        /// search box leaves the filter as an empty string.
        /// </summary>
        void UpdateParams()
        {
            m_queryBatchResults.QueryBatchParams = m_queryBatchResults.QueryBatchParams ?? new QueryBatchParams();
            string searchFilter = string.IsNullOrWhiteSpace(querySearchBox.Text) ? "" : " and QueryName like ('%" + querySearchBox.Text.Replace("'", "''") + "%') ";
            string orderBy = GetOrderBy();

            m_queryBatchResults.QueryBatchParams.Filters = searchFilter;
            m_queryBatchResults.QueryBatchParams.OrderBy = orderBy;
            // Converts the 0-based combo index to the 1-based PageIndex; with no page selected
            // (-1), page 1 is requested.
            m_queryBatchResults.QueryBatchParams.PageIndex = pageComboBox.SelectedIndex > -1 ? pageComboBox.SelectedIndex + 1 : 1;
            m_queryBatchResults.QueryBatchParams.PageSize = m_pageSize;


        }

        /// <summary>
        /// Maps the sort list position to an ORDER BY fragment; any index outside 0 to 3, such as
        /// -1 before the list is filled, falls back to oldest first.
        /// </summary>
        private string GetOrderBy()
        {
            string order = " order by ";

            switch (sortComboBox.SelectedIndex)
            {
                case 0: // name a->z
                    order = " ORDER BY QueryName asc ";
                    break;
                case 1: // name z->a
                    order = " ORDER BY QueryName desc ";
                    break;
                case 2: // old->new
                    order = " ORDER BY UtcClientLastModified asc ";
                    break;
                case 3: // new->old
                    order = " ORDER BY UtcClientLastModified desc ";
                    break;
                default:
                    order = " ORDER BY UtcClientLastModified asc ";
                    break;
            }

            return order;
        }

        #endregion

        #region Search Control Update

        /// <summary>
        /// The undo button's visibility and the search button's enabled state both follow whether
        /// the box has any text, and text made only of spaces counts as text here.
        /// </summary>
        void updateSearchControls()
        {
            if (querySearchBox.Text.Length > 0)
                undoSearchButton.Show();
            else
                undoSearchButton.Hide();
            
            searchButton.Enabled = querySearchBox.Text.Length > 0;
        }

        #endregion

        #region Key Down

        /// <summary>
        /// Enter runs a search or, when the text is blank after trimming, clears it, and the key
        /// press is suppressed. Other keys refresh the search controls; because KeyDown fires
        /// before the text changes, TextChanged refreshes them again with the new text.
        /// </summary>
        private void querySearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true; // make no sound
                
                if (querySearchBox.Text.Trim().Length == 0)  // empty and no search
                    undoSearchButton_Click(undoSearchButton, new EventArgs());
                else
                {
                    if (searchButton.Enabled)
                        searchButton_Click(searchButton, new EventArgs());
                }
            }
            else
            {
                updateSearchControls();
            }
        }

        #endregion

    }

}
