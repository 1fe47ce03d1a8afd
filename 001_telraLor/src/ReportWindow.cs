/*
 * Runs as a single shared report window that lists jobs and opens a report wizard for the chosen
 * one, either loaded from the database or imported from an XML file. RunReport and loadLocalJob
 * both funnel into OpenReport, then hook the wizard's BackClicked and FormClosed events and hide
 * this window while the wizard is up. The m_IClosedReportWizard flag is shared between those
 * handlers so that a Back press can close the wizard without also closing this window. The run
 * button and its context menu item are enabled only while the grid has a selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Zalterix.Object;
using Zalterix.Utility;

namespace telraLor
{
    public partial class ReportWindow : Form
    {
        public event EventHandler HomeClicked;

        private Zalterix.Object.JobFilter m_filter;
        private int m_pageSize;

        private static ReportWindow s_reportWindow;
        /// <summary>
        /// Creates the window lazily on first access and then returns the same instance. The sizing
        /// and the FormClosed hookup to the home window happen only at that first creation, and
        /// only if Program.HomeWindow already exists then.
        /// </summary>
        public static ReportWindow GlobalReportWindow
        {
            get
            {
                if (s_reportWindow == null)
                {
                    s_reportWindow = new ReportWindow();

                    if (Program.HomeWindow != null)
                    {
                        GUITools.AdjustFormSizeToFitInsideScreen(Program.HomeWindow, s_reportWindow);
                        s_reportWindow.FormClosed += new FormClosedEventHandler(Program.HomeWindow.BranchWin_FormClosed);
                    }
                }
                return s_reportWindow;
            }
        }

#region BEGIN
        /// <summary>
        /// InitializeComponent must run first because every later line uses controls it creates.
        /// The grid's RunJobEvent goes to the same handler as the run button, so both paths end in
        /// RunReport.
        /// </summary>
        public ReportWindow()
        {
            InitializeComponent();
            this.Text = GUITools.MakeAssemblyNameVersion();
            ChromaDatabase.GlobalChromaDatabase.UserChanged += new EventHandler(GlobalChromaDatabase_UserChanged);
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Reports);
            statusStrip1.RefreshAll();
            jobListGrid1.RunJobEvent += new EventHandler(rptRunButton_Click);
            jobListGrid1.JobSelectionChanged += new EventHandler(JobListGrid1_JobSelectionChanged);
            jobListGrid1.ContextMenuStrip = contextMenuStrip1;
            jobListGrid1.Select();
            // Sets the initial enabled state of the run controls from the grid's current
            // selection.
            updateControls();
        }

        private void JobListGrid1_JobSelectionChanged(object sender, EventArgs e)
        {
            updateControls();
        }
        #endregion
        
        #region NON-EVENT FUNCTIONS
        private bool m_isLoading = false;
        private Job m_job = null;
        private bool m_IClosedReportWizard = false;
        
        // --------------------------------
        void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Reports);
            // While this window is hidden, a user change only updates the nav bar. The access
            // check and the list refresh run only while it is visible.
            if (!this.Visible) return;
            
            if (!UserUtils.CanEnterReportsBranch(ChromaDatabase.GlobalChromaDatabase.User))
            {
                this.Hide();
                Form f = Program.FindForm("HomeWin");
                if (f != null)
                    f.Show();
            }
            else
            {
                jobListGrid1.RefreshJobList(true, true);
                updateControls();
            }
        }

        // --------------------------------
        public void LoadBatchJobs(JobFilter filter, JobBatchParams jbp, bool resetFilter=false)
        {
            // The page size is stored from jbp, while the jobs themselves are loaded through the
            // filter.
            m_pageSize = jbp.PageSize;
            // With resetFilter, the caller's filter is discarded and the grid's freshly reset
            // filter is loaded instead.
            if(resetFilter)
            {
                jobListGrid1.ResetFilter();
                filter = jobListGrid1.Filter;
            }
            // IsLoading is true only for the duration of LoadJobs and is cleared again afterwards.
            jobListGrid1.IsLoading = true;
            jobListGrid1.LoadJobs(filter);
            jobListGrid1.IsLoading = false;
            statusStrip1.RefreshAll();
        }

        // --------------------------------
        private void updateControls()
        {
            rptRunButton.Enabled = jobListGrid1.SelectedCount > 0;
            // ContextMenuItem.runRpt is 0, which indexes runReportToolStripMenuItem, the only item
            // added to the strip. Both controls are enabled only when SelectedCount is above zero.
            contextMenuStrip1.Items[(int)ContextMenuItem.runRpt].Enabled = jobListGrid1.SelectedCount > 0;
        }

        // --------------------------------
        private void homeButton_Click(object sender, EventArgs e)
        {
            if (HomeClicked != null)
                HomeClicked(this, new EventArgs());
        }

        // --------------------------------
        private void rptRunButton_Click(object sender, EventArgs e)
        {
            int jobID = jobListGrid1.SelectedJobID();
            RunReport(jobID);
        }

        // --------------------------------
        private void rptWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The flag is true when the wizard was closed by rptWizard_BackClicked, which has
            // already saved the settings and reshown this window. Returning early keeps this
            // window open.
            if (m_IClosedReportWizard)
                return;

            if (sender is ReportWizard)
            {
                ReportWizard win = (ReportWizard)sender;
                // Capture the report settings
                win.SetReportSettings();

                // if the ReportWizard was closed via the X button, then let's close the ReportWindow as well.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    Close();
                }
            }
        }

        // --------------------------------
        private void rptWizard_BackClicked(object sender, EventArgs e)
        {
            if (sender is ReportWizard)
            {
                ReportWizard win = (ReportWizard)sender;
                // Capture the report settings
                win.SetReportSettings();
                m_IClosedReportWizard = true;
                win.Close();
                Show();
            }
        }

        // --------------------------------
        private void runReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the button handler, so the menu item runs a report for the same selected job.
            rptRunButton_Click(rptRunButton, new EventArgs());
        }

        // --------------------------------
        private void refreshButton_Click(object sender, EventArgs e)
        {
            // A refresh can change the selection, so the run controls are re-evaluated afterwards.
            jobListGrid1.RefreshJobList(false, false);
            updateControls();
        }

        // --------------------------------
        private void RunReport(int jobID, int scanIndex = -1)
        {
            // Three guards run in order: network, job lock, then job load. Any failure returns
            // while this window is still visible.
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(jobID))
            {
                MessageBox.Show(telraLor.Strings.MessageBoxStrings.JobLocked);
                return;
            }

            Job job = ChromaDatabase.GlobalChromaDatabase.GetJob(this, jobID, true, true, false, false);
            if (job == null)
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }
            
            // OpenReport returns null when filling in Pantone colors fails, and in that case this
            // window is not hidden.
            ReportWizard rptWiz = OpenReport(this, job);
            if (rptWiz != null)
            {
                // The flag is cleared for each new wizard, so an earlier Back press does not
                // suppress handling of this wizard's close.
                m_IClosedReportWizard = false;
                // Only positive values reach the wizard. The default of -1 and also 0 leave its
                // scan index unchanged.
                if (scanIndex > 0) rptWiz.SetScanIndex(scanIndex);
                rptWiz.BackClicked += new EventHandler(rptWizard_BackClicked);
                rptWiz.FormClosed += new FormClosedEventHandler(rptWizard_FormClosed);
                this.Hide();
            }
        }

        public void RunReportImediately(int jobId, int scanIndex)
        {
            // Shown first, so a report that cannot run leaves the job list showing.
            Show();
            RunReport(jobId, scanIndex);
        }

        // --------------------------------
        private void importJobButton_Click(object sender, EventArgs e)
        {
            string xmlFilePath = string.Empty;
            // The wait cursor and dialog are shown only after the user picks a file. Cancelling
            // the file prompt does nothing.
            if (GUITools.AskUserForXMLFile(out xmlFilePath))
            {
                this.Cursor = Cursors.WaitCursor;
                WaitDlg wd = new WaitDlg();
                wd.Show(this);
                wd.Message = "Loading job...";

                // A null result means reading or parsing the file failed and the user has already
                // seen the error, so no wizard is opened.
                Job job = loadJobFromFile(xmlFilePath);
                if (job != null)
                    loadLocalJob(job);

                wd.Close();
                this.Cursor = Cursors.Default;
            }
        }

        // --------------------------------
        private Job loadJobFromFile(string xmlFilePath)
        {
            Job job = null;
            try
            {
                using (StreamReader sr = new StreamReader(xmlFilePath))
                {
                    string xmlText = sr.ReadToEnd();
                    job = Utility.FromXml<Job>(xmlText);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return job;
        }

        // --------------------------------
        private bool loadLocalJob(Job job)
        {
            // Mirrors the tail of RunReport but skips the network, lock and database checks,
            // because the job comes from a file.
            ReportWizard rptWiz = OpenReport( this, job);
            if (rptWiz != null)
            {
                m_IClosedReportWizard = false;
                rptWiz.BackClicked += new EventHandler(rptWizard_BackClicked);
                rptWiz.FormClosed += new FormClosedEventHandler(rptWizard_FormClosed);
                this.Hide();
            }
            // Returns true whether or not the wizard opened.
            return true;
        }


        // --------------------------------
        public static ReportWizard OpenReport(System.Windows.Forms.Form parent, Job job)
        {
            // The job is passed by ref, so the colors filled in here are part of the job the
            // wizard receives. Failure returns null before any wait dialog or wizard exists.
            if (job.HasPantoneColors())
            {
                if (!JobUtils2.FillInPantoneLiveColors(parent, ref job))
                    return null;
            }

            Cursor oldCursor = parent.Cursor;
            parent.Cursor = Cursors.WaitCursor;
            WaitDlg wd = new WaitDlg();
            wd.Show(parent);
            wd.Message = telraLor.Strings.WaitMessageStrings.Loading + "...";

            ReportWizard rptWiz = new ReportWizard(false);

            // Set the new ReportWizard's location and size to that of the 
            // parent form
            Rectangle rptWizRectangle = rptWiz.Bounds;
            if (parent.Bounds.Width > rptWizRectangle.Width)
            {
                rptWizRectangle.X = parent.Bounds.X;
                rptWizRectangle.Width = parent.Bounds.Width;
            }
            if (parent.Bounds.Height > rptWizRectangle.Height)
            {
                rptWizRectangle.Y = parent.Bounds.Y;
                rptWizRectangle.Height = parent.Bounds.Height;
            }
            rptWiz.SetBounds(rptWizRectangle.X, rptWizRectangle.Y, rptWizRectangle.Width, rptWizRectangle.Height);

            // The data is loaded before the saved settings are read back and applied. When
            // GetReportSettings returns null, the wizard keeps whatever state LoadData left it in.
            rptWiz.LoadData(ChromaDatabase.GlobalChromaDatabase, job);
            ReportSettings rptSettings = rptWiz.GetReportSettings();
            if (rptSettings != null)
                rptWiz.SetToReportSettings(rptSettings);
            // The wizard is shown owned by the parent. The cursor and wait dialog are restored
            // only after it is visible.
            rptWiz.Show(parent);
            parent.Cursor = oldCursor;
            wd.Close();

            ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.REPORTS_OPEN_JOB);
            return rptWiz;
        }
        #endregion
    }
}
