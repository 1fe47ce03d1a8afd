using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Where to export a colour book (to a file or to the instrument) and whether all of its
    /// colours or only the selected ones.
    /// </summary>
    public class ExportColorBookDlg : SimpleDialog
    {
        private readonly RadioButton fileRadioButton;
        private readonly RadioButton spectroRadioButton;
        private readonly RadioButton allRadioButton;
        private readonly RadioButton selectionRadioButton;
        private readonly Label nameLabel;
        private int m_numAllColors;
        private int m_numSelectedColors;

        /// <summary>
        /// With spectroOnly the book can only go to the instrument.
        /// </summary>
        public ExportColorBookDlg(bool spectroOnly)
        {
            nameLabel = addLabel(string.Empty);
            var target = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            fileRadioButton = new RadioButton { Text = "File", AutoSize = true, Checked = !spectroOnly, Enabled = !spectroOnly };
            spectroRadioButton = new RadioButton { Text = "SpectroDens", AutoSize = true, Checked = spectroOnly };
            target.Controls.Add(fileRadioButton);
            target.Controls.Add(spectroRadioButton);
            contentPanel.Controls.Add(target);
            var colors = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            allRadioButton = new RadioButton { AutoSize = true, Checked = true };
            selectionRadioButton = new RadioButton { AutoSize = true };
            colors.Controls.Add(allRadioButton);
            colors.Controls.Add(selectionRadioButton);
            contentPanel.Controls.Add(colors);
            Text = "Export";
            ClientSize = new Size(340, 230);
            updateTexts();
        }

        public string ColorBookName
        {
            get { return nameLabel.Text; }
            set { nameLabel.Text = value ?? string.Empty; }
        }

        public int NumAllColors
        {
            get { return m_numAllColors; }
            set { m_numAllColors = value; updateTexts(); }
        }

        public int NumSelectedColors
        {
            get { return m_numSelectedColors; }
            set { m_numSelectedColors = value; updateTexts(); }
        }

        public bool SaveToFile { get { return fileRadioButton.Checked; } }
        public bool SaveToSpectro { get { return spectroRadioButton.Checked; } }
        public bool SaveSelectionOnly { get { return selectionRadioButton.Checked; } }

        private void updateTexts()
        {
            allRadioButton.Text = string.Format("{0} ({1})", MasterLocalizationList.All, m_numAllColors);
            selectionRadioButton.Text = string.Format("{0} ({1})", MasterLocalizationList.Select, m_numSelectedColors);
            selectionRadioButton.Enabled = m_numSelectedColors > 0;
            if (!selectionRadioButton.Enabled) allRadioButton.Checked = true;
        }
    }

    /// <summary>
    /// Which columns an export of standards to CSV writes; the keys are those of the standard
    /// file filter.
    /// </summary>
    public class ExportStandardsAsCsvOptionsDlg : SimpleDialog
    {
        private readonly Dictionary<string, CheckBox> m_boxes = new Dictionary<string, CheckBox>();

        public ExportStandardsAsCsvOptionsDlg()
        {
            Text = "CSV";
            addOption(StandardFileFilter.KEY_NAME, MasterLocalizationList.ColorName);
            addOption(StandardFileFilter.KEY_CIE_LAB_DATA, "L*a*b*");
            addOption(StandardFileFilter.KEY_SPECTRAL_DATA, MasterLocalizationList.RemissionCurve);
            addOption(StandardFileFilter.KEY_ILLUM_OBS, "Illuminant / Observer");
            addOption(StandardFileFilter.KEY_MEASUREMENT_CONDITION, MasterLocalizationList.Measurement);
            addOption(StandardFileFilter.KEY_DATE_CREATED, "Date");
            addOption(StandardFileFilter.KEY_USER, MasterLocalizationList.LastModifiedBy);
            addOption(StandardFileFilter.KEY_TAGS, MasterLocalizationList.DefaultTags);
            addOption(StandardFileFilter.KEY_NOTES, "Notes");
            ClientSize = new Size(300, 320);
        }

        private void addOption(string key, string text)
        {
            m_boxes[key] = addControl(new CheckBox { Text = text, Checked = true, AutoSize = true });
        }

        public Dictionary<string, bool> FilterList
        {
            get { return m_boxes.ToDictionary(p => p.Key, p => p.Value.Checked); }
        }
    }

    /// <summary>
    /// Picks one item of a list (a device illumination, a measurement condition).
    /// </summary>
    public class ListChoiceDlg<T> : SimpleDialog
    {
        private readonly ListBox choicesListBox;
        private readonly List<T> m_choices;

        public ListChoiceDlg(IEnumerable<T> choices, string title)
        {
            Text = title;
            m_choices = (choices ?? new T[0]).ToList();
            ClientSize = new Size(320, 220);
            choicesListBox = addControl(new ListBox { Height = 140 });
            foreach (T choice in m_choices)
                choicesListBox.Items.Add(choice.ToString());
            if (m_choices.Count > 0) choicesListBox.SelectedIndex = 0;
            choicesListBox.DoubleClick += (s, e) => { if (validateInput()) { DialogResult = DialogResult.OK; Close(); } };
        }

        protected T Choice
        {
            get { return choicesListBox.SelectedIndex >= 0 ? m_choices[choicesListBox.SelectedIndex] : default(T); }
        }

        protected override bool validateInput()
        {
            return choicesListBox.SelectedIndex >= 0;
        }
    }

    /// <summary>
    /// Picks the illumination of a multi-illumination file.
    /// </summary>
    public class DeviceIlluminationSelectionDlg : ListChoiceDlg<string>
    {
        public DeviceIlluminationSelectionDlg(List<string> deviceIlluminations)
            : base(deviceIlluminations, MasterLocalizationList.Measurement)
        {
        }

        public string SelectedDeviceIllumination { get { return Choice; } }
    }

    /// <summary>
    /// Picks the measurement condition a library is sent to the instrument with.
    /// </summary>
    public class MeasurementConditionSelectionDlg : ListChoiceDlg<MeasurementConditionType>
    {
        public MeasurementConditionSelectionDlg(List<MeasurementConditionType> conditions, string title)
            : base(conditions, title ?? MasterLocalizationList.Measurement)
        {
        }

        public MeasurementConditionType SelectedDeviceIllumination { get { return Choice; } }
    }

    /// <summary>
    /// Shows the text of a file whose measurements carry no illuminant, observer or measurement
    /// condition, and asks for them. A box left empty (the file's Unknown or Undefined, which
    /// the boxes do not offer) comes back null, so the callers keep each measurement's own value.
    /// </summary>
    public class SelectIlluminantObserverAndMeasurementConditionFromTextDialog : SimpleDialog
    {
        private readonly TextBox contentTextBox;
        private readonly ComboBox illuminantComboBox;
        private readonly ComboBox observerComboBox;
        private readonly ComboBox conditionComboBox;

        public SelectIlluminantObserverAndMeasurementConditionFromTextDialog()
        {
            Text = MasterLocalizationList.Measurement;
            ClientSize = new Size(520, 460);
            contentTextBox = addControl(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Height = 220, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 8.25f) });
            addLabel("Illuminant");
            illuminantComboBox = addControl(enumComboBox(typeof(IlluminantType)));
            addLabel("Observer");
            observerComboBox = addControl(enumComboBox(typeof(ObserverType)));
            addLabel(MasterLocalizationList.Measurement);
            conditionComboBox = addControl(enumComboBox(typeof(MeasurementConditionType)));
        }

        private static ComboBox enumComboBox(Type enumType)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (object value in Enum.GetValues(enumType))
                if (!new[] { "Undefined", "Unknown", "Max" }.Contains(value.ToString()))
                    box.Items.Add(value);
            return box;
        }

        public string TextBoxContent
        {
            get { return contentTextBox.Text; }
            set { contentTextBox.Text = value ?? string.Empty; }
        }

        public IlluminantType? Illuminant
        {
            get { return illuminantComboBox.SelectedItem as IlluminantType?; }
            set { illuminantComboBox.SelectedItem = value.HasValue ? (object)value.Value : null; }
        }

        public ObserverType? Observer
        {
            get { return observerComboBox.SelectedItem as ObserverType?; }
            set { observerComboBox.SelectedItem = value.HasValue ? (object)value.Value : null; }
        }

        public MeasurementConditionType? MeasurementCondition
        {
            get { return conditionComboBox.SelectedItem as MeasurementConditionType?; }
            set { conditionComboBox.SelectedItem = value.HasValue ? (object)value.Value : null; }
        }
    }

    /// <summary>
    /// The calibration history of one instrument, with the name and group the user gives it.
    /// </summary>
    public class SpectroCheckDetailsDlg : SimpleDialog
    {
        private readonly ListView historyListView;
        private readonly TextBox deviceNameTextBox;
        private readonly TextBox groupNameTextBox;

        public SpectroCheckDetailsDlg()
        {
            Text = "SpectroCheck";
            ClientSize = new Size(400, 360);
            addLabel("Name");
            deviceNameTextBox = addControl(new TextBox());
            addLabel(StringConstants.Groups);
            groupNameTextBox = addControl(new TextBox());
            historyListView = addControl(new ListView { View = View.Details, Height = 200, FullRowSelect = true });
            historyListView.Columns.Add("Date Checked", 140);
            historyListView.Columns.Add("Result", 90);
            historyListView.Columns.Add("User", 120);
        }

        public string DeviceName { get { return deviceNameTextBox.Text.Trim(); } }
        public string GroupName { get { return groupNameTextBox.Text.Trim(); } }

        /// <summary>
        /// Lists the checks (date, overall result, user), newest first as given; the first one
        /// supplies the name and group.
        /// </summary>
        public void LoadDeviceData(DeviceCalibration[] calibrations)
        {
            historyListView.Items.Clear();
            if (calibrations == null || calibrations.Length == 0) return;
            deviceNameTextBox.Text = calibrations[0].DeviceName ?? string.Empty;
            groupNameTextBox.Text = calibrations[0].GroupName ?? string.Empty;
            foreach (DeviceCalibration cal in calibrations)
                historyListView.Items.Add(new ListViewItem(new[] { DeviceCalibration.IsDateTimeValid(cal.SpectroCheckDate) ? cal.SpectroCheckDate.ToString("g") : "Never",
                    cal.GetSpectroCheckResult(DeviceCalibration.SC_COLORNAME_OVERALL).ToString(), cal.SpectroCheckUserName }));
        }
    }

    /// <summary>
    /// Takes the paper (substrate) measurement of a match job before its first sample.
    /// </summary>
    public class MatchPaperWhiteDlg : Form
    {
        private readonly PaperWhitePanel paperWhitePanel1;

        public MatchPaperWhiteDlg()
        {
            paperWhitePanel1 = new PaperWhitePanel { Dock = DockStyle.Fill, ShowDoneButton = true, ShowCancelButton = true };
            paperWhitePanel1.DoneClicked += (s, e) => { DialogResult = Paper != null ? DialogResult.OK : DialogResult.Cancel; Close(); };
            paperWhitePanel1.CancelClicked += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(paperWhitePanel1);
            Text = StringConstants.Substrate;
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            ShowInTaskbar = false;
        }

        public MeasurementConditionType MeasurementCond
        {
            get { return paperWhitePanel1.MeasurementCond; }
            set { paperWhitePanel1.MeasurementCond = value; }
        }

        public ColorObject Paper
        {
            get { return paperWhitePanel1.Paper; }
        }
    }

    /// <summary>
    /// The report window of the match module: the match report's options
    /// (MatchReportFlatCheckBoxPanel: report type, sample set or range, logo, sections) on the
    /// left and the report on the right, laid out again whenever an option changes: the job's
    /// information blocks (ReportView: logo, general and measurement information), the notes of
    /// the sample set, and the spot report (SpotDeltaLabReportsPanel) of the chosen sets: the
    /// ΔLab graphs of one set or of the production average, or the ΔE trend over a range.
    /// Print prints the report page by page.
    /// </summary>
    public class MatchReportWizard : Form
    {
        private readonly Button printButton;
        private readonly MatchReportFlatCheckBoxPanel optionsPanel;
        private readonly Panel reportPanel;
        private readonly ReportView reportView1;
        private readonly Label notesLabel;
        private readonly SpotDeltaLabReportsPanel spotReportsPanel1;
        private ChromaDatabase m_dbase;
        private Job m_job;

        public MatchReportWizard()
        {
            printButton = new Button { Text = "Print", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            printButton.Click += printButton_Click;
            var topBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            topBar.Controls.Add(printButton);
            optionsPanel = new MatchReportFlatCheckBoxPanel { Dock = DockStyle.Left };
            optionsPanel.TemplateChanged += (s, e) => reloadReport();
            optionsPanel.ScanSelectionChanged += (s, e) => reloadReport();
            reportView1 = new ReportView { Location = new Point(0, 0), AutoScroll = false };
            // The notes in the report's type (ReportView's scan notes).
            notesLabel = new Label { AutoSize = true, Left = 10, Font = new Font("Segoe UI", 28F), MaximumSize = new Size(reportView1.Width - 20, 0) };
            // The spot graphs have their print size (SpotDeltaLabReportsPanel centres the 1800 px
            // trend graphs in its width).
            spotReportsPanel1 = new SpotDeltaLabReportsPanel { Width = 1800, BackColor = Color.White };
            reportPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            reportPanel.Controls.AddRange(new Control[] { reportView1, notesLabel, spotReportsPanel1 });
            Controls.Add(reportPanel);
            Controls.Add(optionsPanel);
            Controls.Add(topBar);
            Text = MasterLocalizationList.Results;
            ClientSize = new Size(1240, 900);
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
        }

        /// <summary>
        /// Fills the options for the job (its sample sets; the report types it supports) and
        /// shows its report.
        /// </summary>
        public void LoadData(ChromaDatabase dbase, Job job)
        {
            m_dbase = dbase;
            m_job = job;
            optionsPanel.SetJob(job);
            optionsPanel.UpdateTypeComboboxOptions(job);
            // No saved template: the single report of the last set.
            optionsPanel.LoadReportTemplate(null);
            Text = string.Format(MessageBoxStrings.Job, job.Name);
            reloadReport();
        }

        private void reloadReport()
        {
            if (m_job == null) return;
            ReportTemplate options = optionsPanel.GetReportTemplate();
            int[] sets = optionsPanel.SelectedScanIndexes;

            // The information blocks only: a spot job has no scans and no colour bar. The options'
            // single "All" stands for the whole general information, every field of the job.
            var info = new ReportTemplate
            {
                Logo = options.Logo,
                LogoLayout = options.LogoLayout,
                InfoItems = options.InfoItems.Contains("All") ? (m_job.JobCustomFieldData?.GetAllFields() ?? new Field[0]).Where(f => f.FieldType != null).Select(f => f.FieldType.Name).ToArray() : options.InfoItems,
                MeasureInfoItems = options.MeasureInfoItems
            };
            reportView1.LoadReport(info, m_dbase, m_job, new int[0], new int[0]);

            bool single = options.Type == ReportTemplate.ReportType.OneItem;
            int set = sets.Length > 0 ? sets[sets.Length - 1] : -1;
            notesLabel.Text = single && options.ShowScanNotes && set >= 0 && set < m_job.SetCount && !string.IsNullOrEmpty(m_job.Sets[set].Notes)
                ? MasterLocalizationList.NotesForScan + (set + 1) + ": " + m_job.Sets[set].Notes : string.Empty;
            notesLabel.Top = reportView1.Bottom;
            spotReportsPanel1.Top = notesLabel.Text.Length > 0 ? notesLabel.Bottom + 12 : reportView1.Bottom;

            bool graphs = options.SolidItems.Length > 0 && m_job.SetCount > 0;
            spotReportsPanel1.Visible = graphs;
            if (!graphs) return;
            switch (options.Type)
            {
                case ReportTemplate.ReportType.Trend:
                case ReportTemplate.ReportType.TrendProduction:
                    spotReportsPanel1.LoadTrendGraphs(m_job, sets, options.Type == ReportTemplate.ReportType.TrendProduction);
                    spotReportsPanel1.SizeHeightToFitTrendGraphs();
                    break;
                case ReportTemplate.ReportType.AverageProduction:
                    spotReportsPanel1.LoadAverageProductionGraphs(m_job);
                    spotReportsPanel1.SizeHeightToFitSpotDeltaLabGraphs();
                    break;
                default:
                    spotReportsPanel1.LoadSingleSetReportGraphs(m_job, sampleSetIndexes: new[] { set });
                    spotReportsPanel1.SizeHeightToFitSpotDeltaLabGraphs();
                    break;
            }
        }

        /// <summary>
        /// Prints the report as it is shown: the information blocks with the set's notes, then each
        /// spot graph (the graphs lie outside the ReportView, whose own print covers only itself).
        /// A page takes as many whole parts as it holds; each part is fitted to the page's width (or
        /// its height, where taller).
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            using (var document = new PrintDocument())
            using (var dlg = new PrintDialog { Document = document, UseEXDialog = true })
            {
                document.DocumentName = Text;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                // The report's parts at their places in the scrolled panel, which begins at the
                // ReportView; the notes end where the graphs begin.
                Point origin = reportView1.Location;
                var parts = new List<Rectangle> { new Rectangle(0, 0, reportView1.Width, spotReportsPanel1.Top - origin.Y) };
                if (spotReportsPanel1.Visible)
                {
                    parts.AddRange(spotReportsPanel1.GetSpotDeltaLabGraphRectangles(spotReportsPanel1.Left - origin.X, spotReportsPanel1.Top - origin.Y));
                    parts.AddRange(spotReportsPanel1.GetTrendGraphRectangles(spotReportsPanel1.Left - origin.X, spotReportsPanel1.Top - origin.Y));
                }
                using (var image = new Bitmap(parts.Max(r => r.Right), parts.Max(r => r.Bottom)))
                {
                    using (Graphics g = Graphics.FromImage(image))
                        g.Clear(Color.White);
                    foreach (Control part in new Control[] { reportView1, notesLabel, spotReportsPanel1 }.Where(c => c.Visible))
                        ReportView.drawToBitmap(part, image, new Rectangle(part.Left - origin.X, part.Top - origin.Y, part.Width, part.Height));
                    int next = 0;
                    document.PrintPage += (s, args) =>
                    {
                        // Page units are hundredths of an inch; each part is drawn at its
                        // fitted size.
                        Rectangle mb = args.MarginBounds;
                        float y = mb.Top;
                        args.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        for (; next < parts.Count; next++)
                        {
                            Rectangle r = parts[next];
                            float scale = Math.Min((float)mb.Width / r.Width, (float)mb.Height / r.Height);
                            if (y > mb.Top && y + scale * r.Height > mb.Bottom) break;
                            // Mono draws an image's source rectangle at a size in points, not page
                            // units: the part is cut out and drawn whole.
                            using (Bitmap slice = image.Clone(r, image.PixelFormat))
                                args.Graphics.DrawImage(slice, mb.Left, y, scale * r.Width, scale * r.Height);
                            y += scale * r.Height;
                        }
                        args.HasMorePages = next < parts.Count;
                    };
                    document.Print();
                }
            }
        }
    }

    /// <summary>
    /// Chooses the output fields of a query: every field that can be an output in the query's
    /// mode, grouped by category, with the fields already chosen ticked.
    /// </summary>
    public class QuerySelectFieldsWin : SimpleDialog
    {
        private readonly CheckedListBox fieldsListBox;
        private List<QueryFieldInfo> m_fields = new List<QueryFieldInfo>();

        public QuerySelectFieldsWin()
        {
            Text = MasterLocalizationList.SelectAField;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(360, 520);
            fieldsListBox = addControl(new CheckedListBox { Height = 420, CheckOnClick = true });
        }

        public QueryMode QueryMode { get; set; }

        /// <summary>
        /// Lists the output fields of the catalogue; those in selected are ticked. With
        /// outputsOnly only fields that can be outputs are listed.
        /// </summary>
        public void LoadFields(QueryFieldInfoCreator creator, QueryFieldId[] selected, bool outputsOnly)
        {
            fieldsListBox.Items.Clear();
            m_fields = (creator?.FieldInfoList ?? new List<QueryFieldInfo>())
                .Where(f => f != null && (!outputsOnly || f.CanBeOutput) && (f.ReturnQueryMode & QueryMode) > 0)
                .OrderBy(f => f.CategoryOrder).ThenBy(f => f.FieldName)
                .ToList();
            var selectedNames = new HashSet<string>((selected ?? new QueryFieldId[0]).Where(s => s != null).Select(s => s.Name));
            foreach (QueryFieldInfo f in m_fields)
                fieldsListBox.Items.Add(string.IsNullOrEmpty(f.Category) ? f.FieldName : f.Category + " / " + f.FieldName, selectedNames.Contains(f.FieldName));
        }

        public List<QueryFieldInfo> GetSelectedFields()
        {
            return m_fields.Where((f, i) => fieldsListBox.GetItemChecked(i)).ToList();
        }
    }

    /// <summary>
    /// Which patches of a press job are left out of the alerts, per metric.
    /// </summary>
    public class PatchAlertsDlg : SimpleDialog
    {
        private readonly DataGridView patchesGridView;
        private readonly PatchAlertMetricType[] m_metrics = { PatchAlertMetricType.DeltaE, PatchAlertMetricType.Density, PatchAlertMetricType.Trap, PatchAlertMetricType.TVI };

        /// <summary>
        /// forceMask leaves every patch of the bar listed, also those without a metric.
        /// </summary>
        public PatchAlertsDlg(bool m_forceMask, Job job)
        {
            Text = "Alerts";
            ClientSize = new Size(460, 440);
            patchesGridView = addControl(new DataGridView
            {
                Height = 360,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            });
            patchesGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "#", ReadOnly = true });
            patchesGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "", ReadOnly = true });
            foreach (PatchAlertMetricType metric in m_metrics)
                patchesGridView.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = metric.ToString() });
            Patch[] patches = job?.ColorBar?.Patches ?? new Patch[0];
            for (int i = 0; i < patches.Length; i++)
            {
                if (patches[i] == null) continue;
                int row = patchesGridView.Rows.Add((i + 1).ToString(), patches[i].Label);
                patchesGridView.Rows[row].Tag = i;
            }
        }

        /// <summary>
        /// The patches ticked, with the metric they are left out for.
        /// </summary>
        public List<PatchAlertStatus> DisabledPatches
        {
            get
            {
                patchesGridView.EndEdit();
                var list = new List<PatchAlertStatus>();
                foreach (DataGridViewRow row in patchesGridView.Rows)
                    for (int m = 0; m < m_metrics.Length; m++)
                        if (row.Cells[2 + m].Value is bool on && on)
                            list.Add(new PatchAlertStatus((int)row.Tag, m_metrics[m], true));
                return list;
            }
            set
            {
                foreach (DataGridViewRow row in patchesGridView.Rows)
                    for (int m = 0; m < m_metrics.Length; m++)
                        row.Cells[2 + m].Value = value != null && value.Any(p => p.Index == (int)row.Tag && p.Metric == m_metrics[m]);
            }
        }
    }
}
