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
    /// Save dialog shared by jobs, templates, colour bars, colour books, process profiles and
    /// queries: the name to save under and the groups that may see the saved item. Saving under
    /// another name, or with "save as new" ticked, saves a new item (SelectedID -1); otherwise the
    /// item keeps its id and is overwritten.
    /// </summary>
    public class SaveWithGroupsDlg : SimpleDialog
    {
        private readonly TextBox nameTextBox;
        private readonly CheckBox saveAsNewCheckBox;
        private readonly CheckedListBox groupsListBox;
        private Group[] m_allGroups = new Group[0];
        private int m_id = -1;
        private string m_originalName = string.Empty;

        public SaveWithGroupsDlg()
        {
            Text = MasterLocalizationList.Save;
            addLabel("Name");
            nameTextBox = addControl(new TextBox());
            nameTextBox.TextChanged += (s, e) => saveAsNewCheckBox.Checked = m_id < 1 || nameTextBox.Text.Trim() != m_originalName;
            saveAsNewCheckBox = addControl(new CheckBox { Text = "Save as new", AutoSize = true });
            addLabel(StringConstants.Groups);
            groupsListBox = addControl(new CheckedListBox { Height = 140, CheckOnClick = true });
            ClientSize = new Size(380, 330);
        }

        /// <summary>
        /// Fills the dialog: the item's id and name, the groups offered, and those ticked.
        /// </summary>
        protected void setItem(int id, string name, Group[] allGroups, Func<Group, bool> isSelected)
        {
            m_id = id;
            m_originalName = name ?? string.Empty;
            m_allGroups = (allGroups ?? new Group[0]).Where(g => g != null).ToArray();
            groupsListBox.Items.Clear();
            foreach (Group g in m_allGroups)
                groupsListBox.Items.Add(g.Name, isSelected(g));
            nameTextBox.Text = m_originalName;
            saveAsNewCheckBox.Checked = id < 1;
            saveAsNewCheckBox.Enabled = id >= 1;
        }

        protected static Group[] userGroups()
        {
            return ChromaDatabase.GlobalChromaDatabase.User?.Groups ?? new Group[0];
        }

        public string SelectedName
        {
            get { return nameTextBox.Text.Trim(); }
            set { nameTextBox.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The id to save under: -1 for a new item.
        /// </summary>
        public int SelectedID
        {
            get { return saveAsNewCheckBox.Checked ? -1 : m_id; }
        }

        public Group[] SelectedGroups
        {
            get { return m_allGroups.Where((g, i) => groupsListBox.GetItemChecked(i)).ToArray(); }
        }

        public int[] SelectedGroupIds
        {
            get { return SelectedGroups.Select(g => g.Id).ToArray(); }
        }

        /// <summary>
        /// A name and at least one group are needed.
        /// </summary>
        protected override bool validateInput()
        {
            if (SelectedName.Length == 0)
            {
                MessageBox.Show(this, MasterLocalizationList.RequiredField);
                return false;
            }
            if (groupsListBox.Items.Count > 0 && groupsListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, MasterLocalizationList.PleaseChooseAtLeast1Group);
                return false;
            }
            return true;
        }
    }

    public class SaveJobIDDlg : SaveWithGroupsDlg
    {
        public void SetJob(int id, string name, Group[] allGroups, Group[] selectedGroups)
        {
            setItem(id, name, allGroups, g => selectedGroups != null && selectedGroups.Any(s => s != null && s.Id == g.Id));
        }
    }

    public class SaveColorBarDlg : SaveWithGroupsDlg
    {
        public void SetColorBar(int id, string name, Group[] selectedGroups)
        {
            setItem(id, name, userGroups(), g => selectedGroups != null && selectedGroups.Any(s => s != null && s.Id == g.Id));
        }
    }

    public class SaveColorBookDlg : SaveWithGroupsDlg
    {
        /// <summary>
        /// The library's groups come as comma-separated names.
        /// </summary>
        public void SetCLib(int id, string name, string groupsCsv)
        {
            var names = new HashSet<string>((groupsCsv ?? string.Empty).Split(',').Select(n => n.Trim()));
            string keep = SelectedName;
            setItem(id, name, userGroups(), g => names.Contains(g.Name));
            if (keep.Length > 0) SelectedName = keep;
        }
    }

    public class SaveProcessProfileDlg : SaveWithGroupsDlg
    {
        public void SetProfile(int id, string name, int[] groupIds)
        {
            setItem(id, name, userGroups(), g => groupIds != null && groupIds.Contains(g.Id));
        }
    }

    public class QuerySaveDlg : SaveWithGroupsDlg
    {
        public void SetQuery(int id, string name, Group[] allGroups, Group[] selectedGroups)
        {
            setItem(id, name, allGroups, g => selectedGroups != null && selectedGroups.Any(s => s != null && s.Id == g.Id));
        }
    }
}
