/*
 * Shows match jobs and templates in a grid and lets the user run, add, edit, duplicate, delete,
 * rename and turn jobs into templates, working through the global ChromaDatabase. One shared
 * instance is reached through GlobalMatchWindow; ReloadResources replaces it with a fresh one. The
 * constructor and the user-changed handler cache permission flags for the current user, and
 * updateControls combines those flags with the grid's selection count to enable buttons and
 * context-menu items. Rename, edit and loading a job into the measure window take a database lock
 * on the job first and release it afterwards. Running a job loads it into a SpotMeasureDlg that is
 * created once, shows it and hides this form; its back event reloads the job list and shows this
 * form again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    public class MatchWindow : Form
    {
        /// <summary>
        /// Cached permission, set in the constructor and on user change. updateControls uses it for
        /// the edit button when the selected row's sixth cell holds a value of 0 or less.
        /// </summary>
        private bool m_canEditTemplates;
        /// <summary>
        /// Cached permission that updateControls uses for the edit button when the selected row's
        /// sixth cell holds a value above 0.
        /// </summary>
        private bool m_canEditJobs;
        /// <summary>
        /// Cached permission that drives the add button and the matching context-menu item.
        /// </summary>
        private bool m_canAdd;
        /// <summary>
        /// Cached permission. updateControls also requires at least one selected row before it
        /// enables delete.
        /// </summary>
        private bool m_canDelete;
        /// <summary>
        /// Shared instance. GlobalMatchWindow creates it on first use and ReloadResources replaces
        /// it.
        /// </summary>
        static MatchWindow s_MatchWindow;
        /// <summary>
        /// Created on the first run and reused afterwards. Its handlers are attached only when it
        /// is created, so later runs do not subscribe twice.
        /// </summary>
        private SpotMeasureDlg m_spotMeasureWindow;
        private List<string> m_jobGUIDsDuplicatedByStandardUser;

        private Button jobRunButton;
        private Button refreshButton;
        private Button jobDupButton;
        private Button jobEditButton;
        private Button jobDelButton;
        private Button jobAddButton;
        private JobListGrid jobListGrid1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem runJobToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem duplicateToolStripMenuItem;
        private ToolTip toolTip1;
        private ToolStripMenuItem convertJobToTemplateToolStripMenuItem;
        private Panel panel1;
        private NavBar navBar1;
        private StatusStrip statusStrip1;
        private Label moduleTitle;

        /// <summary>
        /// Closes the shared window and builds a new one so the constructor and InitializeComponent
        /// run again. Nothing happens if no window has been created yet. The new instance is not
        /// shown here.
        /// </summary>
        public static void ReloadResources()
        {
            if (s_MatchWindow == null) return;

            s_MatchWindow.Close();
            s_MatchWindow = new MatchWindow();

            // The close handler is attached per instance, so the new window must be tied to the
            // home window again. Without this, closing it would not reach the home window's
            // handler.
            Form form = Program.FindForm("HomeWin");
            if (form != null)
            {
                s_MatchWindow.FormClosed += (sender, e) => ((HomeWin)form).BranchWin_FormClosed(sender, e);
            }
        }

        /// <summary>
        /// Creates the shared window the first time it is requested and links its FormClosed event
        /// to the home window, when one exists. Later reads return the same instance.
        /// </summary>
        public static MatchWindow GlobalMatchWindow
        {
            get
            {
                if (s_MatchWindow == null)
                {
                    s_MatchWindow = new MatchWindow();

                    Form form = Program.FindForm("HomeWin");
                    if (form != null)
                    {
                        s_MatchWindow.FormClosed += (sender, e) => ((HomeWin)form).BranchWin_FormClosed(sender, e);
                    }
                }

                return s_MatchWindow;
            }
        }

        public bool ShowJobs
        {
            get
            {
                return jobListGrid1.ShowJobs;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because every control the following lines touch is
        /// created there.
        /// </summary>
        public MatchWindow() : base()
        {
            InitializeComponent();

            this.Text = GUITools.MakeAssemblyNameVersion();

            ChromaDatabase.GlobalChromaDatabase.UserChanged += GlobalChromaDatabase_UserChanged;

            // The grid's edit, run and delete requests go through the same handlers as the toolbar
            // buttons, so they get the same lock and permission checks.
            jobListGrid1.EditJobEvent += jobEditButton_Click;
            jobListGrid1.RunJobEvent += jobRunButton_Click;
            jobListGrid1.DeleteJobEvent += JobListGrid1_DeleteJobEvent;
            jobListGrid1.JobSelectionChanged += JobListGrid1_JobSelectionChanged;
            jobListGrid1.ContextMenuStrip = contextMenuStrip1;
            jobListGrid1.JobNameChanged += JobListGrid1_JobNameChanged;

            // The window opens on the templates tab, and the button row is laid out for that tab
            // before permissions are read.
            jobListGrid1.TemplatesJobsButtonClicked += jobListGrid1_TemplatesJobButtonClicked;
            jobListGrid1.TemplatesJobsButton.SelectedIndex = JobListGrid.TEMPLATES_TAB;
            jobListGrid1.TemplatesJobsButton.Show();
            AdjustButtonsForTemplatesVsJobs();

            // The flags are read before updateControls runs at the end of the constructor, because
            // it depends on them.
            m_canEditTemplates = UserUtils.CanEditMatchTemplates(ChromaDatabase.GlobalChromaDatabase.User);
            m_canEditJobs = UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User);
            m_canAdd = UserUtils.CanEnterMatchBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canDelete = UserUtils.CanDeleteMatchBranch(ChromaDatabase.GlobalChromaDatabase.User);
            jobDelButton.Enabled = m_canDelete;
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Match);

            // Gives the grid keyboard focus when the window opens.
            jobListGrid1.Select();

            updateControls();
        }

        /// <summary>
        /// Commits a name edited in a grid row. The job must not be locked elsewhere, this handler
        /// must be able to lock it, and the save must succeed; otherwise the grid's old name is
        /// restored. The lock is released right after the save attempt. On success the job is read
        /// back from the database so the row shows the stored state.
        /// </summary>
        private void JobListGrid1_JobNameChanged(object sender, EventArgs e)
        {
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this)) return;

            JobNameChangedEventArgs args = e as JobNameChangedEventArgs;
            Job job = jobListGrid1.GetJob(args.RowIndex);
            if (job == null) return;

            // The wait cursor is reset on every branch before any message box appears.
            Cursor = Cursors.WaitCursor;
            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(job.Id))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Strings.MessageBoxStrings.JobLocked);
                jobListGrid1.UndoNameChange(args.RowIndex);
            }
            else if (!ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, true))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                jobListGrid1.UndoNameChange(args.RowIndex);
            }
            else
            {
                // UpdateJob reports failure by returning null.
                bool ok = ChromaDatabase.GlobalChromaDatabase.UpdateJob(job, false, job.IsTemplate) != null;
                // The lock is released whether or not UpdateJob succeeded.
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, false);
                Cursor = Cursors.Default;
                if (ok)
                {
                    // Reloads the saved job so the grid row reflects the stored record rather than
                    // the local object.
                    job = ChromaDatabase.GlobalChromaDatabase.GetJob(this, job.Id, false, true, true, job.IsTemplate);
                    jobListGrid1.SetJob(args.RowIndex, job);
                }
                else
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                    jobListGrid1.UndoNameChange(args.RowIndex);
                }
            }
        }

        /// <summary>
        /// A delete request from the grid goes through the same confirmation and lock-check flow as
        /// the delete button.
        /// </summary>
        private void JobListGrid1_DeleteJobEvent(object sender, EventArgs e)
        {
            jobDelButton_Click_1(jobDelButton, new EventArgs());
        }

        private void jobListGrid1_TemplatesJobButtonClicked(object sender, EventArgs e)
        {
            AdjustButtonsForTemplatesVsJobs();
        }

        /// <summary>
        /// Lays out the button row from left to right, starting at x = 8 with 5-pixel gaps. For
        /// example, a run button 30 wide puts the next button at 43. The templates tab shows run,
        /// add, delete, edit, duplicate and refresh. The jobs tab hides add, edit and duplicate and
        /// closes the gaps. Any other tab index changes nothing.
        /// </summary>
        private void AdjustButtonsForTemplatesVsJobs()
        {
            if (jobListGrid1.TemplatesJobsButton.SelectedIndex == JobListGrid.TEMPLATES_TAB)
            {
                jobRunButton.Show();
                jobAddButton.Show();
                jobEditButton.Show();
                jobDupButton.Show();
                jobRunButton.Left = 8;
                jobAddButton.Left = jobRunButton.Right + 5;
                jobDelButton.Left = jobAddButton.Right + 5;
                jobEditButton.Left = jobDelButton.Right + 5;
                jobDupButton.Left = jobEditButton.Right + 5;
                refreshButton.Left = jobDupButton.Right + 5;

                convertJobToTemplateToolStripMenuItem.Visible = false;
                newToolStripMenuItem.Visible = true;
                // Context-menu items are addressed by ContextMenuItem values, which are positions
                // in the Items list filled by AddRange in InitializeComponent. Reordering that
                // list changes which item these lines affect.
                contextMenuStrip1.Items[(int)ContextMenuItem.newJob].Visible = false;
            }
            else if (jobListGrid1.TemplatesJobsButton.SelectedIndex == JobListGrid.JOBS_TAB)
            {
                jobAddButton.Hide();
                jobEditButton.Hide();
                jobDupButton.Hide();
                jobRunButton.Left = 8;
                jobDelButton.Left = jobRunButton.Right + 5;
                refreshButton.Left = jobDelButton.Right + 5;

                convertJobToTemplateToolStripMenuItem.Visible = true;
                newToolStripMenuItem.Visible = false;
                contextMenuStrip1.Items[(int)ContextMenuItem.newJob].Visible = true;
            }
        }

        /// <summary>
        /// Selected row changed - enable/disable buttons depending on ownership of selected job and the database type of the selected row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobListGrid1_JobSelectionChanged(object sender, EventArgs e)
        {
            // Button and menu states depend on the selection, so they are recomputed whenever it
            // changes.
            updateControls();
        }

        /// <summary>
        /// The current user is changing (possibly without logging in or out), so move us to the appropriate homewindow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            m_canEditTemplates = UserUtils.CanEditMatchTemplates(ChromaDatabase.GlobalChromaDatabase.User);
            m_canEditJobs = UserUtils.CanEditMatchJobsContainingMeasurements(ChromaDatabase.GlobalChromaDatabase.User);
            m_canAdd = UserUtils.CanEnterMatchBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canDelete = UserUtils.CanDeleteMatchBranch(ChromaDatabase.GlobalChromaDatabase.User);
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Match);
            // Beyond updating the flags, only a visible window reacts. A user who may no longer
            // enter this branch is sent to the home window. Otherwise the list is reloaded and the
            // controls are recomputed.
            if (Visible)
            {
                if (!UserUtils.CanEnterMatchBranch(ChromaDatabase.GlobalChromaDatabase.User))
                {
                    Hide();
                    Form form = Program.FindForm("HomeWin");
                    if (form != null)
                        form.Show();
                }
                else
                {
                    jobListGrid1.RefreshMatchJobList(true, true);
                    updateControls();
                }
            }
        }
        /// <summary>
        /// Derives every button and menu state from the cached flags and the selection. For
        /// example, with two rows selected, delete follows m_canDelete, while duplicate, run and
        /// edit are disabled. With one row selected, edit depends on the row's sixth cell: above 0
        /// uses m_canEditJobs, otherwise m_canEditTemplates. Each context-menu item copies the
        /// enabled state of its button.
        /// </summary>
        private void updateControls()
        {
            User user = ChromaDatabase.GlobalChromaDatabase.User;
            jobAddButton.Enabled = m_canAdd;
            contextMenuStrip1.Items[(int)ContextMenuItem.newJob].Enabled = jobAddButton.Enabled;
            jobDelButton.Enabled = jobListGrid1.SelectedCount > 0 && m_canDelete;
            contextMenuStrip1.Items[(int)ContextMenuItem.delJob].Enabled = jobDelButton.Enabled;
            jobDupButton.Enabled = jobListGrid1.SelectedCount == 1 &&
                UserUtils.CanDuplicateRenameMatchTemplateAndJobs(user);
            contextMenuStrip1.Items[(int)ContextMenuItem.dupJob].Enabled = jobDupButton.Enabled;
            jobRunButton.Enabled = jobListGrid1.SelectedCount == 1;
            contextMenuStrip1.Items[(int)ContextMenuItem.runJob].Enabled = jobRunButton.Enabled;
            // The SelectedCount test comes first, so the cell is parsed only when exactly one row
            // is selected. That cell must then hold integer text, or int.Parse throws.
            if (jobListGrid1.SelectedCount == 1 && int.Parse(jobListGrid1.jobGridView.SelectedRows[0].Cells[5].Value.ToString()) > 0)
                jobEditButton.Enabled = jobListGrid1.SelectedCount == 1 && m_canEditJobs;
            else
                jobEditButton.Enabled = jobListGrid1.SelectedCount == 1 && m_canEditTemplates;
            contextMenuStrip1.Items[(int)ContextMenuItem.editJob].Enabled = jobEditButton.Enabled;
            // Rename needs both the grid's own check on the selected job and the duplicate/rename
            // permission.
            contextMenuStrip1.Items[(int)ContextMenuItem.renameJob].Enabled = jobListGrid1.SelectedJobCanBeRenamed() &&
                UserUtils.CanDuplicateRenameMatchTemplateAndJobs(user);
        }

        /// <summary>
        /// Loads the color library list only while the libraries are not fully loaded, so repeat
        /// calls after a full load do nothing.
        /// </summary>
        public void LoadStandardLibraries()
        {
            if (!ChromaDatabase.GlobalChromaDatabase.ColorBooksFullyLoaded)
            {
                bool libsOnly = false;
                bool includeMetaData = true;
                ChromaDatabase.GlobalChromaDatabase.LoadColorLibraryList(libsOnly, includeMetaData, false, false);
            }
        }

        /// <summary>
        /// Loads the grid with the given filter. With resetFilter, the grid's filter is reset and
        /// used instead of the argument. With onBackClick, template return type 1 is set and run
        /// jobs are included; otherwise the type is 0. These values are written into the caller's
        /// jbp object; LoadJobs itself receives only the filter.
        /// </summary>
        public void LoadBatchJobs(JobFilter filter, JobBatchParams jbp, bool resetFilter = false, bool fromHamburgerMenu = false, bool onBackClick = false)
        {
            if (resetFilter)
            {
                jobListGrid1.ResetFilter();
                filter = jobListGrid1.Filter;
            }

            if (onBackClick)
            {
                jbp.JobTemplateReturnType = 1;
                filter.IncludeRunJobs = true;
            }
            else
                jbp.JobTemplateReturnType = 0;
            
            // IsLoading is true only while LoadJobs runs.
            jobListGrid1.IsLoading = true;
            jbp.JobReturnType = 1;
            jobListGrid1.LoadJobs(filter);
            jobListGrid1.IsLoading = false;

            // Tab layout and enabled states are redone after the load, because both depend on the
            // grid's new contents.
            AdjustButtonsForTemplatesVsJobs();
            updateControls();
            
            // Refreshes the status strip once the new list is in place.
            statusStrip1.RefreshAll();
        }
       
        /// <summary>
        /// Create a default job
        /// </summary>
        /// <returns></returns>
        private Job createDefaultJob()
        {
            Job newJob = new Job();
            GlobalPreference defaultPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            GlobalTolerance defaultTol = ChromaDatabase.GlobalChromaDatabase.GetTolerance(false, false);
            
            telraLor.Properties.Settings mySettings = telraLor.Properties.Settings.UserSettings;

      
            // The ratio array is passed only for CMC and CIE2000. Other formulas get
            // null.
            double[] cmcRatio = null;
            if (defaultPrefs.SpotDeltaEFormulaType == Zalterix.ColorLibrary.DeltaEFormulaType.CMC)
                cmcRatio = defaultPrefs.SpotCMCRatio;
            else if (defaultPrefs.SpotDeltaEFormulaType == Zalterix.ColorLibrary.DeltaEFormulaType.CIE2000)
                cmcRatio = defaultPrefs.SpotDE2000KFactors;

            // The process formula chooses its array on its own. For example, a CMC spot formula
            // with a CIE2000 process formula gives the spot formula SpotCMCRatio and the process
            // formula ProcessDE2000KFactors.
            double[] cmcRatioProcess = null;
            if (defaultPrefs.ProcessDeltaEFormulaType == Zalterix.ColorLibrary.DeltaEFormulaType.CMC)
                cmcRatioProcess = defaultPrefs.ProcessCMCRatio;
            else if (defaultPrefs.ProcessDeltaEFormulaType == Zalterix.ColorLibrary.DeltaEFormulaType.CIE2000)
                cmcRatioProcess = defaultPrefs.ProcessDE2000KFactors;

            if (defaultPrefs != null)
            {
                newJob.SetIlluminant(defaultPrefs.IlluminantType);
                newJob.SetObserver(defaultPrefs.ObserverType);
                newJob.SetSpotDeltaEFormula(defaultPrefs.SpotDeltaEFormulaType, cmcRatio);
                newJob.SetProcessDeltaEFormula(defaultPrefs.ProcessDeltaEFormulaType, cmcRatioProcess);
                newJob.DensityFilter = defaultPrefs.DensityFilterType;
                newJob.SpotDensityFilter = defaultPrefs.SpotDensityFilterType;
                newJob.SpotColorToneValue = defaultPrefs.SpotColorToneValueType;
                newJob.CMCRatio = defaultPrefs.CMCRatio;
                newJob.AllowOKSheet = telraLor.Properties.Settings.UserSettings.AllowOKSheet;
                newJob.AllowSubstrateDE = defaultPrefs.AllowSubstrateDE;
                newJob.AllowProcessSolidsDE = defaultPrefs.AllowProcessSolidsDE;
                newJob.AllowProcessSolidsDD = defaultPrefs.AllowProcessSolidsDD;
                newJob.AllowSpotSolidsDE = defaultPrefs.AllowSpotSolidsDE;
                newJob.AllowSpotSolidsDD = defaultPrefs.AllowSpotSolidsDD;
                newJob.AllowTintsTVI = defaultPrefs.AllowTintsTVI;
                newJob.AllowTintsMTS = defaultPrefs.AllowTintsMTS;
                newJob.AllowOverprintsDE = defaultPrefs.AllowOverprintsDE;
                newJob.AllowOverprintsTrap = defaultPrefs.AllowOverprintsTrap;
                newJob.AllowGrayBalanceDE = defaultPrefs.AllowGrayBalanceDE;
                newJob.AllowG7DLCh = defaultPrefs.AllowG7DLCh;
                newJob.JobType = determineDefaultJobType(defaultPrefs);
                newJob.IsTemplate = false;
                newJob.EnableWarningThreshold = defaultTol.WarningThresholdOn;
                newJob.SpecWarningThreshold = defaultTol.WarningThreshold;
                newJob.SetMeasurementCondition(defaultPrefs.MeasurementConditionType);
            }
            // The patch size is applied outside the preference block, so it is set in every case.
            newJob.ColorBar.PatchWidth = (double)mySettings.PatchSize_mm.Width;
            newJob.ColorBar.PatchHeight = (double)mySettings.PatchSize_mm.Height;
            return newJob;
        }
        /// <summary>
        /// Returns Basic for any preference; the argument is not read.
        /// </summary>
        private JobType determineDefaultJobType(GlobalPreference prefs)
        {
            return JobType.Basic;
        }

        /// <summary>
        /// Don't try to run the job - if the value is negative or if we fail to find the job in the
        /// database, exit immediately.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        bool m_isOpeningJob = false;
        /// <summary>
        /// Runs the selected job or template. m_isOpeningJob blocks a second run while one is
        /// opening and is cleared on every return path shown. Steps in order: refuse a locked job,
        /// read the job, fill in PantoneLive colors if needed, copy a template into an unsaved job,
        /// lock a saved job, load it into the measure window, then either back out or show that
        /// window and hide this one.
        /// </summary>
        private void jobRunButton_Click(object sender, EventArgs e)
        {
            if (m_isOpeningJob)
                return;

            Cursor = Cursors.WaitCursor;
            m_isOpeningJob = true;

            DateTime dtStart = DateTime.Now;
            // May be -1. In that case the template flag stays false and the id-based lock steps
            // below are skipped.
            int jobID = jobListGrid1.SelectedJobID();

            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(jobID))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Strings.MessageBoxStrings.JobLocked);
                m_isOpeningJob = false;
                return;
            }

            bool isTemplate = false;
            if (jobID != -1)
                isTemplate = jobListGrid1.GetTypeColumnValue(jobID);

            Job theMeasureJob = ChromaDatabase.GlobalChromaDatabase.GetJob(this, jobID, true, true, false, isTemplate);

            if (theMeasureJob == null)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                m_isOpeningJob = false;
                return;
            }

            // If the PantoneLive fill-in fails, the run stops here without showing a message from
            // this method.
            if (theMeasureJob.HasPantoneColors())
            {
                if (!JobUtils2.FillInPantoneLiveColors(this, ref theMeasureJob))
                {
                    Cursor = Cursors.Default;
                    m_isOpeningJob = false;
                    return;
                }
            }

            bool isFromTemplate = false;
            string templateName = "";
            //if this job is a template, we need to create a new one to be run from the template job
            if (theMeasureJob.IsTemplate)
            {
                // The copy has Id -1, so jobID becomes -1 as well. No lock is taken or released
                // for a run started from a template.
                templateName = theMeasureJob.Name;
                theMeasureJob = CreateJobFromTemplate(theMeasureJob);
                jobID = theMeasureJob.Id;
                isFromTemplate = true;
            }
            // The lock covers only loading into the measure window. It is released when loading
            // fails, on cancel, or just after the window is shown.
            if (theMeasureJob.Id != -1)
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(theMeasureJob.Id, true);

            if (this.m_spotMeasureWindow == null)
            {
                this.m_spotMeasureWindow = new SpotMeasureDlg();
                this.m_spotMeasureWindow.WindowState = FormWindowState.Maximized;
                this.m_spotMeasureWindow.BackClicked += this.measWindow_BackClicked;
                this.m_spotMeasureWindow.FormClosed += this.measureWindow_FormClosed;
                this.m_spotMeasureWindow.JobChanged += this.measureWindow_JobChanged;
            }

            // Reset before loading so a Cancel left over from an earlier run is not read at the
            // check below.
            m_spotMeasureWindow.DialogResult = DialogResult.None;
            // If loading fails, the lock taken above is released and the run ends.
            if (!this.m_spotMeasureWindow.LoadFromJob((Job)theMeasureJob, theMeasureJob.Name, false))
            {
                if (theMeasureJob.Id != -1 && !theMeasureJob.IsTemplate)
                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(theMeasureJob.Id, false);
                Cursor = Cursors.Default;
                m_isOpeningJob = false;
                return;
            }

            Cursor = Cursors.Default;
            if (this.m_spotMeasureWindow.DialogResult == DialogResult.Cancel)
            {
                if (theMeasureJob.Id != -1 && !theMeasureJob.IsTemplate) // if the user chose to back out of the measWin, then we must unlock the db item we had locked
                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(theMeasureJob.Id, false);
                m_isOpeningJob = false;
                return;
            }
            else
            {
                // The window stays invisible while it is centred and clamped to the screen. It is
                // then shown with this form as owner, and only after that is this form hidden.
                // SetStandardSize runs after Show.
                this.m_spotMeasureWindow.Visible = false;
      
                GUITools.CenterFormOnParent(this.m_spotMeasureWindow, this);
                keepRunWindowOnScreen();
                this.m_spotMeasureWindow.Show(this);
                this.m_spotMeasureWindow.SetStandardSize();
                Hide();
                if (jobID != -1 && !theMeasureJob.IsTemplate)
                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(jobID, false);

                // The getting-started dialog opens modally over the measure window unless the user
                // setting turns it off.
                if (!telraLor.Properties.Settings.UserSettings.DoNotShowGettingStartedDlg)
                {
                    MeasureWinInstructionDlg dlg = new MeasureWinInstructionDlg();
                    dlg.ShowDialog(this.m_spotMeasureWindow);
                }
                m_isOpeningJob = false;
            }
        }

        /// <summary>
        /// Loads a job from a template -- basically creates a new job, using the template as its foundation.
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        private Job CreateJobFromTemplate(Job job)
        {
            Job newJob = new Job(job);
            newJob.Id = -1;
            return newJob;
        }

        private void measureWindow_JobChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes this form only when the user closes the measure window or the wizard. Other close
        /// reasons leave this form open.
        /// </summary>
        private void measureWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // if hte user is closing the m_spotMeasureWindow directly via the 'X", go ahead and close everything.
                Close();
            }
        }

        /// <summary>
        /// Returns from the measure window or the wizard. The sender must be a SpotMeasureDlg or a
        /// SpotTemplateWizard; any other sender returns without showing this form. The caller is
        /// hidden, the first page of the list is batch-loaded with the grid's filter and run jobs
        /// included, the grid is filled through LoadBatchJobs in back-click mode, and this form is
        /// shown.
        /// </summary>
        private void measWindow_BackClicked(object sender, EventArgs e)
        {
            // if we're coming back from the m_spotMeasureWindow or the TemplateWizard, we need to go back to a job list, not
            // a job summary.  When the user goes into a job, via a button or a meas/spec link, we give the QA all jobs/templates.  
            // When the user returns
            // to the match win, we set the match win to the jobs only (as it can handle it).  Thus the xcp must return a job list
            JobBatchParams jbp;
            if (sender is SpotMeasureDlg)
                ((SpotMeasureDlg)sender).Hide();
            else if (sender is SpotTemplateWizard)
                ((SpotTemplateWizard)sender).Hide();
            else
                return;
            jbp = initJobBatchParams();
            if (jbp != null)
            {
                jbp.JobReturnType = 1;
                jbp.JobTemplateReturnType = 1;
                jbp.JobFilter = jobListGrid1.Filter;
                jbp.JobFilter.IncludeRunJobs = true;
                ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(this, jbp);
                LoadBatchJobs(jobListGrid1.Filter, jbp, false, false, true);
            }
            Show();
        }

        /// <summary>
        /// Returns parameters for the first page of 40 rows with no filter. Callers set the filter
        /// and return types.
        /// </summary>
        private JobBatchParams initJobBatchParams()
        {
            JobBatchParams ret = new JobBatchParams();
            ret = new JobBatchParams() { JobFilter = null, PageIndex = 1, PageSize = 40 };
            return ret;

        }

        /// <summary>
        /// JOB tab, Add Job button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jobAddButton_Click(object sender, EventArgs e)
        {
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this)) return;

            Cursor = Cursors.WaitCursor;

            // load the wizard window
            SpotTemplateWizard form = new SpotTemplateWizard(this, false, true, "");
            form.BackClickedFromMeasWin += measWindow_BackClicked;
            form.FromClosedFromMeasWin += measureWindow_FormClosed;
            form.SaveAndRun += SpotTemplateWizard_SaveAndRun;
            form.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
            form.LoadFromJob(createDefaultJob(), null);
            Cursor = Cursors.Default;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                jobListGrid1.ResetFilter();
                jobListGrid1.RefreshMatchJobList(true, false);
            }
            else if (form.DialogResult == DialogResult.Cancel)
            {
                // reshow form if it comes back from the wizard win
                if (m_spotMeasureWindow != null)
                    m_spotMeasureWindow.Select();
            }
        }
        
        /// <summary>
        /// an optimization function our the xcp that takes one action instead of several.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SpotTemplateWizard_SaveAndRun(object sender, EventArgs e)
        {
            SpotTemplateWizard wizard = sender as SpotTemplateWizard;
            // take the job from the wizard and load the the measure window from it.
            // this is the same functionality as in the job grid run button, but with a newly saved job.
            Job job = wizard.SavedJob;
      
            if (m_spotMeasureWindow == null)
            {
                this.m_spotMeasureWindow = new SpotMeasureDlg();
                this.m_spotMeasureWindow.BackClicked += this.measWindow_BackClicked;
                this.m_spotMeasureWindow.FormClosed += this.measureWindow_FormClosed;
            }
            // The lock is taken by the new job's Id but released through the converted job's ID.
            // Every unlock path below uses theMeasureJob.ID.
            ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, true);
            PelvaNix.Job theMeasureJob = ObjectConverter.NewJobToOldJob(job);

            // Cleared before loading so a Cancel left from an earlier load is not read.
            m_spotMeasureWindow.DialogResult = DialogResult.None;
            if (!this.m_spotMeasureWindow.LoadFromJob((Job)job, job.Name, false))
            {
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(theMeasureJob.ID, false);
                Cursor = Cursors.Default;
                return;
            }

            Cursor = Cursors.Default;
            if (this.m_spotMeasureWindow.DialogResult == DialogResult.Cancel)
            {

                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(theMeasureJob.ID, false);
                return;
            }
            else
            {
                // *** This is the key to the transition from match win to measure win. ***
                GUITools.CenterFormOnParent(this.m_spotMeasureWindow, this);
                keepRunWindowOnScreen();
                // Here the window is hidden after it has been positioned, and then shown with this
                // form as owner.
                this.m_spotMeasureWindow.Visible = false;
                this.m_spotMeasureWindow.Show(this);
                Hide();
                wizard.Hide();
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(theMeasureJob.ID, false);

                if (!telraLor.Properties.Settings.UserSettings.DoNotShowGettingStartedDlg)
                {
                    MeasureWinInstructionDlg dlg = new MeasureWinInstructionDlg();
                    dlg.ShowDialog(this);
                }
            }

        }

        /// <summary>
        /// Moves the run window, centred on this window, inside the working area of this window's
        /// screen. Mono: it opens maximized, but without a window manager it keeps its normal size
        /// (768x865), which centred on this smaller window reached past the screen's top, and its
        /// first Show put it at the default place instead of where it was set.
        /// </summary>
        private void keepRunWindowOnScreen()
        {
            // The window is switched to Normal so Left, Top, Width and Height are its normal
            // bounds. Its position is set manually and clamped into the working area, and then its
            // previous state is restored. For example, with the area's top at 0, bottom at 1040, a
            // height of 865 and a top of -50: Min(-50, 175) is -50 and Max(0, -50) is 0. A window
            // wider than the area is pinned to the area's left edge.
            Form form = this.m_spotMeasureWindow;
            Rectangle area = Screen.FromControl(this).WorkingArea;
            FormWindowState fws = form.WindowState;
            form.WindowState = FormWindowState.Normal;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width)),
                                      Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height)));
            form.WindowState = fws;
        }

        /// <summary>
        /// Returns an unsaved copy, with Id -1, that has no scans and no sample sets and is flagged
        /// as a spot job.
        /// </summary>
        Job duplicateJobWithoutScans(Job job)
        {
            Job newJob = new Job(job);
            newJob.IsSpotJob = true;
            newJob.Id = -1;
            newJob.Scans = new Scan[0];
            newJob.Sets = new SampleSet[0];
            return newJob;
        }

        /// <summary>
        /// Makes a unique name from the localized copy word, written C here. "Alpha" becomes "Alpha
        /// C". A name already containing " C", such as "Alpha C 3", loses its trailing digits and
        /// spaces to give "Alpha C". While the name is taken, trailing digits are stripped and "
        /// 1", " 2" and so on are appended. The counter starts at 0 on each call, so "Alpha C 1" is
        /// reused if it is free.
        /// </summary>
        string createDuplicateJobName(string name)
        {
            string modifiedName = name;

            if (modifiedName.Contains(" " + telraLor.Strings.QueryStrings.Copy))
            {
                modifiedName = modifiedName.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                modifiedName = modifiedName.Trim();
            }
            else
            {
                modifiedName = modifiedName + " " + telraLor.Strings.QueryStrings.Copy;
            }

            //stick in a counter as well
            int counter = 0;
            // All job ids and names are fetched once, and every candidate is checked against this
            // single table.
            System.Data.DataTable dt = ChromaDatabase.GlobalChromaDatabase.SelectAllJobIdNameList();
            while (jobNameAlreadyUsed(modifiedName, dt))
            {
                modifiedName = modifiedName.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                modifiedName = modifiedName.Trim();
                modifiedName += " ";
                modifiedName += ++counter;
            }

            return modifiedName;

        }

        /// <summary>
        /// Returns false for a null or empty table. Otherwise it scans the Name column with an
        /// exact, case-sensitive string comparison.
        /// </summary>
        private bool jobNameAlreadyUsed(string name, System.Data.DataTable dt)
        {
            if (dt == null || dt.Rows == null || dt.Rows.Count < 1)
                return false;
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["Name"].ToString() == name)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// One confirmation covers all selected rows. The first pass collects ids and stops the
        /// whole delete if any job is locked, so nothing is deleted in that case. The second pass
        /// deletes in order and stops at the first failure, keeping deletions already made. The
        /// list is refreshed afterwards either way.
        /// </summary>
        private void jobDelButton_Click_1(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(Strings.MasterLocalizationList.AreYouSureYouWantToDeleteThisJob, "",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            if (res == DialogResult.OK)
            {
                List<int> delIDs = new List<int>();

                Cursor = Cursors.WaitCursor;
                foreach (System.Windows.Forms.DataGridViewRow row in jobListGrid1.jobGridView.SelectedRows)
                {
                    // The job id is read as integer text from the row's first cell.
                    int id = int.Parse(jobListGrid1.jobGridView[0, row.Index].Value.ToString());
                    //if we dont have it loc'd, add to list for deletion. otherwise stop everything and throw error dialog
                    if (!ChromaDatabase.GlobalChromaDatabase.GetJobLocked(id))
                        delIDs.Add(id);
                    else
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(Strings.MessageBoxStrings.JobLocked);
                        return;
                    }
                }

                //if we actually got all the way through and have good ids to delete, then do so.
                foreach (int delID in delIDs)
                {
                    bool ok = ChromaDatabase.GlobalChromaDatabase.DeleteJob(delID);
                    if (!ok)
                    {
                        MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                        break;
                    }
                }
                // Refreshing after a partial failure lets the grid show which jobs were actually
                // removed.
                refreshJobButton_Click_1(null, null);
                Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Edits the selected job in the wizard. The job must not be locked elsewhere, its
        /// PantoneLive colors must be filled in, and this handler must be able to lock it before
        /// the wizard opens. OK reloads the list with the current filter. Cancel brings an existing
        /// measure window to the front. The lock is released at the end.
        /// </summary>
        private void jobEditButton_Click(object sender, EventArgs e)
        {
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this)) return;

            Cursor = Cursors.WaitCursor;

            Job job = jobListGrid1.SelectedJob();
            if (job == null)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(job.Id))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Strings.MessageBoxStrings.JobLocked);
                return;
            }

            if (job.HasPantoneColors())
            {
                if (!JobUtils2.FillInPantoneLiveColors(this, ref job))
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }

            if (!ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, true))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            // True only for a saved job, not a template; it is passed as the wizard's second
            // constructor argument.
            bool lockedForJob = false;

            if (!job.IsTemplate)
                lockedForJob = true;

            // all jb has a logo
            JobFile logo = job.Logo; 

            // all Job edits come from Match Window
            SpotTemplateWizard form = new SpotTemplateWizard(this, lockedForJob, job.IsTemplate, job.Name);

            // respond to event that essentially allows user to return back to this window.
            form.BackClickedFromMeasWin += measWindow_BackClicked;

            form.FromClosedFromMeasWin += measureWindow_FormClosed;
            form.SaveAndRun += SpotTemplateWizard_SaveAndRun;
            form.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
            // The job's logo file is passed along so the wizard starts with it.
            form.LoadFromJob(job, logo);
            Cursor = Cursors.Default;
            if (form.DialogResult == DialogResult.Cancel)
            {
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, false);
                return;
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Refresh MatchWindow JobList, but with current filter.
                jobListGrid1.RefreshMatchJobList(false, false);
            }
            else if (form.DialogResult == DialogResult.Cancel)
            {
                // reshow form if it comes back from the wizard win
                if (m_spotMeasureWindow != null)
                    m_spotMeasureWindow.Select();
            }
            // Released after the wizard closes, on OK and on any other result.
            ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, false);
        }

        /// <summary>
        /// Saves a copy of the selected job under a unique name. The copy has no scans or sample
        /// sets, a scan count of 0, a new ColorBar with Id 0 in place of the source's, and its scan
        /// submit dates reset. It keeps the source's template flag. A null result from AddJob shows
        /// LastError. Success resets the filter and reloads the list without keeping the selection.
        /// </summary>
        private void jobDupButton_Click(object sender, EventArgs e)
        {
            Job curJob = jobListGrid1.SelectedJob();
            if (curJob == null)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            Job job = duplicateJobWithoutScans(curJob);

            Cursor = Cursors.WaitCursor;


            job.Name = createDuplicateJobName(job.Name);

            // Replacing the copied color bar means the duplicate does not carry over the source
            // job's color bar.
            ColorBar originalcb = new ColorBar();

            job.ColorBar = originalcb;
            job.ColorBar.Id = 0;
            job.ResetScanSubmitDates = true;

            job.ScanCount = 0;
            job = ChromaDatabase.GlobalChromaDatabase.AddJob(job, job.IsTemplate, -1);
            Cursor = Cursors.Default;
            if (job == null)
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            else
            {
                bool preserveSelectedJob = false;
                jobListGrid1.ResetFilter();
                jobListGrid1.RefreshMatchJobList(true, preserveSelectedJob);
            }
        }

        /// <summary>
        /// Checks the network, reloads the list with the current filter, and recomputes controls
        /// because the selection may have changed.
        /// </summary>
        private void refreshJobButton_Click_1(object sender, EventArgs e)
        {
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this)) return;
            
            jobListGrid1.RefreshMatchJobList(false, false);
            updateControls();
        }

        /// <summary>
        /// The run menu item goes through the run button handler, including its guard against
        /// opening twice.
        /// </summary>
        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobRunButton_Click(jobRunButton, new EventArgs());
        }

        /// <summary>
        /// Turns a saved, unlocked job into a new template. The job is read as a non-template. If
        /// it is already a template, a message is shown and nothing else happens. The copy gets
        /// IsTemplate true, a scan count of 0, no sample sets and Id -1, and is saved through the
        /// save dialog. The list is then reloaded.
        /// </summary>
        private void convertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            int id = jobListGrid1.SelectedJobID();
            if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(id))
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Strings.MessageBoxStrings.JobLocked);
                return;
            }

            Job origJob = ChromaDatabase.GlobalChromaDatabase.GetJob(this, id, true, true, false, false);
            if (origJob == null)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }

            if (origJob.IsTemplate)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Strings.MasterLocalizationList.AlreadyTemplate);
                return;
            }


            // Create a total duplicate
            Job newTemplate = new Job(origJob);
            newTemplate.IsTemplate = true;
            newTemplate.ScanCount = 0;
            newTemplate.Sets = new SampleSet[0];
            newTemplate.Id = -1;

            SaveTemplateFromConversion(newTemplate);

            jobListGrid1.RefreshMatchJobList(false, false);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Makes sure the template has a tolerance that carries a mid-tone spread. The tolerance's
        /// own value is used when it exists and is 0 or more. Otherwise the default for the color
        /// standard is used; for example, a stored value of -1 is replaced. A missing tolerance is
        /// created and added to the template.
        /// </summary>
        private void SaveMts(Job newTemplate)
        {
            // the MTS should be set in the actual tolerance, and seeded with the MTS in the calorstandard if it doesn't already exist
            Tolerance addedTol = newTemplate.FindToleranceForMidToneSpread();
            double defaultMTS = -1;
            if (addedTol != null && addedTol.ColorObject.HasMidToneSpread)
            {
                defaultMTS = addedTol.ColorObject.GetMidToneSpread();
                if (defaultMTS < 0) defaultMTS = getDefaultMidToneSpread(newTemplate.ColorStandardFileName);
            }
            else
            {
                defaultMTS = getDefaultMidToneSpread(newTemplate.ColorStandardFileName);
            }
            if (addedTol == null)
            {
                addedTol = new Tolerance();
                addedTol.ColorObject.AddMidToneSpread(defaultMTS);
                newTemplate.AddTolerance(addedTol);
            }
            else
            {
                if (addedTol.ColorObject.HasMidToneSpread)
                    addedTol.ColorObject.SetMidToneSpread(defaultMTS);
                else
                    addedTol.ColorObject.AddMidToneSpread(defaultMTS);
            }

        }
        /// <summary>
        /// When tints are not locked, looks up the spread for the standard in the ISO table if the
        /// name is an ISO standard, otherwise in the G7 table. A result of exactly 0, which is also
        /// what locked tints leave, falls back to the global tolerance's MidToneSpread.
        /// </summary>
        private double getDefaultMidToneSpread(string standardName)
        {
            double defaultMTS = 0;
            GlobalTolerance defaultTol = ChromaDatabase.GlobalChromaDatabase.GetTolerance(true, false);
            if (!defaultTol.TintsLocked)
            {
                if (ISOColors.IsISOStandard(standardName))
                {
                    defaultMTS = ISOColors.GlobalIsoColors.FindMidToneSpreadForStandard(standardName);
                }
                else
                {
                    defaultMTS = G7Colors.GlobalG7Colors.FindMidToneSpreadForStandard(standardName);
                }
            }
            if (defaultMTS == 0) defaultMTS = defaultTol.MidToneSpread;
            return defaultMTS;
        }

        /// <summary>
        /// Asks for the template's name, ID and groups. On OK, the chosen groups are combined with
        /// the editable groups through ORGroups. The template is stamped with the time and user
        /// name, gets its mid-tone spread, and is made PantoneLive-friendly. It is then added when
        /// its Id is -1, or it updates the record with the chosen ID. A cancelled dialog leaves the
        /// template non-null, so no error is shown.
        /// </summary>
        private void SaveTemplateFromConversion(Job newTemplate)
        {
            bool modified = false;
            SaveJobIDDlg saveJobIdDlg = new SaveJobIDDlg();
            Group[] allGroups = ChromaDatabase.GlobalChromaDatabase.User.Groups;
            Group[] editableGroups;

            Group[] selectedGroups = ChromaDatabase.FilterGroupsForUser(newTemplate.Groups, out editableGroups);
            saveJobIdDlg.SetJob(newTemplate.Id, newTemplate.Name, allGroups, selectedGroups);
            if (saveJobIdDlg.ShowDialog() == DialogResult.OK)
            {
                newTemplate.Name = saveJobIdDlg.SelectedName;
                newTemplate.Id = saveJobIdDlg.SelectedID;
                newTemplate.Groups = ChromaDatabase.ORGroups(saveJobIdDlg.SelectedGroups, editableGroups);
                // Stores the local clock time with no UTC or local kind attached.
                newTemplate.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

                Cursor = Cursors.WaitCursor;
                newTemplate.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                // the mid tone spread must be saved in the tolerance object
                SaveMts(newTemplate);
                // The returned job replaces the local reference, so this converted job is the one
                // that gets saved.
                newTemplate = Job.CeatePantoneLiveFriendlyJob(newTemplate, true);

                // The Id stays -1 unless the dialog returned an existing ID; in that case the
                // update path overwrites that record.
                if ((newTemplate).Id == -1)
                {
                    newTemplate = ChromaDatabase.GlobalChromaDatabase.AddJob(newTemplate, true, -1);
                }
                else
                {
                    newTemplate.ResetScanSubmitDates = true;
                    newTemplate = ChromaDatabase.GlobalChromaDatabase.UpdateJob(newTemplate, modified, true);
                }
            }
            Cursor = Cursors.Default;
            // AddJob and UpdateJob return null on failure, and LastError then holds the message.
            if (newTemplate == null)
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
        }

        /// <summary>
        /// Context-menu handlers pass this form as sender; the button handlers they call do not
        /// read sender.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobAddButton_Click(this, new EventArgs());
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobDelButton_Click_1(this, new EventArgs());
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobEditButton_Click(this, new EventArgs());
        }

        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobDupButton_Click(this, new EventArgs());
        }

        /// <summary>
        /// Holds the non-control components created with it, the context menu and tooltip, so
        /// Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is disposed only on an explicit dispose. The base class then disposes the
        /// form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies localized layout and text from the form's resources by
        /// control name, and wires the click handlers. The order in the context menu's AddRange
        /// sets the indexes that ContextMenuItem relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchWindow));
            this.jobRunButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.jobDupButton = new System.Windows.Forms.Button();
            this.jobEditButton = new System.Windows.Forms.Button();
            this.jobDelButton = new System.Windows.Forms.Button();
            this.jobAddButton = new System.Windows.Forms.Button();
            this.jobListGrid1 = new JobListGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.runJobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertJobToTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.navBar1 = new NavBar();
            this.statusStrip1 = new StatusStrip();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // jobRunButton
            // 
            resources.ApplyResources(this.jobRunButton, "jobRunButton");
            this.jobRunButton.BackColor = System.Drawing.Color.Transparent;
            this.jobRunButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobRunButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobRunButton.FlatAppearance.BorderSize = 0;
            this.jobRunButton.Image = telraLor.Properties.Resources.play_sm;
            this.jobRunButton.Name = "jobRunButton";
            this.toolTip1.SetToolTip(this.jobRunButton, resources.GetString("jobRunButton.ToolTip"));
            this.jobRunButton.UseVisualStyleBackColor = false;
            this.jobRunButton.Click += new System.EventHandler(this.jobRunButton_Click);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.Image = telraLor.Properties.Resources.refreshButton;
            this.refreshButton.Name = "refreshButton";
            this.toolTip1.SetToolTip(this.refreshButton, resources.GetString("refreshButton.ToolTip"));
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshJobButton_Click_1);
            // 
            // jobDupButton
            // 
            resources.ApplyResources(this.jobDupButton, "jobDupButton");
            this.jobDupButton.BackColor = System.Drawing.Color.Transparent;
            this.jobDupButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobDupButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobDupButton.FlatAppearance.BorderSize = 0;
            this.jobDupButton.Image = telraLor.Properties.Resources.dupBookButton;
            this.jobDupButton.Name = "jobDupButton";
            this.toolTip1.SetToolTip(this.jobDupButton, resources.GetString("jobDupButton.ToolTip"));
            this.jobDupButton.UseVisualStyleBackColor = false;
            this.jobDupButton.Click += new System.EventHandler(this.jobDupButton_Click);
            // 
            // jobEditButton
            // 
            resources.ApplyResources(this.jobEditButton, "jobEditButton");
            this.jobEditButton.BackColor = System.Drawing.Color.Transparent;
            this.jobEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobEditButton.FlatAppearance.BorderSize = 0;
            this.jobEditButton.Image = telraLor.Properties.Resources.edit_22x22;
            this.jobEditButton.Name = "jobEditButton";
            this.toolTip1.SetToolTip(this.jobEditButton, resources.GetString("jobEditButton.ToolTip"));
            this.jobEditButton.UseVisualStyleBackColor = false;
            this.jobEditButton.Click += new System.EventHandler(this.jobEditButton_Click);
            // 
            // jobDelButton
            // 
            resources.ApplyResources(this.jobDelButton, "jobDelButton");
            this.jobDelButton.BackColor = System.Drawing.Color.Transparent;
            this.jobDelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobDelButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobDelButton.FlatAppearance.BorderSize = 0;
            this.jobDelButton.Image = telraLor.Properties.Resources.delete_icon_18x18;
            this.jobDelButton.Name = "jobDelButton";
            this.toolTip1.SetToolTip(this.jobDelButton, resources.GetString("jobDelButton.ToolTip"));
            this.jobDelButton.UseVisualStyleBackColor = false;
            this.jobDelButton.Click += new System.EventHandler(this.jobDelButton_Click_1);
            // 
            // jobAddButton
            // 
            resources.ApplyResources(this.jobAddButton, "jobAddButton");
            this.jobAddButton.BackColor = System.Drawing.Color.Transparent;
            this.jobAddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobAddButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobAddButton.FlatAppearance.BorderSize = 0;
            this.jobAddButton.Image = telraLor.Properties.Resources.add_icon_18x18;
            this.jobAddButton.Name = "jobAddButton";
            this.toolTip1.SetToolTip(this.jobAddButton, resources.GetString("jobAddButton.ToolTip"));
            this.jobAddButton.UseVisualStyleBackColor = false;
            this.jobAddButton.Click += new System.EventHandler(this.jobAddButton_Click);
            // 
            // jobListGrid1
            // 
            resources.ApplyResources(this.jobListGrid1, "jobListGrid1");
            this.jobListGrid1.AllowMultiSelect = true;
            this.jobListGrid1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.jobListGrid1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.jobListGrid1.IsLoading = true;
            this.jobListGrid1.Name = "jobListGrid1";
            this.jobListGrid1.RowHeight = 0;
            this.jobListGrid1.ShowJobs = false;
            this.toolTip1.SetToolTip(this.jobListGrid1, resources.GetString("jobListGrid1.ToolTip"));
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.runJobToolStripMenuItem,
                this.newToolStripMenuItem,
                this.deleteToolStripMenuItem,
                this.editToolStripMenuItem,
                this.duplicateToolStripMenuItem,
                this.convertJobToTemplateToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.ToolTip"));
            // 
            // runJobToolStripMenuItem
            // 
            resources.ApplyResources(this.runJobToolStripMenuItem, "runJobToolStripMenuItem");
            this.runJobToolStripMenuItem.Name = "runJobToolStripMenuItem";
            this.runJobToolStripMenuItem.Click += new System.EventHandler(this.runToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // duplicateToolStripMenuItem
            // 
            resources.ApplyResources(this.duplicateToolStripMenuItem, "duplicateToolStripMenuItem");
            this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.duplicateToolStripMenuItem_Click);
            // 
            // convertJobToTemplateToolStripMenuItem
            // 
            resources.ApplyResources(this.convertJobToTemplateToolStripMenuItem, "convertJobToTemplateToolStripMenuItem");
            this.convertJobToTemplateToolStripMenuItem.Name = "convertJobToTemplateToolStripMenuItem";
            this.convertJobToTemplateToolStripMenuItem.Click += new System.EventHandler(this.convertToolStripMenuItem_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.panel1.Controls.Add(this.moduleTitle);
            this.panel1.Controls.Add(this.navBar1);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // moduleTitle
            // 
            resources.ApplyResources(this.moduleTitle, "moduleTitle");
            this.moduleTitle.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.moduleTitle.Name = "moduleTitle";
            this.toolTip1.SetToolTip(this.moduleTitle, resources.GetString("moduleTitle.ToolTip"));
            // 
            // navBar1
            // 
            resources.ApplyResources(this.navBar1, "navBar1");
            this.navBar1.BackColor = System.Drawing.Color.Transparent;
            this.navBar1.Name = "navBar1";
            this.toolTip1.SetToolTip(this.navBar1, resources.GetString("navBar1.ToolTip"));
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // MatchWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.jobRunButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.jobDupButton);
            this.Controls.Add(this.jobEditButton);
            this.Controls.Add(this.jobDelButton);
            this.Controls.Add(this.jobAddButton);
            this.Controls.Add(this.jobListGrid1);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "MatchWindow";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Indexes into contextMenuStrip1.Items. Each value must match the position its item was
        /// given in InitializeComponent.
        /// </summary>
        enum ContextMenuItem
        {
            runJob = 0,
            newJob = 1,
            delJob = 2,
            editJob = 3,
            dupJob = 4,
            renameJob = 5
        }
    }
}
