using System;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.ChromaSpec;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Editor of a spec job (template), as a wizard: the job's info, its colour bar (the regions
    /// to measure), its metrics, then its inks and tolerances, and where Admin has score cards
    /// the job's score weights and passing score. Save stores the job (a new one is
    /// added, an existing one updated) after the score weight and ColorDrive checks; the dialog
    /// then closes with OK.
    /// </summary>
    public class SpecJobWindow : Form
    {
        private readonly Form m_parent;
        private readonly SpecJobInfoPanel specJobInfoPanel1;
        private readonly SpectroEdgeRegionsPanel specJobRegionsPanel1;
        private readonly SpecJobInksTolerancesPanel specJobInksTolerancesPanel1;
        private readonly SpecJobMetricsPanel specJobMetricsPanel1;
        private readonly SpecJobScoreCardPanel specJobScoreCardPanel1;
        private Job m_job;

        public SpecJobWindow(Form parent)
        {
            m_parent = parent;
            specJobInfoPanel1 = new SpecJobInfoPanel { Dock = DockStyle.Fill };
            specJobRegionsPanel1 = new SpectroEdgeRegionsPanel { Dock = DockStyle.Fill, Visible = false };
            specJobInksTolerancesPanel1 = new SpecJobInksTolerancesPanel { Dock = DockStyle.Fill, Visible = false };
            specJobMetricsPanel1 = new SpecJobMetricsPanel { Dock = DockStyle.Fill, Visible = false };
            specJobScoreCardPanel1 = new SpecJobScoreCardPanel { Dock = DockStyle.Fill, Visible = false };

            specJobInfoPanel1.NextClicked += (s, e) => showPage(specJobRegionsPanel1);
            specJobInfoPanel1.SaveClicked += (s, e) => save();
            specJobInfoPanel1.CancelClicked += (s, e) => cancel();
            // The colour bar step writes its regions (and the colour bar made from them) and its
            // metric boxes into the job, so the metrics page loads the new bar's rows; the metrics
            // step writes the metrics, so the inks page shows the rows of the metrics chosen, and
            // on Back the colour bar step's metric boxes show them, so its Next keeps them.
            specJobRegionsPanel1.BackClicked += (s, e) => showPage(specJobInfoPanel1);
            specJobRegionsPanel1.NextClicked += (s, e) => { takeRegions(); showPage(specJobMetricsPanel1); };
            specJobRegionsPanel1.SaveClicked += (s, e) => { takeRegions(); save(); };
            specJobRegionsPanel1.CancelClicked += (s, e) => cancel();
            specJobMetricsPanel1.BackClicked += (s, e) =>
            {
                specJobMetricsPanel1.SaveToJob(ref m_job);
                specJobRegionsPanel1.loadReportingMetricsFromJob(m_job);
                showPage(specJobRegionsPanel1);
            };
            specJobMetricsPanel1.NextClicked += (s, e) => { if (takeMetrics()) showPage(specJobInksTolerancesPanel1); };
            specJobMetricsPanel1.SaveClicked += (s, e) => save();
            specJobMetricsPanel1.CancelClicked += (s, e) => cancel();
            // The inks page's Next (shown only where there are score cards) leads to the score card
            // step, which writes the weights and passing score into the job as they change.
            specJobInksTolerancesPanel1.NextClicked += (s, e) => { specJobScoreCardPanel1.LoadFromJob(m_job); showPage(specJobScoreCardPanel1); };
            // Back writes the inks into the job, which the metrics step's Next loads them from again.
            specJobInksTolerancesPanel1.BackClicked += (s, e) => { specJobInksTolerancesPanel1.SaveToJob(ref m_job); showPage(specJobMetricsPanel1); };
            specJobInksTolerancesPanel1.SaveClicked += (s, e) => save();
            specJobInksTolerancesPanel1.CancelClicked += (s, e) => cancel();
            specJobScoreCardPanel1.BackClicked += (s, e) => showPage(specJobInksTolerancesPanel1);
            specJobScoreCardPanel1.SaveClicked += (s, e) => save();
            specJobScoreCardPanel1.CancelClicked += (s, e) => cancel();

            Controls.Add(specJobInfoPanel1);
            Controls.Add(specJobRegionsPanel1);
            Controls.Add(specJobInksTolerancesPanel1);
            Controls.Add(specJobMetricsPanel1);
            Controls.Add(specJobScoreCardPanel1);
            ClientSize = new Size(1100, 760);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            if (parent != null) Icon = parent.Icon;
        }

        /// <summary>
        /// Mono: SpecWindow shows the editor with itself as owner (Mono places an ownerless dialog
        /// by its cascade, 22 px further each time), and a CenterParent dialog is not kept inside
        /// the screen's working area as Windows keeps it, so the editor, centred on a Spec window
        /// smaller than itself, is moved in.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            GUITools.KeepInsideWorkingArea(this);
        }

        public void LoadFromAdmin(ChromaDatabase dbase)
        {
            specJobInfoPanel1.LoadFromAdmin(dbase);
            specJobRegionsPanel1.LoadFromAdmin(dbase);
            specJobInksTolerancesPanel1.LoadFromAdmin(dbase);
            specJobMetricsPanel1.LoadFromAdmin(dbase);
            specJobScoreCardPanel1.LoadFromAdmin(dbase);
        }

        /// <summary>
        /// Shows the job in the pages. A job whose PantoneLIVE colours cannot be read closes the
        /// editor before it is shown (DialogResult Cancel).
        /// </summary>
        public void LoadFromJob(Job job)
        {
            m_job = job;
            // A template is a ColorDrive job while ColorDrive is switched on in Admin; the inks
            // page reads it (the rows ColorDrive needs, no colours left for the run).
            GlobalPreference prefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);
            job.EnableColorDrive = prefs != null && prefs.EnableColorDrive;
            Text = string.IsNullOrEmpty(job.Name) ? MasterLocalizationList.NewJob : string.Format(MessageBoxStrings.Job, job.Name);
            specJobInfoPanel1.LoadFromJob(job, true, null);
            specJobInfoPanel1.SetGroups();
            // A job without a markup gets the default one, which the colour bar step reads its
            // settings from (stock width, press speed, bar code grade).
            if (string.IsNullOrEmpty(job.SpectroXML))
                job.SpectroXML = SpecJobInfoPanel.CreateDefaultMarkupFile(false).SerializeToString();
            specJobRegionsPanel1.LoadFromJob(job);
            bool pantoneError;
            specJobInksTolerancesPanel1.LoadFromJob(job, out pantoneError, job.HasPantoneColors());
            if (pantoneError)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            specJobMetricsPanel1.LoadFromJob(job);
            showPage(specJobInfoPanel1);
        }

        /// <summary>
        /// Checks a ColorDrive job with the ColorDrive service (it may change the job).
        /// </summary>
        public static bool ValidateJobWithColorDrive(Form parent, ref Job job)
        {
            return PressWindow.ValidateJobWithColorDrive(parent, job, ref job);
        }

        private void showPage(Control page)
        {
            foreach (Control c in new Control[] { specJobInfoPanel1, specJobRegionsPanel1, specJobInksTolerancesPanel1, specJobMetricsPanel1, specJobScoreCardPanel1 })
                c.Visible = c == page;
        }

        /// <summary>
        /// Writes the colour bar step into the job and loads the metrics page from the job.
        /// </summary>
        private void takeRegions()
        {
            specJobRegionsPanel1.SaveToJob(ref m_job);
            specJobMetricsPanel1.LoadFromJob(m_job);
        }

        /// <summary>
        /// Writes the metrics step into the job and loads the inks page from the job. False (the
        /// editor closes) when the job's PantoneLIVE colours cannot be read.
        /// </summary>
        private bool takeMetrics()
        {
            specJobMetricsPanel1.SaveToJob(ref m_job);
            bool pantoneError;
            specJobInksTolerancesPanel1.LoadFromJob(m_job, out pantoneError, m_job.HasPantoneColors());
            if (pantoneError)
            {
                cancel();
                return false;
            }
            return true;
        }

        private void cancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void save()
        {
            // Save follows the page that offers it (the one shown), as the spot template wizard
            // checks its visible panel: a bar-code-only template is saved from the colour bar step.
            if (specJobInfoPanel1.Visible && !specJobInfoPanel1.CanSave() || specJobRegionsPanel1.Visible && !specJobRegionsPanel1.CanSave() ||
                specJobMetricsPanel1.Visible && !specJobMetricsPanel1.CanSave() || specJobInksTolerancesPanel1.Visible && !specJobInksTolerancesPanel1.CanSave())
                return;
            Job job = m_job;
            if (!specJobInfoPanel1.SaveToJob(ref job)) return;
            specJobInksTolerancesPanel1.SaveToJob(ref job);
            specJobMetricsPanel1.SaveToJob(ref job);
            // A template with a score card (one the Score Card page lists for its metrics) is
            // saved only once its weights total 100, as the inks and Score Card pages enable their
            // Save; from another page it is refused with the Score Card page shown, its total red.
            specJobScoreCardPanel1.LoadFromJob(job);
            if (specJobScoreCardPanel1.HasScoreCard && !job.HasValidScoreWeights())
            {
                showPage(specJobScoreCardPanel1);
                return;
            }
            job.IsTemplate = true;
            job.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            if (!ValidateJobWithColorDrive(this, ref job)) return;

            Cursor = Cursors.WaitCursor;
            Job saved = job.Id < 1
                ? ChromaDatabase.GlobalChromaDatabase.AddJob(job, true)
                : ChromaDatabase.GlobalChromaDatabase.UpdateJob(job, false, true);
            Cursor = Cursors.Default;
            if (saved == null)
            {
                MessageBox.Show(this, ChromaDatabase.GlobalChromaDatabase.LastError);
                return;
            }
            m_job = saved;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
