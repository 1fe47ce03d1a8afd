using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.PantoneLIVE;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Info page of a press run: the job's name (entered here when the run starts from a
    /// template) and the job fields that are filled in at run time, each offering its values.
    /// Fields marked for press fill must be filled before measuring; the others are optional.
    /// Colours can be added to the job from the colour libraries or from PantoneLIVE.
    /// </summary>
    public class PressRunInfoPanel : UserControl
    {
        private const int COLUMN_NAME = 0;
        private const int COLUMN_VALUE = 1;

        private readonly TextBox jobNameTextBox;
        private readonly DataGridView fieldsGridView;
        private readonly Button importColorsButton;
        private readonly Button importFromPantoneLiveButton;
        private Job m_job;
        private bool m_loading;

        public event EventHandler JobNameChanged;
        public event EventHandler ColorsImported;

        public PressRunInfoPanel()
        {
            var nameLabel = new Label { Text = MasterLocalizationList.JobName, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(0, 6, 0, 2) };
            jobNameTextBox = new TextBox { Dock = DockStyle.Top, Font = new Font("Segoe UI", 11f) };
            jobNameTextBox.TextChanged += (s, e) => { if (!m_loading) JobNameChanged?.Invoke(this, EventArgs.Empty); };

            fieldsGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.FromArgb(250, 250, 250),
                BorderStyle = BorderStyle.None,
                EditMode = DataGridViewEditMode.EditOnEnter
            };
            fieldsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = MasterLocalizationList.JobInfo, ReadOnly = true });
            fieldsGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "" });
            fieldsGridView.EditingControlShowing += fieldsGridView_EditingControlShowing;

            importColorsButton = new Button { Text = "Import colors", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            importColorsButton.Click += (s, e) => importColors(false);
            importFromPantoneLiveButton = new Button { Text = MasterLocalizationList.PantoneLiveStandards, AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            importFromPantoneLiveButton.Click += (s, e) => importColors(true);
            var buttonBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttonBar.Controls.AddRange(new Control[] { importColorsButton, importFromPantoneLiveButton });

            Controls.Add(fieldsGridView);
            Controls.Add(jobNameTextBox);
            Controls.Add(nameLabel);
            Controls.Add(buttonBar);
        }

        public Button ImportColorsButton { get { return importColorsButton; } }
        public Button ImportFromPantoneLiveButton { get { return importFromPantoneLiveButton; } }

        public Job Job
        {
            get { return m_job; }
            set { m_job = value; }
        }

        /// <summary>
        /// The job name as entered (a template's placeholder until one is typed).
        /// </summary>
        public string newJobNameTextFromTemplate
        {
            get { return jobNameTextBox.Text.Trim(); }
            set
            {
                m_loading = true;
                jobNameTextBox.Text = value ?? string.Empty;
                m_loading = false;
            }
        }

        public void LoadFromDatabase(ChromaDatabase dbase)
        {
            ImportFromPantoneLiveButton.Visible = Pantone_Live.PantoneLiveUserLoggedIn;
        }

        /// <summary>
        /// Shows the job's name and its run-time fields with the values they hold.
        /// </summary>
        public bool LoadFromJob(Job job, bool fromXMLImport)
        {
            bool newRun = job != m_job;
            m_job = job;
            fieldsGridView.Rows.Clear();
            if (job == null) return false;

            // A template's name is replaced by the run's own; an imported job keeps its name.
            // Each new run from a template starts from the placeholder (the window is reused; the
            // change is reported, so its title follows); reloading the same job keeps what was typed.
            if (!job.IsTemplate || fromXMLImport)
                newJobNameTextFromTemplate = job.Name;
            else if (newRun)
                jobNameTextBox.Text = "Please Enter a Job Name";

            JobCustomFieldData data = job.JobCustomFieldData;
            if (data?.FieldTypes != null)
            {
                foreach (FieldType ft in data.FieldTypes)
                {
                    if (ft == null || !data.IsFillInAtRunTime(ft)) continue;
                    string value = data.GetCustomFieldValue(ft);
                    if (ChromaDatabase.IsFieldValueFillInAtRunTime(value)) value = string.Empty;
                    int row = fieldsGridView.Rows.Add(ft.Name, string.IsNullOrEmpty(value) ? ft.Default : value);
                    fieldsGridView.Rows[row].Tag = ft;
                }
            }
            return true;
        }

        /// <summary>
        /// Names of the required entries still empty: the job name, and the run-time fields
        /// marked for press fill.
        /// </summary>
        public List<string> GetIncompleteRequiredFieldsList()
        {
            return incompleteFields(true);
        }

        /// <summary>
        /// Names of every entry still empty, required or not.
        /// </summary>
        public List<string> GetIncompleteRequiredAndOptionalFieldsList()
        {
            return incompleteFields(false);
        }

        private List<string> incompleteFields(bool requiredOnly)
        {
            var list = new List<string>();
            fieldsGridView.EndEdit();
            if (string.IsNullOrWhiteSpace(newJobNameTextFromTemplate))
                list.Add(MasterLocalizationList.JobName);
            if (m_job?.JobCustomFieldData == null) return list;
            foreach (DataGridViewRow row in fieldsGridView.Rows)
            {
                FieldType ft = row.Tag as FieldType;
                if (ft == null || !string.IsNullOrWhiteSpace(row.Cells[COLUMN_VALUE].Value as string)) continue;
                if (!requiredOnly || m_job.JobCustomFieldData.GetCustomFieldValuePressFill(ft))
                    list.Add(ft.Name);
            }
            return list;
        }

        /// <summary>
        /// Writes the job name and the values entered for the run-time fields into the job.
        /// </summary>
        public void SaveNewPressFillValues(Job job)
        {
            if (job != null && newJobNameTextFromTemplate.Length > 0)
                job.Name = newJobNameTextFromTemplate;
            if (job?.JobCustomFieldData == null) return;
            fieldsGridView.EndEdit();
            foreach (DataGridViewRow row in fieldsGridView.Rows)
            {
                FieldType ft = row.Tag as FieldType;
                if (ft == null) continue;
                string value = row.Cells[COLUMN_VALUE].Value as string;
                if (!string.IsNullOrWhiteSpace(value))
                    job.JobCustomFieldData.SetCustomFieldValue(ft, value.Trim());
            }
        }

        /// <summary>
        /// Brings the name box into view and into focus, after a required entry was found empty.
        /// </summary>
        public void KeepJobNameVisible()
        {
            jobNameTextBox.Show();
            ScrollControlIntoView(jobNameTextBox);
            jobNameTextBox.Focus();
        }

        /// <summary>
        /// A field offers its values in a drop-down; only an editable field also takes typed text.
        /// </summary>
        private void fieldsGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(e.Control is TextBox textBox)) return;
            FieldType ft = fieldsGridView.CurrentRow?.Tag as FieldType;
            textBox.AutoCompleteCustomSource = new AutoCompleteStringCollection();
            if (ft?.Values != null)
                textBox.AutoCompleteCustomSource.AddRange(ft.Values);
            textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox.ReadOnly = ft != null && !ft.Editable && (ft.Values?.Length ?? 0) > 0 && !ft.Values.Contains(textBox.Text);
        }

        /// <summary>
        /// Adds the colours picked in the colour dialog to the job's standards (those it does not
        /// hold already, by name) and reports the change.
        /// </summary>
        private void importColors(bool fromPantoneLive)
        {
            if (m_job == null) return;
            using (SelectColorsDlg dlg = fromPantoneLive ? new SelectColorsDlg(Pantone_Live.CurrentPantoneHandle) : new SelectColorsDlg())
            {
                if (!fromPantoneLive)
                    dlg.LoadColorLibraries(ChromaDatabase.GlobalChromaDatabase.ColorLibraryList);
                dlg.LoadColorsFromJob(m_job);
                if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK) return;

                ColorObject[] picked = fromPantoneLive ? dlg.PL_SelectedColors : dlg.SelectedColors;
                if (picked == null || picked.Length == 0) return;
                var standards = (m_job.Standards ?? new ColorObject[0]).ToList();
                foreach (ColorObject color in picked)
                    if (color != null && !standards.Any(s => s.Name == color.Name))
                        standards.Add(color);
                m_job.Standards = standards.ToArray();
            }
            ColorsImported?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace telraLor.ChromaMatch
{
    /// <summary>
    /// The info page of the match module: the press run info page, loaded the same way.
    /// </summary>
    public class InfoPanel : PressRunInfoPanel
    {
        public bool LoadFromJob(Job job, bool fromXMLImport, bool isNewJob)
        {
            return LoadFromJob(job, fromXMLImport);
        }
    }
}
