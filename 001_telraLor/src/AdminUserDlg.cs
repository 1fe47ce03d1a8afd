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
    /// Edits a user: login name, first and last name, password, and the roles and groups the user
    /// belongs to, chosen from the ones the database holds. UserObj returns a changed copy; the
    /// user handed in is left as it was.
    /// </summary>
    public class AdminUserDlg : Form
    {
        private readonly TextBox nameTextBox;
        private readonly TextBox firstNameTextBox;
        private readonly TextBox lastNameTextBox;
        private readonly TextBox passwordTextBox;
        private readonly CheckedListBox rolesListBox;
        private readonly CheckedListBox groupsListBox;
        private readonly Button okButton;
        private readonly Button cancelButton;

        private readonly Role[] m_roles;
        private readonly Group[] m_groups;
        private User m_user = new User();

        public AdminUserDlg(Role[] roles, Group[] groups)
        {
            m_roles = roles ?? new Role[0];
            m_groups = groups ?? new Group[0];

            int y = 12;
            nameTextBox = addTextRow("User name", ref y);
            firstNameTextBox = addTextRow("First name", ref y);
            lastNameTextBox = addTextRow("Last name", ref y);
            passwordTextBox = addTextRow("Password", ref y);
            passwordTextBox.UseSystemPasswordChar = true;

            Controls.Add(new Label { Text = "Roles", Location = new Point(12, y + 3), AutoSize = true });
            rolesListBox = new CheckedListBox { Location = new Point(120, y), Size = new Size(260, 90), CheckOnClick = true };
            rolesListBox.Items.AddRange(m_roles.Select(r => (object)r.Name).ToArray());
            Controls.Add(rolesListBox);
            y += 100;

            Controls.Add(new Label { Text = StringConstants.Groups, Location = new Point(12, y + 3), AutoSize = true });
            groupsListBox = new CheckedListBox { Location = new Point(120, y), Size = new Size(260, 90), CheckOnClick = true };
            groupsListBox.Items.AddRange(m_groups.Select(g => (object)g.Name).ToArray());
            Controls.Add(groupsListBox);
            y += 100;

            // OK has no DialogResult of its own (Mono closes a modal form once a button's result
            // reaches it): its handler sets OK once the user is accepted.
            okButton = new Button { Text = "OK", Location = new Point(224, y), Width = 75 };
            okButton.Click += okButton_Click;
            cancelButton = new Button { Text = MasterLocalizationList.Cancel, Location = new Point(305, y), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(394, y + 40);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private TextBox addTextRow(string label, ref int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            var textBox = new TextBox { Location = new Point(120, y), Width = 260 };
            Controls.Add(textBox);
            y += 30;
            return textBox;
        }

        /// <summary>
        /// Login names the other users already have; OK refuses one of them.
        /// </summary>
        public List<string> ExistingNames { get; set; } = new List<string>();

        public User UserObj
        {
            get
            {
                User user = new User(m_user);
                user.Name = nameTextBox.Text.Trim();
                user.FirstName = firstNameTextBox.Text.Trim();
                user.LastName = lastNameTextBox.Text.Trim();
                user.Password = passwordTextBox.Text;
                user.Roles = m_roles.Where((r, i) => rolesListBox.GetItemChecked(i)).ToArray();
                user.Groups = m_groups.Where((g, i) => groupsListBox.GetItemChecked(i)).ToArray();
                return user;
            }
            set
            {
                m_user = value ?? new User();
                nameTextBox.Text = m_user.Name ?? string.Empty;
                firstNameTextBox.Text = m_user.FirstName ?? string.Empty;
                lastNameTextBox.Text = m_user.LastName ?? string.Empty;
                passwordTextBox.Text = m_user.Password ?? string.Empty;
                // Roles and groups are matched by id, as the user's copies are not the listed objects.
                for (int i = 0; i < m_roles.Length; i++)
                    rolesListBox.SetItemChecked(i, m_user.Roles != null && m_user.Roles.Any(r => r != null && r.Id == m_roles[i].Id));
                for (int i = 0; i < m_groups.Length; i++)
                    groupsListBox.SetItemChecked(i, m_user.Groups != null && m_user.Groups.Any(g => g != null && g.Id == m_groups[i].Id));
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (name.Length == 0 || rolesListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, MasterLocalizationList.RequiredField);
                return;
            }
            if (groupsListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, MasterLocalizationList.PleaseChooseAtLeast1Group);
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
