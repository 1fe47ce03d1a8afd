using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Devices;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Base of the small dialogs below: a fixed dialog window with OK and Cancel at the bottom
    /// right and its own controls laid out from the top.
    /// </summary>
    public class SimpleDialog : Form
    {
        protected readonly FlowLayoutPanel contentPanel;
        protected readonly Button okButton;
        protected readonly Button cancelButton;

        public SimpleDialog()
        {
            contentPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(10) };
            // OK carries no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): it sets OK once the input is accepted.
            okButton = new Button { Name = "okButton", Text = "OK", Width = 80 };
            okButton.Click += (s, e) => { if (validateInput()) DialogResult = DialogResult.OK; };
            cancelButton = new Button { Name = "cancelButton", Text = MasterLocalizationList.Cancel, Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(contentPanel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 200);
        }

        /// <summary>
        /// Checked when OK is pressed; false keeps the dialog open.
        /// </summary>
        protected virtual bool validateInput() { return true; }

        protected Label addLabel(string text)
        {
            var label = new Label { Text = text, AutoSize = true, Margin = new Padding(0, 6, 0, 2) };
            contentPanel.Controls.Add(label);
            return label;
        }

        protected T addControl<T>(T control) where T : Control
        {
            control.Width = contentPanel.ClientSize.Width - 30;
            contentPanel.Controls.Add(control);
            return control;
        }
    }

    /// <summary>
    /// Result of InputBox.Show: the button pressed and the text typed.
    /// </summary>
    public class InputBoxResult
    {
        public DialogResult DialogResult { get; set; }
        public string InputText { get; set; }
    }

    /// <summary>
    /// Asks for a line of text under a message.
    /// </summary>
    public static class InputBox
    {
        public static InputBoxResult Show(Form owner, string title, string message, MessageBoxButtons buttons)
        {
            using (var dlg = new InputBoxDlg(title, message, buttons))
            {
                DialogResult result = owner != null ? dlg.ShowDialog(owner) : dlg.ShowDialog();
                return new InputBoxResult { DialogResult = result, InputText = dlg.InputText };
            }
        }

        private class InputBoxDlg : SimpleDialog
        {
            private readonly TextBox textBox;

            public InputBoxDlg(string title, string message, MessageBoxButtons buttons)
            {
                Text = title;
                addLabel(message).MaximumSize = new Size(340, 0);
                textBox = addControl(new TextBox { Multiline = true, Height = 60 });
                // Only OK and OK/Cancel are offered; a single OK has no Cancel button.
                cancelButton.Visible = buttons != MessageBoxButtons.OK;
                ClientSize = new Size(380, 240);
            }

            public string InputText { get { return textBox.Text; } }
        }
    }

    /// <summary>
    /// Event data of a job renamed in the job list: the row of the job.
    /// </summary>
    public class JobNameChangedEventArgs : EventArgs
    {
        public JobNameChangedEventArgs(int rowIndex) { RowIndex = rowIndex; }
        public int RowIndex { get; private set; }
    }

    /// <summary>
    /// Orders points by X, then by Y.
    /// </summary>
    public class PointFSort : IComparer<PointF>, System.Collections.IComparer
    {
        public int Compare(PointF a, PointF b)
        {
            int c = a.X.CompareTo(b.X);
            return c != 0 ? c : a.Y.CompareTo(b.Y);
        }

        /// <summary>For ArrayList.Sort: the items are boxed PointF values.</summary>
        public int Compare(object a, object b)
        {
            return Compare((PointF)a, (PointF)b);
        }
    }

    /// <summary>
    /// The databases (database id and product key) this computer has used; one can be chosen,
    /// added, renamed or removed. The list handed to LoadData is changed on OK only: the dialog
    /// works on copies of its entries, so Cancel leaves it as it was.
    /// </summary>
    public class DatabaseManagerDlg : SimpleDialog
    {
        private readonly ListBox databasesListBox;
        private readonly TextBox nameTextBox;
        private readonly TextBox guidTextBox;
        private readonly TextBox keyTextBox;
        private List<DatabaseConfig> m_databases = new List<DatabaseConfig>();
        private List<DatabaseConfig> m_handed = new List<DatabaseConfig>();
        private bool m_loading;

        public DatabaseManagerDlg()
        {
            Text = "Databases";
            databasesListBox = addControl(new ListBox { Height = 120, IntegralHeight = false });
            databasesListBox.SelectedIndexChanged += (s, e) => showSelected();
            addLabel("Name");
            nameTextBox = addControl(new TextBox());
            addLabel(MasterLocalizationList.ActivationCode);
            guidTextBox = addControl(new TextBox());
            addLabel("Product key");
            keyTextBox = addControl(new TextBox());
            nameTextBox.TextChanged += (s, e) => storeSelected();
            guidTextBox.TextChanged += (s, e) => storeSelected();
            keyTextBox.TextChanged += (s, e) => storeSelected();

            var addButton = new Button { Text = "New", AutoSize = true };
            addButton.Click += (s, e) => addDatabase();
            var removeButton = new Button { Text = "Delete", AutoSize = true };
            removeButton.Click += (s, e) => removeDatabase();
            var row = new FlowLayoutPanel { AutoSize = true };
            row.Controls.Add(addButton);
            row.Controls.Add(removeButton);
            contentPanel.Controls.Add(row);
            ClientSize = new Size(380, 420);
        }

        /// <summary>
        /// Mono: a CenterParent dialog is not kept inside the screen's working area as Windows
        /// keeps it, so the list, centred on database settings near the screen's top, is moved in.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            GUITools.KeepInsideWorkingArea(this);
        }

        /// <summary>
        /// The chosen database; set it before LoadData to preselect it.
        /// </summary>
        public DatabaseConfig SelectedDatabaseConfig { get; set; }

        public void LoadData(List<DatabaseConfig> databases)
        {
            m_handed = databases ?? new List<DatabaseConfig>();
            m_databases = m_handed.Select(db => new DatabaseConfig(db.CommonName, db.DatabaseGuid, db.ProductKey)).ToList();
            databasesListBox.Items.Clear();
            foreach (DatabaseConfig db in m_databases)
                databasesListBox.Items.Add(caption(db));
            int index = SelectedDatabaseConfig == null ? -1 : m_databases.FindIndex(db => db.DatabaseGuid == SelectedDatabaseConfig.DatabaseGuid && db.ProductKey == SelectedDatabaseConfig.ProductKey);
            databasesListBox.SelectedIndex = index >= 0 ? index : (m_databases.Count > 0 ? 0 : -1);
            showSelected();
        }

        private static string caption(DatabaseConfig db)
        {
            return string.IsNullOrEmpty(db.CommonName) ? db.DatabaseGuid : db.CommonName + " (" + db.DatabaseGuid + ")";
        }

        private void showSelected()
        {
            m_loading = true;
            DatabaseConfig db = databasesListBox.SelectedIndex >= 0 ? m_databases[databasesListBox.SelectedIndex] : null;
            nameTextBox.Text = db?.CommonName ?? string.Empty;
            guidTextBox.Text = db?.DatabaseGuid ?? string.Empty;
            keyTextBox.Text = db?.ProductKey ?? string.Empty;
            nameTextBox.Enabled = guidTextBox.Enabled = keyTextBox.Enabled = db != null;
            m_loading = false;
        }

        private void storeSelected()
        {
            if (m_loading || databasesListBox.SelectedIndex < 0) return;
            int index = databasesListBox.SelectedIndex;
            DatabaseConfig db = m_databases[index];
            db.CommonName = nameTextBox.Text.Trim();
            db.DatabaseGuid = guidTextBox.Text.Trim();
            db.ProductKey = keyTextBox.Text.Trim();
            m_loading = true;
            databasesListBox.Items[index] = caption(db);
            m_loading = false;
        }

        private void addDatabase()
        {
            m_databases.Add(new DatabaseConfig());
            databasesListBox.Items.Add(string.Empty);
            databasesListBox.SelectedIndex = m_databases.Count - 1;
            guidTextBox.Focus();
        }

        private void removeDatabase()
        {
            int index = databasesListBox.SelectedIndex;
            if (index < 0) return;
            m_databases.RemoveAt(index);
            databasesListBox.Items.RemoveAt(index);
            databasesListBox.SelectedIndex = Math.Min(index, m_databases.Count - 1);
            showSelected();
        }

        /// <summary>
        /// OK takes the database chosen in the list; entries without a database id are dropped,
        /// and the list handed to LoadData gets the entries as edited.
        /// </summary>
        protected override bool validateInput()
        {
            m_databases.RemoveAll(db => string.IsNullOrWhiteSpace(db.DatabaseGuid) && !ReferenceEquals(db, selected()));
            m_handed.Clear();
            m_handed.AddRange(m_databases);
            SelectedDatabaseConfig = selected();
            return true;
        }

        private DatabaseConfig selected()
        {
            return databasesListBox.SelectedIndex >= 0 && databasesListBox.SelectedIndex < m_databases.Count ? m_databases[databasesListBox.SelectedIndex] : null;
        }
    }

    /// <summary>
    /// Asks for a dot percentage between 1 and 100.
    /// </summary>
    public class DotPercentDlg : SimpleDialog
    {
        private readonly NumericUpDown dotPercentUpDown;

        public DotPercentDlg(int dotPercent)
        {
            Text = "%";
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(200, 100);
            dotPercentUpDown = addControl(new NumericUpDown { Minimum = 1, Maximum = 100, Value = Math.Max(1, Math.Min(100, dotPercent)) });
        }

        public int DotPercent { get { return (int)dotPercentUpDown.Value; } }
    }

    /// <summary>
    /// Roll number and description of a press scan.
    /// </summary>
    public class RollDlg : SimpleDialog
    {
        private readonly NumericUpDown rollNumberUpDown;
        private readonly TextBox descriptionTextBox;
        private int m_scanNumber;

        public RollDlg()
        {
            ClientSize = new Size(320, 170);
            addLabel("Roll");
            rollNumberUpDown = addControl(new NumericUpDown { Minimum = 0, Maximum = 100000 });
            addLabel("Description");
            descriptionTextBox = addControl(new TextBox());
        }

        public int RollNumber
        {
            get { return (int)rollNumberUpDown.Value; }
            set { rollNumberUpDown.Value = Math.Max(rollNumberUpDown.Minimum, Math.Min(rollNumberUpDown.Maximum, value)); }
        }

        public string RollDescription
        {
            get { return descriptionTextBox.Text; }
            set { descriptionTextBox.Text = value ?? string.Empty; }
        }

        public int ScanNumber
        {
            get { return m_scanNumber; }
            set { m_scanNumber = value; Text = MasterLocalizationList.ScanNumber + " " + value; }
        }
    }

    /// <summary>
    /// Notes of a scan.
    /// </summary>
    public class ScanNotesDlg : SimpleDialog
    {
        private readonly TextBox notesTextBox;

        public ScanNotesDlg()
        {
            notesTextBox = addControl(new TextBox { Multiline = true, Height = 140, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true });
            ClientSize = new Size(380, 210);
        }

        public string ScanNotes
        {
            get { return notesTextBox.Text; }
            set { notesTextBox.Text = value ?? string.Empty; }
        }
    }

    /// <summary>
    /// Separator for exported values: comma, semicolon or tab.
    /// </summary>
    public class QueryExportResultsDlg : SimpleDialog
    {
        private readonly ComboBox separatorComboBox;

        public QueryExportResultsDlg()
        {
            ClientSize = new Size(260, 120);
            addLabel("Separator");
            separatorComboBox = addControl(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            separatorComboBox.Items.AddRange(new object[] { ",", ";", "Tab" });
            separatorComboBox.SelectedIndex = 0;
        }

        public char SeparatorChar
        {
            get
            {
                switch (separatorComboBox.SelectedIndex)
                {
                    case 1: return ';';
                    case 2: return '\t';
                    default: return ',';
                }
            }
        }
    }

    /// <summary>
    /// Shown when the instrument must be calibrated before measuring: it starts the calibration
    /// on the SpectroDens and closes with OK once the calibration succeeded.
    /// </summary>
    public class ForceDeviceCalibrationDlg : SimpleDialog
    {
        private readonly Label statusLabel;

        public ForceDeviceCalibrationDlg()
        {
            Text = MasterLocalizationList.Calibrate;
            addLabel(MasterLocalizationList.NotCalibrated);
            statusLabel = addLabel(string.Empty);
            okButton.Text = MasterLocalizationList.Calibrate;
            ClientSize = new Size(340, 140);
        }

        /// <summary>
        /// OK starts the calibration and waits for its result; without a connected instrument it
        /// cannot be done.
        /// </summary>
        protected override bool validateInput()
        {
            TDService service = TDService.GlobalTDService;
            if (service == null || !service.IsSpectroDensConnected)
            {
                statusLabel.Text = MasterLocalizationList.NotConnected;
                return false;
            }
            bool finished = false;
            TDEventHandler handler = (s, e) => finished = true;
            service.CalibrationFinished += handler;
            try
            {
                Cursor = Cursors.WaitCursor;
                if (!service.StartAbsoluteCalibration())
                {
                    statusLabel.Text = service.LastError.Length > 0 ? service.LastError : MasterLocalizationList.CalibrationStartError;
                    return false;
                }
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!finished && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
            finally
            {
                service.CalibrationFinished -= handler;
                Cursor = Cursors.Default;
            }
            statusLabel.Text = finished && service.LastCalibrationSuccessful ? MasterLocalizationList.CalibrationSuccess : MasterLocalizationList.CalibrationError;
            return finished && service.LastCalibrationSuccessful;
        }
    }
}
