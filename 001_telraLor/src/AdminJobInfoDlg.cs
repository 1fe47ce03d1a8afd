using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Edits one custom field (a job field or a colour field): its name, the values offered, the
    /// default value, whether the operator may type another value, and whether it is sent to
    /// ColorDrive. JobField hands in the field and returns a changed copy; the one handed in is
    /// left as it was.
    /// </summary>
    public class AdminJobInfoDlg : Form
    {
        private readonly TextBox nameTextBox;
        private readonly TextBox valuesTextBox;
        private readonly ComboBox defaultComboBox;
        private readonly CheckBox editableCheckBox;
        private readonly CheckBox colorDriveCheckBox;
        private readonly Label nameLabel;
        private readonly Label valuesLabel;
        private readonly Label defaultLabel;
        private readonly Button okButton;
        private readonly Button cancelButton;

        private FieldType m_field = new FieldType();

        public AdminJobInfoDlg()
        {
            nameLabel = new Label { Text = "Name", Location = new Point(12, 15), AutoSize = true };
            nameTextBox = new TextBox { Location = new Point(120, 12), Width = 260 };
            valuesLabel = new Label { Text = "Values", Location = new Point(12, 45), AutoSize = true };
            valuesTextBox = new TextBox { Location = new Point(120, 42), Width = 260, Height = 120, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            valuesTextBox.TextChanged += (s, e) => fillDefaultMenu(defaultComboBox.Text);
            defaultLabel = new Label { Text = "Default", Location = new Point(12, 175), AutoSize = true };
            defaultComboBox = new ComboBox { Location = new Point(120, 172), Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
            editableCheckBox = new CheckBox { Text = StringConstants.Edit, Location = new Point(120, 202), AutoSize = true };
            colorDriveCheckBox = new CheckBox { Text = "ColorDrive", Location = new Point(120, 228), AutoSize = true };
            // OK has no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): its handler sets OK once the name is accepted.
            okButton = new Button { Text = "OK", Location = new Point(224, 262), Width = 75 };
            okButton.Click += okButton_Click;
            cancelButton = new Button { Text = MasterLocalizationList.Cancel, Location = new Point(305, 262), Width = 75, DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { nameLabel, nameTextBox, valuesLabel, valuesTextBox, defaultLabel, defaultComboBox,
                                              editableCheckBox, colorDriveCheckBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(394, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// A new field: existingNames are the names already in use (refused on OK), and
        /// enableEditable offers the "operator may edit" option.
        /// </summary>
        public AdminJobInfoDlg(System.Collections.Specialized.StringCollection existingNames, bool enableEditable)
            : this()
        {
            ExistingNames = existingNames == null ? new List<string>() : existingNames.Cast<string>().ToList();
            EnableEditableCheckBox = enableEditable;
        }

        /// <summary>
        /// Names the other fields already use; OK refuses a name from this list.
        /// </summary>
        public List<string> ExistingNames { get; set; } = new List<string>();

        public FieldType JobField
        {
            get
            {
                FieldType field = new FieldType(m_field);
                field.Name = nameTextBox.Text.Trim();
                field.Values = valuesFromText();
                field.Default = defaultComboBox.SelectedItem as string ?? string.Empty;
                field.Editable = editableCheckBox.Checked;
                field.SendToColorDrive = colorDriveCheckBox.Checked;
                return field;
            }
            set
            {
                m_field = value ?? new FieldType();
                nameTextBox.Text = m_field.Name ?? string.Empty;
                valuesTextBox.Text = m_field.Values == null ? string.Empty : string.Join(Environment.NewLine, m_field.Values);
                fillDefaultMenu(m_field.Default);
                editableCheckBox.Checked = m_field.Editable;
                colorDriveCheckBox.Checked = m_field.SendToColorDrive;
            }
        }

        /// <summary>
        /// Date fields have no values of their own: only the ColorDrive option is offered.
        /// </summary>
        public bool ShowColorDriveCheckBoxOnly
        {
            set
            {
                nameTextBox.Enabled = !value;
                valuesTextBox.Enabled = !value;
                defaultComboBox.Enabled = !value;
                editableCheckBox.Visible = !value;
            }
        }

        /// <summary>Hides the "send to ColorDrive" option (fields that ColorDrive does not use).</summary>
        public void HideColorDriveCheckBox()
        {
            colorDriveCheckBox.Visible = false;
        }

        public bool EnableColorDriveCheckBox
        {
            set { colorDriveCheckBox.Enabled = value; }
        }

        public bool EnableEditableCheckBox
        {
            set { editableCheckBox.Enabled = value; }
        }

        private string[] valuesFromText()
        {
            return valuesTextBox.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct().ToArray();
        }

        /// <summary>
        /// The default can be empty or any of the values; the current choice is kept when it is
        /// still one of them.
        /// </summary>
        private void fillDefaultMenu(string selected)
        {
            defaultComboBox.Items.Clear();
            defaultComboBox.Items.Add(string.Empty);
            foreach (string v in valuesFromText())
                defaultComboBox.Items.Add(v);
            int index = string.IsNullOrEmpty(selected) ? 0 : defaultComboBox.Items.IndexOf(selected);
            defaultComboBox.SelectedIndex = index < 0 ? 0 : index;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(this, MasterLocalizationList.RequiredField);
                return;
            }
            if (ExistingNames != null && ExistingNames.Contains(name))
            {
                MessageBox.Show(this, "This name is already used.");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
