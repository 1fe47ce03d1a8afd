/*
 * Hosts a set of admin settings panels that share one area of the form, with a vertical tab bar
 * choosing which panel is visible. When the form is built and whenever the current user changes,
 * adjustTabsForUser rebuilds the tab titles from the user's permissions and the product type in
 * the user settings. Selecting a tab hides every panel, shows the one whose localized title
 * matches, and sets and resizes the info text. LoadAdmin fills every panel from the database's
 * admin settings. The two product-type flags set in adjustTabsForUser decide both which tabs
 * appear and which global-preferences panel is shown and loaded.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.CommonControls;
using System.Linq;
using telraLor.ChromaAdmin;
using telraLor.Strings;

namespace telraLor
{
    public class AdminWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing field for GlobalAdminWindow; it stays null until the property is first read.
        /// </summary>
        private static AdminWindow s_adminWindow;
        private ChromaAdmin.AdminSmartInkPanel adminSmartInkPanel1;
        /// <summary>
        /// Set from ChromaProductType in adjustTabsForUser and read by the tab handler and
        /// LoadAdmin, so it must be set before either runs.
        /// </summary>
        private bool m_isChromaQALite;
        private bool m_isChromaInk;

        /// <summary>
        /// Lazily creates a single shared window. Sizing to the home window's screen and the
        /// FormClosed hookup run only at creation, so a HomeWindow that does not exist at the first
        /// read is never wired in later.
        /// </summary>
        public static AdminWindow GlobalAdminWindow
        {
            get
            {
                if (s_adminWindow == null)
                {
                    s_adminWindow = new AdminWindow();
                    if (Program.HomeWindow != null)
                    {
                        GUITools.AdjustFormSizeToFitInsideScreen(Program.HomeWindow, s_adminWindow);
                        s_adminWindow.FormClosed += Program.HomeWindow.BranchWin_FormClosed;
                    }
                }


                return s_adminWindow;
            }
        }
        private StatusStrip statusStrip1;
        private telraLor.AdminGroupsPanel adminGroupsPanel1;
        private telraLor.AdminRolesPanel adminRolesPanel1;
        private telraLor.AdminUsersPanel adminUsersPanel1;
        private telraLor.AdminJobInfoPanel adminJobInfoPanel1;
        private telraLor.AdminTolerancesPanel adminTolerancesPanel1;
        private telraLor.AdminScoreCardsPanel adminScoreCardsPanel1;
        private telraLor.AdminColorDrivePanel adminColorDrivePanel1;
        private telraLor.AdminGlobalPrefsPanel adminGlobalPrefsPanel1;
        private telraLor.AdminWebAnalyticsPanel adminWebAnalyticsPanel1;
        private telraLor.ChromaAdmin.AdminLiteGlobalPrefsPanel adminLiteGlobalPrefsPanel1;
        private telraLor.ChromaAdmin.AdminColorFieldPanel adminColorFieldsPanel1;

        private System.Windows.Forms.Panel tabControl;
        private System.Windows.Forms.Label moduleTitle;
        private System.Windows.Forms.Panel sideTabPanel;
        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label infoBox;
        private Zalterix.CommonControls.TabBar tabBar1;
        private NavBar navBar1;
        private AdminOpenColorPanel adminOpenColorPanel1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private telraLor.ChromaAdmin.AdminAniloxInfoPanel adminAniloxInfoPanel1;

        public AdminWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The window title is built from the assembly name and version rather than the
            // designer's text.
            Text = GUITools.MakeAssemblyNameVersion();

            // This panel is not created in InitializeComponent, so it is built and docked here
            // before the z-order calls below use it.
            adminSmartInkPanel1 = new AdminSmartInkPanel();
            adminSmartInkPanel1.Dock = DockStyle.Fill;
            Controls.Add(adminSmartInkPanel1);

            // WinForms docks controls in reverse z-order, so bringing the panels to the front lays
            // them out after the status strip and side and title panels. The panels are stacked in
            // this order, and only one is left visible at a time by hideAllTabPages plus a single
            // Show.
            adminGroupsPanel1.BringToFront();
            adminRolesPanel1.BringToFront();
            adminUsersPanel1.BringToFront();
            adminWebAnalyticsPanel1.BringToFront();
            adminJobInfoPanel1.BringToFront();
            adminColorFieldsPanel1.BringToFront();
            adminGlobalPrefsPanel1.BringToFront();
            adminTolerancesPanel1.BringToFront();
            adminScoreCardsPanel1.BringToFront();
            adminColorDrivePanel1.BringToFront();
            adminLiteGlobalPrefsPanel1.BringToFront();
            adminOpenColorPanel1.BringToFront();
            adminAniloxInfoPanel1.BringToFront();
            adminSmartInkPanel1.BringToFront();

            
            // The tabs are built before the SelectedIndexChanged subscription below, so
            // adjustTabsForUser calls the handler itself to show the first panel.
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Admin);

            ChromaDatabase.GlobalChromaDatabase.UserChanged += GlobalChromaDatabase_UserChanged;
            adminUsersPanel1.LogOutUser += adminUsersPanel1_LogOutUser;

            adjustTabsForUser(ChromaDatabase.GlobalChromaDatabase.User);

            tabBar1.SelectedIndexChanged += TabBar1_SelectedIndexChanged;

            sideTabPanel.Paint += SideTabPanel_Paint;
            infoPanel.Paint += InfoPanel_Paint;
            tabControl.Paint += TabControl_Paint;
        }

        /// <summary>
        /// Draws a one-pixel gray line along the bottom edge of the title panel.
        /// </summary>
        private void TabControl_Paint(object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            Point p1 = new Point(0, p.Height - 1);
            Point p2 = new Point(p.Width - 1, p.Height - 1);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
        }

        /// <summary>
        /// Draws a one-pixel gray line along the top edge of the side tab panel. InfoPanel_Paint
        /// does the same for the info panel.
        /// </summary>
        private void SideTabPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            Point p1 = new Point(0, 0);
            Point p2 = new Point(p.Width - 1, 0);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
        }

        private void InfoPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            Point p1 = new Point(0, 0);
            Point p2 = new Point(p.Width - 1, 0);
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, p1, p2);
        }

        /// <summary>
        /// Panels are matched by the selected tab's title string, so each title added in
        /// adjustTabsForUser must use the same localized string tested here. A title that matches
        /// no branch leaves every panel hidden and the info text empty.
        /// </summary>
        private void TabBar1_SelectedIndexChanged(object sender, EventArgs e)
        {
            hideAllTabPages();

            if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminGroups)
            {
                adminGroupsPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminGroupInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminRoles)
            {
                adminRolesPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminRoleInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminUsers)
            {
                adminUsersPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminUserInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminChromaAnalytics)
            {
                adminWebAnalyticsPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminChromaAnalyticsInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminJobFields)
            {
                adminJobInfoPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminJobFieldsInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminColorTags)
            {
                adminColorFieldsPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminColorTagsInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminGlobalPrefs)
            {
                // Both product flags share the reduced preferences panel, and LoadAdmin loads the
                // same panel under the same test.
                if (m_isChromaQALite || m_isChromaInk)
                    adminLiteGlobalPrefsPanel1.Show();
                else adminGlobalPrefsPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminGlobalPrefsInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminTolerances)
            {
                adminTolerancesPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminTolerancesInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminScoreCards)
            {
                adminScoreCardsPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminScoreCardsInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminColorDrive)
            {
                adminColorDrivePanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminColorDriveInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminOpenColor)
            {
                adminOpenColorPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminOpenColorInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminAnilox)
            {
                adminAniloxInfoPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminAniloxInfo;
            }
            else if (tabBar1.SelectedTitle == telraLor.Strings.MasterLocalizationList.AdminSmartInkOptions)
            {
                adminSmartInkPanel1.Show();
                infoBox.Text = telraLor.Strings.MasterLocalizationList.AdminSmartInkOptionsInfo;
            }

            // Runs after infoBox.Text is set, because the height depends on the new text.
            autoSizeInfoBox();
        }

        /// <summary>
        /// Measures the text wrapped to the label's width and fits the info panel's height to it.
        /// For example, with infoBox.Top 20, a measured height of 33.2 and a bottom margin of 3,
        /// the height becomes 20 + 34 + 3 = 57.
        /// </summary>
        void autoSizeInfoBox()
        {
            Graphics g = infoBox.CreateGraphics();
            SizeF size = g.MeasureString(infoBox.Text, infoBox.Font, infoBox.Width);
            infoPanel.Height = infoBox.Top + (int)Math.Ceiling(size.Height) + infoBox.Margin.Bottom;
        }

        /// <summary>
        /// Also clears the info text, so a selection that matches no tab leaves the info panel
        /// blank.
        /// </summary>
        void hideAllTabPages()
        {
            adminGroupsPanel1.Hide();
            adminRolesPanel1.Hide();
            adminUsersPanel1.Hide();
            adminWebAnalyticsPanel1.Hide();
            adminJobInfoPanel1.Hide();
            adminColorFieldsPanel1.Hide();
            adminGlobalPrefsPanel1.Hide();
            adminTolerancesPanel1.Hide();
            adminScoreCardsPanel1.Hide();
            adminColorDrivePanel1.Hide();
            adminOpenColorPanel1.Hide();
            adminAniloxInfoPanel1.Hide();
            adminSmartInkPanel1.Hide();
            adminLiteGlobalPrefsPanel1.Hide();

            infoBox.Text = string.Empty;
        }

        /// <summary>
        /// Forwards the users panel's log-out request to the status strip, which handles the actual
        /// log-out.
        /// </summary>
        void adminUsersPanel1_LogOutUser(object sender, EventArgs e)
        {
            if (statusStrip1 != null)
                statusStrip1.LogOutCurrentUser();
        }

        /// <summary>
        /// Product type 1 sets m_isChromaQALite and type 2 sets m_isChromaInk; any other value
        /// leaves both false. The setting is read again on each call, so a user change also picks
        /// up a changed product type.
        /// </summary>
        void adjustTabsForUser(User user)
        {
            m_isChromaQALite = telraLor.Properties.Settings.UserSettings.ChromaProductType == 1;
            m_isChromaInk = telraLor.Properties.Settings.UserSettings.ChromaProductType == 2;

            // Hides everything first, because the replaced title list may no longer include the
            // tab that was showing.
            hideAllTabPages();
            List<string> titles = new List<string>();
            if (UserUtils.CanViewAdminGroups(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminGroups);
            if (UserUtils.CanViewAdminRoles(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminRoles);
            if (UserUtils.CanViewAdminUsers(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminUsers);
            if (UserUtils.CanViewAdminJobFields(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminJobFields);
            if (UserUtils.CanViewAdminColorTags(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminColorTags);
            if (UserUtils.CanViewAdminGlobalPrefs(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminGlobalPrefs);
            if (UserUtils.CanViewAdminTolerances(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminTolerances);
            if (UserUtils.CanViewAdminScoreCards(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminScoreCards);

            // This tab and the analytics tab are controlled only by the product flags, not by user
            // permissions.
            if (!m_isChromaQALite && !m_isChromaInk)
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminColorDrive);

            if (UserUtils.CanViewAdminOpenColor(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminOpenColor);

            if (UserUtils.CanViewAdminAniloxInfo(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminAnilox);

            if (UserUtils.CanViewAdminSmartInkOptions(user))
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminSmartInkOptions);

            if (!m_isChromaInk && !m_isChromaQALite)
                titles.Add(telraLor.Strings.MasterLocalizationList.AdminChromaAnalytics);

            // Replaces the designer's fixed title list with the titles this user is allowed to
            // see, in the order they were added here.
            tabBar1.TabTitles = titles.ToArray();
            // With no permitted tabs, the handler is skipped, and all panels stay hidden from the
            // call above.
            if (titles.Count > 0)
            {
                TabBar1_SelectedIndexChanged(tabBar1, new EventArgs());
            }
        }

        /// <summary>
        /// Refreshes the navigation bar and tabs for the new user. A hidden window is only
        /// re-tabbed; a visible window either closes back to the home form when the user may not
        /// enter admin, or reloads its data.
        /// </summary>
        void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            navBar1.AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User, NavBar.ButtonId.Admin);
            adjustTabsForUser(ChromaDatabase.GlobalChromaDatabase.User);
            if (Visible)
            {
                if (!UserUtils.CanEnterAdminBranch(ChromaDatabase.GlobalChromaDatabase.User))
                {
                    Hide();
                    // The home form is looked up by the name "HomeWin". When it is not found, this
                    // window is still hidden, and no form is shown.
                    Form home = Program.FindForm("HomeWin");
                    if (home != null)
                        home.Show();
                }
                else LoadAdmin(this);
            }
        }

        /// <summary>
        /// Returns false and leaves the panels unchanged when the settings cannot be read. The
        /// database's LastError text is then shown to the user.
        /// </summary>
        public bool LoadAdmin(Control parent)
        {
            WaitDlg.StartWait(parent, telraLor.Strings.WaitMessageStrings.LoadingAdminSettings);
            AdminSettings settings = ChromaDatabase.GlobalChromaDatabase.SelectAdminSettings();
            if (settings == null)
            {
                // The wait dialog is ended on this early return as well as at the end, so each
                // StartWait is paired with one EndWait.
                WaitDlg.EndWait();
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
                return false;
            }

            adminGroupsPanel1.LoadFromGroups(settings.Groups);
            adminRolesPanel1.LoadFromRoles(settings.Roles);
            adminUsersPanel1.LoadFromUsers(settings.Users);
            adminWebAnalyticsPanel1.LoadFromUsers(settings.WAUsers);
            adminJobInfoPanel1.LoadFromFields(settings.JobFields);
            adminColorFieldsPanel1.LoadFromFields(settings.ColorFields);

            // The reduced panel receives both preferences and tolerances. The tolerances panel
            // below is loaded in every case.
            if (m_isChromaQALite || m_isChromaInk)
                adminLiteGlobalPrefsPanel1.LoadFromGlobalPrefsAndTols(settings.Preferences, settings.Tolerances);
            else adminGlobalPrefsPanel1.LoadFromGlobalPreferences(settings.Preferences);

                adminTolerancesPanel1.LoadFromGlobalTolerances(settings.Tolerances);
            adminScoreCardsPanel1.LoadFromScoreCards(settings.ScoreCards);
            adminColorDrivePanel1.LoadFromJobCustomFieldData(settings.ColorDriveData, settings.Preferences);

            // Server connections come from a separate database call, not from the AdminSettings
            // object.
            OpenColorServerConfig[] serverConnections = ChromaDatabase.GlobalChromaDatabase.LoadOpenColorServerConnections();
            adminOpenColorPanel1.LoadFromServerConnections(serverConnections);

            // These two panels read from the database themselves instead of taking part of the
            // settings object.
            adminAniloxInfoPanel1.LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);

            adminSmartInkPanel1.LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);

            WaitDlg.EndWait();
            // The status strip is refreshed only after a successful load.
            statusStrip1.RefreshAll();
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only when called from Dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminWindow));
            this.adminRolesPanel1 = new AdminRolesPanel();
            this.adminUsersPanel1 = new AdminUsersPanel();
            this.adminWebAnalyticsPanel1 = new AdminWebAnalyticsPanel();
            this.adminJobInfoPanel1 = new AdminJobInfoPanel();
            this.adminColorFieldsPanel1 = new telraLor.ChromaAdmin.AdminColorFieldPanel();
            this.adminLiteGlobalPrefsPanel1 = new telraLor.ChromaAdmin.AdminLiteGlobalPrefsPanel();
            this.adminGlobalPrefsPanel1 = new AdminGlobalPrefsPanel();
            this.adminTolerancesPanel1 = new AdminTolerancesPanel();
            this.adminScoreCardsPanel1 = new AdminScoreCardsPanel();
            this.adminColorDrivePanel1 = new AdminColorDrivePanel();
            this.adminGroupsPanel1 = new AdminGroupsPanel();
            this.statusStrip1 = new StatusStrip();
            this.tabControl = new System.Windows.Forms.Panel();
            this.navBar1 = new NavBar();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.sideTabPanel = new System.Windows.Forms.Panel();
            this.tabBar1 = new Zalterix.CommonControls.TabBar();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.infoBox = new System.Windows.Forms.Label();
            this.adminOpenColorPanel1 = new telraLor.AdminOpenColorPanel();
            this.adminAniloxInfoPanel1 = new telraLor.ChromaAdmin.AdminAniloxInfoPanel();
            this.tabControl.SuspendLayout();
            this.sideTabPanel.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // adminRolesPanel1
            // 
            this.adminRolesPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminRolesPanel1, "adminRolesPanel1");
            this.adminRolesPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminRolesPanel1.Name = "adminRolesPanel1";
            // 
            // adminUsersPanel1
            // 
            this.adminUsersPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminUsersPanel1, "adminUsersPanel1");
            this.adminUsersPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminUsersPanel1.Name = "adminUsersPanel1";
            // 
            // adminWebAnalyticsPanel1
            // 
            this.adminWebAnalyticsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminWebAnalyticsPanel1, "adminWebAnalyticsPanel1");
            this.adminWebAnalyticsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminWebAnalyticsPanel1.Name = "adminWebAnalyticsPanel1";
            // 
            // adminJobInfoPanel1
            // 
            this.adminJobInfoPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminJobInfoPanel1, "adminJobInfoPanel1");
            this.adminJobInfoPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminJobInfoPanel1.Name = "adminJobInfoPanel1";
            // 
            // adminColorFieldsPanel1
            // 
            this.adminColorFieldsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminColorFieldsPanel1, "adminColorFieldsPanel1");
            this.adminColorFieldsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminColorFieldsPanel1.Name = "adminColorFieldsPanel1";
            // 
            // adminLiteGlobalPrefsPanel1
            // 
            this.adminLiteGlobalPrefsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminLiteGlobalPrefsPanel1, "adminLiteGlobalPrefsPanel1");
            this.adminLiteGlobalPrefsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminLiteGlobalPrefsPanel1.Name = "adminLiteGlobalPrefsPanel1";
            // 
            // adminGlobalPrefsPanel1
            // 
            this.adminGlobalPrefsPanel1._accountPreferences = null;
            resources.ApplyResources(this.adminGlobalPrefsPanel1, "adminGlobalPrefsPanel1");
            this.adminGlobalPrefsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.adminGlobalPrefsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminGlobalPrefsPanel1.Name = "adminGlobalPrefsPanel1";
            // 
            // adminTolerancesPanel1
            // 
            resources.ApplyResources(this.adminTolerancesPanel1, "adminTolerancesPanel1");
            this.adminTolerancesPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.adminTolerancesPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminTolerancesPanel1.Name = "adminTolerancesPanel1";
            // 
            // adminScoreCardsPanel1
            // 
            this.adminScoreCardsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminScoreCardsPanel1, "adminScoreCardsPanel1");
            this.adminScoreCardsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminScoreCardsPanel1.Name = "adminScoreCardsPanel1";
            // 
            // adminColorDrivePanel1
            // 
            this.adminColorDrivePanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminColorDrivePanel1, "adminColorDrivePanel1");
            this.adminColorDrivePanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminColorDrivePanel1.Name = "adminColorDrivePanel1";
            // 
            // adminGroupsPanel1
            // 
            this.adminGroupsPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminGroupsPanel1, "adminGroupsPanel1");
            this.adminGroupsPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminGroupsPanel1.Name = "adminGroupsPanel1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.navBar1);
            this.tabControl.Controls.Add(this.moduleTitle);
            this.tabControl.Name = "tabControl";
            // 
            // navBar1
            // 
            resources.ApplyResources(this.navBar1, "navBar1");
            this.navBar1.BackColor = System.Drawing.Color.Transparent;
            this.navBar1.Name = "navBar1";
            // 
            // moduleTitle
            // 
            resources.ApplyResources(this.moduleTitle, "moduleTitle");
            this.moduleTitle.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.moduleTitle.Name = "moduleTitle";
            // 
            // sideTabPanel
            // 
            this.sideTabPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.sideTabPanel.Controls.Add(this.tabBar1);
            this.sideTabPanel.Controls.Add(this.infoPanel);
            resources.ApplyResources(this.sideTabPanel, "sideTabPanel");
            this.sideTabPanel.Name = "sideTabPanel";
            // 
            // tabBar1
            // 
            resources.ApplyResources(this.tabBar1, "tabBar1");
            this.tabBar1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.tabBar1.IsVertical = true;
            this.tabBar1.Name = "tabBar1";
            this.tabBar1.SelectedIndex = 0;
            this.tabBar1.TabTitles = new string[] {
        "Groups",
        "Roles",
        "Users",
        "Chroma Analytics",
        "Job Fields",
        "Color Tags",
        "Global Preferences",
        "Tolerances",
        "Score Cards",
        "ColorDrive",
        "GMG OpenColor",
        "SmartAnilox",
        "SmartInk Options"};
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.label2);
            this.infoPanel.Controls.Add(this.infoBox);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.Name = "infoPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // infoBox
            // 
            resources.ApplyResources(this.infoBox, "infoBox");
            this.infoBox.AutoEllipsis = true;
            this.infoBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 46);
            this.infoBox.Name = "infoBox";
            // 
            // adminOpenColorPanel1
            // 
            this.adminOpenColorPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminOpenColorPanel1, "adminOpenColorPanel1");
            this.adminOpenColorPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminOpenColorPanel1.Name = "adminOpenColorPanel1";
            // 
            // adminAniloxInfoPanel1
            // 
            this.adminAniloxInfoPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this.adminAniloxInfoPanel1, "adminAniloxInfoPanel1");
            this.adminAniloxInfoPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.adminAniloxInfoPanel1.Name = "adminAniloxInfoPanel1";
            // 
            // AdminWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.adminAniloxInfoPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.sideTabPanel);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.adminLiteGlobalPrefsPanel1);
            this.Controls.Add(this.adminJobInfoPanel1);
            this.Controls.Add(this.adminWebAnalyticsPanel1);
            this.Controls.Add(this.adminRolesPanel1);
            this.Controls.Add(this.adminUsersPanel1);
            this.Controls.Add(this.adminGroupsPanel1);
            this.Controls.Add(this.adminColorDrivePanel1);
            this.Controls.Add(this.adminGlobalPrefsPanel1);
            this.Controls.Add(this.adminScoreCardsPanel1);
            this.Controls.Add(this.adminTolerancesPanel1);
            this.Controls.Add(this.adminColorFieldsPanel1);
            this.Controls.Add(this.adminOpenColorPanel1);
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "AdminWindow";
            this.ShowIcon = false;
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.sideTabPanel.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
