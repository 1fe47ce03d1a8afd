/*
 * Hosts one press job in a window with two label-driven tabs, an info panel and a measure panel,
 * and moves the job between them. LoadFromJob keeps a working copy and an untouched baseline copy;
 * HasChanges compares the measure panel's scans against that baseline. Switching tabs is two
 * steps: MouseDown runs Tab_Changing, which checks required fields and sets m_canOpenMeasureTab,
 * then Click runs Tab_Click, which obeys that flag. Manual saves, autosave ticks, the report
 * button and closing all go through saveJob. saveJob writes to the database and falls back to an
 * XML file in the user's documents folder when the write fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Utility;
using Zalterix.Object;
using PelvaNix;
using System.Threading;
using System.IO;
using Job = Zalterix.Object.Job;
using Scan = Zalterix.Object.Scan;
using static telraLor.Common.IpcMessages.SmartInk;

namespace telraLor
{
    public partial class PressRunWindow : Form
    {
        /// <summary>
        /// Working copy of the job. saveJob replaces it with the stored job after a successful
        /// save.
        /// </summary>
        Job m_job;
        /// <summary>
        /// Baseline for HasChanges, copied at load time and refreshed after each successful save
        /// from the measure panel's job.
        /// </summary>
        Job m_orig_job;
        /// <summary>
        /// Hover color for the tab labels, derived in the constructor by subtracting 20 from each
        /// channel of the form color. With the designer's 240 gray it is 220.
        /// </summary>
        Color m_tabOverBackColor;
        Font m_normalTabFont;
        Font m_boldTabFont;

        /// <summary>
        /// Values of SelectedTabIndex. The property starts at 0, so the info tab counts as selected
        /// before any click.
        /// </summary>
        const int TabIndex_Info = 0;
        const int TabIndex_Measure = 1;
        int SelectedTabIndex { get; set; }

        /// <summary>
        /// Set by Tab_Changing on MouseDown and read by Tab_Click on the following Click. It stays
        /// false only when Tab_Changing returned early after the required-fields alert, which
        /// blocks that one switch to the measure tab.
        /// </summary>
        bool m_canOpenMeasureTab = true;

        public event EventHandler BackClicked;

        #region Timers

        /// <summary>
        /// Null while autosave is off. At most one instance exists, because SetupAutoSaveTimer
        /// tears down any previous timer first.
        /// </summary>
        public System.Windows.Forms.Timer AutoSaveTimer { get; private set; }

        /// <summary>
        /// Starts the autosave timer.
        /// </summary>
        /// <param name="intervalMilliseconds">Interval in milliseconds.</param>
        void SetupAutoSaveTimer(int intervalMilliseconds)
        {
            // LoadFromDatabase and LoadFromJob can both call this, so the old timer is removed
            // first. Without that, a second timer would tick and save in parallel.
            if (AutoSaveTimer != null)
                TeardownAutoSaveTimer();

            AutoSaveTimer = new System.Windows.Forms.Timer
            {
                Interval = intervalMilliseconds
            };
            AutoSaveTimer.Tick += AutoSaveTimerOnTick;
            AutoSaveTimer.Start();
        }

        /// <summary>
        /// Tears down auto save timer.
        /// </summary>
        /// <remarks>
        /// Stops and disposes the timer and removes the tick callback. Nothing is done if the timer is null.
        /// </remarks>
        void TeardownAutoSaveTimer()
        {
            // Safe to call repeatedly. FormClosing and backButton_Click both call it, and it does
            // nothing once the timer is null.
            if (AutoSaveTimer != null)
            {
                AutoSaveTimer.Stop();
                AutoSaveTimer.Tick -= AutoSaveTimerOnTick;
                AutoSaveTimer.Dispose();
                AutoSaveTimer = null;
            }
        }

        /// <summary>
        /// Folder under the user's documents folder where exportJobToXML writes backup files when a
        /// database save fails. The UnableToSave message reports this path.
        /// </summary>
        string m_jobXMLFilePathOnTimeOut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Zalterix ChromaQA Jobs");

        void AutoSaveTimerOnTick(object sender, EventArgs e)
        {
            // A Windows Forms timer normally ticks on the UI thread. This guard re-dispatches onto
            // it otherwise, because the save shows message boxes and touches controls.
            if (InvokeRequired)
            {
                Invoke(new Action(() => AutoSaveTimerOnTick(sender, e)));
                return;
            }

            // Autosave quietly skips users without press edit rights. The timer keeps running and
            // checks again on the next tick.
            if (!UserUtils.CanEditPressBranch(ChromaDatabase.GlobalChromaDatabase.User))
                return;  // do nothing. they don't have privileges

            jobRunMeasurePanel1.Save(true);
        }
        #endregion
        public PressRunWindow()
        {
            // Must run first, because the following lines read the designer-created controls and
            // the form color.
            InitializeComponent();

            // Init derived controls from designer
            m_tabOverBackColor = Color.FromArgb(BackColor.R-20, BackColor.G-20, BackColor.B-20);
            m_normalTabFont = measureTab.Font;
            m_boldTabFont = new Font(m_normalTabFont, FontStyle.Bold);

            // Covers closes other than the back button. The back button runs the same cleanup
            // itself in backButton_Click.
            FormClosing += JobRunWindow_FormClosing;

            // controls below add event handler.
            jobRunInfoPanel1.JobNameChanged += jobRunInfoPanel1_JobNameChanged;
            jobRunInfoPanel1.ColorsImported += JobRunInfoPanel1_ColorsImported;

            jobRunMeasurePanel1.SaveClicked += jobRunMeasurePanel1_SaveClicked;
            jobRunMeasurePanel1.SVFJobNameChanged += JobRunMeasurePanel1_SVFJobNameChanged;
            jobRunMeasurePanel1.ReportClicked += JobRunMeasurePanel1_ReportClicked;

            statusStrip1.EnableDisableMenuItems();

            backButton.Click += backButton_Click;
            infoTab.Click += Tab_Click;
            infoTab.MouseEnter += Tab_MouseEnter;
            infoTab.MouseLeave += Tab_MouseLeave;
            // MouseDown fires before Click on the same label, so Tab_Changing always decides
            // m_canOpenMeasureTab before Tab_Click reads it.
            infoTab.MouseDown += new MouseEventHandler(Tab_Changing);

            measureTab.Click += Tab_Click;
            measureTab.MouseEnter += Tab_MouseEnter;
            measureTab.MouseLeave += Tab_MouseLeave;
            measureTab.MouseDown += new MouseEventHandler(Tab_Changing);
        }

        private Color tabForeColor = Zalterix.Utilities.TextColor;

        /// <summary>
        /// Validates a tab switch and prepares the measure panel before the switch. The tab is
        /// identified by comparing label names, and any label other than the info tab counts as the
        /// measure tab.
        /// </summary>
        private void Tab_Changing(object sender, MouseEventArgs e)
        {
            Label lb = sender as Label;
            int newTabIndex = (lb.Name == this.infoTab.Name) ? TabIndex_Info : TabIndex_Measure;
            int previousTabIndex = this.SelectedTabIndex;
            // Clicking the tab that is already selected changes nothing and leaves the flag as it
            // was.
            if (newTabIndex == previousTabIndex) return;

            // Starts as a refusal and becomes true only when no required field is incomplete. For
            // example, one empty required field leaves it false, and the alert path below returns
            // with it still false.
            m_canOpenMeasureTab = false;
            int numScansinJob = jobRunMeasurePanel1.Job.ScanCount;
            List<string> listOfRequiredFields = jobRunInfoPanel1.GetIncompleteRequiredFieldsList();
            List<string> listOfAllIncompleteFields = jobRunInfoPanel1.GetIncompleteRequiredAndOptionalFieldsList();

            if (listOfRequiredFields.Count == 0)
                m_canOpenMeasureTab = true;

            // Templates and ordinary jobs follow separate rules. Only the template branch copies
            // the entered job name and press fill values into the job.
            if (m_job.IsTemplate)
            {
                if (newTabIndex == TabIndex_Info)
                {
                    // Color import stays possible only while the job has no scans. With 0 scans
                    // both buttons are enabled; with 1 or more they are disabled.
                    jobRunInfoPanel1.ImportColorsButton.Enabled = (numScansinJob <= 0);
                    jobRunInfoPanel1.ImportFromPantoneLiveButton.Enabled = (numScansinJob <= 0);
                }
                else if (newTabIndex == TabIndex_Measure)
                {
                    // Lists only the required fields, even though optional fields were also
                    // collected. It returns before the flag is reset, so the following Click is
                    // refused.
                    if (m_canOpenMeasureTab == false)
                    {
                        string incompleteFields = string.Join(", ", listOfRequiredFields);
                        string alert = telraLor.Strings.MasterLocalizationList.TheFollowingFieldsAreRequired + ": ";
                        MessageBox.Show(alert + incompleteFields);
                        jobRunInfoPanel1.KeepJobNameVisible();
                        return;
                    }

                    // The measure panel is rebuilt from the template only before the first scan.
                    // Once scans exist, rebuilding would replace the panel's current job.
                    if (numScansinJob == 0)
                    {
                        // Bring the press fill fields from the Info panel to the Measure panel
                        // and initialize the Measure panel from the job
                        jobRunInfoPanel1.SaveNewPressFillValues(m_job);
                        // The name typed on the info panel becomes the job name before the edge
                        // data is updated for that name and the legacy job is built from it.
                        m_job.Name = jobRunInfoPanel1.newJobNameTextFromTemplate;
                        ChromaDatabase.UpdateSpectroEdgeDataForNewJobName(ref m_job);
                        PelvaNix.Job legacyJob = ObjectConverter.NewJobToOldJob(m_job);
                        G7Colors.GrayType grayType = G7Colors.CalcGrayTypeFromJob(m_job);
                        this.jobRunMeasurePanel1.InitFromJob(legacyJob, m_job, grayType);
                    }
                }
            }
            else if (!m_job.IsTemplate)
            {
                // For non-template jobs, nothing is checked or rebuilt when every field, required
                // and optional, is complete.
                if ((listOfAllIncompleteFields.Count > 0) )
                {
                    if (newTabIndex == TabIndex_Info)
                    {

                    }
                    else if (newTabIndex == TabIndex_Measure)
                    {
                        if (m_canOpenMeasureTab == false)
                        {
                            string incompleteFields = string.Join(", ", listOfRequiredFields);
                            string alert = telraLor.Strings.MasterLocalizationList.TheFollowingFieldsAreRequired + ": ";
                            MessageBox.Show(alert + incompleteFields + ".");
                            return;
                        }

                        // Same rule as for templates: an ordinary job with no scans gets a fresh
                        // measure panel built from the working copy.
                        if (numScansinJob == 0)
                        {
                            PelvaNix.Job legacyJob = ObjectConverter.NewJobToOldJob(m_job);
                            G7Colors.GrayType grayType = G7Colors.CalcGrayTypeFromJob(m_job);
                            this.jobRunMeasurePanel1.InitFromJob(legacyJob, m_job, grayType);
                        }
                    }
                }
            }
            // Reached on every path that did not return early, so the next Click may open either
            // tab.
            m_canOpenMeasureTab = true;
        }

        /// <summary>
        /// After colors are imported on the info panel, the measure panel is rebuilt from the info
        /// panel's job, so both panels show the same colors.
        /// </summary>
        void JobRunInfoPanel1_ColorsImported(object sender, EventArgs e)
        {
            PelvaNix.Job legacyJob = ObjectConverter.NewJobToOldJob(jobRunInfoPanel1.Job);
            G7Colors.GrayType grayType = G7Colors.CalcGrayTypeFromJob(jobRunInfoPanel1.Job);
            this.jobRunMeasurePanel1.InitFromJob(legacyJob, jobRunInfoPanel1.Job, grayType);
        }

        /// <summary>
        /// Performs the visible switch: hides both panels, moves the indicator under the clicked
        /// label, and shows the chosen panel.
        /// </summary>
        void Tab_Click(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            int newTabIndex = (lb.Name == this.infoTab.Name) ? TabIndex_Info : TabIndex_Measure;
            int previousTabIndex = this.SelectedTabIndex;
            if (newTabIndex == previousTabIndex) return;

            if (newTabIndex == TabIndex_Measure)
            {
                // The only place the flag from Tab_Changing is honored. Moving to the info tab is
                // never blocked.
                if (m_canOpenMeasureTab == false)
                    return;
            }

            hideAllTabPages();

            // The indicator takes the clicked label's position and width before that label's width
            // is changed below.
            tabSelectIndicator.Left = lb.Left;
            tabSelectIndicator.Width = lb.Width;
            tabSelectIndicator.BringToFront();

            if (newTabIndex == TabIndex_Info)
            {
                jobRunInfoPanel1.Show();
                this.SelectedTabIndex = TabIndex_Info;
                infoTab.Font = m_boldTabFont;
                measureTab.Font = m_normalTabFont;
                // The measure label is 4 pixels wider while bold and narrows again here. The pair
                // must stay balanced so its width does not drift.
                measureTab.Width -= 4;
            }
            else if (newTabIndex == TabIndex_Measure)
            {
                jobRunMeasurePanel1.Show();
                this.SelectedTabIndex = TabIndex_Measure;
                measureTab.Font = m_boldTabFont;
                infoTab.Font = m_normalTabFont;
                measureTab.Width += 4;
            }
        }

        void Tab_MouseLeave(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            lb.BackColor = this.BackColor;
        }

        void Tab_MouseEnter(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            lb.BackColor = m_tabOverBackColor;
        }

        /// <summary>
        /// Hides both panels so that exactly one is visible after Tab_Click shows the chosen one.
        /// </summary>
        void hideAllTabPages()
        {
            this.jobRunInfoPanel1.Hide();
            this.jobRunMeasurePanel1.Hide();
        }

        /// <summary>
        /// Opens the report for the measure panel's job. Unsaved changes must either be saved (OK)
        /// or the report is cancelled.
        /// </summary>
        void JobRunMeasurePanel1_ReportClicked(object sender, EventArgs e)
        {
            bool okToClose = true;
            Zalterix.Object.Job newjob = ObjectConverter.OldJobToNewJob(this.jobRunMeasurePanel1.Job);
            // When there are no changes, the report uses the unsaved converted copy built just
            // above.
            if (HasChanges())
            {
                System.Media.SystemSounds.Beep.Play();
                DialogResult result = MessageBox.Show(telraLor.Strings.MasterLocalizationList.MustSaveChanges, ""
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                if (result == DialogResult.Cancel)
                {
                    okToClose = false;
                }
                else 
                {
                    // A failed save leaves okToClose false, so no report opens.
                    okToClose = saveJob(ref newjob);
                }
            }
            if (okToClose)
            {
                ReportWizard rw = ReportWindow.OpenReport(this, newjob);
                if (rw != null)
                {
                    // The window is hidden, not closed, while the report is shown.
                    // ReportWiz_BackClicked shows it again.
                    this.Hide();
                    rw.ControlBox = false;
                    rw.BackClicked += this.ReportWiz_BackClicked;
                }
            }
        }

        /// <summary>
        /// Keeps the wizard's report settings, closes the wizard, and brings this window back.
        /// </summary>
        void ReportWiz_BackClicked(object sender, EventArgs e)
        {
            if (sender is ReportWizard)
            {
                ReportWizard rw = (ReportWizard)sender;
                rw.SetReportSettings();
                rw.Close();

                this.Show();
            }
        }

        /// <summary>
        /// Keeps the info panel's name text and the window title in step with a name changed on the
        /// measure panel.
        /// </summary>
        void JobRunMeasurePanel1_SVFJobNameChanged(object sender, EventArgs e)
        {
            SVFJobNameEventArgs args = e as SVFJobNameEventArgs;
            jobRunInfoPanel1.newJobNameTextFromTemplate = args.Name;
            this.Text = string.Format(telraLor.Strings.MessageBoxStrings.Job, args.Name);
        }

        void jobRunInfoPanel1_JobNameChanged(object sender, EventArgs e)
        {
            this.Text = string.Format(telraLor.Strings.MessageBoxStrings.Job, jobRunInfoPanel1.newJobNameTextFromTemplate);
        }

        /// <summary>
        /// Handles the measure panel's save request, including autosave. isAutoSave suppresses the
        /// unfinished-scan prompt in saveJob.
        /// </summary>
        void jobRunMeasurePanel1_SaveClicked(object sender, bool isAutoSave)
        {
            // Copies a stored database id onto the legacy job so the conversion keeps it and
            // saveJob updates rather than adds. A working job id of -1 or 0 is not copied.
            if (m_job.Id > 0)
            {
                jobRunMeasurePanel1.Job.ID = (int)m_job.Id;
            }

            m_job = ObjectConverter.OldJobToNewJob(jobRunMeasurePanel1.Job);
            saveJob(ref m_job, isAutoSave);
        }

        /// <summary>
        /// The save prompt appears only when the user closes the window. For other close reasons
        /// the prompt is skipped, but the timer and devices are still released.
        /// </summary>
        void JobRunWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!CheckIfOkayToClose())
                {
                    e.Cancel = true;
                    return;
                }
            }
            TeardownAutoSaveTimer();
            closeVisionDevices();
            jobRunMeasurePanel1.CloseSVFController();
        }

        /// <summary>
        /// Closes the open device window with that form name, if one is found.
        /// </summary>
        void closeVisionDevices()
        {
            //close SpectroEdgeDeviceWin if its open
            System.Windows.Forms.Form svDeviceWin = Zalterix.Utilities.FindForm("SpectroEdgeDeviceWin");
            if (svDeviceWin != null)
                svDeviceWin.Close();
        }

        /// <summary>
        /// Reports unsaved work by comparing the measure panel's scans against the baseline, first
        /// by count and then pairwise in order.
        /// </summary>
        public bool HasChanges()
        {
            Zalterix.Object.Scan[] newScans = ObjectConverter.OldScansToNewScans(jobRunMeasurePanel1.Job);
            bool hasChanges = false;
            // For example, a baseline of 3 scans and 4 on the panel is a change without any
            // element comparison.
            if (newScans.Length != m_orig_job.Scans.Length)
            {
                hasChanges = true;
            }
            else 
            {
                for (int ii=0;ii<newScans.Length;ii++)
                {
                    if (!newScans[ii].Equals(m_orig_job.Scans[ii]))
                    {
                        hasChanges = true;
                        break;
                    }
                }
            }

            // With identical scans, a dirty ink correction cache in the global database still
            // counts as a change.
            if (!hasChanges)
            {
                hasChanges = ChromaDatabase.GlobalChromaDatabase.JobInkCorrectionCacheIsDirty;
            }

            return hasChanges;
        }

        /// <summary>
        /// Returns true at once when there are no changes. Yes saves and returns the save result;
        /// No asks a second confirmation, where Cancel keeps the window open; Cancel returns false.
        /// </summary>
        public bool CheckIfOkayToClose()
        {
            bool okToClose = true;
            bool hasChanges = HasChanges();
            if (hasChanges)
            {
                System.Media.SystemSounds.Beep.Play();
                DialogResult result = MessageBox.Show(telraLor.Strings.MessageBoxStrings.SaveChanges + "\n\n" + telraLor.Strings.MasterLocalizationList.YouWillLoseData, ""
                    , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

                if (result == DialogResult.No)
                {
                    System.Media.SystemSounds.Beep.Play();
                    DialogResult resultskip = MessageBox.Show(telraLor.Strings.MasterLocalizationList.AreYouOkayWithLosingData, ""
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (resultskip == DialogResult.Cancel)
                    {
                        okToClose = false;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    okToClose = false;
                }
                else
                {
                    // The measure panel's legacy job is converted and saved, not the working copy.
                    Zalterix.Object.Job newjob = ObjectConverter.OldJobToNewJob(this.jobRunMeasurePanel1.Job);
                    okToClose = saveJob(ref newjob);
                }
            }
            return okToClose;
        }

        /// <summary>
        /// Saves the job to the database, or exports it to XML on failure. On success it
        /// resynchronizes both panels and the baseline; it returns whether the database write
        /// succeeded.
        /// </summary>
        bool saveJob(ref Job job, bool isAutoSave = false)
        {
            // These fields are set on the caller's job before any early return, so they persist
            // even when the save stops early.
            job.UserName = ChromaDatabase.GlobalChromaDatabase.User.Name;

            /* 
             * These press filling fields are empty when the template is filled in the measure panel, but are available in the info panel. 
             *  Bring the fields to the measure panel from there.
             */
            jobRunInfoPanel1.SaveNewPressFillValues(job);

            // In case the Job name is changed
            jobRunMeasurePanel1.Job.Name = job.Name;

            bool partialScan = JobUtils2.LastScanIsUnfinished(job,true);
            // The unfinished last scan is kept before removal so an autosave can put it back and
            // measuring can continue.
            Scan lastScan = job.Scans.LastOrDefault();

            // Remove the partial scan and continue to save. 
            // Otherwise the save will not update the last complete scan with Lab.
            if (partialScan)
            {
                // Only manual saves ask before dropping the unfinished scan. Autosave drops it
                // silently and restores it after the write.
                if (!isAutoSave)
                {
                    DialogResult result = MessageBox.Show(telraLor.Strings.MessageBoxStrings.LastScanNotComplete, ""
                                        , MessageBoxButtons.YesNo);

                    if (result == DialogResult.No)
                        return false;
                }

                // Removes the last scan, the unfinished one.
                JobUtils2.RemoveScan(job,job.Scans.Length - 1);
            }

            job.AllowOKSheet = true;

            // Returns false without saving when the network check fails.
            if (!ChromaDatabase.GlobalChromaDatabase.CheckNetwork(this))
                return false;

            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // The score is computed after the unfinished scan is removed, so it covers only
            // completed scans.
            job.JobScore = JobUtils2.CalculateProductionScore(job);

            bool isTemplate = job.IsTemplate;

            // This call receives m_job, while the earlier call in this method received the
            // passed-in job.
            jobRunInfoPanel1.SaveNewPressFillValues(m_job);

            // The job is always stored as a non-template, so the IsTemplate argument below is
            // false in both calls. The original flag is restored only if the write fails.
            job.IsTemplate = false;

            job.ScanCount = job.Scans != null ? job.Scans.Length : 0;

            Job adjustedJob = null;
            Job jobToSave = job;
            // Jobs with Pantone colors are stored as a converted copy. The caller's job is left as
            // it was.
            if (job.HasPantoneColors())
            {
                adjustedJob = Job.CeatePantoneLiveFriendlyJob(job);
                jobToSave = adjustedJob;
            }
                
            Job newJob = null;
            if (job.Id == -1)  // id should never equal 0
            {
                newJob = ChromaDatabase.GlobalChromaDatabase.AddJob(jobToSave, job.IsTemplate);
            }
            else
            {
                newJob = ChromaDatabase.GlobalChromaDatabase.UpdateJob(jobToSave, false, job.IsTemplate);
            }

            // Both database calls signal failure by returning null.
            bool success = (newJob != null);

            // Revert back to old jobtype
            if (!success)
            {
                // Restores the template flag on the caller's job so a failed save leaves it as it
                // was.
                job.IsTemplate = isTemplate; 
            }

            Cursor = System.Windows.Forms.Cursors.Default;

            // The unfinished scan goes back onto the caller's job after an autosave, whether or
            // not the write succeeded.
            if (partialScan && isAutoSave && lastScan != null)
            {
                job.Scans = job.Scans.Concat(new[] { lastScan }).ToArray();
            }

            if (success)
            {
                ChromaDatabase.GlobalChromaDatabase.AddUserInteraction(Zalterix.Object.UserInteraction.Types.PRESS_CREATE_SCAN);
                // A stored Pantone-friendly copy is a new object that lacks the unfinished scan;
                // otherwise newJob is job, which already has it back.
                if (partialScan && isAutoSave && lastScan != null && !ReferenceEquals(newJob, job))
                {
                    newJob.Scans = (newJob.Scans ?? new Scan[0]).Concat(new[] { lastScan }).ToArray();
                }
                // From here the stored job becomes both the caller's job and the working copy.
                job = newJob;
                m_job = job;

                jobRunInfoPanel1.LoadFromJob(job, false);

                // Clears the dirty flags on the panel's scans before they are replaced with the
                // saved ones.
                for (int ii = 0; ii < jobRunMeasurePanel1.Job.Scans.Length; ii++)
                {
                    jobRunMeasurePanel1.Job.Scans[ii].IsDirty = false;
                }

                // The saved job is converted back so the measure panel gets its scans and its new
                // id. This matters after an add, where the id was -1.
                PelvaNix.Job legacyJob = ObjectConverter.NewJobToOldJob(job);
                jobRunMeasurePanel1.Job.ID = (int)job.Id;
                jobRunMeasurePanel1.Job.Scans = legacyJob.Scans;
                jobRunMeasurePanel1.Job.ID = (int)job.Id;
                jobRunMeasurePanel1.SetJobId((int)job.Id);
                // Resets the baseline to what was saved, so HasChanges reports false until the
                // next edit.
                m_orig_job = ObjectConverter.OldJobToNewJob(jobRunMeasurePanel1.Job);
            }
            else 
            {
                
                // Any error except a duplicate name writes the job to a backup file. A duplicate
                // name only shows the database message.
                if (!ChromaDatabase.GlobalChromaDatabase.LastError.Contains("name already exists"))
                {
                    if (jobToSave != null)
                    {
                        exportJobToXML(jobToSave);
                        // Stopped while the modal box is open, because a Windows Forms timer keeps
                        // ticking during a message box and would start another save.
                        AutoSaveTimer?.Stop();
                        MessageBox.Show(string.Format(telraLor.Strings.MasterLocalizationList.UnableToSave, m_jobXMLFilePathOnTimeOut));
                        AutoSaveTimer?.Start();
                    }
                    else
                    {
                        AutoSaveTimer?.Stop();
                        MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                        AutoSaveTimer?.Start();
                    }
                }
                else
                {
                    string error = ChromaDatabase.GlobalChromaDatabase.LastError;
                    // Removes the shared prefix from the database error so only the specific
                    // message is shown.
                    if (error.StartsWith(telraLor.Strings.MasterLocalizationList.ErrorProblemAccessingDbMsg))
                        error = ChromaDatabase.GlobalChromaDatabase.LastError.Remove(0, telraLor.Strings.MasterLocalizationList.ErrorProblemAccessingDbMsg.Length);

                    AutoSaveTimer?.Stop();
                    MessageBox.Show(error);
                    AutoSaveTimer?.Start();
                }
            }

            if (adjustedJob != null)
            {
                adjustedJob = null;
            }

            return success;
        }

        void showMessageBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg);
        }

        /// <summary>
        /// Produces the job name, an underscore, the local time as fourteen digits down to the
        /// second, and ".xml".
        /// </summary>
        public static string MakeUniqueBackupJobFileName(string jobname)
        {
            return jobname + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
        }

        /// <summary>
        /// Writes the job as XML to the backup folder. Any exception, including creating the
        /// folder, serializing or writing, is shown in a message box instead of being thrown.
        /// </summary>
        void exportJobToXML(Job job)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                string dir = m_jobXMLFilePathOnTimeOut;
                // Creates the backup folder on first use.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                string filename = MakeUniqueBackupJobFileName(job.Name);
                dir = Path.Combine(dir, filename);
                string xml = Utility.ObjectToXml<Job>(job);
                using (StreamWriter outputFile2 = new StreamWriter(dir))
                {
                    outputFile2.Write(xml);
                }
            }
            catch (Exception exc)
            {
                // Because every exception is caught here, the cursor reset below runs on both
                // paths.
                showMessageBox(exc.Message);
            }
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Loads both panels from the database and then starts autosave if the global preference
        /// enables it.
        /// </summary>
        public void LoadFromDatabase(ChromaDatabase dbase)
        {
            this.jobRunInfoPanel1.LoadFromDatabase(dbase);
            this.jobRunMeasurePanel1.LoadFromDatabase(dbase);

            GlobalPreference globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
            // When autosave is disabled nothing starts, and any timer already running keeps
            // running.
            if (!globalPrefs.JobAutoSaveEnabled)
                return;
            // The preference interval is converted to whole milliseconds for the timer.
            SetupAutoSaveTimer((int)globalPrefs.JobAutoSaveInterval.TotalMilliseconds);
        }

        /// <summary>
        /// Loads a job into both panels, sets the title, tells an IPC client the job's solid color
        /// names, and starts autosave.
        /// </summary>
        public void LoadFromJob(Job job , bool loadinfo = true, bool fromXMLImport = false)
        {
            // copy the job object
            this.m_job = new Job(job);
            // The id is assigned explicitly after the copy constructor on both copies.
            this.m_job.Id = job.Id;

            this.m_orig_job = new Job(job);
            this.m_orig_job.Id = job.Id;

            // Title choice: named ordinary jobs show their name, unnamed ones show the untitled
            // text, and templates show the name entered on the info panel.
            if (m_job.Name.Length > 0 && !m_job.IsTemplate)
                this.Text = string.Format(telraLor.Strings.MessageBoxStrings.Job, this.m_job.Name);
            else if (m_job.Name.Length <= 0 && !m_job.IsTemplate)
                this.Text = telraLor.Strings.StringConstants.JobUntitled;
            else if (m_job.IsTemplate)
                this.Text = string.Format(telraLor.Strings.MessageBoxStrings.Job, jobRunInfoPanel1.newJobNameTextFromTemplate);

            // Moves the view to the info tab when the measure tab is selected. When info is
            // already selected it returns at once.
            this.Tab_Click(infoTab, new EventArgs());

            bool exit = false;
            // If the info panel rejects the job, the dialog result is set to Cancel and the
            // measure panel is not initialized.
            if (!this.jobRunInfoPanel1.LoadFromJob(m_job, fromXMLImport))
            {
                exit = true;
                // Return to the home page
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                PelvaNix.Job legacyJob = ObjectConverter.NewJobToOldJob(m_job);
                G7Colors.GrayType grayType = G7Colors.CalcGrayTypeFromJob(m_job);

                if (exit)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    this.jobRunMeasurePanel1.InitFromJob(legacyJob, m_job, grayType);

                    this.jobRunInfoPanel1.Select(); // gets rid of blue box around Job Name textbox on LoadFromJob
                    this.statusStrip1.SetJobType(m_job.JobType);
                    this.statusStrip1.RefreshAll();

                    // Sent only to the first IPC connection, with names taken from the job passed
                    // in, not from the copy.
                    if (Program.IpcSocketServer != null && Program.IpcConnections.Any())
                    {
                        Program.IpcSocketServer.SendEvent(Program.IpcConnections.First(),
                            "/smartink/send-job-color-names/all",
                            new AlertJobColorantNames.All.Event
                            {
                                Names = job.FindSolidStandards().Select(color => color.Name).ToArray()
                            }
                        );
                    }

                    // As in LoadFromDatabase, a disabled preference leaves any existing timer
                    // alone.
                    GlobalPreference globalPrefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
                    if (!globalPrefs.JobAutoSaveEnabled)
                        return;
                    SetupAutoSaveTimer((int)globalPrefs.JobAutoSaveInterval.TotalMilliseconds);
                }
            }
        }

        /// <summary>
        /// Performs the same checks and cleanup as closing. It then raises BackClicked instead of
        /// closing, so the subscriber decides what follows.
        /// </summary>
        void backButton_Click(object sender, EventArgs e)
        {
            if (!CheckIfOkayToClose())
                return;
            TeardownAutoSaveTimer();
            closeVisionDevices();
            jobRunMeasurePanel1.CloseSVFController();
            BackClicked?.Invoke(this, new EventArgs());
        }

        private void jobRunInfoPanel1_Click(object sender, EventArgs e)
        {
            jobRunInfoPanel1.GetIncompleteRequiredFieldsList();
        }
    }

    /// <summary>
    /// Carries a scan count in a public field, set by the constructor.
    /// </summary>
    internal class ScanCountChangedEventArgs : EventArgs
    {
        public int ScanCount;

        public ScanCountChangedEventArgs(int scanCount)
        {
            ScanCount = scanCount;
        }
    }

    /// <summary>
    /// Carries the job name that JobRunMeasurePanel1_SVFJobNameChanged reads when the name changes.
    /// </summary>
    internal class SVFJobNameEventArgs : EventArgs
    {
        public string Name;

        public SVFJobNameEventArgs (string name)
        {
            Name = name;
        }
    }
}
