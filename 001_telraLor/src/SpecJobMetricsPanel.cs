/*
 * Lets the user choose which reporting metrics a job uses, with one row of check boxes per patch
 * type found on the job's color bar, as one page of a multi-step wizard. The host calls
 * LoadFromAdmin first, which stores the global preferences and locks rows, and then LoadFromJob,
 * which shows and stacks only the rows the color bar has and copies the job's flags into the
 * boxes. Each check box change recomputes whether Next and Save are enabled. SaveToJob writes the
 * boxes back into a job and then moves score-card weight away from metrics that ended up turned
 * off. The four buttons only raise events, so the host decides what Next, Back, Cancel and Save
 * do.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.CommonControls;
using telraLor.Strings;
using telraLor.Properties;

namespace telraLor
{
    /// <summary>
    /// Rows are BorderPanels inside metricsPanel. LoadFromJob repositions and hides them at run
    /// time, so their designer positions only matter for the substrate row, which is the anchor for
    /// stacking.
    /// </summary>
    public class SpecJobMetricsPanel : UserControl
    {
        /// <summary>
        /// Built from the job passed to LoadFromJob. It is read only for ScanCount, which decides
        /// whether unlocked boxes stay editable.
        /// </summary>
        private Job m_job;
        private BorderPanel g7Row;
        private Label g7Label;
        private CheckBox g7LCHCheckBox;
        private BorderPanel grayBalanceRow;
        private Label grayBalanceLabel;
        private CheckBox grayBalanceDECheckBox;
        private BorderPanel tintsRow;
        private Label tintsLabel;
        private CheckBox tintsTVICheckBox;
        private CheckBox tintsMTSCheckBox;
        private BorderPanel overprintsRow;
        private Label overprintsLabel;
        private CheckBox overprintsDECheckBox;
        private CheckBox overprintsTrapCheckBox;
        private BorderPanel solidsRow;
        private Label solidsProcessLabel;
        private CheckBox processSolidsDECheckBox;
        private CheckBox processSolidsDDCheckBox;
        private BorderPanel substrateRow;
        private Label substrateLabel;
        private CheckBox substrateDECheckBox;
        private Label substrateLockImage;
        private Label g7LockImage;
        private Label grayBalanceLockImage;
        private Label tintsLockImage;
        private Label overprintsLockImage;
        private Label solidsLockImage;
        private Label metricsInfo;
        private Label solidSpotsLabel;
        private CheckBox spotSolidsDECheckBox;
        private CheckBox spotSolidsDDCheckBox;
        private Panel colorBarThumbnailBorder;
        private ColorBarThumbnail colorBarThumbnail1;
        private Button saveButton;
        private Button backButton;
        private Button cancelButton;
        private Button nextButton;
        private Label colorBarLabel;
        private WizardProgressIndicator wizardProgressIndicator1;
        private Label stepLabel;
        private Label label11;
        private Panel metricsBorder;
        private Panel metricsPanel;

        /// <summary>
        /// Raised by the matching button handlers with this panel as sender. The panel itself does
        /// not navigate or save.
        /// </summary>
        public event EventHandler NextClicked;
        public event EventHandler BackClicked;
        public event EventHandler CancelClicked;
        public event EventHandler SaveClicked;

        /// <summary>
        /// These presence flags are set in LoadFromJob from the color bar's patch types.
        /// updateControls and SaveToJob use them so that a checked box on a hidden row is ignored.
        /// </summary>
        private bool m_hasSubstrate = false;
        private bool m_hasSolids = false;
        private bool m_hasTints = false;
        private bool m_hasOverprints = false;
        private bool m_hasGrayBalance = false;
        /// <summary>
        /// Set by LoadFromAdmin. LoadFromJob and grayBalanceG7_CheckedChanged read it, so
        /// LoadFromAdmin has to run before either of them.
        /// </summary>
        GlobalPreference m_prefs = null;
        /// <summary>
        /// True when the wizard's titles include the score card step. It changes only the step
        /// caption here.
        /// </summary>
        private bool m_HasScores = true;

        private System.ComponentModel.IContainer components = null;

        public SpecJobMetricsPanel()
        {
            InitializeComponent();

            // Every metric box funnels into updateControls, so Next and Save track the current set
            // of checked boxes.
            substrateDECheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            processSolidsDECheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            processSolidsDDCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            spotSolidsDECheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            spotSolidsDDCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            tintsTVICheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            tintsMTSCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            overprintsDECheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            overprintsTrapCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            grayBalanceDECheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            g7LCHCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

            cancelButton.Click += new EventHandler(cancelButton_Click);
            backButton.Click += new EventHandler(backButton_Click);
            nextButton.Click += new EventHandler(nextButton_Click);
            saveButton.Click += new System.EventHandler(this.saveButton_Click);

            // The titles from SpecWindow replace the list set in the designer. Index 2 marks this
            // page as the third step, and LoadFromJob later renames title 1.
            wizardProgressIndicator1.Titles = SpecWindow.MakeProgressTitles();
            wizardProgressIndicator1.SelectedIndex = 2;
            m_HasScores = wizardProgressIndicator1.Titles.Contains(Strings.MasterLocalizationList.SpecScoreCard);
            // Without a score card step this page is the last one, so the caption is changed to
            // say step 3 of 3.
            if (!m_HasScores) 
                stepLabel.Text = StringConstants.Step3of3;
        }

        #region Event handling
        /// <summary>
        /// Recomputes the button state from all boxes rather than from the sender, so it gives the
        /// same result however often it runs for a given state.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// Keeps the gray balance box and the G7 box mutually exclusive when neither is locked in
        /// the preferences. It also enables the label of the checked box and disables the other
        /// label. Designer code wires both boxes to this handler. Setting Checked on the other box
        /// re-enters this method, and that nested call falls through because one box is still
        /// checked.
        /// </summary>
        private void grayBalanceG7_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;

            // When either metric is locked, LoadFromJob has already fixed both boxes, so the
            // handler changes nothing.
            if (m_prefs.AllowG7Locked || m_prefs.AllowGrayBalanceLocked)
            { }
            else
            if (chk.Name.Equals("grayBalanceDECheckBox") && chk.Checked)
            {
                g7LCHCheckBox.Checked = false;
                grayBalanceLabel.Enabled = true;
                g7Label.Enabled = false;
            }
            else if (chk.Name.Equals("g7LCHCheckBox") && chk.Checked)
            {
                grayBalanceDECheckBox.Checked = false;
                grayBalanceLabel.Enabled = false;
                g7Label.Enabled = true;
            }
            else if (!grayBalanceDECheckBox.Checked && !g7LCHCheckBox.Checked)
            {
                if (chk.Name.Equals("grayBalanceDECheckBox"))
                {
                    grayBalanceDECheckBox.Checked = false;
                    grayBalanceLabel.Enabled = false;
                    g7Label.Enabled = true;
                }
                else
                {
                    g7LCHCheckBox.Checked = false;
                    grayBalanceLabel.Enabled = true;
                    g7Label.Enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Next and Save are enabled only when at least one metric is checked on a row the color
        /// bar has. A checked box on a hidden row does not count.
        /// </summary>
        private void updateControls()
        {
            // One point for each checked box on a row that is present. For example, with substrate
            // DE and tints TVI checked but no tint patches on the bar, count is 1.
            int count = 0;

            if (m_hasSubstrate && substrateDECheckBox.Checked)
                count++;

            if (m_hasSolids && processSolidsDECheckBox.Checked)
                count++;

            if (m_hasSolids && processSolidsDDCheckBox.Checked)
                count++;

            if (m_hasSolids && spotSolidsDECheckBox.Checked)
                count++;

            if (m_hasSolids && spotSolidsDDCheckBox.Checked)
                count++;

            if (m_hasTints && tintsTVICheckBox.Checked)
                count++;

            if (m_hasTints && tintsMTSCheckBox.Checked)
                count++;

            if (m_hasOverprints && overprintsDECheckBox.Checked)
                count++;

            if (m_hasOverprints && overprintsTrapCheckBox.Checked)
                count++;

            if (m_hasGrayBalance && grayBalanceDECheckBox.Checked)
                count++;

            if (m_hasGrayBalance && g7LCHCheckBox.Checked)
                count++;

            nextButton.Enabled = (count > 0);

            // Save, like Next, needs a metric that the color bar can report.
            saveButton.Enabled = (count > 0);
        }

        /// <summary>
        /// Applies the admin locks: a locked metric's boxes are disabled and its padlock label is
        /// shown. LoadFromJob later sets Enabled again only for unlocked metrics, so a lock set
        /// here wins over the scan-count rule.
        /// </summary>
        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            GlobalPreference gp = dbase.GetGlobalPreference(false, false);
            m_prefs = gp;

            // Check here to allow metrics to be editable or not..
            //  set visibility of checkboxes..
            substrateDECheckBox.Enabled = !gp.AllowSubstrateLocked;
            substrateLockImage.Visible = gp.AllowSubstrateLocked;

            processSolidsDECheckBox.Enabled = !gp.AllowSolidsLocked;
            processSolidsDDCheckBox.Enabled = !gp.AllowSolidsLocked;
            spotSolidsDECheckBox.Enabled = !gp.AllowSolidsLocked;
            spotSolidsDDCheckBox.Enabled = !gp.AllowSolidsLocked;
            solidsLockImage.Visible = gp.AllowSolidsLocked;

            tintsTVICheckBox.Enabled = !gp.AllowTintsLocked;
            tintsMTSCheckBox.Enabled = !gp.AllowTintsLocked;
            tintsLockImage.Visible = gp.AllowTintsLocked;

            overprintsDECheckBox.Enabled = !gp.AllowOverprintsLocked;
            overprintsTrapCheckBox.Enabled = !gp.AllowOverprintsLocked;
            overprintsLockImage.Visible = gp.AllowOverprintsLocked;

            grayBalanceDECheckBox.Enabled = !gp.AllowGrayBalanceLocked;
            grayBalanceLockImage.Visible = gp.AllowGrayBalanceLocked;
            g7LCHCheckBox.Enabled = !gp.AllowG7Locked;
            g7LockImage.Visible = gp.AllowG7Locked;
        }

        /// <summary>
        /// Shows, stacks and fills the rows in a fixed order: substrate, solids, tints, overprints,
        /// gray balance, G7. It ends by setting which boxes are editable. A null job leaves the
        /// panel as it was. Some branches also write corrected flags back into the caller's job,
        /// not into m_job.
        /// </summary>
        public void LoadFromJob(Job job)
        {
            if (job == null)
                return;

            m_job = new Job(job);

            // Each visible row is placed at nextLocation, and Y then advances by the row height
            // minus one, so neighbouring borders overlap by one pixel. For example, a substrate
            // row at Y 40 with height 28 puts the next visible row at Y 67.
            Point nextLocation = substrateRow.Location;

            // Substrate row
            m_hasSubstrate = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE);
            if (m_hasSubstrate)
            {
                // Setting Checked can raise CheckedChanged before all presence flags are known.
                // The explicit updateControls call further down settles the final button state.
                substrateDECheckBox.Checked = job.AllowSubstrateDE;
                substrateRow.Show();
                nextLocation.Y += substrateRow.Height - 1;
            }
            else
            {
                substrateRow.Hide();
            }
            //
            // Solids row
            //
            m_hasSolids = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SOLIDS);
            if (m_hasSolids)
            {
                solidsRow.Location = nextLocation;
                // A bar with solids may lack process or spot colors. The missing group's flags are
                // cleared on the job so that they cannot stay set for patches the bar does not
                // have.
                if (job.ColorBar.HasProcessSolids)
                {
                    processSolidsDECheckBox.Checked = job.AllowProcessSolidsDE;
                    processSolidsDDCheckBox.Checked = job.AllowProcessSolidsDD;
                }
                else
                {
                    job.AllowProcessSolidsDE = false;
                    job.AllowProcessSolidsDD = false;
                }
                if (job.ColorBar.HasSpotColors)
                {
                    spotSolidsDECheckBox.Checked = job.AllowSpotSolidsDE;
                    spotSolidsDDCheckBox.Checked = job.AllowSpotSolidsDD;
                }
                else
                {
                    job.AllowSpotSolidsDE = false;
                    job.AllowSpotSolidsDD = false;
                }

                // Must run before the height is added to nextLocation, because it sets the solids
                // row to 28 or 56 and the rows below depend on that height.
                adjustSolidsRowVisibility(job);

                solidsRow.Show();
                nextLocation.Y += solidsRow.Height - 1;
            }
            else
            {
                solidsRow.Hide();
            }
            //
            // Tints row
            //
            m_hasTints = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_TINTS);
            if (m_hasTints)
            {
                tintsRow.Location = nextLocation;
                tintsTVICheckBox.Checked = job.AllowTintsTVI;
                // The mid-tone box is shown only when the bar has mid-tone patches. With spot
                // colors but no process solids it stays visible but is disabled and cleared.
                if (job.ColorBar.HasMidTones())
                {
                    // J1762: Disable MTS if SpotColors but no ProcessSolids
                    if (job.ColorBar.HasSpotColors && !job.ColorBar.HasProcessSolids)
                    {
                        tintsMTSCheckBox.Enabled = false;
                        tintsMTSCheckBox.Checked = false;
                        job.AllowTintsMTS = false;
                    }
                    else
                    {
                        // A locked tints row keeps the Enabled state that LoadFromAdmin gave it.
                        if (!m_prefs.AllowTintsLocked)
                            tintsMTSCheckBox.Enabled = true;

                        tintsMTSCheckBox.Checked = job.AllowTintsMTS;
                    }
                    tintsMTSCheckBox.Show();
                }
                else
                {
                    tintsMTSCheckBox.Hide();
                }

                tintsRow.Show();
                nextLocation.Y += tintsRow.Height - 1;
            }
            else
            {
                tintsRow.Hide();
            }

            //
            // Overprints row
            //
            m_hasOverprints = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_OVERPRINTS);
            if (m_hasOverprints)
            {
                overprintsRow.Location = nextLocation;
                overprintsDECheckBox.Checked = job.AllowOverprintsDE;
                overprintsTrapCheckBox.Checked = job.AllowOverprintsTrap;
                overprintsRow.Show();
                nextLocation.Y += overprintsRow.Height - 1;
            }
            else
            {
                overprintsRow.Hide();
            }
            //
            // Gray Balance row
            //
            m_hasGrayBalance = job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_GRAYBAL);
            if (m_hasGrayBalance)
            {
                // Reads preferences from the global database, not from m_prefs, although the lock
                // checks further down use m_prefs.
                GlobalPreference gp = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);

                // When either metric is locked, the preference's AllowGrayBalanceDE decides which
                // one row is shown. That row is forced on in both the job and the box and is
                // disabled, and the other row is hidden.
                if (gp.AllowG7Locked || gp.AllowGrayBalanceLocked)
                {
                    // Disable the G7 checkbox if gray balance is ON.
                    if (gp.AllowGrayBalanceDE)
                    {
                        job.AllowG7DLCh = false;
                        g7LCHCheckBox.Checked = false;
                        g7LCHCheckBox.Enabled = false;

                        job.AllowGrayBalanceDE = true;
                        grayBalanceRow.Location = nextLocation;
                        grayBalanceDECheckBox.Checked = job.AllowGrayBalanceDE;
                        grayBalanceDECheckBox.Enabled = false;
                        grayBalanceLabel.Enabled = false;
                        grayBalanceRow.Show();

                        g7Row.Hide();
                        nextLocation.Y += grayBalanceRow.Height - 1;
                    }
                    else if (gp.AllowG7DLCh)
                    {
                        grayBalanceRow.Hide();

                        job.AllowGrayBalanceDE = false;
                        grayBalanceDECheckBox.Checked = false;
                        grayBalanceDECheckBox.Enabled = false;

                        job.AllowG7DLCh = true;
                        g7Row.Location = nextLocation;
                        g7LCHCheckBox.Checked = job.AllowG7DLCh;
                        g7LCHCheckBox.Enabled = false;
                        g7Label.Enabled = false;
                        g7Row.Show();
                        nextLocation.Y += g7Row.Height - 1;
                    }
                }
                else
                {
                    // Both unlocked: if the job has both metrics on, the preference picks gray
                    // balance DE when it is set and G7 otherwise. For example, a job with both
                    // flags true and a preference without AllowGrayBalanceDE ends with only G7 on.
                    if (job.AllowGrayBalanceDE && job.AllowG7DLCh)
                    {
                        if (gp.AllowGrayBalanceDE)
                        {
                            job.AllowG7DLCh = false;
                            job.AllowGrayBalanceDE = true;
                        }
                        else
                        {
                            job.AllowG7DLCh = true;
                            job.AllowGrayBalanceDE = false;
                        }
                    }
                    else if (!job.AllowGrayBalanceDE && !job.AllowG7DLCh)
                    {
                        job.AllowG7DLCh = false;
                        job.AllowGrayBalanceDE = false;
                    }
                    // Both rows are shown, with G7 stacked under gray balance. nextLocation is not
                    // advanced past G7 because it is the last row.
                    grayBalanceRow.Location = nextLocation;
                    grayBalanceRow.Show();
                    nextLocation.Y += grayBalanceRow.Height - 1;

                    g7Row.Location = nextLocation;
                    g7Row.Show();

                    grayBalanceDECheckBox.Checked = job.AllowGrayBalanceDE;
                    g7LCHCheckBox.Checked = job.AllowG7DLCh;
                }
            }
            else
            {
                grayBalanceRow.Hide();
                g7Row.Hide();
            }

            colorBarLabel.Text = job.ColorBar.Name;
            colorBarThumbnail1.SetColorBar(job.ColorBar, -1);

            // Runs after every row and flag is settled, because the CheckedChanged calls made
            // above may have counted rows whose presence flag was still stale.
            updateControls();

            // A box stays editable only while the job has no scans, that is, while ScanCount is
            // below 1. Locked metrics are skipped so their disabled state holds.
            if (!m_prefs.AllowSubstrateLocked)
                substrateDECheckBox.Enabled = m_job.ScanCount < 1;

            if (!m_prefs.AllowSolidsLocked)
            {
                processSolidsDECheckBox.Enabled = m_job.ScanCount < 1;
                processSolidsDDCheckBox.Enabled = m_job.ScanCount < 1;
                spotSolidsDECheckBox.Enabled = m_job.ScanCount < 1;
                spotSolidsDDCheckBox.Enabled = m_job.ScanCount < 1;
            }

            if (!m_prefs.AllowTintsLocked)
            {
                tintsTVICheckBox.Enabled = m_job.ScanCount < 1;
                // The mid-tone box is also kept disabled for a bar with spot colors but no process
                // solids, matching the rule used when the row was filled.
                tintsMTSCheckBox.Enabled = m_job.ScanCount < 1 && !(job.ColorBar.HasSpotColors && !job.ColorBar.HasProcessSolids);
            }

            if (!m_prefs.AllowOverprintsLocked)
            {
                overprintsDECheckBox.Enabled = m_job.ScanCount < 1;
                overprintsTrapCheckBox.Enabled = m_job.ScanCount < 1;
            }

            if (!m_prefs.AllowGrayBalanceLocked)
                grayBalanceDECheckBox.Enabled = m_job.ScanCount < 1;

            if (!m_prefs.AllowG7Locked)
                g7LCHCheckBox.Enabled = m_job.ScanCount < 1;

            // Renames wizard step 1 depending on whether the job is a vision job.
            string title = (job.IsVisionJob) ? MasterLocalizationList.SpecRegionsToMeasure : MasterLocalizationList.SpecColorBar;
            wizardProgressIndicator1.SetTitleAtIndex(1, title);
        }

        // Make the label justify in case some of the labels are not visible
        private void adjustSolidsRowVisibility(Job job)
        {
            bool processLabelHidden = false;
            if (job.ColorBar.HasProcessSolids)
            {
                solidsProcessLabel.Show();
                processSolidsDECheckBox.Show();
                processSolidsDDCheckBox.Show();
            }
            else
            {
                solidsProcessLabel.Hide();
                processSolidsDECheckBox.Hide();
                processSolidsDDCheckBox.Hide();
                processLabelHidden = true;
            }

            bool spotLabelHidden = false;
            if (job.ColorBar.HasSpotColors)
            {
                solidSpotsLabel.Show();
                spotSolidsDECheckBox.Show();
                spotSolidsDDCheckBox.Show();
            }
            else
            {
                solidSpotsLabel.Hide();
                spotSolidsDECheckBox.Hide();
                spotSolidsDDCheckBox.Hide();
                spotLabelHidden = true;
            }

            // The row is 28 high when exactly one group is visible and 56 otherwise. For example,
            // a bar with only spot colors gets height 28, and its spot controls are moved up into
            // the first line.
            if (spotLabelHidden && !processLabelHidden || !spotLabelHidden && processLabelHidden)
                solidsRow.Height = 28;
            else
                solidsRow.Height = 56;

            if (!spotLabelHidden && processLabelHidden)
            {
                // Move the spot controls to the first row
                solidSpotsLabel.Location = solidsProcessLabel.Location;
                spotSolidsDECheckBox.Location = processSolidsDECheckBox.Location;
                spotSolidsDDCheckBox.Location = processSolidsDDCheckBox.Location;
            }
            else
            {
                // Move the spot controls down one row
                solidSpotsLabel.Location = new Point(solidsProcessLabel.Location.X, solidsProcessLabel.Location.Y + 26);
                spotSolidsDECheckBox.Location = new Point(processSolidsDECheckBox.Location.X, processSolidsDECheckBox.Location.Y + 26);
                spotSolidsDDCheckBox.Location = new Point(processSolidsDDCheckBox.Location.X, processSolidsDDCheckBox.Location.Y + 26);
            }

        }

        #region Button click handlers
        private void saveButton_Click(object sender, System.EventArgs e)
        {
            if (SaveClicked != null)
                SaveClicked(this, new EventArgs());
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            if (NextClicked != null)
                NextClicked(this, new EventArgs());
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (BackClicked != null)
                BackClicked(this, new EventArgs());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, new EventArgs());
        }
        #endregion

        /// <summary>
        /// Returns whatever updateControls last set on the Save button, so it is true only when
        /// some metric on a present row is checked.
        /// </summary>
        public bool CanSave()
        {
            if (saveButton.Enabled == false)
                return false;

            return true;
        }

        /// <summary>
        /// Copies the boxes into the job, then rebalances its score weights. Missing substrate,
        /// tints and overprints rows leave those job flags untouched. Missing process or spot
        /// solids, and a missing gray balance row, force the matching flags to false. The solids
        /// checks read the given job's color bar, not the panel's presence flags.
        /// </summary>
        public void SaveToJob(ref Job job)
        {
            if (job == null)
                return;

            if (m_hasSubstrate)
            {
                job.AllowSubstrateDE = substrateDECheckBox.Checked;
            }

            if (job.ColorBar.HasProcessSolids)
            {
                job.AllowProcessSolidsDE = processSolidsDECheckBox.Checked;
                job.AllowProcessSolidsDD = processSolidsDDCheckBox.Checked;
            }
            else 
            {
                job.AllowProcessSolidsDE = false;
                job.AllowProcessSolidsDD = false;
            }

            if (job.ColorBar.HasSpotColors)
            {
                job.AllowSpotSolidsDE = spotSolidsDECheckBox.Checked;
                job.AllowSpotSolidsDD = spotSolidsDDCheckBox.Checked;
            }
            else
            {
                job.AllowSpotSolidsDE = false;
                job.AllowSpotSolidsDD = false;
            }

            if (m_hasTints)
            {
                job.AllowTintsTVI = tintsTVICheckBox.Checked;
                job.AllowTintsMTS = tintsMTSCheckBox.Checked;
            }
            if (m_hasOverprints)
            {
                job.AllowOverprintsDE = overprintsDECheckBox.Checked;
                job.AllowOverprintsTrap = overprintsTrapCheckBox.Checked;
            }
            if (m_hasGrayBalance)
            {
                job.AllowGrayBalanceDE = grayBalanceDECheckBox.Checked;
            }
            else
            {
                job.AllowGrayBalanceDE = false;
            }
            if (m_hasGrayBalance)
            {
                job.AllowG7DLCh = g7LCHCheckBox.Checked;
            }
            else
            {
                job.AllowG7DLCh = false;
            }

            // Must follow the flag writes, because adjustScoreCard decides which weights to drop
            // from the Allow flags just set.
            adjustScoreCard(ref job);
        }


        /// <summary>
        /// For each metric that is turned off but still has a weight above zero, the weight is
        /// zeroed and spread to the remaining metrics. Each block recounts the active metrics,
        /// because earlier blocks have already changed the weights.
        /// </summary>
        private void adjustScoreCard(ref Job job)
        {
            if (!job.AllowSubstrateDE && job.ScoreWeights.DeltaE_Substrates > 0.0)
            {
                // The count is taken while this metric's weight is still above zero. The divisor
                // therefore subtracts one, and the weight is zeroed before
                // AddWeightToActiveMetrics is called.
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    // For example, a substrate weight of 20 with 5 active metrics gives a share of
                    // 20 / 4 = 5, and that share is passed to AddWeightToActiveMetrics.
                    double weight = job.ScoreWeights.DeltaE_Substrates / ((double)(totalMetrics - 1));
                    job.ScoreWeights.DeltaE_Substrates = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    // When this is the only active metric there is nowhere to move the weight, so
                    // it is simply dropped and the total goes down.
                    job.ScoreWeights.DeltaE_Substrates = 0.0;
                }
            }

            if (!job.AllowProcessSolidsDE && job.ScoreWeights.Process_DeltaE_Solids > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Process_DeltaE_Solids / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Process_DeltaE_Solids = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Process_DeltaE_Solids = 0.0;
                }
            }
            if (!job.AllowSpotSolidsDE && job.ScoreWeights.Spot_DeltaE_Solids > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Spot_DeltaE_Solids / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Spot_DeltaE_Solids = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Spot_DeltaE_Solids = 0.0;
                }
            }
            if (!job.AllowProcessSolidsDD && job.ScoreWeights.Process_DeltaD_Solids > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Process_DeltaD_Solids / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Process_DeltaD_Solids = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Process_DeltaD_Solids = 0.0;
                }
            }
            if (!job.AllowSpotSolidsDD && job.ScoreWeights.Spot_DeltaD_Solids > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Spot_DeltaD_Solids / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Spot_DeltaD_Solids = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Spot_DeltaD_Solids = 0.0;
                }
            }

            // The three TVI weights, at 25, 50 and 75, share the single TVI flag. Each is moved on
            // its own block, so the second and third use the counts left after the earlier moves.
            if (!job.AllowTintsTVI && job.ScoreWeights.TVI25_Tints > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.TVI25_Tints / ((double)(totalMetrics - 1));
                    job.ScoreWeights.TVI25_Tints = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.TVI25_Tints = 0.0;
                }
            }
            if (!job.AllowTintsTVI && job.ScoreWeights.TVI50_Tints > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.TVI50_Tints / ((double)(totalMetrics - 1));
                    job.ScoreWeights.TVI50_Tints = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.TVI50_Tints = 0.0;
                }
            }
            if (!job.AllowTintsTVI && job.ScoreWeights.TVI75_Tints > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.TVI75_Tints / ((double)(totalMetrics - 1));
                    job.ScoreWeights.TVI75_Tints = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.TVI75_Tints = 0.0;
                }
            }
            // The mid-tone spread weight is governed by the MTS flag, which LoadFromJob clears for
            // bars with spot colors but no process solids.
            if (!job.AllowTintsMTS && job.ScoreWeights.MidToneSpread_Tints > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.MidToneSpread_Tints / ((double)(totalMetrics - 1));
                    job.ScoreWeights.MidToneSpread_Tints = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.MidToneSpread_Tints = 0.0;
                }
            }

            // Overprint DE and trap have separate flags and separate weights.
            if (!job.AllowOverprintsDE && job.ScoreWeights.DeltaE_Overprints > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.DeltaE_Overprints / ((double)(totalMetrics - 1));
                    job.ScoreWeights.DeltaE_Overprints = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.DeltaE_Overprints = 0.0;
                }
            }
            if (!job.AllowOverprintsTrap && job.ScoreWeights.TrapPercent_Overprints > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.TrapPercent_Overprints / ((double)(totalMetrics - 1));
                    job.ScoreWeights.TrapPercent_Overprints = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.TrapPercent_Overprints = 0.0;
                }
            }

            // Gray balance and G7 are made mutually exclusive on load, so usually only one of the
            // blocks below releases weight.
            if (!job.AllowGrayBalanceDE && job.ScoreWeights.DeltaE_GrayBals > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.DeltaE_GrayBals / ((double)(totalMetrics - 1));
                    job.ScoreWeights.DeltaE_GrayBals = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.DeltaE_GrayBals = 0.0;
                }
            }
            // All six G7 weights, average and max of the CMY and K deltas, are released when the
            // single G7 flag is off, each through its own recount and share.
            if (!job.AllowG7DLCh && job.ScoreWeights.Avg_CMY_deltaCh_G7 > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Avg_CMY_deltaCh_G7 / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Avg_CMY_deltaCh_G7 = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Avg_CMY_deltaCh_G7 = 0.0;
                }
            }
            if (!job.AllowG7DLCh && job.ScoreWeights.Avg_CMY_deltaL_G7 > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Avg_CMY_deltaL_G7 / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Avg_CMY_deltaL_G7 = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Avg_CMY_deltaL_G7 = 0.0;
                }
            }
            if (!job.AllowG7DLCh && job.ScoreWeights.Avg_K_deltaL_G7 > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Avg_K_deltaL_G7 / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Avg_K_deltaL_G7 = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Avg_K_deltaL_G7 = 0.0;
                }
            }
            if (!job.AllowG7DLCh && job.ScoreWeights.Max_CMY_deltaCh_G7 > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Max_CMY_deltaCh_G7 / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Max_CMY_deltaCh_G7 = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Max_CMY_deltaCh_G7 = 0.0;
                }
            }
            if (!job.AllowG7DLCh && job.ScoreWeights.Max_CMY_deltaL_G7 > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Max_CMY_deltaL_G7 / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Max_CMY_deltaL_G7 = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Max_CMY_deltaL_G7 = 0.0;
                }
            }
            if (!job.AllowG7DLCh && job.ScoreWeights.Max_K_deltaL_G7 > 0.0)
            {
                int totalMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
                if (totalMetrics > 1)
                {
                    double weight = job.ScoreWeights.Max_K_deltaL_G7 / ((double)(totalMetrics - 1));
                    job.ScoreWeights.Max_K_deltaL_G7 = 0.0;
                    job.ScoreWeights.AddWeightToActiveMetrics(weight);
                }
                else
                {
                    job.ScoreWeights.Max_K_deltaL_G7 = 0.0;
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// control dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds the controls, applies localized layout and text from the resource file, then sets
        /// colors and padlock images. Layout is suspended while the controls are built. It wires
        /// the gray balance and G7 handler and also subscribes substrateDECheckBox to
        /// checkBox_CheckedChanged, which the constructor does again, so updateControls runs twice
        /// for each change of that box. The wizard titles set here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecJobMetricsPanel));
            this.metricsInfo = new Label();
            this.g7Row = new BorderPanel();
            this.g7LockImage = new Label();
            this.g7Label = new Label();
            this.g7LCHCheckBox = new CheckBox();
            this.grayBalanceRow = new BorderPanel();
            this.grayBalanceLockImage = new Label();
            this.grayBalanceLabel = new Label();
            this.grayBalanceDECheckBox = new CheckBox();
            this.tintsRow = new BorderPanel();
            this.tintsLockImage = new Label();
            this.tintsLabel = new Label();
            this.tintsTVICheckBox = new CheckBox();
            this.tintsMTSCheckBox = new CheckBox();
            this.overprintsRow = new BorderPanel();
            this.overprintsLockImage = new Label();
            this.overprintsLabel = new Label();
            this.overprintsDECheckBox = new CheckBox();
            this.overprintsTrapCheckBox = new CheckBox();
            this.solidsRow = new BorderPanel();
            this.solidSpotsLabel = new Label();
            this.spotSolidsDECheckBox = new CheckBox();
            this.spotSolidsDDCheckBox = new CheckBox();
            this.solidsLockImage = new Label();
            this.solidsProcessLabel = new Label();
            this.processSolidsDECheckBox = new CheckBox();
            this.processSolidsDDCheckBox = new CheckBox();
            this.substrateRow = new BorderPanel();
            this.substrateLockImage = new Label();
            this.substrateLabel = new Label();
            this.substrateDECheckBox = new CheckBox();
            this.colorBarThumbnailBorder = new Panel();
            this.colorBarThumbnail1 = new ColorBarThumbnail();
            this.saveButton = new Button();
            this.backButton = new Button();
            this.cancelButton = new Button();
            this.nextButton = new Button();
            this.colorBarLabel = new Label();
            this.wizardProgressIndicator1 = new WizardProgressIndicator();
            this.stepLabel = new Label();
            this.label11 = new Label();
            this.metricsBorder = new Panel();
            this.metricsPanel = new Panel();
            this.g7Row.SuspendLayout();
            this.grayBalanceRow.SuspendLayout();
            this.tintsRow.SuspendLayout();
            this.overprintsRow.SuspendLayout();
            this.solidsRow.SuspendLayout();
            this.substrateRow.SuspendLayout();
            this.colorBarThumbnailBorder.SuspendLayout();
            this.metricsBorder.SuspendLayout();
            this.metricsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // metricsInfo
            // 
            resources.ApplyResources(this.metricsInfo, "metricsInfo");
            this.metricsInfo.Name = "metricsInfo";
            // 
            // g7Row
            // 
            resources.ApplyResources(this.g7Row, "g7Row");
            this.g7Row.BackColor = Color.White;
            this.g7Row.BorderColor = Color.White;
            this.g7Row.Controls.Add(this.g7LockImage);
            this.g7Row.Controls.Add(this.g7Label);
            this.g7Row.Controls.Add(this.g7LCHCheckBox);
            this.g7Row.CornerRadius = 0;
            this.g7Row.FillColor = Color.Transparent;
            this.g7Row.Name = "g7Row";
            // 
            // g7LockImage
            // 
            resources.ApplyResources(this.g7LockImage, "g7LockImage");
            this.g7LockImage.Image = Resources.padlock;
            this.g7LockImage.Name = "g7LockImage";
            // 
            // g7Label
            // 
            resources.ApplyResources(this.g7Label, "g7Label");
            this.g7Label.ForeColor = Color.Black;
            this.g7Label.Name = "g7Label";
            // 
            // g7LCHCheckBox
            // 
            resources.ApplyResources(this.g7LCHCheckBox, "g7LCHCheckBox");
            this.g7LCHCheckBox.Cursor = Cursors.Hand;
            this.g7LCHCheckBox.Name = "g7LCHCheckBox";
            this.g7LCHCheckBox.UseVisualStyleBackColor = true;
            this.g7LCHCheckBox.CheckedChanged += new EventHandler(this.grayBalanceG7_CheckedChanged);
            // 
            // grayBalanceRow
            // 
            resources.ApplyResources(this.grayBalanceRow, "grayBalanceRow");
            this.grayBalanceRow.BackColor = Color.White;
            this.grayBalanceRow.BorderColor = Color.White;
            this.grayBalanceRow.Controls.Add(this.grayBalanceLockImage);
            this.grayBalanceRow.Controls.Add(this.grayBalanceLabel);
            this.grayBalanceRow.Controls.Add(this.grayBalanceDECheckBox);
            this.grayBalanceRow.CornerRadius = 0;
            this.grayBalanceRow.FillColor = Color.Transparent;
            this.grayBalanceRow.Name = "grayBalanceRow";
            // 
            // grayBalanceLockImage
            // 
            resources.ApplyResources(this.grayBalanceLockImage, "grayBalanceLockImage");
            this.grayBalanceLockImage.Image = Resources.padlock;
            this.grayBalanceLockImage.Name = "grayBalanceLockImage";
            // 
            // grayBalanceLabel
            // 
            resources.ApplyResources(this.grayBalanceLabel, "grayBalanceLabel");
            this.grayBalanceLabel.ForeColor = Color.Black;
            this.grayBalanceLabel.Name = "grayBalanceLabel";
            // 
            // grayBalanceDECheckBox
            // 
            resources.ApplyResources(this.grayBalanceDECheckBox, "grayBalanceDECheckBox");
            this.grayBalanceDECheckBox.Cursor = Cursors.Hand;
            this.grayBalanceDECheckBox.Name = "grayBalanceDECheckBox";
            this.grayBalanceDECheckBox.UseVisualStyleBackColor = true;
            this.grayBalanceDECheckBox.CheckedChanged += new EventHandler(this.grayBalanceG7_CheckedChanged);
            // 
            // tintsRow
            // 
            resources.ApplyResources(this.tintsRow, "tintsRow");
            this.tintsRow.BackColor = Color.White;
            this.tintsRow.BorderColor = Color.White;
            this.tintsRow.Controls.Add(this.tintsLockImage);
            this.tintsRow.Controls.Add(this.tintsLabel);
            this.tintsRow.Controls.Add(this.tintsTVICheckBox);
            this.tintsRow.Controls.Add(this.tintsMTSCheckBox);
            this.tintsRow.CornerRadius = 0;
            this.tintsRow.FillColor = Color.Transparent;
            this.tintsRow.Name = "tintsRow";
            // 
            // tintsLockImage
            // 
            resources.ApplyResources(this.tintsLockImage, "tintsLockImage");
            this.tintsLockImage.Image = Resources.padlock;
            this.tintsLockImage.Name = "tintsLockImage";
            // 
            // tintsLabel
            // 
            resources.ApplyResources(this.tintsLabel, "tintsLabel");
            this.tintsLabel.ForeColor = Color.Black;
            this.tintsLabel.Name = "tintsLabel";
            // 
            // tintsTVICheckBox
            // 
            resources.ApplyResources(this.tintsTVICheckBox, "tintsTVICheckBox");
            this.tintsTVICheckBox.Cursor = Cursors.Hand;
            this.tintsTVICheckBox.Name = "tintsTVICheckBox";
            this.tintsTVICheckBox.UseVisualStyleBackColor = true;
            // 
            // tintsMTSCheckBox
            // 
            resources.ApplyResources(this.tintsMTSCheckBox, "tintsMTSCheckBox");
            this.tintsMTSCheckBox.Cursor = Cursors.Hand;
            this.tintsMTSCheckBox.Name = "tintsMTSCheckBox";
            this.tintsMTSCheckBox.UseVisualStyleBackColor = true;
            // 
            // overprintsRow
            // 
            resources.ApplyResources(this.overprintsRow, "overprintsRow");
            this.overprintsRow.BackColor = Color.White;
            this.overprintsRow.BorderColor = Color.White;
            this.overprintsRow.Controls.Add(this.overprintsLockImage);
            this.overprintsRow.Controls.Add(this.overprintsLabel);
            this.overprintsRow.Controls.Add(this.overprintsDECheckBox);
            this.overprintsRow.Controls.Add(this.overprintsTrapCheckBox);
            this.overprintsRow.CornerRadius = 0;
            this.overprintsRow.FillColor = Color.Transparent;
            this.overprintsRow.Name = "overprintsRow";
            // 
            // overprintsLockImage
            // 
            resources.ApplyResources(this.overprintsLockImage, "overprintsLockImage");
            this.overprintsLockImage.Image = Resources.padlock;
            this.overprintsLockImage.Name = "overprintsLockImage";
            // 
            // overprintsLabel
            // 
            resources.ApplyResources(this.overprintsLabel, "overprintsLabel");
            this.overprintsLabel.ForeColor = Color.Black;
            this.overprintsLabel.Name = "overprintsLabel";
            // 
            // overprintsDECheckBox
            // 
            resources.ApplyResources(this.overprintsDECheckBox, "overprintsDECheckBox");
            this.overprintsDECheckBox.Cursor = Cursors.Hand;
            this.overprintsDECheckBox.Name = "overprintsDECheckBox";
            this.overprintsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // overprintsTrapCheckBox
            // 
            resources.ApplyResources(this.overprintsTrapCheckBox, "overprintsTrapCheckBox");
            this.overprintsTrapCheckBox.Cursor = Cursors.Hand;
            this.overprintsTrapCheckBox.Name = "overprintsTrapCheckBox";
            this.overprintsTrapCheckBox.UseVisualStyleBackColor = true;
            // 
            // solidsRow
            // 
            resources.ApplyResources(this.solidsRow, "solidsRow");
            this.solidsRow.BackColor = Color.White;
            this.solidsRow.BorderColor = Color.White;
            this.solidsRow.Controls.Add(this.solidSpotsLabel);
            this.solidsRow.Controls.Add(this.spotSolidsDECheckBox);
            this.solidsRow.Controls.Add(this.spotSolidsDDCheckBox);
            this.solidsRow.Controls.Add(this.solidsLockImage);
            this.solidsRow.Controls.Add(this.solidsProcessLabel);
            this.solidsRow.Controls.Add(this.processSolidsDECheckBox);
            this.solidsRow.Controls.Add(this.processSolidsDDCheckBox);
            this.solidsRow.CornerRadius = 0;
            this.solidsRow.FillColor = Color.Transparent;
            this.solidsRow.Name = "solidsRow";
            // 
            // solidSpotsLabel
            // 
            resources.ApplyResources(this.solidSpotsLabel, "solidSpotsLabel");
            this.solidSpotsLabel.ForeColor = Color.Black;
            this.solidSpotsLabel.Name = "solidSpotsLabel";
            // 
            // spotSolidsDECheckBox
            // 
            resources.ApplyResources(this.spotSolidsDECheckBox, "spotSolidsDECheckBox");
            this.spotSolidsDECheckBox.Cursor = Cursors.Hand;
            this.spotSolidsDECheckBox.Name = "spotSolidsDECheckBox";
            this.spotSolidsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // spotSolidsDDCheckBox
            // 
            resources.ApplyResources(this.spotSolidsDDCheckBox, "spotSolidsDDCheckBox");
            this.spotSolidsDDCheckBox.Cursor = Cursors.Hand;
            this.spotSolidsDDCheckBox.Name = "spotSolidsDDCheckBox";
            this.spotSolidsDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // solidsLockImage
            // 
            resources.ApplyResources(this.solidsLockImage, "solidsLockImage");
            this.solidsLockImage.Image = Resources.padlock;
            this.solidsLockImage.Name = "solidsLockImage";
            // 
            // solidsProcessLabel
            // 
            resources.ApplyResources(this.solidsProcessLabel, "solidsProcessLabel");
            this.solidsProcessLabel.ForeColor = Color.Black;
            this.solidsProcessLabel.Name = "solidsProcessLabel";
            // 
            // processSolidsDECheckBox
            // 
            resources.ApplyResources(this.processSolidsDECheckBox, "processSolidsDECheckBox");
            this.processSolidsDECheckBox.Cursor = Cursors.Hand;
            this.processSolidsDECheckBox.Name = "processSolidsDECheckBox";
            this.processSolidsDECheckBox.UseVisualStyleBackColor = true;
            // 
            // processSolidsDDCheckBox
            // 
            resources.ApplyResources(this.processSolidsDDCheckBox, "processSolidsDDCheckBox");
            this.processSolidsDDCheckBox.Cursor = Cursors.Hand;
            this.processSolidsDDCheckBox.Name = "processSolidsDDCheckBox";
            this.processSolidsDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // substrateRow
            // 
            resources.ApplyResources(this.substrateRow, "substrateRow");
            this.substrateRow.BackColor = Color.White;
            this.substrateRow.BorderColor = Color.White;
            this.substrateRow.Controls.Add(this.substrateLockImage);
            this.substrateRow.Controls.Add(this.substrateLabel);
            this.substrateRow.Controls.Add(this.substrateDECheckBox);
            this.substrateRow.CornerRadius = 0;
            this.substrateRow.FillColor = Color.Transparent;
            this.substrateRow.Name = "substrateRow";
            // 
            // substrateLockImage
            // 
            resources.ApplyResources(this.substrateLockImage, "substrateLockImage");
            this.substrateLockImage.Image = Resources.padlock;
            this.substrateLockImage.Name = "substrateLockImage";
            // 
            // substrateLabel
            // 
            resources.ApplyResources(this.substrateLabel, "substrateLabel");
            this.substrateLabel.ForeColor = Color.Black;
            this.substrateLabel.Name = "substrateLabel";
            // 
            // substrateDECheckBox
            // 
            resources.ApplyResources(this.substrateDECheckBox, "substrateDECheckBox");
            this.substrateDECheckBox.Cursor = Cursors.Hand;
            this.substrateDECheckBox.Name = "substrateDECheckBox";
            this.substrateDECheckBox.UseVisualStyleBackColor = true;
            this.substrateDECheckBox.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
            // 
            // colorBarThumbnailBorder
            // 
            resources.ApplyResources(this.colorBarThumbnailBorder, "colorBarThumbnailBorder");
            this.colorBarThumbnailBorder.BackColor = Color.FromArgb(230, 230, 230);
            this.colorBarThumbnailBorder.Controls.Add(this.colorBarThumbnail1);
            this.colorBarThumbnailBorder.Name = "colorBarThumbnailBorder";
            // 
            // colorBarThumbnail1
            // 
            resources.ApplyResources(this.colorBarThumbnail1, "colorBarThumbnail1");
            this.colorBarThumbnail1.BackColor = Color.White;
            this.colorBarThumbnail1.Name = "colorBarThumbnail1";
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Cursor = Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = Color.DarkGray;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.ForeColor = Color.FromArgb(28, 28, 28);
            this.saveButton.Image = Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Cursor = Cursors.Hand;
            this.backButton.FlatAppearance.BorderColor = Color.Silver;
            this.backButton.ForeColor = Color.FromArgb(28, 28, 28);
            this.backButton.Name = "backButton";
            this.backButton.TabStop = false;
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderColor = Color.DarkGray;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.ForeColor = Color.FromArgb(28, 28, 28);
            this.cancelButton.Image = Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.BackColor = SystemColors.Highlight;
            this.nextButton.Cursor = Cursors.Hand;
            this.nextButton.FlatAppearance.BorderColor = Color.Silver;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.ForeColor = Color.White;
            this.nextButton.Name = "nextButton";
            this.nextButton.TabStop = false;
            this.nextButton.UseVisualStyleBackColor = false;
            // 
            // colorBarLabel
            // 
            resources.ApplyResources(this.colorBarLabel, "colorBarLabel");
            this.colorBarLabel.ForeColor = Color.FromArgb(28, 28, 28);
            this.colorBarLabel.Name = "colorBarLabel";
            // 
            // wizardProgressIndicator1
            // 
            resources.ApplyResources(this.wizardProgressIndicator1, "wizardProgressIndicator1");
            this.wizardProgressIndicator1.BackColor = Color.Transparent;
            this.wizardProgressIndicator1.ForeColor = Color.FromArgb(28, 28, 28);
            this.wizardProgressIndicator1.Name = "wizardProgressIndicator1";
            this.wizardProgressIndicator1.SelectedIndex = 0;
            this.wizardProgressIndicator1.Titles = new string[] {
                MasterLocalizationList.SpecJobInfo,
                MasterLocalizationList.SpecColorBar,
                MasterLocalizationList.SpecReportingMetrics,
                MasterLocalizationList.SpecPrintStandard,
                MasterLocalizationList.SpecTolerances,
                MasterLocalizationList.SpecScoreCard};
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.ForeColor = Color.DimGray;
            this.stepLabel.Name = "stepLabel";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = Color.Transparent;
            this.label11.ForeColor = Color.FromArgb(28, 28, 28);
            this.label11.Name = "label11";
            // 
            // metricsBorder
            // 
            resources.ApplyResources(this.metricsBorder, "metricsBorder");
            this.metricsBorder.BackColor = Color.FromArgb(230, 230, 230);
            this.metricsBorder.Controls.Add(this.metricsPanel);
            this.metricsBorder.Name = "metricsBorder";
            // 
            // metricsPanel
            // 
            resources.ApplyResources(this.metricsPanel, "metricsPanel");
            this.metricsPanel.BackColor = Color.White;
            this.metricsPanel.Controls.Add(this.metricsInfo);
            this.metricsPanel.Controls.Add(this.substrateRow);
            this.metricsPanel.Controls.Add(this.solidsRow);
            this.metricsPanel.Controls.Add(this.overprintsRow);
            this.metricsPanel.Controls.Add(this.tintsRow);
            this.metricsPanel.Controls.Add(this.grayBalanceRow);
            this.metricsPanel.Controls.Add(this.g7Row);
            this.metricsPanel.Name = "metricsPanel";
            // 
            // SpecJobMetricsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.colorBarThumbnailBorder);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.colorBarLabel);
            this.Controls.Add(this.metricsBorder);
            this.Controls.Add(this.wizardProgressIndicator1);
            this.ForeColor = Color.FromArgb(28, 28, 28);
            this.Name = "SpecJobMetricsPanel";
            this.g7Row.ResumeLayout(false);
            this.g7Row.PerformLayout();
            this.grayBalanceRow.ResumeLayout(false);
            this.grayBalanceRow.PerformLayout();
            this.tintsRow.ResumeLayout(false);
            this.tintsRow.PerformLayout();
            this.overprintsRow.ResumeLayout(false);
            this.overprintsRow.PerformLayout();
            this.solidsRow.ResumeLayout(false);
            this.solidsRow.PerformLayout();
            this.substrateRow.ResumeLayout(false);
            this.substrateRow.PerformLayout();
            this.colorBarThumbnailBorder.ResumeLayout(false);
            this.metricsBorder.ResumeLayout(false);
            this.metricsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
