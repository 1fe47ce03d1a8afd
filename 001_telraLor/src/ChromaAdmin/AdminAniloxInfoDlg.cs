using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using telraLor.Strings;
using Zalterix.Object;

namespace telraLor.ChromaAdmin
{
    /// <summary>
    /// Creates or edits one anilox lookup table: its name, ink system, substrate, the groups it
    /// belongs to and its entries (one per anilox volume, each measured with
    /// AdminAniloxMeasureDlg). The caller sets ExistingNames so that a name already used by
    /// another table is refused, calls LoadFromDatabase for the group list, and reads LUT after OK.
    /// </summary>
    public class AdminAniloxInfoDlg : Form
    {
        private AniloxLookupTable m_lut = new AniloxLookupTable();
        private List<string> m_existingNames = new List<string>();
        private Group[] m_groups = new Group[0];

        private readonly TextBox nameBox = new TextBox();
        private readonly TextBox inkSystemBox = new TextBox();
        private readonly TextBox substrateBox = new TextBox();
        private readonly CheckedListBox groupsList = new CheckedListBox();
        private readonly DataGridView entriesGridView = new DataGridView();
        private readonly Button addButton = new Button();
        private readonly Button editButton = new Button();
        private readonly Button delButton = new Button();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        private const int Column_Volume = 0;
        private const int Column_AvgDensity = 1;
        private const int Column_Notes = 2;

        public AdminAniloxInfoDlg()
        {
            InitializeComponent();
            updateControls();
        }

        /// <summary>Names of the other tables; a table may not take one of them.</summary>
        public List<string> ExistingNames
        {
            get { return m_existingNames; }
            set { m_existingNames = value ?? new List<string>(); }
        }

        /// <summary>
        /// The table being edited. Setting it shows a copy; reading it returns the copy with
        /// the dialog's values, the Id kept so the caller can update the stored table.
        /// </summary>
        public AniloxLookupTable LUT
        {
            get
            {
                m_lut.Name = nameBox.Text.Trim();
                m_lut.InkSystem = inkSystemBox.Text.Trim();
                m_lut.Substrate = substrateBox.Text.Trim();
                m_lut.GroupIds = groupsList.CheckedItems.Cast<GroupItem>().Select(g => g.Group.Id).ToArray();
                return m_lut;
            }
            set
            {
                m_lut = value == null ? new AniloxLookupTable() : new AniloxLookupTable(value);
                nameBox.Text = m_lut.Name ?? string.Empty;
                inkSystemBox.Text = m_lut.InkSystem ?? string.Empty;
                substrateBox.Text = m_lut.Substrate ?? string.Empty;
                checkGroups();
                fillEntries();
                updateControls();
            }
        }

        /// <summary>Reads the groups a table can be assigned to.</summary>
        public void LoadFromDatabase(ChromaDatabase db)
        {
            m_groups = db.Groups ?? new Group[0];
            groupsList.Items.Clear();
            foreach (Group g in m_groups)
                groupsList.Items.Add(new GroupItem(g));
            checkGroups();
        }

        private void checkGroups()
        {
            int[] ids = m_lut.GroupIds ?? new int[0];
            for (int i = 0; i < groupsList.Items.Count; i++)
                groupsList.SetItemChecked(i, ids.Contains(((GroupItem)groupsList.Items[i]).Group.Id));
        }

        private void fillEntries()
        {
            entriesGridView.Rows.Clear();
            foreach (AniloxLookupTableEntry entry in m_lut.Entries ?? new AniloxLookupTableEntry[0])
            {
                int row = entriesGridView.Rows.Add(entry.VolumeUnitString, entry.AverageDensity.ToString("F2"), entry.Notes);
                entriesGridView.Rows[row].Tag = entry;
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            AdminAniloxMeasureDlg dlg = new AdminAniloxMeasureDlg();
            dlg.ExistingLUT = m_lut;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            AniloxLookupTableEntry entry = new AniloxLookupTableEntry
            {
                AniloxLookupTableId = m_lut.Id,
                Volume = dlg.Volume,
                Units = dlg.Units,
                Notes = dlg.Notes,
                Densities = dlg.Densities,
                RGBs = dlg.RGBs,
                DensityFilter = dlg.DensityFilter
            };
            m_lut.Entries = (m_lut.Entries ?? new AniloxLookupTableEntry[0]).Concat(new[] { entry })
                .OrderBy(en => en.Units).ThenBy(en => en.Volume).ToArray();
            fillEntries();
            updateControls();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (entriesGridView.SelectedRows.Count == 0)
                return;
            AniloxLookupTableEntry entry = (AniloxLookupTableEntry)entriesGridView.SelectedRows[0].Tag;

            AdminAniloxMeasureDlg dlg = new AdminAniloxMeasureDlg();
            dlg.ExistingLUT = m_lut;
            dlg.Volume = entry.Volume;
            dlg.Units = entry.Units;
            dlg.Notes = entry.Notes;
            dlg.DensityFilter = entry.DensityFilter;
            // Densities creates the rows that RGBs colours, so it goes first.
            dlg.Densities = entry.Densities ?? new double[0];
            if (entry.RGBs != null && entry.RGBs.Length >= entry.Densities.Length * 3)
                dlg.RGBs = entry.RGBs;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            entry.Volume = dlg.Volume;
            entry.Units = dlg.Units;
            entry.Notes = dlg.Notes;
            entry.Densities = dlg.Densities;
            entry.RGBs = dlg.RGBs;
            entry.DensityFilter = dlg.DensityFilter;
            m_lut.Entries = m_lut.Entries.OrderBy(en => en.Units).ThenBy(en => en.Volume).ToArray();
            fillEntries();
            updateControls();
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            if (entriesGridView.SelectedRows.Count == 0)
                return;
            AniloxLookupTableEntry entry = (AniloxLookupTableEntry)entriesGridView.SelectedRows[0].Tag;
            m_lut.Entries = m_lut.Entries.Where(en => !ReferenceEquals(en, entry)).ToArray();
            fillEntries();
            updateControls();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = nameBox.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(this, "Enter a name for the anilox table.");
                nameBox.Focus();
                return;
            }
            if (m_existingNames.Any(n => string.Equals(n?.Trim(), name, StringComparison.CurrentCultureIgnoreCase)))
            {
                MessageBox.Show(this, "An anilox table named \"" + name + "\" already exists.");
                nameBox.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void updateControls()
        {
            bool selected = entriesGridView.SelectedRows.Count > 0;
            editButton.Enabled = selected;
            delButton.Enabled = selected;
            okButton.Enabled = nameBox.Text.Trim().Length > 0;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            Label nameLabel = new Label { Text = "Name", Location = new Point(12, 15), AutoSize = true };
            nameBox.Location = new Point(110, 12);
            nameBox.Width = 300;
            nameBox.TextChanged += (s, e) => updateControls();
            Label inkLabel = new Label { Text = "Ink system", Location = new Point(12, 44), AutoSize = true };
            inkSystemBox.Location = new Point(110, 41);
            inkSystemBox.Width = 300;
            Label substrateLabel = new Label { Text = "Substrate", Location = new Point(12, 73), AutoSize = true };
            substrateBox.Location = new Point(110, 70);
            substrateBox.Width = 300;

            Label groupsLabel = new Label { Text = "Groups", Location = new Point(12, 102), AutoSize = true };
            groupsList.Location = new Point(110, 99);
            groupsList.Size = new Size(300, 80);
            groupsList.CheckOnClick = true;

            entriesGridView.Location = new Point(12, 190);
            entriesGridView.Size = new Size(398, 200);
            entriesGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            entriesGridView.AllowUserToAddRows = false;
            entriesGridView.AllowUserToDeleteRows = false;
            entriesGridView.AllowUserToResizeRows = false;
            entriesGridView.ReadOnly = true;
            entriesGridView.MultiSelect = false;
            entriesGridView.RowHeadersVisible = false;
            entriesGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            entriesGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            entriesGridView.Columns.Add("Volume", "Volume");
            entriesGridView.Columns.Add("AvgDensity", "Avg. density");
            entriesGridView.Columns.Add("Notes", "Notes");
            entriesGridView.SelectionChanged += (s, e) => updateControls();
            entriesGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) editButton_Click(s, e); };

            addButton.Text = "Add...";
            addButton.Location = new Point(12, 398);
            addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            addButton.Click += addButton_Click;
            editButton.Text = "Edit...";
            editButton.Location = new Point(93, 398);
            editButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            editButton.Click += editButton_Click;
            delButton.Text = "Delete";
            delButton.Location = new Point(174, 398);
            delButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            delButton.Click += delButton_Click;

            okButton.Text = "OK";
            okButton.Location = new Point(254, 436);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // OK has no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): okButton_Click sets OK once the name is accepted.
            okButton.Click += okButton_Click;
            cancelButton.Text = MasterLocalizationList.Cancel;
            cancelButton.Location = new Point(335, 436);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] {
                nameLabel, nameBox, inkLabel, inkSystemBox, substrateLabel, substrateBox,
                groupsLabel, groupsList, entriesGridView, addButton, editButton, delButton,
                okButton, cancelButton });

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(422, 470);
            MinimumSize = new Size(438, 420);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Anilox Table";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>Shows a group by its name in the checked list.</summary>
        private class GroupItem
        {
            public readonly Group Group;
            public GroupItem(Group g) { Group = g; }
            public override string ToString() { return Group.Name; }
        }
    }
}
