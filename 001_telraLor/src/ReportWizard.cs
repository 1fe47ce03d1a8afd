using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// The settings a report was last shown with (its template), so the next report opens the same
    /// way.
    /// </summary>
    public class ReportSettings
    {
        public ReportTemplate Template { get; set; }
    }

    /// <summary>
    /// Report window of a job: the report's options (template, scans, elements) on the left and
    /// the report laid out on the right, drawn again whenever an option changes. Back returns to
    /// the window that opened it; Print prints the report page by page. The template list sets the
    /// options from a saved template; Save stores the options shown as a new template.
    /// </summary>
    public class ReportWizard : Form
    {
        private static ReportSettings s_lastSettings;

        /// <summary>
        /// The saved report templates of this machine's user.
        /// </summary>
        private static readonly string TemplatesFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "telraLor", "ReportTemplates.xml");

        private readonly bool m_resetGuid;
        private readonly ReportTemplateTreeControl reportTemplateTreeControl1;
        private readonly ReportView reportView1;
        private readonly Button backButton;
        private readonly Button printButton;
        private readonly ComboBox templateComboBox;
        private readonly Button saveButton;
        private ChromaDatabase m_dbase;
        private Job m_job;
        private bool m_loading;

        public event EventHandler BackClicked;

        /// <summary>
        /// With resetGuid the report is only viewed: the settings it is left with are not kept for
        /// the next report.
        /// </summary>
        public ReportWizard(bool resetGuid)
        {
            m_resetGuid = resetGuid;

            backButton = new Button { Text = "◀", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            backButton.Click += (s, e) => BackClicked?.Invoke(this, EventArgs.Empty);
            printButton = new Button { Text = "Print", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            printButton.Click += printButton_Click;
            templateComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            templateComboBox.SelectedIndexChanged += templateComboBox_SelectedIndexChanged;
            saveButton = new Button { Text = "Save", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            saveButton.Click += saveButton_Click;
            var topBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            topBar.Controls.Add(backButton);
            topBar.Controls.Add(printButton);
            topBar.Controls.Add(templateComboBox);
            topBar.Controls.Add(saveButton);

            reportTemplateTreeControl1 = new ReportTemplateTreeControl { Dock = DockStyle.Left, Width = 320, AutoScroll = true };
            reportTemplateTreeControl1.TemplateChanged += (s, e) => reloadReport();
            reportTemplateTreeControl1.ScanSelectionChanged += (s, e) => reloadReport();
            reportView1 = new ReportView();
            // The report sizes itself to its content (and prints all of it); the panel scrolls it.
            var reportPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            reportPanel.Controls.Add(reportView1);

            Controls.Add(reportPanel);
            Controls.Add(reportTemplateTreeControl1);
            Controls.Add(topBar);
            Text = MasterLocalizationList.Results;
            ClientSize = new Size(1400, 900);
            // The window opens inside the screen, however small the window that opens it.
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            Size = new Size(Math.Min(Width, screen.Width), Math.Min(Height, screen.Height));
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
        }

        /// <summary>
        /// Fills the options for the job and shows its report.
        /// </summary>
        public void LoadData(ChromaDatabase dbase, Job job)
        {
            m_dbase = dbase;
            m_job = job;
            m_loading = true;
            reportTemplateTreeControl1.SetAdmin(dbase, job);
            reportTemplateTreeControl1.SetJob(job);
            reportTemplateTreeControl1.UpdateTypeComboboxOptions(job);
            saveButton.Enabled = UserUtils.CanEditReportTemplates(dbase.User);
            fillTemplates(null);
            m_loading = false;
            Text = string.Format(MessageBoxStrings.Job, job.Name);
            reloadReport();
        }

        /// <summary>
        /// Shows the report of one scan.
        /// </summary>
        public void SetScanIndex(int scanIndex)
        {
            reportTemplateTreeControl1.SetScanIndex(scanIndex);
            reloadReport();
        }

        /// <summary>
        /// The settings the last report was left with, or null before the first one.
        /// </summary>
        public ReportSettings GetReportSettings()
        {
            return s_lastSettings;
        }

        public void SetToReportSettings(ReportSettings settings)
        {
            if (settings?.Template == null) return;
            m_loading = true;
            reportTemplateTreeControl1.SetReportTemplate(settings.Template);
            m_loading = false;
            reloadReport();
        }

        /// <summary>
        /// Keeps the options shown now for the next report (not for a view-only report).
        /// </summary>
        public void SetReportSettings()
        {
            if (m_resetGuid) return;
            s_lastSettings = new ReportSettings { Template = reportTemplateTreeControl1.GetReportTemplate() };
        }

        private void reloadReport()
        {
            if (m_loading || m_job == null) return;
            Cursor = Cursors.WaitCursor;
            reportView1.LoadReport(reportTemplateTreeControl1.GetReportTemplate(), m_dbase, m_job,
                                   reportTemplateTreeControl1.SelectedScanIndexes,
                                   reportTemplateTreeControl1.SelectedBarCodeScanIndexes);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The saved templates, none before the first is saved.
        /// </summary>
        private static ReportTemplate[] LoadTemplates()
        {
            if (!File.Exists(TemplatesFile)) return new ReportTemplate[0];
            using (var stream = File.OpenRead(TemplatesFile))
                return (ReportTemplate[])new DataContractSerializer(typeof(ReportTemplate[])).ReadObject(stream);
        }

        private void fillTemplates(string selectName)
        {
            templateComboBox.Items.Clear();
            templateComboBox.Items.AddRange(LoadTemplates().Select(t => t.Name).ToArray());
            templateComboBox.SelectedItem = selectName;
        }

        private void templateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_loading || templateComboBox.SelectedIndex < 0) return;
            SetToReportSettings(new ReportSettings { Template = LoadTemplates()[templateComboBox.SelectedIndex] });
        }

        /// <summary>
        /// Stores the options shown as a template under a name that no saved template has.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            ReportTemplate[] templates = LoadTemplates();
            using (var dlg = new SaveReportTemplateDlg(templateComboBox.Text, templates.Select(t => t.Name).ToArray()))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                ReportTemplate template = reportTemplateTreeControl1.GetReportTemplate();
                template.Name = dlg.TemplateName;
                Directory.CreateDirectory(Path.GetDirectoryName(TemplatesFile));
                using (var stream = File.Create(TemplatesFile))
                    new DataContractSerializer(typeof(ReportTemplate[])).WriteObject(stream, templates.Concat(new[] { template }).ToArray());
                m_loading = true;
                fillTemplates(template.Name);
                m_loading = false;
            }
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            using (var document = new PrintDocument())
            using (var dlg = new PrintDialog { Document = document, UseEXDialog = true })
            {
                document.DocumentName = Text;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                reportView1.ResetPrintPage();
                document.PrintPage += (s, args) => reportView1.PrintPage(args);
                document.Print();
            }
        }
    }
}
