/*
 * Shows the list of spec job templates and lets the user add, delete, edit, duplicate and refresh
 * them, all through one shared window instance. Permissions for the current database user are
 * cached in three flags, recomputed whenever the user changes, and combined with the grid's
 * selection count in updateControls to enable the buttons and the matching context-menu items. The
 * grid's run and delete events and the menu items all route into the button handlers, so each
 * action passes the same checks. Each action first checks the network, then works through the
 * global ChromaDatabase and refreshes the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.Devices;
using telraLor.Strings;

namespace telraLor
{
    public class SpecWindow : Form
    {
        /// <summary>
        /// Positions of the items in contextMenuStrip1, which must match the order they are added
        /// in InitializeComponent, since updateControls indexes the menu by these values.
        /// </summary>
        private enum ContextMenuItem : int
        {
            newJob = 0,
            delJob,
            editJob,
            dupJob
        }

        private static SpecWindow s_specWindow = null;
        /// <summary>
        /// Created on first access and kept from then on; when the home window exists, the form is
        /// sized to fit its screen and its closing is reported to the home window.
        /// </summary>
        public static SpecWindow GlobalSpecWindow
        {
            get
            {
                if (s_specWindow == null)
                {
                    s_specWindow = new SpecWindow();
                    if (Program.HomeWindow != null)
                    {
                        GUITools.AdjustFormSizeToFitInsideScreen(Program.HomeWindow, s_specWindow);
                        s_specWindow.FormClosed += new FormClosedEventHandler(Program.HomeWindow.BranchWin_FormClosed);
                    }
                }
                return s_specWindow;
            }
        }

        /// <summary>
        /// Cached permission flags for the current user, set in the constructor and refreshed in
        /// GlobalChromaDatabase_UserChanged.
        /// </summary>
        private bool m_canEdit = false;
        private bool m_canAdd = false;
        private bool m_canDelete = false;

        private System.Windows.Forms.Button jobAddButton;
        private System.Windows.Forms.Button jobDelButton;
        private System.Windows.Forms.Button jobEditButton;
        private System.Windows.Forms.Button jobDupButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
        private System.Windows.Forms.Button refreshButton;
        private JobListGrid jobListGrid1;
        private StatusStrip statusStrip1;
        private NavBar navBar1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label moduleTitle;
        private System.ComponentModel.IContainer components = null;

        public SpecWindow()
        {
            InitializeComponent();

            this.Text = GUITools.MakeAssemblyNameVersion();
            ChromaDatabase.GlobalChromaDatabase.UserChanged += new EventHandler(GlobalChromaDatabase_UserChanged);

            m_canEdit = UserUtils.CanEditSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canAdd = UserUtils.CanAddSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canDelete = UserUtils.CanDeleteSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);

            // The grid events and the shared context menu are wired here, after
            // InitializeComponent has created the controls they refer to.
            jobListGrid1.RunJobEvent += new EventHandler(jobEditButton_Click);
            jobListGrid1.DeleteJobEvent += new EventHandler(JobListGrid1_DeleteJobEvent);
            jobListGrid1.JobSelectionChanged += new EventHandler(JobListGrid1_JobSelectionChanged);
            jobListGrid1.ContextMenuStrip = contextMenuStrip1;

            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Spec);

            jobListGrid1.Select();

            updateControls();
        }

        /// <summary>
        /// Going through the button's state means a delete request from the grid is ignored
        /// whenever updateControls has disabled the button, for example with no selection or
        /// without delete permission.
        /// </summary>
        private void JobListGrid1_DeleteJobEvent(object sender, EventArgs e)
        {
            // if del button is disabled, do nothing
            if (jobDelButton.Enabled && jobDelButton.Visible)
                jobDelButton_Click(jobDelButton, new EventArgs());
        }

        private void JobListGrid1_JobSelectionChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            m_canEdit = UserUtils.CanEditSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canAdd = UserUtils.CanAddSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);
            m_canDelete = UserUtils.CanDeleteSpecBranch(ChromaDatabase.GlobalChromaDatabase.User);

            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Spec);

            // A hidden form keeps its current list and button states; only a visible one is closed
            // or refreshed here.
            if (this.Visible)
            {
                // A user who may no longer enter this branch is sent back to the form registered
                // as HomeWin, if one is found.
                if (!UserUtils.CanEnterSpecBranch(ChromaDatabase.GlobalChromaDatabase.User))
                {
                    this.Hide();
                    Form home = Program.FindForm("HomeWin");
                    if (home != null)
                        home.Show();
                }
                else
                {
                    // Both flags are passed as true here, whereas the refresh button passes false
                    // for both.
                    jobListGrid1.RefreshJobList(true, true);
                    updateControls();
                }
            }
        }

        /// <summary>
        /// Add needs only permission, delete needs at least one selected row, and edit and
        /// duplicate need exactly one. Duplicate is tied to the add permission because it creates a
        /// new template. Each menu item copies its button's state; for example, two selected rows
        /// enable delete but disable edit and duplicate.
        /// </summary>
        private void updateControls()
        {
            jobAddButton.Enabled = m_canAdd;
            contextMenuStrip1.Items[(int)ContextMenuItem.newJob].Enabled = jobAddButton.Enabled;

            jobDelButton.Enabled = jobListGrid1.SelectedCount > 0 && m_canDelete;
            contextMenuStrip1.Items[(int)ContextMenuItem.delJob].Enabled = jobDelButton.Enabled;

            jobEditButton.Enabled = jobListGrid1.SelectedCount == 1 && m_canEdit;
            contextMenuStrip1.Items[(int)ContextMenuItem.editJob].Enabled = jobEditButton.Enabled;

            jobDupButton.Enabled = jobListGrid1.SelectedCount == 1 && m_canAdd;
            contextMenuStrip1.Items[(int)ContextMenuItem.dupJob].Enabled = jobDupButton.Enabled;
        }

        /// <summary>
        /// With resetFilter, the caller's filter is discarded and the grid's reset filter is loaded
        /// instead. IsLoading is raised around LoadJobs. The caller's jbp object has its
        /// JobTemplateReturnType set to 0, and nothing else in it is read here.
        /// </summary>
        public void LoadBatchJobs(JobFilter filter, JobBatchParams jbp, bool resetFilter = false)
        {
            if (resetFilter)
            {
                jobListGrid1.ResetFilter();
                filter = jobListGrid1.Filter;
            }

            jobListGrid1.IsLoading = true;

            jbp.JobTemplateReturnType = 0;
            jobListGrid1.LoadJobs(filter);

            jobListGrid1.IsLoading = false;

            updateControls();

            statusStrip1.RefreshAll();
        }

        private void jobAddButton_Click(object sender, EventArgs e)
        {
            //Check network connection status, any log in user can do it without needing to be an administrator
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            this.Cursor = Cursors.WaitCursor;

            SpecJobWindow job = new SpecJobWindow(this);
            job.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);

            // Prevent color standard 'Default' (0) on new templates in Spec
            Job newSpecJob = ChromaDatabase.GlobalChromaDatabase.CreateDefaultJob();
            newSpecJob.ColorStandardFileName = string.Empty;

            job.LoadFromJob(newSpecJob);

            this.Cursor = Cursors.Default;

            // The wait cursor is cleared before the modal dialog opens; only an OK result resets
            // the filter and refreshes the list.
            if (job.ShowDialog(this) == DialogResult.OK)
            {
                jobListGrid1.ResetFilter();
                jobListGrid1.RefreshJobList(
                    true,
                    false);
            }
        }

        /// <summary>
        /// The copy constructor duplicates the settings, the id is set to -1, and the scans are
        /// replaced by an empty array, so no measurements are carried over.
        /// ValidateJobWithColorDrive takes the job by ref and may replace it, so the returned
        /// reference can differ from the one first built.
        /// </summary>
        private Job duplicateJobWithoutScans(Job job)
        {
            Job newJob = new Job(job);
            newJob.Id = -1;

            newJob.Scans = new Scan[0]; //Yes, we actually want these wiped out

            // Without this, Spec job duplication does not check for Color Drive jobs
            SpecJobWindow.ValidateJobWithColorDrive(this, ref newJob);

            return newJob;
        }

        /// <summary>
        /// Example, with Copy standing for the localized copy word: 'Press A' becomes 'Press A
        /// Copy'; if that is taken, ' 1' is appended, then ' 2' and so on. A name that already
        /// contains ' Copy' first loses its trailing digits, so 'Press A Copy 3' restarts from
        /// 'Press A Copy'.
        /// </summary>
        private string createDuplicateJobName(string name)
        {
            string newName = name; //existing job name

            //append the new name with "Copy" if not done so already
            if (newName.Contains(" " + telraLor.Strings.QueryStrings.Copy))
            {
                newName = newName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                newName = newName.Trim();
            }
            else
            {
                newName += " " + telraLor.Strings.QueryStrings.Copy;
            }

            //the new job name should be different from the existing job names
            //need to append the new name with index, for example, "Copy 001" etc.
            int index = 0;
            // The base name is tried first, then 1, 2, 3 and so on, so the result uses the lowest
            // free number. Each pass strips the previous number before appending the next.
            DataTable dt = ChromaDatabase.GlobalChromaDatabase.SelectAllJobIdNameList();
            while (jobNameAlreadyUsed(newName, dt) == true)
            {
                newName = newName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                newName = newName.Trim();
                newName += " ";
                newName += (++index).ToString();
            }

            return newName;
        }


        /// <summary>
        /// Compares against the Name column with exact, case-sensitive string equality; a null or
        /// empty table counts as no match.
        /// </summary>
        private bool jobNameAlreadyUsed(string name, DataTable dt)
        {
            if (dt == null || dt.Rows == null || dt.Rows.Count < 1) return false;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["Name"].ToString() == name)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Deletion runs in two passes: every selected row is first checked for a lock, and a
        /// single locked job cancels the whole operation before anything is deleted.
        /// </summary>
        private void jobDelButton_Click(object sender, EventArgs e)
        {
            //Check network connection status, any log in user can do it without needing to be an administrator
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            DialogResult result = MessageBox.Show(
                telraLor.Strings.MessageBoxStrings.AreYouSureDeleteTemplate, "",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning);

            if (result == DialogResult.OK)
            {
                var jobIdsDel = new List<int>();

                //Array of DataGridViewRow(s
                this.Cursor = Cursors.WaitCursor;
                foreach (DataGridViewRow rowSel in jobListGrid1.jobGridView.SelectedRows)
                {
                    // The id cell's value is cast to string and parsed with int.Parse, so it must
                    // hold digit text.
                    int id = int.Parse((string)jobListGrid1.jobGridView[(int)JobListGrid.JobColumn.id, rowSel.Index].Value);

                    // view a job and deletes without returning to grid
                    if (!ChromaDatabase.GlobalChromaDatabase.GetJobLocked(id))
                        jobIdsDel.Add(id);
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(
                            telraLor.Strings.MessageBoxStrings.JobLocked);
                        return;
                    }
                }

                // Deletion stops at the first failure and shows LastError; the jobs after it are
                // kept, but the list is still refreshed.
                foreach (var deleteJobId in jobIdsDel)
                {
                    bool deleted = ChromaDatabase.GlobalChromaDatabase.DeleteJob(deleteJobId);
                    if (!deleted)
                    {
                        MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                        break;
                    }
                }


                // Reuses the refresh handler, which repeats the network check and updates the
                // buttons for the new selection.
                refreshButton_Click(null, null);

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// event handler for 'Edit' button for a spec job in job grid
        /// </summary>
        private void jobEditButton_Click(object sender, EventArgs e)
        {
            // This check is needed because the grid's run event calls this handler directly,
            // bypassing the button's enabled state.
            if (!m_canEdit)
                return;

            //Check network connection status, any log in user can do it without needing to be an administrator
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            this.Cursor = Cursors.WaitCursor;

            // The checks run in order: no job (error shown), an on-the-fly job (not editable),
            // then a locked job. Only after these are Pantone colors filled in and the lock taken.
            Job job = jobListGrid1.SelectedJob();
            if (job == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            else if (JobUtils2.IsOnTheFlyJob(job))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(
                    Strings.MasterLocalizationList.SorryNoEdit, "",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (ChromaDatabase.GlobalChromaDatabase.GetJobLocked(job.Id))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(
                    telraLor.Strings.MessageBoxStrings.JobLocked);
            }
            else
            {
                if (job.HasPantoneColors())
                {
                    // Returning here leaves no lock to release because SetJobLocked has not been
                    // called yet; the job is passed by ref so the filled-in colors are kept.
                    if (!JobUtils2.FillInPantoneLiveColors(this, ref job))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // The job stays locked while the editor is open, and both exits below clear the
                // lock again.
                if (!ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, true))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
                else
                {
                    SpecJobWindow specJob = new SpecJobWindow(this);
                    specJob.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase); //load folder list and color standard override list
                    specJob.LoadFromJob(job);        //load job details

                    this.Cursor = Cursors.Default;

                    // LoadFromJob can leave the window with a Cancel result before it is shown; in
                    // that case the lock is released and the dialog never opens.
                    if (specJob.DialogResult == DialogResult.Cancel)
                    {
                        ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, false);
                        return;
                    }

                    if (specJob.ShowDialog(this) == DialogResult.OK)
                    {
                        //refresh the job list, don't search for a job id and don't reset the filter
                        jobListGrid1.RefreshJobList(
                            false,
                            false);
                    }

                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(job.Id, false);
                }
            }
        }

        /// <summary>
        /// event handler for 'Duplicate' button for a spec job in job grid
        /// </summary>
        private void jobDupButton_Click(object sender, EventArgs e)
        {
            //Check network connection status, any log in user can do it without needing to be an administrator
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            // Unlike editing, the copy is saved at once without opening the editor, and the grid's
            // filter is reset afterwards.
            Job job = jobListGrid1.SelectedJob();
            if (job == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            else if (JobUtils2.IsOnTheFlyJob(job))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(
                    Strings.MasterLocalizationList.SorryNoDuplicate, "",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // create a new job with new, unique name
                Job newJob = duplicateJobWithoutScans(job);

                this.Cursor = Cursors.WaitCursor;
                // The unique name is built from the validated copy's name and checked against the
                // database's current job names.
                newJob.Name = createDuplicateJobName(newJob.Name);

                // save the new duplicate job
                newJob = ChromaDatabase.GlobalChromaDatabase.AddJob(
                    newJob, true, -1);

                ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(
                    UserInteraction.Types.SPEC_CREATE_TEMPLATE);

                this.Cursor = Cursors.Default;

                // AddJob returns the saved job or null; null shows LastError and leaves the list
                // unchanged.
                if (newJob == null)
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                else
                {
                    jobListGrid1.ResetFilter();
                    jobListGrid1.RefreshJobList(
                        true,
                        false);
                }
            }
        }

        /// <summary>
        /// Each menu handler calls its button's handler, so a menu choice goes through the same
        /// checks as the button.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobAddButton_Click(jobAddButton, new EventArgs());
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobDelButton_Click(jobDelButton, new EventArgs());
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobEditButton_Click(jobEditButton, new EventArgs());
        }

        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jobDupButton_Click(jobDupButton, new EventArgs());
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            //Check network connection status, any log in user can do it without needing to be an administrator
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return;

            // Passes false for both flags, keeping the current filter. updateControls follows
            // because the refresh can change the selection.
            jobListGrid1.RefreshJobList(
                false,
                false);

            updateControls();
        }

        /// <summary>
        /// Returns one title per step; the score card title is added only when GetScoreCards(false)
        /// yields a non-empty array, so callers get three titles otherwise, including when it
        /// returns null.
        /// </summary>
        public static string[] MakeProgressTitles()
        {
            ScoreCard[] cards = ChromaDatabase.GlobalChromaDatabase.GetScoreCards(false);
            bool bHasScoreCards = (cards != null && cards.Length > 0);

            if (bHasScoreCards)
                return new string[] { Strings.MasterLocalizationList.SpecJobInfo,
                                      Strings.MasterLocalizationList.SpecColorBar,
                                      Strings.MasterLocalizationList.SpecPrintStandard + "/" + Strings.MasterLocalizationList.SpecTolerances,
                                      Strings.MasterLocalizationList.SpecScoreCard};
            else
                return new string[] { Strings.MasterLocalizationList.SpecJobInfo,
                                      Strings.MasterLocalizationList.SpecColorBar,
                                      Strings.MasterLocalizationList.SpecPrintStandard + "/" + Strings.MasterLocalizationList.SpecTolerances};
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the menu items are added as new, delete, edit, duplicate, matching
        /// ContextMenuItem. The grid starts with a filter limited to the SpectroEdge job type, 40
        /// rows per page, ordered by UtcClientLastModified descending.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecWindow));
            Zalterix.Object.JobFilter jobFilter1 = new Zalterix.Object.JobFilter();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.jobDupButton = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.jobEditButton = new System.Windows.Forms.Button();
            this.jobDelButton = new System.Windows.Forms.Button();
            this.jobAddButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.navBar1 = new telraLor.NavBar();
            this.statusStrip1 = new telraLor.StatusStrip();
            this.jobListGrid1 = new telraLor.JobListGrid();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.editToolStripMenuItem,
            this.duplicateToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.ToolTip"));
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
            // jobDupButton
            // 
            resources.ApplyResources(this.jobDupButton, "jobDupButton");
            this.jobDupButton.BackColor = System.Drawing.Color.Transparent;
            this.jobDupButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobDupButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobDupButton.FlatAppearance.BorderSize = 0;
            this.jobDupButton.ImageList = this.imageList1;
            this.jobDupButton.Name = "jobDupButton";
            this.toolTip1.SetToolTip(this.jobDupButton, resources.GetString("jobDupButton.ToolTip"));
            this.jobDupButton.UseVisualStyleBackColor = false;
            this.jobDupButton.Click += new System.EventHandler(this.jobDupButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Copy.png");
            this.imageList1.Images.SetKeyName(1, "Edit.png");
            this.imageList1.Images.SetKeyName(2, "Trash - Small.png");
            this.imageList1.Images.SetKeyName(3, "refreshButton.png");
            // 
            // jobEditButton
            // 
            resources.ApplyResources(this.jobEditButton, "jobEditButton");
            this.jobEditButton.BackColor = System.Drawing.Color.Transparent;
            this.jobEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobEditButton.FlatAppearance.BorderSize = 0;
            this.jobEditButton.ImageList = this.imageList1;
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
            this.jobDelButton.ImageList = this.imageList1;
            this.jobDelButton.Name = "jobDelButton";
            this.toolTip1.SetToolTip(this.jobDelButton, resources.GetString("jobDelButton.ToolTip"));
            this.jobDelButton.UseVisualStyleBackColor = false;
            this.jobDelButton.Click += new System.EventHandler(this.jobDelButton_Click);
            // 
            // jobAddButton
            // 
            resources.ApplyResources(this.jobAddButton, "jobAddButton");
            this.jobAddButton.BackColor = System.Drawing.Color.Transparent;
            this.jobAddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobAddButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobAddButton.FlatAppearance.BorderSize = 0;
            this.jobAddButton.Image = global::telraLor.Properties.Resources.addJob;
            this.jobAddButton.Name = "jobAddButton";
            this.toolTip1.SetToolTip(this.jobAddButton, resources.GetString("jobAddButton.ToolTip"));
            this.jobAddButton.UseVisualStyleBackColor = false;
            this.jobAddButton.Click += new System.EventHandler(this.jobAddButton_Click);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.Image = global::telraLor.Properties.Resources.refreshButton;
            this.refreshButton.Name = "refreshButton";
            this.toolTip1.SetToolTip(this.refreshButton, resources.GetString("refreshButton.ToolTip"));
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel1.Controls.Add(this.moduleTitle);
            this.panel1.Controls.Add(this.navBar1);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // moduleTitle
            // 
            resources.ApplyResources(this.moduleTitle, "moduleTitle");
            this.moduleTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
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
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // jobListGrid1
            // 
            resources.ApplyResources(this.jobListGrid1, "jobListGrid1");
            this.jobListGrid1.AllowMultiSelect = true;
            this.jobListGrid1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            jobFilter1.ColorRange = new int[] { 0, 16 };
            jobFilter1.ColorSelected = new int[] { 0, 16 };
            jobFilter1.GroupsAll = new string[] { "<ALL>" };
            jobFilter1.GroupsSelected = new string[] { "<ALL>" };
            jobFilter1.IdRange = new int[] { 0, 2147483647 };
            jobFilter1.IdSelected = new int[] { 0, 2147483647 };
            jobFilter1.IncludeRunJobs = true;
            jobFilter1.JobNameCompare = Zalterix.Object.JobFilter.JobNameCompareType.Contains;
            jobFilter1.JobNameQuery = "";
            jobFilter1.JobTypeAll = new Zalterix.Object.JobType[] { Zalterix.Object.JobType.SpectroEdge };
            jobFilter1.JobTypeSelected = Zalterix.Object.JobType.SpectroEdge;
            jobFilter1.LastModRange = new System.DateTime[] {
                new System.DateTime(0L),
                new System.DateTime(9999, 12, 31, 23, 59, 59, 999)};
            jobFilter1.LastModSelected = new System.DateTime[] {
                new System.DateTime(0L),
                new System.DateTime(9999, 12, 31, 23, 59, 59, 999)};
            jobFilter1.OrderByDirection = Zalterix.Object.JobFilter.OrderByDirectionType.Descending;
            jobFilter1.OrderByField = "UtcClientLastModified";
            jobFilter1.PageIndex = 1;
            jobFilter1.PageSize = 40;
            jobFilter1.ScanRange = new int[] { 0, 1000 };
            jobFilter1.ScanSelected = new int[] { 0, 1000 };
            jobFilter1.SearchText = "";
            this.jobListGrid1.Filter = jobFilter1;
            this.jobListGrid1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(49)))), ((int)(((byte)(48)))));
            this.jobListGrid1.IsLoading = false;
            this.jobListGrid1.Name = "jobListGrid1";
            this.jobListGrid1.RowHeight = 0;
            this.jobListGrid1.ShowJobs = false;
            this.toolTip1.SetToolTip(this.jobListGrid1, resources.GetString("jobListGrid1.ToolTip"));
            // 
            // SpecWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.jobDupButton);
            this.Controls.Add(this.jobEditButton);
            this.Controls.Add(this.jobDelButton);
            this.Controls.Add(this.jobAddButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.jobListGrid1);
            this.Controls.Add(this.statusStrip1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SpecWindow";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
