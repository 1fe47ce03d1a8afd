/*
 * Runs a two-screen form for creating or editing a spot job: an info panel comes first, then a
 * colors panel, and only one is shown at a time. The caller hands over the database through
 * LoadFromAdmin, which Next needs, and sets up a working job plus a baseline copy through
 * LoadFromJob, which saving and closing read. Each panel writes its edits into the shared working
 * job on Next, Back, Cancel or Save. Every save goes through saveJob, which stamps the job and
 * adds it to or updates it in the global database. When the user closes the form, the working job
 * is compared with the baseline and the user is asked whether to save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Object;
using telraLor.Strings;
using Zalterix.ColorLibrary;


namespace telraLor
{
    public class SpotTemplateWizard : Form
    {

        #region Members

        /// <summary>
        /// Bit flags, so more than one visited screen can be recorded at once; LoadFromAdmin sets
        /// the first.
        /// </summary>
        [Flags]
        enum ScreenVisited { Scrn_1_StripQAInfoPanel = 1, Scrn_2_SpotQAColorsPanel = 2 };
        ScreenVisited m_ScreenVisited = 0;

        /// <summary>
        /// Baseline used by the close check to detect unsaved edits; it is refreshed after every
        /// successful save.
        /// </summary>
        private Job m_origJob;
        /// <summary>
        /// Working job that both panels read from and write into; after a successful save it
        /// becomes the job the database returned.
        /// </summary>
        private Job m_job;
        /// <summary>
        /// Holds the job id captured at the start of each save; a new job still has id -1 at that
        /// point.
        /// </summary>
        private int m_jobID = -1;
        private ChromaDatabase m_dbase;
        /// <summary>
        /// Passed to the info panel only on the first load; Back reloads that panel with false
        /// instead.
        /// </summary>
        bool m_editMode;
        bool m_isTemplate;
        /// <summary>
        /// Kept so that Back can reload the info panel with the same logo.
        /// </summary>
        JobFile m_logoFile;

        private SpotQAColorsPanel spotQAColorsPanel1;
        private SpotInfoPanel spotInfoPanel1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Accessors

        public Job SavedJob
        {
            get { return m_job; }
        }

        public int SelectedID
        {
            get { return m_jobID; }
        }

        public ColorObject[] SelectedColors
        {
            get { return spotQAColorsPanel1.SelectedColors; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The title is a prefix followed by the name, or by a "new" label when the name is empty;
        /// for example isTemplate true and name "A" give "Template Wizard: A".
        /// </summary>
        public SpotTemplateWizard(Form parent, bool editMode = false, bool isTemplate = true, string name = "")
        {
            initialize();

            m_editMode = editMode;
            m_isTemplate = isTemplate;

            string title = "";

            if (m_isTemplate)
            {
                title = "Template Wizard: ";
                if (name != "")
                    title += name;
                else
                    title += "New Template";
            }
            else
            {
                title = Strings.MasterLocalizationList.JobWizard + " ";
                if (name != "")
                    title += name;
                else
                    title += Strings.MasterLocalizationList.NewJob;
            }
            this.Text = title;
        }

        private void initialize()
        {
            InitializeComponent();

            // Hooked so that closes started by the user pass through the unsaved-change check.
            this.FormClosing += new FormClosingEventHandler(JobWindow_FormClosing);
            spotInfoPanel1.Show();
            spotQAColorsPanel1.Hide();

            spotInfoPanel1.NextClicked += new EventHandler(spotInfoPanel1_NextClicked);
            spotInfoPanel1.CancelClicked += new EventHandler(stripQAInfoPanel1_CancelClicked);
            spotInfoPanel1.SaveClicked += new EventHandler(stripQAInfoPanel1_SaveClicked);

            spotQAColorsPanel1.BackClicked += new EventHandler(spotQAColorsPanel1_BackClicked);
            spotQAColorsPanel1.CancelClicked += new EventHandler(spotQAColorsPanel1_CancelClicked);
            spotQAColorsPanel1.SaveClicked += new EventHandler(spotQAColorsPanel1_SaveClicked);
            spotQAColorsPanel1.SaveAndRun += new EventHandler(spotQAColorsPanel1_SaveAndRun);


            // Events from the measurement window are raised again from the wizard, with the wizard
            // as sender.
            spotQAColorsPanel1.BackClickedFromMeasWin += new EventHandler(spotQAColorsPanel1_BackClickedFromMeasWin);
            spotQAColorsPanel1.FormClosingFromMeasWin += new FormClosedEventHandler(spotQAColorsPanel1_FormClosingFromMeasWin);


        }

        private void spotQAColorsPanel1_SaveAndRun(object sender, EventArgs e)
        {
            // SaveAndRun fires only after a successful save; a failure shows the database error
            // from saveJob and then this generic message.
            if (saveJob())
            {
                if (SaveAndRun != null)
                {
                    SaveAndRun(this, new EventArgs());
                }
            }
            else
            {
                MessageBox.Show(MasterLocalizationList.ErrorSavingJob);
            }
        }

        private void spotQAColorsPanel1_FormClosingFromMeasWin(object sender, FormClosedEventArgs e)
        {
            if (FromClosedFromMeasWin != null)
            {
                // The arguments are rebuilt with UserClosing whatever reason the panel reported.
                FromClosedFromMeasWin(this, new FormClosedEventArgs(CloseReason.UserClosing));
            }
        }

        private void spotQAColorsPanel1_BackClickedFromMeasWin(object sender, EventArgs e)
        {
            if (BackClickedFromMeasWin != null)
            {
                BackClickedFromMeasWin(this, new EventArgs());
            }
        }

        public event EventHandler BackClickedFromMeasWin;
        public event FormClosedEventHandler FromClosedFromMeasWin;
        public event EventHandler SaveAndRun;

        private void JobWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel keeps the form open when the user declines or the save fails.
            if (e.CloseReason == CloseReason.UserClosing) // otherwise the caller closed
            {
                if (!checkIfOkayToClose())
                    e.Cancel = true;
            }
        }

        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            spotInfoPanel1.LoadFromAdmin(dbase);

            m_ScreenVisited = ScreenVisited.Scrn_1_StripQAInfoPanel;
            // Stored for Next, which passes it to the colors panel; it stays null if this is never
            // called.
            m_dbase = dbase;
        }


        public void LoadFromJob(Zalterix.Object.Job job, JobFile logoFile = null)
        {
            // Two separate Job instances are built from the argument: this one is edited, and the
            // second serves as the baseline for comparison.
            m_job = new Job(job);

            m_logoFile = logoFile;
            m_origJob = new Job(job);

            // True only for a stored job (id not -1) that has at least one color.
            bool editMode = job.Id != -1 && job.ColorCount != 0;

            spotInfoPanel1.LoadFromJob(m_job, editMode, logoFile, m_editMode);
            spotInfoPanel1.SetGroups();
        }

        /// <summary>
        /// Returns true to allow the close. If the visible panel cannot save, the close goes ahead
        /// with no prompt. Otherwise Equals(m_origJob, false) decides whether anything changed. Yes
        /// saves and allows the close only if the save succeeds, No discards the edits, and Cancel
        /// keeps the form open.
        /// </summary>
        private bool checkIfOkayToClose()
        {
            bool retVal = true;
            //check if the save button is enabled. if not it is the match strip colors panel/step 2 and no sample is matched
            // In this case we don't need to save so just return true
            if (spotInfoPanel1.Visible && !spotInfoPanel1.CanSave())
                return true;
            else if (spotQAColorsPanel1.Visible && !spotQAColorsPanel1.CanSave())
                return true;


            if (!m_job.Equals(m_origJob, false))
            {
                DialogResult res = MessageBox.Show(Strings.MessageBoxStrings.SaveChanges, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (res == DialogResult.No) { }
                else if (res == DialogResult.Cancel)
                    retVal = false;
                else
                {
                    retVal = saveJob();
                }
            }
            return retVal;

        }

        void setJob(int id)
        {
            m_jobID = id;
        }

        private bool saveJob()
        {
            bool success = false;
            bool forceSave = false;

            setJob(m_job.Id);

            // Stamped as local time with its kind cleared to Unspecified.
            m_job.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            this.Cursor = Cursors.WaitCursor;


            m_job.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;

            m_job.IsSpotJob = true;

            #region Pantone Live Friendly Changes
            // converting Color Standards color values to RGB
            for (int index = 0; index < m_job.Standards.Length; index++)
            {
                // Every standard has its RGB refreshed from GetColor before the job goes to the
                // database.
                Color tmpcolor = m_job.Standards[index].GetColor();
                m_job.Standards[index].RGB = new RGB(tmpcolor.R, tmpcolor.G, tmpcolor.B);
            }
            #endregion

            Job savedJob = null;

            m_job.ColorBar = new ColorBar();  // spot jobs has no color bar
            // A fresh empty color bar with Id 0 replaces any existing one on every save.
            m_job.ColorBar.Id = 0;

            if (m_job.Id == -1)  // new job
            {
                // New jobs are stored as templates whatever isTemplate was passed to the
                // constructor, which only shapes the title.
                m_job.IsTemplate = true;    // it is probably already true
                // When the job has Pantone colors, the job built by CeatePantoneLiveFriendlyJob is
                // the one sent to the database, and the result comes back through savedJob.
                Job cJob = m_job.HasPantoneColors() ? 
                    Job.CeatePantoneLiveFriendlyJob(m_job) : m_job;
                savedJob = ChromaDatabase.GlobalChromaDatabase.AddJob(cJob, cJob.IsTemplate, -1);
            }
            else
            {
                // Set only on the update path.
                m_job.ResetScanSubmitDates = true;

                // The stored template flag is carried over from the baseline, so editing cannot
                // change it.
                m_job.IsTemplate = m_origJob.IsTemplate;     // m_origJob normally set in LoadFromJob
                Job cJob = m_job.HasPantoneColors() ?
                     Job.CeatePantoneLiveFriendlyJob(m_job) : m_job;
                // forceSave is always false here.
                savedJob = ChromaDatabase.GlobalChromaDatabase.UpdateJob(cJob, forceSave);


            }
            this.Cursor = Cursors.Default;
            // A save counts as successful only when a job comes back with an assigned id; a
            // returned job with id -1 counts as a failure.
            success = (savedJob != null && savedJob.Id != -1);

            if (success)
            {
                // Taking the returned job means its real id sends later saves down the update
                // path.
                m_job = savedJob;
                // The baseline now holds a copy of the saved job, so the close check finds no
                // unsaved changes until the user edits again.
                m_origJob = new Job(m_job);
            }
            else
            {
                // The cursor has already been reset before the error is shown.
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            return success;
        }


        private void stripQAInfoPanel1_CancelClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void spotInfoPanel1_NextClicked(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // When the panel rejects its input, the wizard stays on the first screen and the
            // cursor is restored.
            if (!spotInfoPanel1.SaveToJob(ref m_job))
            {
                this.Cursor = Cursors.Default;
                return;
            }

            spotInfoPanel1.Hide();
            spotInfoPanel1.Hide();

            // Uses the database stored by LoadFromAdmin.
            spotQAColorsPanel1.LoadFromAdmin(m_dbase);
            spotQAColorsPanel1.LoadFromJob(m_job);
            spotQAColorsPanel1.Show();

            this.Cursor = Cursors.Default;
        }

        private void stripQAInfoPanel1_SaveClicked(object sender, EventArgs e)
        {
            // Invalid input aborts the save; a failed save keeps the form open, and only success
            // closes it with OK.
            if (!spotInfoPanel1.SaveToJob(ref m_job))
                return;

            if (saveJob())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #region QA Spot Colors Panel

        private void spotQAColorsPanel1_BackClicked(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            bool cancel;
            // The colors panel writes its edits into the working job before the first screen
            // reloads from it.
            spotQAColorsPanel1.SaveToJob(ref m_job, out cancel, true);
            spotQAColorsPanel1.Hide();

            // Recomputed because the job may have gained colors on the second screen.
            bool editMode = m_job.Id != -1 && m_job.ColorCount != 0;

            spotInfoPanel1.LoadFromJob(m_job, editMode, m_logoFile, false);
            spotInfoPanel1.Show();

            this.Cursor = Cursors.Default;
        }

        private void spotQAColorsPanel1_CancelClicked(object sender, EventArgs e)
        {
            bool canceled;
            // Edits are written into the working job before Close, so the close check compares
            // them with the baseline and can prompt.
            spotQAColorsPanel1.SaveToJob(ref m_job, out canceled, true);
            Close();
        }

        private void spotQAColorsPanel1_SaveClicked(object sender, EventArgs e)
        {
            // Closes with OK only when the save succeeds; the refreshed baseline means the close
            // check finds no changes.
            if (saveJob())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels are added to the form; initialize then shows only the info panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotTemplateWizard));
            this.spotQAColorsPanel1 = new SpotQAColorsPanel();
            this.spotInfoPanel1 = new SpotInfoPanel();
            this.SuspendLayout();
            // 
            // spotQAColorsPanel1
            // 
            this.spotQAColorsPanel1.BackColor = Color.FromArgb(250, 250, 250);
            this.spotQAColorsPanel1.Cursor = Cursors.Default;
            resources.ApplyResources(this.spotQAColorsPanel1, "spotQAColorsPanel1");
            this.spotQAColorsPanel1.ForeColor = Color.FromArgb(28, 28, 28);
            this.spotQAColorsPanel1.Name = "spotQAColorsPanel1";
            this.spotQAColorsPanel1.TreeViewSelectedColor = null;
            // 
            // spotInfoPanel1
            // 
            resources.ApplyResources(this.spotInfoPanel1, "spotInfoPanel1");
            this.spotInfoPanel1.BackColor = Color.FromArgb(250, 250, 250);
            this.spotInfoPanel1.ForeColor = Color.FromArgb(28, 28, 28);
            this.spotInfoPanel1.Name = "spotInfoPanel1";
            // 
            // SpotTemplateWizard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.spotQAColorsPanel1);
            this.Controls.Add(this.spotInfoPanel1);
            this.MinimizeBox = false;
            this.Name = "SpotTemplateWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
