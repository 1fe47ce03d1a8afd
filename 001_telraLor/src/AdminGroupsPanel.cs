using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Admin tab of the user groups: lists the groups and adds, renames and deletes them.
    /// </summary>
    public class AdminGroupsPanel : AdminListPanel
    {
        public AdminGroupsPanel() : base("Name")
        {
        }

        public void LoadFromGroups(Group[] groups)
        {
            // Rights are rechecked on every load, so a user change also updates the view-only state.
            m_canEdit = UserUtils.CanEditAdminGroups(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(groups, g => new object[] { g.Name });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromGroups(ChromaDatabase.GlobalChromaDatabase.GetGroupList());
        }

        protected override bool addItem()
        {
            Group group = new Group();
            if (new AdminObjectDlg(group, MasterLocalizationList.AdminGroups) { Check = () => checkName(group.Name, null) }.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddGroup(group));
        }

        protected override bool editItem(object item)
        {
            Group group = (Group)item;
            string oldName = group.Name;
            if (new AdminObjectDlg(group, MasterLocalizationList.AdminGroups) { Check = () => checkName(group.Name, oldName) }.ShowDialog(TopLevelControl) != DialogResult.OK)
            {
                reloadFromDatabase();
                return false;
            }
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateGroup(group));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteGroup(((Group)item).Id);
        }

        /// <summary>
        /// A group needs a name that no other listed group has: why the group dialog's OK refuses
        /// the name, or null.
        /// </summary>
        private string checkName(string name, string oldName)
        {
            var names = ListedNames;
            if (oldName != null) names.Remove(oldName);
            if (!string.IsNullOrWhiteSpace(name) && !names.Contains(name))
                return null;
            return string.IsNullOrWhiteSpace(name) ? MasterLocalizationList.RequiredField : "This name is already used.";
        }
    }

    /// <summary>
    /// Admin tab of the roles: lists them and adds, edits and deletes them with the role dialog.
    /// </summary>
    public class AdminRolesPanel : AdminListPanel
    {
        public AdminRolesPanel() : base("Name", "Description")
        {
        }

        public void LoadFromRoles(Role[] roles)
        {
            m_canEdit = UserUtils.CanEditAdminRoles(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(roles, r => new object[] { r.Name, r.Description });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromRoles(ChromaDatabase.GlobalChromaDatabase.GetRoleList());
        }

        private StringCollection namesWithout(string name)
        {
            var names = new StringCollection();
            foreach (string n in ListedNames.Where(n => n != name))
                names.Add(n);
            return names;
        }

        protected override bool addItem()
        {
            AdminRoleDlg dlg = new AdminRoleDlg(namesWithout(null));
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddRole(dlg.Role));
        }

        protected override bool editItem(object item)
        {
            Role role = (Role)item;
            AdminRoleDlg dlg = new AdminRoleDlg(namesWithout(role.Name));
            dlg.Role = role;
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateRole(dlg.Role));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteRole(((Role)item).Id);
        }
    }

    /// <summary>
    /// Admin tab of the users: lists them with their online state, adds, edits and deletes them,
    /// and logs out the selected user. Logging out the user who is signed in here raises LogOutUser,
    /// so that the window can end this session too.
    /// </summary>
    public class AdminUsersPanel : AdminListPanel
    {
        private readonly Button logOutButton;

        public event System.EventHandler LogOutUser;

        public AdminUsersPanel() : base("Name", "First name", "Last name", "Online")
        {
            logOutButton = new Button { Text = "Log out", AutoSize = true, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            logOutButton.Click += logOutButton_Click;
            ((FlowLayoutPanel)buttonBar.Controls[0]).Controls.Add(logOutButton);
            gridView.SelectionChanged += (s, e) => updateLogOutButton();
        }

        public void LoadFromUsers(User[] users)
        {
            m_canEdit = UserUtils.CanEditAdminUsers(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(users, u => new object[] { u.Name, u.FirstName, u.LastName, u.IsOnline ? "✔" : string.Empty });
            updateLogOutButton();
        }

        private void updateLogOutButton()
        {
            logOutButton.Enabled = m_canEdit && SelectedItem is User user && user.IsOnline;
        }

        protected override void reloadFromDatabase()
        {
            LoadFromUsers(ChromaDatabase.GlobalChromaDatabase.GetUserList());
        }

        private AdminUserDlg createDlg(string ownName)
        {
            AdminUserDlg dlg = new AdminUserDlg(ChromaDatabase.GlobalChromaDatabase.GetRoleList(), ChromaDatabase.GlobalChromaDatabase.GetGroupList());
            dlg.Text = MasterLocalizationList.AdminUsers;
            dlg.ExistingNames = ListedNames.Where(n => n != ownName).ToList();
            return dlg;
        }

        protected override bool addItem()
        {
            AdminUserDlg dlg = createDlg(null);
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddUser(dlg.UserObj));
        }

        protected override bool editItem(object item)
        {
            User user = (User)item;
            AdminUserDlg dlg = createDlg(user.Name);
            dlg.UserObj = user;
            if (dlg.ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateUser(dlg.UserObj));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteUser(((User)item).Id);
        }

        private void logOutButton_Click(object sender, System.EventArgs e)
        {
            if (!(SelectedItem is User user))
                return;
            Cursor = Cursors.WaitCursor;
            int result = ChromaDatabase.GlobalChromaDatabase.ForceLogout(user.Id);
            Cursor = Cursors.Default;
            if (result == -1)
            {
                showLastError();
                return;
            }
            User current = ChromaDatabase.GlobalChromaDatabase.User;
            if (current != null && current.Id == user.Id)
                LogOutUser?.Invoke(this, System.EventArgs.Empty);
            else
                reloadFromDatabase();
        }
    }

    /// <summary>
    /// Admin tab of the web analytics accounts: lists them and adds, edits and deletes them.
    /// </summary>
    public class AdminWebAnalyticsPanel : AdminListPanel
    {
        public AdminWebAnalyticsPanel() : base("Name", StringConstants.Groups)
        {
        }

        public void LoadFromUsers(WebAnalyticsUser[] users)
        {
            m_canEdit = UserUtils.CanEditAdminUsers(ChromaDatabase.GlobalChromaDatabase.User);
            loadRows(users, u => new object[] { u.Username, u.Groups == null ? string.Empty : string.Join(", ", u.Groups.Where(g => g != null).Select(g => g.Name)) });
        }

        protected override void reloadFromDatabase()
        {
            LoadFromUsers(ChromaDatabase.GlobalChromaDatabase.GetWebAnalyticsUserList());
        }

        protected override bool addItem()
        {
            WebAnalyticsUser user = new WebAnalyticsUser();
            if (new AdminObjectDlg(user, MasterLocalizationList.AdminChromaAnalytics).ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.AddWebAnalyticsUser(user));
        }

        protected override bool editItem(object item)
        {
            WebAnalyticsUser user = new WebAnalyticsUser((WebAnalyticsUser)item);
            if (new AdminObjectDlg(user, MasterLocalizationList.AdminChromaAnalytics).ShowDialog(TopLevelControl) != DialogResult.OK)
                return false;
            return store(() => ChromaDatabase.GlobalChromaDatabase.UpdateWebAnalyticsUser(user));
        }

        protected override bool deleteItem(object item)
        {
            return ChromaDatabase.GlobalChromaDatabase.DeleteWebAnalyticsUser(((WebAnalyticsUser)item).Id);
        }
    }
}
