/*
 * Lists jobs and templates in a JobListGrid and lets the user run one, delete jobs, turn a job
 * into a template, or import a job from an XML file. Running or importing passes the job through
 * the same steps: a template becomes an unsaved copy, Pantone colors are filled in, ColorDrive is
 * checked, and the job is loaded into one reused PressRunWindow while this window hides. When the
 * run window reports Back, the last job batch is reloaded and this window is shown again. Button
 * and menu visibility depend on the current user's permissions and the grid's active tab, and
 * enablement depends on the selection count, so these are recomputed after tab changes, reloads,
 * user changes and selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using Zalterix.Utility;
using Zalterix.Object;

namespace telraLor
{
    public partial class PressWindow : Form
    {
        /// <summary>
        /// Each value is an index into contextMenuStrip1.Items and matches the order the designer
        /// adds them: the edit item, which runs the job, at 0 and the convert item at 1. Reordering
        /// the menu items changes what these indexes reach.
        /// </summary>
        enum ContextMenuItem
        {
            runJob = 0,
            convertJobToTemplate = 1
        };

        /// <summary>
        /// Created on the first run or import and reused after that; its BackClicked and FormClosed
        /// handlers are attached only when it is created, so they are never attached twice.
        /// </summary>
        PressRunWindow m_jobRunWin = null;
        private static PressWindow s_pressWindow;

        /// <summary>
        /// The web view and colors buttons are hidden, and each remaining button is placed at the
        /// previous button's Right plus that button's horizontal margin; for example Right 60 with
        /// a margin of 3 on each side puts the next button's Left at 66.
        /// </summary>
        public PressWindow()
        {
            InitializeComponent();
            this.webViewButton.Hide();
            this.colorsButton.Hide();
            this.refreshButton.Left = this.jobRunButton.Right + this.jobRunButton.Margin.Horizontal;
            this.jobDelButton.Left = this.refreshButton.Right + this.refreshButton.Margin.Horizontal;
            this.jobImportButton.Left = this.jobDelButton.Right + this.jobDelButton.Margin.Horizontal;

            this.Text = GUITools.MakeAssemblyNameVersion();

            ChromaDatabase.GlobalChromaDatabase.UserChanged += GlobalChromaDatabase_UserChanged;

            // The tab must be set before adjustJobDeleteButtonVisible runs, because that method
            // reads the tab index and hides the delete button on the templates tab.
            jobListGrid1.TemplatesJobsButton.SelectedIndex = JobListGrid.TEMPLATES_TAB;
            jobListGrid1.TemplatesJobsButton.Show();

            adjustJobDeleteButtonVisible();

            // Runs from the grid go through the same handler as the run button, so they get the
            // same lock and validation checks.
            jobListGrid1.RunJobEvent += jobRunButton_Click;
            jobListGrid1.JobSelectionChanged += JobListGrid1_JobSelectionChanged;
            jobListGrid1.DeleteJobEvent += JobListGrid1_DeleteJob;
            jobListGrid1.ContextMenuStrip = contextMenuStrip1;
            jobListGrid1.TemplatesJobsButtonClicked += jobListGrid1_TemplatesJobButtonClicked;

            AdjustConvertJobToTemplateVisibility();

            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Press);

            // updateControls runs last, after the grid events are wired, so button enablement
            // matches the grid's initial selection.
            jobListGrid1.Select();
            updateControls();
        }

        public bool ShowJobs
        {
            get { return jobListGrid1.ShowJobs; }
        }

        /// <summary>
        /// Only visibility is refreshed here; AllowMultiSelect follows the tab the next time
        /// updateControls runs.
        /// </summary>
        private void jobListGrid1_TemplatesJobButtonClicked(object sender, EventArgs e)
        {
            AdjustConvertJobToTemplateVisibility();
            adjustJobDeleteButtonVisible();
        }

        /// <summary>
        /// Forwards the grid's delete request only while the delete button is enabled and visible,
        /// so the grid obeys the same permission and tab rules that hide the button.
        /// </summary>
        private void JobListGrid1_DeleteJob(object sender, EventArgs e)
        {
            if (jobDelButton.Enabled && jobDelButton.Visible)
                jobDelButton_Click(jobDelButton, EventArgs.Empty);
        }

        private void JobListGrid1_JobSelectionChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// The nav bar is always updated, but the rest runs only when this window or the run window
        /// is visible. A user who can no longer enter the press branch gets this window hidden and
        /// the HomeWin form shown if it is found; otherwise permissions are reapplied and the job
        /// list is reloaded.
        /// </summary>
        private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Press);

            bool bJobRunWinVisible = (m_jobRunWin != null) && m_jobRunWin.Visible;
            if (!this.Visible && !bJobRunWinVisible)
                return;

            if (!UserUtils.CanEnterPressBranch(ChromaDatabase.GlobalChromaDatabase.User))
            {
                this.Hide();
                Form home = Program.FindForm("HomeWin");
                if (home != null)
                    home.Show();
            }
            else
            {
                adjustJobDeleteButtonVisible();
                AdjustConvertJobToTemplateVisibility();
                jobListGrid1.RefreshJobList(true, true);
                updateControls();
            }
        }

        /// <summary>
        /// With resetFilter the caller's filter is replaced by the grid's freshly reset filter
        /// before loading.
        /// </summary>
        public void LoadBatchJobs(Zalterix.Object.JobFilter filter, Zalterix.Object.JobBatchParams jbp, bool resetFilter = false, bool fromHamburgerMenu = false)
        {
            if (resetFilter)
            {
                jobListGrid1.ResetFilter();
                filter = jobListGrid1.Filter;
            }
            // avoid reload job on onSelectionChanged event
            jobListGrid1.IsLoading = true;

            jobListGrid1.LoadJobs(filter);

            jobListGrid1.IsLoading = false;

            updateControls();

            adjustJobDeleteButtonVisible();
            AdjustConvertJobToTemplateVisibility();

            // The status strip is refreshed after the list and controls so it reflects the newly
            // loaded jobs.
            statusStrip1.RefreshAll();
        }

        /// <summary>
        /// Lazily creates the one shared instance. Screen fitting and the FormClosed hook to the
        /// home window run only on that first creation; if HomeWindow is null at that moment they
        /// are skipped, and later calls return the cached instance at once without applying them.
        /// </summary>
        public static PressWindow GlobalPressWindow
        {
            get
            {
                if (s_pressWindow != null) return s_pressWindow;

                s_pressWindow = new PressWindow();
                if (Program.HomeWindow == null) return s_pressWindow;


                GUITools.AdjustFormSizeToFitInsideScreen(Program.HomeWindow, s_pressWindow);


                s_pressWindow.FormClosed += Program.HomeWindow.BranchWin_FormClosed;

                return s_pressWindow;
            }
        }

        /// <summary>
        /// The delete button shows only when the user may delete press jobs and the grid is on the
        /// jobs tab; both other branches hide it.
        /// </summary>
        private void adjustJobDeleteButtonVisible()
        {
            if (UserUtils.CanDeleteJobsPressBranch(ChromaDatabase.GlobalChromaDatabase.User) && jobListGrid1.TemplatesJobsButton.SelectedIndex == JobListGrid.JOBS_TAB)
                jobDelButton.Visible = true;
            else if (UserUtils.CanDeleteJobsPressBranch(ChromaDatabase.GlobalChromaDatabase.User) && jobListGrid1.TemplatesJobsButton.SelectedIndex == JobListGrid.TEMPLATES_TAB)
                jobDelButton.Visible = false;
            else
                jobDelButton.Visible = false;
        }

        /// <summary>
        /// Run and import are enabled only when exactly one row is selected, so zero or several
        /// selected rows disable them. Multi-select is allowed only on the jobs tab.
        /// </summary>
        private void updateControls()
        {
            jobRunButton.Enabled = jobListGrid1.SelectedCount == 1;
            jobImportButton.Enabled = jobListGrid1.SelectedCount == 1;
            jobImportButton.Visible = true;

            // Menu items are reached by the ContextMenuItem indexes, so the run item always
            // matches the run button's enabled state.
            contextMenuStrip1.Items[(int)ContextMenuItem.runJob].Enabled = jobRunButton.Enabled;
            contextMenuStrip1.Items[(int)ContextMenuItem.convertJobToTemplate].Enabled = jobListGrid1.SelectedCount == 1;

            jobListGrid1.AllowMultiSelect = jobListGrid1.TemplatesJobsButton.SelectedIndex == JobListGrid.JOBS_TAB;
        }

        private void showMessageBox(string msg)
        {
            MessageBox.Show(this, msg);
        }

        /// <summary>
        /// Loads the selected job, refuses locked or Vision jobs, turns a template into an unsaved
        /// copy, fills Pantone colors and validates with ColorDrive, then hands the job to the run
        /// window and hides this one. Every early exit puts the cursor back to Default.
        /// </summary>
        private void jobRunButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int jobId = jobListGrid1.SelectedJobID();
            // The lock is checked before the job is loaded, so a job that is locked elsewhere is
            // never opened here.
            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(jobId))
            {
                this.Cursor = Cursors.Default;
                showMessageBox(Strings.MessageBoxStrings.JobLocked);
                return;
            }
            bool type = true;
            // Jobs in Templates/Jobs tab has Type = 1
            // so, we need to convert selected value
            // from JobListGrid to get job informations
            if (jobId != -1) // create job from template - not required
                type = jobListGrid1.GetTypeColumnValue(jobId);

            Job job = ChromaDatabase.GlobalChromaDatabase.GetJob(this, jobId,
                                true,    // use cache to get color data (once a job is run, the colors don't change)
                                true,   // include scans
                                false,// remove retired patches
                                type);
            // A null job means the database call failed, and its LastError text is shown.
            if (job == null)
            {
                this.Cursor = Cursors.Default;
                showMessageBox(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            if (job.IsVisionJob)
            {
                this.Cursor = Cursors.Default;
                showMessageBox(Strings.MasterLocalizationList.VisionJobNotSupported);
                return;
            }
            // After the copy jobId becomes -1, so the lock and unlock calls further down are
            // skipped for the new, unsaved job.
            if (job.IsTemplate)
            {
                job = CreateJobFromTemplate(job);
                jobId = job.Id;
            }
            // FillInPantoneLiveColors may replace job through ref; when it returns false the run
            // stops without a message from this method.
            if (job.HasPantoneColors())
            {
                if (!JobUtils2.FillInPantoneLiveColors(this, ref job))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            // The job is passed twice: the first argument is used only for the EnableColorDrive
            // check and the ref argument receives the T1 response.
            if (job.EnableColorDrive)
            {
                if (!PressWindow.ValidateJobWithColorDrive(this, job, ref job))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            // The lock is held only while the run window loads. It is released at the cancel exit
            // for a non-template job, or right after this window hides.
            if (job.Id != -1)   // don't do this for a job that isn't in the Database yet
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(jobId, true);

            // hide is always true, so the unlock after hiding always runs for a stored job.
            bool hide = true;

            WaitDlg dlgWait = new WaitDlg();
            dlgWait.Show(this);
            dlgWait.Message = "Loading job...";

            if (m_jobRunWin == null)
            {
                m_jobRunWin = new PressRunWindow();
                m_jobRunWin.BackClicked += runWindow_BackClicked;
                m_jobRunWin.FormClosed += jobRunWin_FormClosed;
            }
            // Resetting to None makes sure a Cancel seen next comes from this LoadFromDatabase
            // call and not from an earlier run.
            m_jobRunWin.DialogResult = DialogResult.None;
            m_jobRunWin.LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
            if (m_jobRunWin.DialogResult == DialogResult.Cancel)
            {
                if (job.Id != -1 && !job.IsTemplate) // don't do this for a job that isn't in the Database yet
                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(jobId, false);
                dlgWait.Close();
                this.Cursor = Cursors.Default;
                return;
            }
            // make sure it is normal state when we set the position
            FormWindowState initState = m_jobRunWin.WindowState;
            m_jobRunWin.StartPosition = FormStartPosition.Manual;
            m_jobRunWin.WindowState = FormWindowState.Normal;
            // Centers the run window over this one; with Left 100, Width 800 and a run window 400
            // wide, x = 100 + 400 - 200 = 300.
            m_jobRunWin.Location = new Point((Left + Width / 2) - m_jobRunWin.Width / 2, (Top + Height / 2) - m_jobRunWin.Height / 2);
            m_jobRunWin.WindowState = initState;

            m_jobRunWin.Show(this);
            // Keeps the wait dialog above the newly shown run window while LoadFromJob runs.
            dlgWait.BringToFront();

            m_jobRunWin.LoadFromJob(job, true, false);
            dlgWait.Close();
            this.Cursor = Cursors.Default;
            if (hide)
            {
                this.Hide();
                if (job.Id != -1) // don't do this for a job that isn't in the Database yet
                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(jobId, false);
            }
        }

        /// <summary>
        /// The copy gets Id -1 so it is treated as not yet in the database, and it keeps the same
        /// ColorBar.Id as the source job.
        /// </summary>
        private Job CreateJobFromTemplate(Job job)
        {
            Job newJob = new Job(job);
            newJob.Id = -1;
            newJob.ColorBar.Id = job.ColorBar.Id;
            return newJob;
        }

        /// <summary>
        /// Closing the run window by the user closes this window as well; other close reasons leave
        /// this window open.
        /// </summary>
        private void jobRunWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Close();
            }
        }

        /// <summary>
        /// Hides the run window, reloads the last batch if the database still holds its parameters,
        /// reapplies visibility and shows this window again.
        /// </summary>
        private void runWindow_BackClicked(object sender, EventArgs e)
        {
            if (sender is PressRunWindow window) window.Hide();

            JobBatchParams jbp = ChromaDatabase.GlobalChromaDatabase.JobBatchResults.JobBatchParams;
            if (jbp != null)
            {
                ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(this, jbp);

                LoadBatchJobs(jobListGrid1.Filter, jbp);
            }

            AdjustConvertJobToTemplateVisibility();
            adjustJobDeleteButtonVisible();

            this.Show();
        }

        /// <summary>
        /// The context menu's edit item takes the same path as the run button.
        /// </summary>
        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobRunButton_Click(jobRunButton, EventArgs.Empty);
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            jobListGrid1.RefreshJobList();
            AdjustConvertJobToTemplateVisibility();
            adjustJobDeleteButtonVisible();
        }

        /// <summary>
        /// Same steps as the run button but with no lock handling, with Vision jobs checked after
        /// ColorDrive, and with LoadFromJob called before the Cancel check. It returns false when
        /// the Pantone fill, ColorDrive validation or run window load is cancelled.
        /// </summary>
        private bool loadLocalJob(Job job, bool fromXMLImport = false)
        {
            if (job.IsTemplate)
            {
                job = CreateJobFromTemplate(job);
            }

            if (job.HasPantoneColors())
            {
                if (!JobUtils2.FillInPantoneLiveColors(this, ref job))
                    return false;
            }
            if (job.EnableColorDrive)
            {
                if (!PressWindow.ValidateJobWithColorDrive(this, job, ref job))
                    return false;
            }
            if (job.IsVisionJob)
            {
                MessageBox.Show(Strings.MasterLocalizationList.VisionJobNotSupported);
            }
            else
            {
                if (m_jobRunWin == null)
                {
                    m_jobRunWin = new PressRunWindow();
                    m_jobRunWin.BackClicked += runWindow_BackClicked;
                    m_jobRunWin.FormClosed += jobRunWin_FormClosed;
                }
                m_jobRunWin.DialogResult = DialogResult.None;
                m_jobRunWin.LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
                m_jobRunWin.LoadFromJob(job, true, fromXMLImport);

                if (m_jobRunWin.DialogResult == DialogResult.Cancel)
                    return false;
                // make sure it is normal state when we set the position
                FormWindowState initState = m_jobRunWin.WindowState;
                m_jobRunWin.StartPosition = FormStartPosition.Manual;
                m_jobRunWin.WindowState = FormWindowState.Normal;
                m_jobRunWin.Location = new Point((Left + Width / 2) - m_jobRunWin.Width / 2, (Top + Height / 2) - m_jobRunWin.Height / 2);
                m_jobRunWin.WindowState = initState;

                m_jobRunWin.Show();
            }
            this.Hide();

            return true;
        }

        /// <summary>
        /// Reads the whole file and deserializes it as a Job; any exception, such as a missing file
        /// or bad XML, is shown in a message box and null is returned.
        /// </summary>
        Job loadJobFromFile(string xmlFilePath)
        {
            Job job = null;
            try
            {
                using (StreamReader sr = new StreamReader(xmlFilePath))
                {
                    string xml = sr.ReadToEnd();
                    job = xml.FromXml<Job>();
                }
            }
            catch (Exception ex)
            {
                showMessageBox(ex.Message);
            }
            return job;
        }
        private void webViewButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for confirmation, using singular or plural wording for the number of selected rows,
        /// then collects the selected IDs. A row whose type is not the localized Job text, or a
        /// locked job, stops the whole operation before anything is deleted.
        /// </summary>
        private void jobDelButton_Click(object sender, EventArgs e)
        {
            string items = jobListGrid1.jobGridView.SelectedRows.Count > 1 ? Strings.MasterLocalizationList.TheSelectedJobs : Strings.MasterLocalizationList.TheSelectedJob;
            string confirm = String.Format(Strings.MessageStrings.DeleteConfirmation, items);

            DialogResult res = MessageBox.Show(confirm, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if (res != DialogResult.OK) return;

            List<int> jobsIds = new List<int>();

            this.Cursor = Cursors.WaitCursor;

            foreach (DataGridViewRow row in jobListGrid1.jobGridView.SelectedRows)
            {
                // The ID cell is read as a string and parsed; a non-numeric value would make
                // int.Parse throw.
                int id = int.Parse((string)jobListGrid1.jobGridView[(int)JobListGrid.JobColumn.id, row.Index].Value);

                string type = jobListGrid1.jobGridView[(int)JobListGrid.JobColumn.type, row.Index].Value.ToString();
                if (type != Strings.MasterLocalizationList.Job)
                {
                    this.Cursor = Cursors.Default;
                    showMessageBox(Strings.MasterLocalizationList.OnlyJobsCanBeDeletedInChromaPress);
                    return;
                }
                if (!ChromaDatabase.GlobalChromaDatabase.GetJobLocked(id))
                    jobsIds.Add(id);
                else
                {
                    this.Cursor = Cursors.Default;
                    showMessageBox(Strings.MessageBoxStrings.JobLocked);
                    return;
                }
            }

            // Select is lazy and Any stops at the first false, so deletion stops at the first
            // failed delete and the remaining IDs are not tried.
            if (jobsIds.Select(jobId => ChromaDatabase.GlobalChromaDatabase.DeleteJob(jobId))
					.Any(didDelete => !didDelete))
            {
                showMessageBox(ChromaDatabase.GlobalChromaDatabase.LastError);
            }

            // The list is refreshed whether or not every delete succeeded.
            refreshButton_Click(null, null);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the selected job, refuses it if it is locked or already a template, then makes a
        /// copy marked as a template with Id -1 and no scans and saves it through
        /// SaveTemplateFromConversion. The list is refreshed even when the save dialog is
        /// cancelled.
        /// </summary>
        private void convertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            int jobId = jobListGrid1.SelectedJobID();
            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(jobId))
            {
                this.Cursor = Cursors.Default;
                showMessageBox(Strings.MessageBoxStrings.JobLocked);
                return;
            }

            Job orgJob = ChromaDatabase.GlobalChromaDatabase.GetJob(this, jobId,
                                true,    // use cache to get color data (once a job is run, the colors don't change)
                                true,   // include scans
                                false,// remove retired patches
                                false); // Job should never be template
            if (orgJob == null)
            {
                this.Cursor = Cursors.Default;
                showMessageBox(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            if (orgJob.IsTemplate)
            {
                this.Cursor = Cursors.Default;
                showMessageBox(Strings.MasterLocalizationList.ErrorTemplateExists);
                return;
            }

            Job convertedJob = new Job(orgJob);
            convertedJob.IsTemplate = true;

            convertedJob.ScanCount = 0;
            convertedJob.Id = -1;

            // remove the job scans, for a template these should not be kept
            convertedJob.ScanCount = 0;
            convertedJob.Scans = new Scan[0];

            SaveTemplateFromConversion(orgJob, convertedJob);
            jobListGrid1.RefreshJobList();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Makes sure the template carries a mid tone spread. The tolerance's own value is kept
        /// unless it is missing or negative, in which case the default for the color standard is
        /// used; for example a stored -1 is replaced by the standard's value. The value is then set
        /// on the existing tolerance or added to a new one.
        /// </summary>
        void SaveMts(Zalterix.Object.Job newTemplate)
        {
            // Add Mid Tone Spread
            Zalterix.Object.Tolerance tol = newTemplate.FindToleranceForMidToneSpread();
            double mts = -1;

            if ((tol != null) && tol.ColorObject.HasMidToneSpread)
            {
                mts = tol.ColorObject.GetMidToneSpread();
                if (mts < 0)
                    mts = getDefaultMidToneSpread(newTemplate.ColorStandardFileName);
            }
            else
            {
                mts = getDefaultMidToneSpread(newTemplate.ColorStandardFileName);
            }

            if (tol == null)
            {
                tol = new Zalterix.Object.Tolerance();
                tol.ColorObject.AddMidToneSpread(mts);
                newTemplate.AddTolerance(tol);
            }
            else
            {
                if (tol.ColorObject.HasMidToneSpread)
                    tol.ColorObject.SetMidToneSpread(mts);
                else
                    tol.ColorObject.AddMidToneSpread(mts);
            }
        }

        /// <summary>
        /// When tints are not locked, the spread is looked up by standard name in the ISO table if
        /// the name is an ISO standard, otherwise in the G7 table. A result of 0.0, or locked
        /// tints, falls back to the global tolerance's MidToneSpread.
        /// </summary>
        private double getDefaultMidToneSpread(string standardName)
        {
            double mts = 0.0;
            GlobalTolerance gt = ChromaDatabase.GlobalChromaDatabase.GetTolerance(true, false);
            if (!gt.TintsLocked)
            {
                mts = ISOColors.IsISOStandard(standardName) ? ISOColors.GlobalIsoColors.FindMidToneSpreadForStandard(standardName) :
                                                                G7Colors.GlobalG7Colors.FindMidToneSpreadForStandard(standardName);
            }
            if (mts == 0.0)
                mts = gt.MidToneSpread;  // default
            return mts;
        }

        /// <summary>
        /// Sends a T1 request built from job and, only if T1 succeeds, stores the response on job
        /// and sends a T2a request. On a T1 failure it shows the response details, or the raw
        /// response if the details are empty. It returns true only when both steps succeed, and
        /// true at once when m_job has ColorDrive disabled. The parent's cursor is restored at the
        /// end.
        /// </summary>
        public static bool ValidateJobWithColorDrive(Form parent, Job m_job, ref Job job)
        {
            if (!m_job.EnableColorDrive)
                return true;

            Cursor prevCursor = parent.Cursor;
            parent.Cursor = Cursors.WaitCursor;
            WaitDlg dlgWait = new WaitDlg();
            dlgWait.ProgressBar.Hide();
            dlgWait.Show(parent);
            dlgWait.Message = telraLor.Strings.WaitMessageStrings.ValidatingJob;

            string resultMsg = string.Empty;
            string requestXml = ColorDriveUtils.CreateT1RequestXml(job, out resultMsg);
            ColorDrive cd = new ColorDrive();
            bool goodResponse = cd.SendReceiveT1(requestXml);
            bool goodValidation = true;
            if (goodResponse)
                job.ColorDriveXmlT1Response = cd.LastXmlResponse;

            if (goodResponse)
            {
                requestXml = ColorDriveUtils.CreateT2aRequestXml(job);
                goodValidation = cd.SendReceiveT2a(requestXml);
            }

            dlgWait.Close();

            if (!goodResponse)
            {
                string message = cd.LastResponseDetails.Length > 0 ? cd.LastResponseDetails : cd.LastResponse;
                parent.Cursor = Cursors.Default;
                MessageBox.Show(message, Strings.MessageBoxStrings.CDError);
            }
            else if (!goodValidation)
            {
                // Lists the missing patch families from the stored T1 response, skipping names
                // containing REG, VIS, OPA or GLS and entries with an empty patchType. The tint is
                // appended unless it is "100", so patchType C with tint 50 shows as "C 50" and
                // with tint 100 as "C"; repeated names are listed once.
                string msg = telraLor.Strings.MasterLocalizationList.MissingColorDriveRequiredPatches + " ";
                ColorDriveFamily[] families = ColorDriveUtils.FamiliesFromXmlT1Response(job.ColorDriveXmlT1Response);
                List<string> unqiueFamilies = new List<string>();
                foreach (ColorDriveFamily family in families)
                {
                    if (family.name.ToUpper().Contains(@"REG"))
                    {
                        continue;
                    }
                    if (family.name.ToUpper().Contains(@"VIS"))
                    {
                        continue;
                    }
                    if (family.name.ToUpper().Contains(@"OPA"))
                    {
                        continue;
                    }
                    if (family.name.ToUpper().Contains(@"GLS"))
                    {
                        continue;
                    }
                    if (family.patchType.Length == 0)
                    {
                        continue;
                    }

                    // add the tint number to the display name
                    string displayName = family.patchType;
                    if (family.tint != @"100")
                    {
                        displayName += ' ';
                        displayName += family.tint;
                    }

                    if (!unqiueFamilies.Contains(displayName))
                        unqiueFamilies.Add(displayName);
                }

                foreach (string family in unqiueFamilies)
                    msg += family + "\n";
                parent.Cursor = Cursors.Default;
                MessageBox.Show(msg, Strings.MessageBoxStrings.CDError);
            }
            parent.Cursor = prevCursor;

            return goodResponse && goodValidation;
        }

        /// <summary>
        /// The convert item is visible only when the user may convert jobs to templates and the
        /// grid's tab index is 1.
        /// </summary>
        private void AdjustConvertJobToTemplateVisibility() => contextMenuStrip1.Items[(int)ContextMenuItem.convertJobToTemplate].Visible = UserUtils.CanConvertJobToTemplateInPressBranch(ChromaDatabase.GlobalChromaDatabase.User) && jobListGrid1.TemplatesJobsButton.SelectedIndex == 1;

        /// <summary>
        /// Validates with ColorDrive, asks the user for a name, ID and groups, then stamps the save
        /// time, user name and mid tone spread and adds the template to the database. Cancelling
        /// validation or the dialog returns without saving.
        /// </summary>
        void SaveTemplateFromConversion(Job origJob, Job newTemplate)
        {
            // Validate against CD if enabled
            SaveJobIDDlg dlgSaveJobID = new SaveJobIDDlg();
            if (!PressWindow.ValidateJobWithColorDrive(this, newTemplate, ref newTemplate))
                return;

            // calculate groups
            Group[] allGroups;
            // Basic jobs may only use groups shared by the user and the color bar; other job types
            // may use all of the user's groups.
            if (newTemplate.JobType == JobType.Basic)
            {
                allGroups = ChromaDatabase.ANDGroups(ChromaDatabase.GlobalChromaDatabase.User.Groups, newTemplate.ColorBar.Groups);
            }
            else
            {
                allGroups = ChromaDatabase.GlobalChromaDatabase.User.Groups;
            }


            Group[] notSelectedGroups;
            // The groups the user cannot choose come back in notSelectedGroups and are merged with
            // the dialog's selection, so they stay on the saved template.
            Group[] filterGroups = ChromaDatabase.FilterGroupsForUser(newTemplate.Groups, out notSelectedGroups);


			dlgSaveJobID.SetJob(newTemplate.Id, newTemplate.Name, allGroups, filterGroups);

            if (dlgSaveJobID.ShowDialog() != DialogResult.OK)
                return;

            newTemplate.Name = dlgSaveJobID.SelectedName;
            newTemplate.Id = dlgSaveJobID.SelectedID;

            newTemplate.Groups = ChromaDatabase.ORGroups(dlgSaveJobID.SelectedGroups, notSelectedGroups);

			// refresh the LastMod on the Jobs record.
			newTemplate.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            this.Cursor = Cursors.WaitCursor;
            newTemplate.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;

            SaveMts(newTemplate);

            // Make sure we don't have duplicate numbers
            newTemplate = Job.CeatePantoneLiveFriendlyJob(newTemplate, true);

            // AddJob returns null on failure, and then LastError is shown.
            newTemplate = ChromaDatabase.GlobalChromaDatabase.AddJob(newTemplate, true, -1);
            ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.PRESS_SAVE_JOB);
            this.Cursor = Cursors.Default;
            if (newTemplate == null)
                showMessageBox(ChromaDatabase.GlobalChromaDatabase.LastError);
        }

        private void colorsButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for an XML file, loads the job, marks it as a new template record and opens it
        /// through loadLocalJob, which turns it into an unsaved copy. If the file cannot be loaded,
        /// the method only closes the wait dialog and resets the cursor.
        /// </summary>
        private void jobImportButton_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;
            if (!GUITools.AskUserForXMLFile(out fileName))
                return;

            this.Cursor = Cursors.WaitCursor;
            WaitDlg dlgWait = new WaitDlg();
            dlgWait.Show(this);
            dlgWait.Message = "Loading job...";

            Job job = loadJobFromFile(fileName);
            if (job == null)
            {
                dlgWait.Close();
                this.Cursor = Cursors.Default;
                return;
            }
            job.Id = -1; //Import should always appear as a new record
            job.IsTemplate = true; //To distinguish the source of the "Template" near the name in the graph.

            bool loadLastJob = true; //Load main window with job. Always since launched from Press.
            loadLocalJob(job, loadLastJob);

            dlgWait.Close();
            this.Cursor = Cursors.Default;
            // Do not save job, this happens in the main window if needed.
        }
    }
}
