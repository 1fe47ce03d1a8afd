/*
 * Edits one spot-measurement job through the main panel. It keeps three things: a working copy of
 * the job, a baseline copy used to detect changes, and a snapshot of the job's cached ink
 * corrections. LoadFromJob clones the job, takes the snapshot, titles the form, loads the panel
 * and may start an autosave timer. Saves from the panel's button or from the timer go through
 * SpotMeasureMainPanel1_SaveClicked into saveJob, which adds or updates the job in the global
 * database and, on success, resets the baseline. Leaving by Back or by closing first runs
 * CheckIfOkayToClose, then writes the snapshot back into the cache, stops the timer and unlocks
 * the job.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using DaldaVex.QueryTools;
using static telraLor.Strings.MasterLocalizationList;
using telraLor.Strings;

namespace telraLor
{
    public partial class SpotMeasureDlg : Form
    {
        /// <summary>
        /// Working copy of the job. It starts as a clone made in LoadFromJob and is replaced by the
        /// panel's job whenever a save is attempted.
        /// </summary>
        private Job m_job;
        /// <summary>
        /// Baseline that CheckIfOkayToClose compares against. It is replaced after each successful
        /// save, and LoadFromJob leaves it alone when doNotResetOrigJob is true.
        /// </summary>
        private Job m_orig_job;
        /// <summary>
        /// Snapshot of the job's ink corrections from the global cache, taken at load and after
        /// each successful save. Back and close write it back into the cache so that unsaved
        /// ink-correction edits are dropped.
        /// </summary>
        private InkCorrection[] m_origInkCorrections;
        private SpotMeasureMainPanel spotMeasureMainPanel1;
        private StatusStrip statusStrip1;

        /// <summary>
        /// Raised only after a Back request has passed the save prompt and the job has been
        /// unlocked and its cache restored.
        /// </summary>
        public EventHandler BackClicked { get; internal set; }
        public EventHandler JobChanged { get; internal set; }

        /// <summary>
        /// Timer to fire off an autosave. Returns 'null' if autosave feature turned off.
        /// </summary>
        public System.Windows.Forms.Timer AutoSaveTimer { get; private set; } = null;

        /// <summary>
        /// Starts an auto-save timer which will call the save handler which was wired up.
        /// </summary>
        private void SetupAutoSaveTimer(int intervalMilliseconds)
        {
            if (AutoSaveTimer != null)
            {
                // Clean up before overwriting which would leave behind zombie timer
                // which would continue to call saves even after disabled. Also set
                // to null so if auto save turned off, can tell so.
                TeardownAutoSaveTimer();
            }

            // Each call builds a new timer. With a five-minute preference, for example, the
            // interval is 300000 ms. Ticks start only after Start below.
            AutoSaveTimer = new System.Windows.Forms.Timer()
            {
                Interval = intervalMilliseconds,
            };

            AutoSaveTimer.Tick += AutoSaveTimerOnTick;
            AutoSaveTimer.Start();
        }

        /// <summary>
        /// Returns without action when no timer exists, so the Back, close and setup paths can all
        /// call it. Unhooking Tick before Dispose and then nulling the property lets AutoSaveTimer
        /// report that autosave is off.
        /// </summary>
        private void TeardownAutoSaveTimer()
        {
            if (AutoSaveTimer == null)
            {
                return;
            }
            AutoSaveTimer.Stop();
            AutoSaveTimer.Tick -= AutoSaveTimerOnTick;
            AutoSaveTimer.Dispose();
            AutoSaveTimer = null;
        }

        private void AutoSaveTimerOnTick(object sender, EventArgs e)
        {
            // A Windows Forms timer ticks on the UI thread, so this branch only guards calls made
            // from another thread by re-entering on the form's thread.
            if (InvokeRequired)
            {
                Invoke(new Action(
                    () => AutoSaveTimerOnTick(sender, e)));
                return;
            }

            // Uses the same save path as the Save button. The isAutoSave flag sends saveJob's
            // messages to the console instead of message boxes, so a timed save never blocks the
            // user.
            SpotMeasureMainPanel1_SaveClicked(this, isAutoSave: true);
        }

        /// <summary>
        /// Captured in SpotMeasureDlg_Resize when the form is maximized; until then they keep the
        /// int default of 0. LoadFromJob passes both to the panel and uses them as the minimum size
        /// unless the width is -1.
        /// </summary>
        int MaximizedGraphPanelWidth { get; set; }
        int MaximizedGraphPanelHeight { get; set; }
        bool m_mouseDown = false;

        /// <summary>
        /// FormClosing, the panel events and the resize hooks are wired here. FormClosed, Resize
        /// and the mouse handlers are wired in InitializeComponent.
        /// </summary>
        public SpotMeasureDlg()
        {
            InitializeComponent();
            FormClosing += new FormClosingEventHandler(this.SpotMeasureDlg_FormClosing);
            spotMeasureMainPanel1.SaveClicked += new EventHandler<bool>(SpotMeasureMainPanel1_SaveClicked);
            spotMeasureMainPanel1.BackClicked += this.SpotMeasureMainPanel1_BackClicked;
            spotMeasureMainPanel1.BackClickedFromReportWizard += SpotMeasureMainPanel1_BackClickedFromReportWizard;
            spotMeasureMainPanel1.ReloadFromNewJob += SpotMeasureMainPanel1_ReloadFromNewJob;
            statusStrip1.EnableDisableMenuItems();
            this.ResizeBegin += new EventHandler(this.SpotMeasureDlg_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.SpotMeasureDlg_ResizeEnd);
        }

        /// <summary>
        /// Expects ReloadJobEventArgs. Passing true keeps the existing baseline, so changes
        /// measured against the first-loaded job still trigger the save prompt after a reload.
        /// </summary>
        private void SpotMeasureMainPanel1_ReloadFromNewJob(object sender, EventArgs e)
        {
            var args = e as ReloadJobEventArgs;
            LoadFromJob(args.NewJob, "", true);
        }

        public void SetStandardSize()
        {
            spotMeasureMainPanel1.SetStandardSize();
        }

        /// <summary>
        /// Redisplays this form when the panel's report wizard returns.
        /// </summary>
        private void SpotMeasureMainPanel1_BackClickedFromReportWizard(object sender, EventArgs e)
        {
            Show();
        }

        /// <summary>
        /// The order matters: the prompt comes first, and if the user cancels or the save fails,
        /// nothing is unlocked or restored and the form stays active.
        /// </summary>
        private void SpotMeasureMainPanel1_BackClicked(object sender, EventArgs e)
        {
            if (CheckIfOkayToClose() == false)
            {
                return;
            }
            // An Id of -1 marks a job not yet stored (saveJob adds rather than updates it), so
            // there is no lock to release.
            if (m_job != null && m_job.Id != -1)
            {
                ChromaDatabase.GlobalChromaDatabase.SetJobLocked(m_job.Id, false);
            }

            // Restore the user ink correction cache
            // in case any of the per-lut lab to ink offset value were changed
            // but were discarded.
            if (m_origInkCorrections != null && m_job != null)
            {
                // Clearing the job's entries before re-adding the snapshot leaves the cache
                // exactly as it was at load or at the last successful save.
                ChromaDatabase.GlobalChromaDatabase.RemoveJobInkCorrectionsFromCache(m_job.Id);

                foreach (var ic in m_origInkCorrections)
                    ChromaDatabase.GlobalChromaDatabase.AddJobInkCorrectionToCache(ic);
            }

            // Stopped before handing control back so no autosave fires after the user has left the
            // job.
            TeardownAutoSaveTimer();

            if (BackClicked != null)
                BackClicked(this, new EventArgs());
        }

        private void SpotMeasureDlg_ResizeEnd(object sender, EventArgs e)
        {

        }

        private void SpotMeasureDlg_ResizeBegin(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads a specified job.  Specified job is cloned so the only way modifications to this job
        /// is done on the cloned job is by calling the save method.
        /// </summary>
        /// <param name="job"></param>
        /// <returns>true if job was loaded else false.</returns>
        public bool LoadFromJob(Job job, string templateName = "", bool doNotResetOrigJob = false)
        {
            // The caller's job is never edited directly. Id is assigned explicitly on each clone
            // so the copy keeps its database identity.
            m_job = new Job(job);
            m_job.Id = job.Id;
            // Taken before the panel loads, so the snapshot reflects the cache before any edits in
            // this session.
            m_origInkCorrections = ChromaDatabase.GlobalChromaDatabase.GetJobInkCorrectionsFromCache(job.Id);

            if (!doNotResetOrigJob)
            {
                m_orig_job = new Job(job);
                m_orig_job.Id = job.Id;
            }

            // The set-id list is replaced only when the job has sets; a job with no sets keeps
            // whatever list was there before.
            if (m_job != null && m_job.Sets != null && m_job.Sets.Length > 0)
            {
                origSetIds = new List<int>();
                for (int x = 0; x < m_job.Sets.Length; x++)
                {
                    origSetIds.Add(m_job.Sets[x].Id);
                }
            }

            // A named normal job shows its name, an unnamed normal job shows the untitled text,
            // and a template shows the job format filled with the NewJob string.
            if (m_job.Name.Length > 0 && !m_job.IsTemplate)
                Text = string.Format(MessageBoxStrings.Job, m_job.Name);
            else if (m_job.Name.Length <= 0 && !m_job.IsTemplate)
                Text = StringConstants.JobUntitled;
            else if (m_job.IsTemplate)
                Text = string.Format(MessageBoxStrings.Job, NewJob);

            // -1 acts as a "no size known" value that skips the minimum size.
            if (MaximizedGraphPanelWidth != -1)
                this.MinimumSize = new System.Drawing.Size(MaximizedGraphPanelWidth, MaximizedGraphPanelHeight);
            // If the panel fails to load, the method returns before the status bar refresh and
            // autosave setup, so no timer is started.
            if (spotMeasureMainPanel1.LoadFromJob(m_job, MaximizedGraphPanelWidth, MaximizedGraphPanelHeight) == false)
                return false;

            // Make sure the status bar is current
            statusStrip1.RefreshAll();
            // Passes the caller's job, not the clone, to the status strip.
            statusStrip1.ShowMeasCondString(job);

            // Get autosave preference and setup auto save timer if enabled.
            var pref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            {
                // The TimeSpan is converted to whole milliseconds; for example, 2 minutes becomes
                // 120000.
                if (pref.JobAutoSaveEnabled)
                {
                    SetupAutoSaveTimer((int)pref.JobAutoSaveInterval.TotalMilliseconds);
                }
            }

            return true;
        }

        /// <summary>
        /// The settings save runs before the prompt, so the toolbar state is stored even when the
        /// close is later cancelled.
        /// </summary>
        private void SpotMeasureDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Storing the UI showAvgMeasurements so won't have the toolbar off every open
            Properties.Settings.UserSettings.ShowAvgMeasurement = spotMeasureMainPanel1.ShowAvgMeasurements;
            Properties.Settings.UserSettings.Save();

            // Only a user-initiated close prompts to save. For any other close reason the prompt
            // is skipped and unsaved edits are left unsaved.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (CheckIfOkayToClose() == false)
                {
                    // Cancelling keeps the form open with its cache changes and timer still in
                    // place.
                    e.Cancel = true;
                    return;
                }
            }

            // Restore the user ink correction cache
            // in case any of the per-lut lab to ink offset value were changed
            // but were discarded.
            if (m_origInkCorrections != null && m_job != null)
            {
                ChromaDatabase.GlobalChromaDatabase.RemoveJobInkCorrectionsFromCache(m_job.Id);

                foreach (var ic in m_origInkCorrections)
                    ChromaDatabase.GlobalChromaDatabase.AddJobInkCorrectionToCache(ic);
            }

            // Stop autosave so it cannot save a job on a closed form.
            TeardownAutoSaveTimer();
        }

        /// <summary>
        /// Returns true when there is nothing to save, when the user chooses No, or when a Yes save
        /// succeeds. Returns false on Cancel or when the save fails.
        /// </summary>
        private bool CheckIfOkayToClose()
        {
            bool okayToClose = true;

            if (m_job == null)
                return true;

            // No changes were made if no job or no set
            if (spotMeasureMainPanel1.Job.Sets == null)
                return true;

            // Did anything change on the main form
            SampleSet[] sets = spotMeasureMainPanel1.Job.Sets;
            bool jobChanged = false;
            // A change is detected when the baseline has no sets, the set count differs, or any
            // set at the same index fails Equals.
            if (m_orig_job.Sets == null || sets.Length != m_orig_job.Sets.Length)
            {
                jobChanged = true;
            }
            else
            {
                for (int x = 0; x < sets.Length; x++)
                {
                    if (sets[x].Equals(m_orig_job.Sets[x]) == false)
                    {
                        jobChanged = true;
                        break;
                    }
                }
            }

            // Check if all set drawdown values are zero - these are considered invalid after save so no reverting
            if (spotMeasureMainPanel1.Job.HasDrawDownValues() == false && m_orig_job.HasDrawDownValues() == false)
                jobChanged = false;

            // Last possibility - did the per-lut lab to ink mapping change
            if (jobChanged == false)
                jobChanged = ChromaDatabase.GlobalChromaDatabase.JobInkCorrectionCacheIsDirty;

            // And finally the anilox lut index being different from the original
            if (jobChanged == false)
                jobChanged = (spotMeasureMainPanel1.Job.AniloxLutId != m_orig_job.AniloxLutId);

            // Only a detected change shows the Yes/No/Cancel prompt. No discards the edits and
            // lets the close go ahead.
            if (jobChanged)
            {
                DialogResult result = MessageBox.Show(MessageBoxStrings.SaveChanges, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.No)
                {
                    // Done
                }
                else if (result == DialogResult.Cancel)
                {
                    okayToClose = false;
                }
                else
                {
                    // Same preparation as SpotMeasureMainPanel1_SaveClicked: the panel's job
                    // becomes the working job and is stamped with the current user name.
                    Job newJob = spotMeasureMainPanel1.Job;
                    m_job = newJob;

                    if (newJob.Id > 0)
                    {
                        spotMeasureMainPanel1.Job.Id = newJob.Id;
                    }
                    newJob.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
                    bool showMessageOnFail = false;

                    // Not an autosave, so any failure is shown in a message box, and the save
                    // result decides whether the close may continue.
                    okayToClose = saveJob(ref newJob, isAutoSave: false);
                }
            }

            return okayToClose;
        }

        /// <summary>
        /// Used by both the Save button and the autosave timer. The save result is not used here;
        /// failure is reported inside saveJob.
        /// </summary>
        private void SpotMeasureMainPanel1_SaveClicked(object sender, bool isAutoSave)
        {
            Job newJob = spotMeasureMainPanel1.Job;
            this.m_job = newJob;

            if (newJob.Id > 0)
            {
                spotMeasureMainPanel1.Job.Id = newJob.Id;
            }
            newJob.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;
            saveJob(ref newJob, isAutoSave);
        }

        /// <summary>
        /// Ids of the job's sets at load or at the last successful save.
        /// </summary>
        private List<int> origSetIds = new List<int>();

        /// <summary>
        /// Returns true only when the database add or update returns a job. Validation or network
        /// failure returns false before the job is sent.
        /// </summary>
        private bool saveJob(ref Job job, bool isAutoSave=false)
        {

            // The color bar is replaced with a new one before any check, so this happens even if
            // the save later fails.
            job.ColorBar = new ColorBar();

            // With no network the method returns before the wait cursor is set.
            if (ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this) == false)
                return false;

            var incompleteRequiredFields = spotMeasureMainPanel1.GetIncompleteRequiredFieldsList();
            // Missing field names are joined into one message; for example, two missing fields
            // become "A, B".
            if (incompleteRequiredFields != null && incompleteRequiredFields.Count > 0)
            {
                string incompleteFieldsCommaSep = string.Join(", ", incompleteRequiredFields);
                string errMsg = "Error saving job. Please complete the Info tab required fields. " 
                    + TheFollowingFieldsAreRequired +": ";
                if (isAutoSave)
                {
                    System.Console.WriteLine(errMsg + incompleteFieldsCommaSep);
                } 
                else
                {
                    MessageBox.Show(errMsg + incompleteFieldsCommaSep);
                }
                return false;
            }

            // There is no early return between here and the reset to the default cursor, so the
            // wait cursor is cleared whether the save succeeds or fails.
            Cursor = Cursors.WaitCursor;

            spotMeasureMainPanel1.SaveSelectedSampleSetNotes();

            // The template flag is remembered because it is cleared below. It chooses add over
            // update and is restored if the save fails.
            bool isTemplate = job.IsTemplate;

            spotMeasureMainPanel1.SaveNewPressFillValues(job);

            job.IsTemplate = false;
            // ScanCount is the number of sets, or 0 when Sets is null.
            job.ScanCount = job.Sets != null ? job.Sets.Length : 0;
            job.IsSpotJob = true;

            // The logo is rebuilt as a logo-type JobFile for this job under the account GUID,
            // keeping only the file name and path.
            if (job.Logo != null)
            {
                JobFile jf = new JobFile();
                jf.JobFileType = JobFileType.Logo;
                jf.JobId = job.Id;
                jf.File = new ChromaQAFile();
                jf.File.GUID = ChromaDatabase.GlobalChromaDatabase.GetChromaQA().AccountGUID;
                jf.File.FileName = job.Logo.File.FileName;
                jf.File.Path = job.Logo.File.Path;
                job.Logo = jf;
            }
            else
                job.Logo = null;


            Job newJob = null;

            // An unsaved job or a template is stored as a new job. Its Id is reset to -1 and the
            // old Id is passed along. IsTemplate is already false here, so both calls receive
            // false for it.
            if (job.Id == -1 || isTemplate)
            {
                int previousCreatedJobId = job.Id;
                job.Id = -1; // we are overriding the original job; we need to set it to -1 so a new job is created.
                newJob = ChromaDatabase.GlobalChromaDatabase.AddJob(job, job.IsTemplate, previousCreatedJobId);
            }
            else
                newJob = ChromaDatabase.GlobalChromaDatabase.UpdateJob(job, false, job.IsTemplate);

            // A null result means the add or update failed, and LastError holds the message.
            bool newJobAdded = (newJob != null);

            if (newJobAdded)
            {
                // Update our user-cache of job-based ink corrections
                m_origInkCorrections = ChromaDatabase.GlobalChromaDatabase.GetJobInkCorrectionsFromCache(newJob.Id);
            }

            // Restoring the template flag means a retry takes the add path again.
            if (newJobAdded == false)
            {
                job.IsTemplate = isTemplate;
            }

            Cursor = Cursors.Default;

            if (newJobAdded)
            {
                // After a successful save, the set-id list is rebuilt from the saved sets and each
                // set is marked clean.
                origSetIds = new List<int>();
                var jobSets = job?.Sets;
                if (jobSets != null)
                {
                    foreach (SampleSet set in jobSets)
                    {
                        origSetIds.Add(set.Id);
                        set.IsDirty = false;
                    }
                }

                // The panel gets the new Id so that later saves update this job instead of adding
                // another one.
                spotMeasureMainPanel1.Job.Id = job.Id;
                spotMeasureMainPanel1.Job.Sets = job.Sets;
                spotMeasureMainPanel1.SetJobId(job.Id);

                // Don't revert the local copy of the job
                m_orig_job = new Job(job);
                // The baseline becomes the saved state, so CheckIfOkayToClose no longer reports
                // these edits as changes.
                m_orig_job.Id = job.Id;

                ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(UserInteraction.Types.MATCH_SAVE_JOB);

                // An autosave writes the confirmation to the console instead of showing a message
                // box.
                if (isAutoSave) {
                    System.Console.WriteLine(MessageBoxStrings.LatestChangesSaved);
                }
                else
                {
                    MessageBox.Show(MessageBoxStrings.LatestChangesSaved);
                }
            }
            else
            {
                if (isAutoSave)
                {
                    System.Console.WriteLine(ChromaDatabase.GlobalChromaDatabase.LastError);
                } else
                {
                    MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                }
                
            }

            return newJobAdded;
        }

        /// <summary>
        /// Only a maximized form records the graph panel size and redraws the Lab and trend graphs
        /// at that size.
        /// </summary>
        private void SpotMeasureDlg_Resize(object sender, EventArgs e)
        {
            // Your form has been maximized, do something awesome
            if (this.WindowState == FormWindowState.Maximized)
            {
                MaximizedGraphPanelHeight = spotMeasureMainPanel1.GraphPanel.Height;
                MaximizedGraphPanelWidth = spotMeasureMainPanel1.GraphPanel.Width;

                if (spotMeasureMainPanel1.Job != null)
                {
                    spotMeasureMainPanel1.LoadLabGraphs(spotMeasureMainPanel1.Job, MaximizedGraphPanelWidth, MaximizedGraphPanelHeight);
                    spotMeasureMainPanel1.LoadTrendGraphs(spotMeasureMainPanel1.Job, MaximizedGraphPanelWidth, MaximizedGraphPanelHeight, false);
                }
            }
        }

        private void spotMeasureMainPanel1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void spotMeasureMainPanel1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Ink check layout stays suspended while a mouse button is held on the form, and the
        /// matching MouseUp turns it back on.
        /// </summary>
        private void SpotMeasureDlg_MouseDown(object sender, MouseEventArgs e)
        {
            m_mouseDown = true;
            spotMeasureMainPanel1.SuspendInkCheckLayout = true;
        }

        private void SpotMeasureDlg_MouseUp(object sender, MouseEventArgs e)
        {
            m_mouseDown = false;
            spotMeasureMainPanel1.SuspendInkCheckLayout = false;
        }

        /// <summary>
        /// Runs only when FormClosing was not cancelled, and releases the lock on any job that has
        /// a database Id.
        /// </summary>
        private void SpotMeasureDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_job != null)
            {
                if (m_job.Id != -1)
                {
                    ChromaDatabase.GlobalChromaDatabase.SetJobLocked(m_job.Id, false);
                }
            }
        }
    }
}
