/*
 * Acts as the start window: it swaps between the home, login, message, product-type and license
 * panels by showing one and hiding the rest, and it keeps the demo-product and language selectors
 * in step with UserSettings. A panel request made while the intro animation is still playing is
 * held in m_pendingSelectedPanel and replayed when the animation ends. The static Goto*Branch
 * methods each load data for one module window, then center and show that window, hide the calling
 * control, and set HasLeftHome when the caller is this form. Once HasLeftHome is set, the ShowHide
 * methods hide the demo and language selectors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Zalterix.Proxy;
using Zalterix.Proxy.Tools;
using Zalterix.Object;
using telraLor.Properties;
using telraLor.Strings;
using DaldaVex.OmniConnect;
using static telraLor.Properties.Settings;

namespace telraLor
{
    public partial class HomeWin : System.Windows.Forms.Form
    {
        #region Properties

        /// <summary>
        /// Set to true by each Goto*Branch method after a successful switch when the parent is a
        /// HomeWin; nothing in this class sets it back to false, so the selectors stay hidden after
        /// returning home.
        /// </summary>
        public bool HasLeftHome { get; set; }

        public HomeLoginPanel LoginPanel
        {
            get { return homeLoginPanel1; }
        }

        public HomeProductTypePanel ProductTypePanel
        {
            get { return homeProductTypePanel1; }
        }

        public HomeLicensePanel LicensePanel
        {
            get { return homeLicensePanel1; }
        }

        /// <summary>
        /// Refresh repaints the caption at once, so new text appears even while the UI thread is
        /// busy with long work before it returns to the message loop.
        /// </summary>
        public string MessageCaption
        {
            get { return messageCaption.Text; }
            set
            {
                messageCaption.Text = value;
                messageCaption.Refresh();
            }
        }

        /// <summary>
        /// A value of -1 hides the bar; any other value shows it and is assigned to
        /// ProgressBar.Value, which throws ArgumentOutOfRangeException outside Minimum..Maximum.
        /// The getter returns the last value, even while the bar is hidden.
        /// </summary>
        public int MessageProgress
        {
            set
            {
                if (value == -1)
                {
                    progressBar1.Hide();
                }
                else
                {
                    progressBar1.Show();
                    progressBar1.Value = value;
                    progressBar1.Refresh();
                }
            }
            get { return progressBar1.Value; }
        }
        #endregion
        #region Draw Helpers

        /// <summary>
        /// Plays the intro inside animatedPanel; SelectPanel checks its IsAnimating flag to decide
        /// whether to defer a switch.
        /// </summary>
        AnimatedImagePanel animatedImage;
        /// <summary>
        /// The last panel SelectPanel applied; cloudButton_Click reads it to tell whether the
        /// license panel is active.
        /// </summary>
        private PanelType m_selectedPanel;
        /// <summary>
        /// Undefined means nothing is queued; each deferred request overwrites it, so only the
        /// latest one is replayed.
        /// </summary>
        PanelType m_pendingSelectedPanel = PanelType.Undefined;
        #endregion

        public HomeWin()
        {
            init();
        }

        /// <summary>
        /// Do the first stuff loading the Program
        /// </summary>
        void init()
        {
            // Must run first, because every following line uses controls created by the designer
            // code.
            InitializeComponent();

            this.DoubleBuffered = true;

            // The window title shows the assembly name and version as built by GUITools.
            this.Text = GUITools.MakeAssemblyNameVersion();

            withLabel.Text = MasterLocalizationList.With;

            // The animation control fills animatedPanel; its AnimationFinished event drives replay
            // of any panel queued during the intro.
            animatedImage = new AnimatedImagePanel("IntroImage.gif", null);
            animatedImage.Location = new Point(0, 0);
            animatedImage.Size = animatedPanel.Size;
            animatedImage.AnimationFinished += new EventHandler(AnimatedImage_IntroFinished);
            animatedPanel.Controls.Add(animatedImage);

            // BringToFront keeps the product name above the animation control that was just added
            // to the same panel.
            gardelorLabel.Hide();
            productLabel.BringToFront();

            // A database change on either panel re-reads the demo-key flag and product type from
            // UserSettings to refresh the demo selector.
            this.homeLoginPanel1.DatabaseChanged += HomeLoginPanel1OnDatabaseChanged;
            this.homeLicensePanel1.DatabaseChanged += HomeLicensePanel1OnDatabaseChanged;

            // Setting the selection here raises languageComboBox_SelectedIndexChanged, which is
            // already wired by InitializeComponent, so the saved language is applied during
            // construction.
            initLanguageMenu();
            ShowHideDemoProductComboBox();

            // The subscription only reacts to later user changes; the current user is applied a
            // few lines below.
            ChromaDatabase.GlobalChromaDatabase.UserChanged += new EventHandler(GlobalChromaDatabase_UserChanged);

            this.statusStrip1.IsResizable = false;
            statusStrip1.RefreshAll();

            // Applies whatever user is already set, since the UserChanged handler only runs on a
            // later change.
            AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User);

            adjustHeaderImageForProduct();

        }

        /// <summary>
        /// Replaces the designer's items with Program.TwoLetterISOLanguageCodes and selects the
        /// saved language, or the first code if it is not listed. With an empty code list,
        /// SelectedIndex = 0 throws ArgumentOutOfRangeException.
        /// </summary>
        private void initLanguageMenu()
        {
            languageComboBox.Items.Clear();
            foreach (var twoLetterIsoCode in Program.TwoLetterISOLanguageCodes)
            {
                languageComboBox.Items.Add(twoLetterIsoCode);
            }
            if (languageComboBox.Items.Contains(UserSettings.Language))
                languageComboBox.SelectedItem = UserSettings.Language;
            else
                languageComboBox.SelectedIndex = 0;
        }

        private void HomeLicensePanel1OnDatabaseChanged(object sender, EventArgs e)
        {
            ShowHideDemoProductComboBox();
        }

        private void HomeLoginPanel1OnDatabaseChanged(object sender, EventArgs e)
        {
            ShowHideDemoProductComboBox();
        }

        /// <summary>
        /// Replays the request queued by SelectPanel during the intro, then clears the queue so it
        /// is applied once.
        /// </summary>
        private void AnimatedImage_IntroFinished(object sender, EventArgs e)
        {
            if (m_pendingSelectedPanel != PanelType.Undefined)
            {
                SelectPanel(m_pendingSelectedPanel);
                m_pendingSelectedPanel = PanelType.Undefined;
            }

        }

        /// <summary>
        /// Shows the selector only with a demo key and before any module was opened. The stored
        /// product type becomes the selected index, so it must lie within the five designer items;
        /// assigning it can raise demoProductKeyChoicesBox_SelectedIndexChanged, which writes the
        /// value back to UserSettings.
        /// </summary>
        public void ShowHideDemoProductComboBox()
        {
            if (UserSettings.IsDemoKey && !HasLeftHome)
            {
                demoProductComboBoxBorder.Show();
                demoProductComboBox.SelectedIndex = UserSettings.ChromaProductType;
            }
            else
            {
                demoProductComboBoxBorder.Hide();
            }

        }

        /// <summary>
        /// The language selector is available only until the user first leaves home for a module
        /// window.
        /// </summary>
        public void ShowHideLanguageComboBox()
        {
            if (!HasLeftHome)
            {
                languageComboBoxBorder.Show();
            }
            else
            {
                languageComboBoxBorder.Hide();
            }
        }

        /// <summary>
        /// Re-applies localized resources to the login panel and the status strip. The strip's
        /// BackColor and Dock are captured before its reload and restored afterward so they survive
        /// it. AcceptButton is reassigned after the login panel reloads so Enter presses its login
        /// button.
        /// </summary>
        public void ReloadResourcesForLogin()
        {
            homeLoginPanel1.ReloadResources();
            this.AcceptButton = this.homeLoginPanel1.LoginButton;

            Color c = statusStrip1.BackColor;
            DockStyle d = statusStrip1.Dock;
            statusStrip1.ReloadResources();
            statusStrip1.BackColor = c;
            statusStrip1.Dock = d;
            statusStrip1.IsResizable = false;
            statusStrip1.RefreshAll();
            adjustHeaderImageForProduct();
            withLabel.Text = MasterLocalizationList.With;
            withLabel.Refresh();
        }


        /// <summary>
        /// Message requests bypass the deferral so captions and progress show even during the
        /// intro; any other request made while animating is queued and this call returns without
        /// changes. Each case explicitly hides every content panel except its own and sets
        /// AcceptButton so Enter triggers that panel's main button.
        /// </summary>
        public void SelectPanel(PanelType panelType)
        {
            if (animatedImage != null && animatedImage.IsAnimating && panelType != PanelType.Message)
            {
                m_pendingSelectedPanel = panelType;
                return;
            }

            // Recorded even for values that fall to the default case, which changes nothing on
            // screen.
            m_selectedPanel = panelType;
            switch (panelType)
            {
                // Only this case swaps the intro for the static image and shows the status strip.
                // It leaves the cloud button and selectors as they were.
                case PanelType.Home:
                    staticImagePanel.Show();
                    animatedPanel.Hide();
                    homeLoginPanel1.Hide();
                    this.messagePanel.Hide();
                    this.homePanel1.Show();
                    this.homeProductTypePanel1.Hide();
                    this.homeLicensePanel1.Hide();
                    statusStrip1.Show();
                    this.statusStrip1.BringToFront();
                    this.bottomPanel.Refresh();
                    this.AcceptButton = null;
                    break;
                case PanelType.Login:
                    this.homePanel1.Hide();
                    this.messagePanel.Hide();
                    // The database ID is loaded before the panel is shown, and focus moves to the
                    // user box only after Show, because an invisible control cannot take focus.
                    this.homeLoginPanel1.LoadDatabaseID();
                    this.homeLoginPanel1.Show();
                    this.homeLoginPanel1.SelectUserTextBox();
                    this.homeProductTypePanel1.Hide();
                    this.homeLicensePanel1.Hide();
                    statusStrip1.Hide();
                    statusStrip1.SendToBack();
                    cloudButton.Show();
                    ShowHideDemoProductComboBox();
                    ShowHideLanguageComboBox();
                    this.bottomPanel.Refresh();
                    this.AcceptButton = this.homeLoginPanel1.LoginButton;
                    break;
                // Leaves only the caption and progress bar visible: the cloud button and both
                // selectors are hidden, and Enter has no default button.
                case PanelType.Message:
                    this.homePanel1.Hide();
                    this.homeLoginPanel1.Hide();
                    this.messagePanel.Show();
                    this.homeProductTypePanel1.Hide();
                    this.homeLicensePanel1.Hide();
                    statusStrip1.Hide();
                    statusStrip1.SendToBack();
                    cloudButton.Hide();
                    demoProductComboBoxBorder.Hide();
                    languageComboBoxBorder.Hide();
                    this.bottomPanel.Refresh();
                    this.AcceptButton = null;
                    break;
                case PanelType.ProductType:
                    this.homePanel1.Hide();
                    this.homeLoginPanel1.Hide();
                    this.messagePanel.Hide();
                    this.homeProductTypePanel1.Show();
                    this.homeLicensePanel1.Hide();
                    statusStrip1.Hide();
                    statusStrip1.SendToBack();
                    cloudButton.Show();
                    ShowHideDemoProductComboBox();
                    ShowHideLanguageComboBox();
                    this.bottomPanel.Refresh();
                    this.AcceptButton = this.homeProductTypePanel1.ContinueButton;
                    break;
                // As with login, the text box is focused only after the panel is shown.
                case PanelType.License:
                    this.homePanel1.Hide();
                    this.homeLoginPanel1.Hide();
                    this.messagePanel.Hide();
                    this.homeProductTypePanel1.Hide();
                    this.homeLicensePanel1.Show();
                    this.homeLicensePanel1.SelectDatabaseIdTextBox();
                    statusStrip1.Hide();
                    statusStrip1.SendToBack();
                    cloudButton.Show();
                    ShowHideDemoProductComboBox();
                    ShowHideLanguageComboBox();
                    this.bottomPanel.Refresh();
                    this.AcceptButton = this.homeLicensePanel1.ActivateButton;
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Maps UserSettings.ChromaProductType to header text. Values 0 and 4 give SUITE, 1 gives
        /// LITE, 2 and 3 both give INK, and any other value falls to default (SUITE). For example,
        /// type 3 shows INK in both productLabel and productLabel2.
        /// </summary>
        private void adjustHeaderImageForProduct()
        {
            int productType = UserSettings.ChromaProductType;
            switch (productType)
            {
                default:
                case 0: //Suite
                    productLabel.Text = MasterLocalizationList.SUITE;
                    break;
                case 1: //Lite
                    productLabel.Text = MasterLocalizationList.LITE;
                    break;
                case 2: //Prepress
                    productLabel.Text = MasterLocalizationList.INK;
                    break;
                case 3: //Press
                    productLabel.Text = MasterLocalizationList.INK;
                    break;
                case 4: //Inspex
                    productLabel.Text = MasterLocalizationList.SUITE;
                    break;
            }

            productLabel2.Text = this.productLabel.Text;

        }

        /// <summary>
        /// Requests the first page (PageIndex 1) of 40 jobs; callers fill in JobFilter and the
        /// return types afterward.
        /// </summary>
        private static JobBatchParams initJobBatchParams()
        {
            JobBatchParams jobBatchParams = new JobBatchParams();
            jobBatchParams.JobFilter = null;
            jobBatchParams.PageIndex = 1;
            jobBatchParams.PageSize = 40;

            return jobBatchParams;
        }

        /// <summary>
        /// Builds the filter for the Spec, Press and Report branches: newest client-modified first,
        /// with full id, color and scan ranges. Every range array is indexed at 0 and 1, so
        /// JobFilter must supply at least two slots.
        /// </summary>
        private static JobFilter initJobFilter()
        {
            JobFilter jobFilter = new JobFilter();

            jobFilter.OrderByDirection = JobFilter.OrderByDirectionType.Descending;
            jobFilter.OrderByField = "UtcClientLastModified";

            jobFilter.IncludeRunJobs = true;

            jobFilter.IdRange[0] = 0;
            jobFilter.IdRange[1] = Int32.MaxValue;
            jobFilter.IdSelected[0] = 0;
            jobFilter.IdSelected[1] = Int32.MaxValue;

            GlobalPreference pref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false);

            // One job type is added per device enabled in the global preference. For example, with
            // SpectroEdge and DradeVio enabled, JobTypeAll has two entries and JobTypeSelected is
            // 0; with one device it is that type; with none the array is empty and the selection
            // is 0.
            List<JobType> jobTypeList = new List<JobType>();

            if (pref.SpectroDensDevice) jobTypeList.Add(JobType.Basic);
            if (pref.SpectroEdgeDevice) jobTypeList.Add(JobType.SpectroEdge);
            if (pref.SpectroEdge2Device) jobTypeList.Add(JobType.SpectroEdge2);
            if (pref.DradeVioDevice) jobTypeList.Add(JobType.DradeVio);
            if (pref.DatacolorPSeriesDevice) jobTypeList.Add(JobType.DatacolorPSeries);

            jobFilter.JobTypeAll = jobTypeList.ToArray();
            jobFilter.JobTypeSelected = jobTypeList.Count == 1 ? jobFilter.JobTypeAll[0] : 0;

            jobFilter.ColorRange[0] = 0;
            jobFilter.ColorRange[1] = Job.MAX_COLORS;
            jobFilter.ColorSelected[0] = 0;
            jobFilter.ColorSelected[1] = Job.MAX_COLORS;

            jobFilter.ScanRange[0] = 0;
            jobFilter.ScanRange[1] = Job.MAX_SCANS;
            jobFilter.ScanSelected[0] = 0;
            jobFilter.ScanSelected[1] = Job.MAX_SCANS;

            // When there is no user or no group list, GroupsAll and GroupsSelected keep
            // JobFilter's defaults; otherwise every group name is both offered and selected.
            if (ChromaDatabase.GlobalChromaDatabase.User != null
                && ChromaDatabase.GlobalChromaDatabase.User.Groups != null)
            {
                Group[] groups = ChromaDatabase.GlobalChromaDatabase.User.Groups;
                string[] allGroups = new string[groups.Length];
                for (int i = 0; i < groups.Length; i++) allGroups[i] = groups[i].Name;
                jobFilter.GroupsAll = allGroups;
                jobFilter.GroupsSelected = allGroups;
            }

            return jobFilter;
        }
        /// <summary>
        /// Same as initJobFilter except that no preference is read: the job type is fixed to Basic
        /// and the color range is capped at 12 instead of Job.MAX_COLORS.
        /// </summary>
        private static JobFilter initChromaMatchJobFilter()
        {
            JobFilter jobFilter = new JobFilter();

            jobFilter.OrderByDirection = JobFilter.OrderByDirectionType.Descending;
            jobFilter.OrderByField = "UtcClientLastModified";

            jobFilter.IncludeRunJobs = true;

            jobFilter.IdRange[0] = 0;
            jobFilter.IdRange[1] = Int32.MaxValue;
            jobFilter.IdSelected[0] = 0;
            jobFilter.IdSelected[1] = Int32.MaxValue;

            jobFilter.JobTypeAll = new JobType[1];
            jobFilter.JobTypeAll[0] = JobType.Basic;
            jobFilter.JobTypeSelected = jobFilter.JobTypeAll[0];

            jobFilter.ColorRange[0] = 0;
            jobFilter.ColorRange[1] = 12;
            jobFilter.ColorSelected[0] = 0;
            jobFilter.ColorSelected[1] = 12;

            jobFilter.ScanRange[0] = 0;
            jobFilter.ScanRange[1] = Job.MAX_SCANS;
            jobFilter.ScanSelected[0] = 0;
            jobFilter.ScanSelected[1] = Job.MAX_SCANS;

            if (ChromaDatabase.GlobalChromaDatabase.User != null
                && ChromaDatabase.GlobalChromaDatabase.User.Groups != null)
            {
                Group[] groups = ChromaDatabase.GlobalChromaDatabase.User.Groups;
                string[] allGroups = new string[groups.Length];
                for (int i = 0; i < groups.Length; i++) allGroups[i] = groups[i].Name;
                jobFilter.GroupsAll = allGroups;
                jobFilter.GroupsSelected = allGroups;
            }

            return jobFilter;
        }

        public ModuleType SingleModuleType { get; set; }

        /// <summary>
        /// Opens the branch named by SingleModuleType with the home button flag set; a value not
        /// listed in the switch does nothing.
        /// </summary>
        public void GotoSingleModule()
        {
            bool showHomeButton = true;
            switch (this.SingleModuleType)
            {
                case ModuleType.Admin: HomeWin.GotoAdminBranch(this, showHomeButton); break;
                case ModuleType.Spec: HomeWin.GotoSpecBranch(this, showHomeButton); break;
                case ModuleType.Press: HomeWin.GotoPressBranch(this, showHomeButton); break;
                case ModuleType.Reports: HomeWin.GotoReportBranch(this, showHomeButton); break;
                case ModuleType.Query: HomeWin.GotoQueryBranch(this, showHomeButton); break;
                case ModuleType.Standards: HomeWin.GotoStandardBranch(this, showHomeButton); break;
                case ModuleType.Match: HomeWin.GotoMatchBranch(this, showHomeButton); break;
            }
        }

        public void AdjustForUser(User user)
        {
            homePanel1.AdjustForUser(user);
            statusStrip1.RefreshUserStatus();
        }
        /// <summary>
        /// A user change re-runs the header text mapping as well as the per-user panel and status
        /// updates.
        /// </summary>
        private void GlobalChromaDatabase_UserChanged(object sender, EventArgs e)
        {
            adjustHeaderImageForProduct();
            AdjustForUser(ChromaDatabase.GlobalChromaDatabase.User);
        }

        /// <summary>
        /// Meant for module windows' FormClosed: when the user closed one, this form closes too;
        /// other close reasons leave it open.
        /// </summary>
        public void BranchWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Shared pattern of the Goto methods: checkBeforeGoto may veto, TimeLogger records the
        /// module, and only after a successful load is the target centered on the parent and shown,
        /// the parent hidden, and HasLeftHome set if the parent is a HomeWin.
        /// </summary>
        public static void GotoAdminBranch(Control parent, bool showMenuButton)
        {
            if (!checkBeforeGoto(parent))
                return;

            TimeLogger.GlobalTimeLogger.Action = "Admin";
            bool ok = AdminWindow.GlobalAdminWindow.LoadAdmin(parent);
            if (ok)
            {
                GUITools.CenterFormOnParent(AdminWindow.GlobalAdminWindow, parent);
                AdminWindow.GlobalAdminWindow.Show();
                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
        }

        /// <summary>
        /// Only branch method that returns its outcome; on a failed job load it shows the
        /// database's LastError and the parent stays visible.
        /// </summary>
        public static bool GotoSpecBranch(Control parent, bool showHomeButton)
        {

            if (!checkBeforeGoto(parent))
                return false;

            TimeLogger.GlobalTimeLogger.Action = "Spec";

            JobBatchParams jobBatchParams = HomeWin.initJobBatchParams();
            jobBatchParams.JobTemplateReturnType = JobTemplateReturnType.BatchJobSummary;
            JobFilter jobFilter = HomeWin.initJobFilter();
            jobBatchParams.JobFilter = jobFilter;
            bool ok = ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(parent, jobBatchParams);
            if (ok)
            {
                SpecWindow.GlobalSpecWindow.LoadBatchJobs(jobFilter, jobBatchParams, false);
                GUITools.CenterFormOnParent(SpecWindow.GlobalSpecWindow, parent);
                SpecWindow.GlobalSpecWindow.Show();
                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
            return ok;
        }

        public static void GotoPressBranch(Control parent, bool showHomeButton)
        {
            if (!checkBeforeGoto(parent))
                return;

            // The wait dialog covers only building the filter; EndWait runs before the job list is
            // loaded. IncludeRunJobs is then overwritten by the press window's ShowJobs setting.
            WaitDlg.StartWait(parent, telraLor.Strings.MasterLocalizationList.InitializingPressModule);

            TimeLogger.GlobalTimeLogger.Action = "Press";

            JobFilter jobFilter = HomeWin.initJobFilter();
            jobFilter.IncludeRunJobs = PressWindow.GlobalPressWindow.ShowJobs;

            WaitDlg.EndWait();
            JobBatchParams jobBatchParams = HomeWin.initJobBatchParams();
            jobBatchParams.JobTemplateReturnType = JobTemplateReturnType.BatchJobSummary;
            jobBatchParams.JobFilter = jobFilter;

            bool ok = ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(parent,jobBatchParams);

            if (ok)
            {

                PressWindow.GlobalPressWindow.LoadBatchJobs(jobFilter, jobBatchParams, false, false);
                GUITools.CenterFormOnParent(PressWindow.GlobalPressWindow, parent);
                PressWindow.GlobalPressWindow.Show();
                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }

        }

        /// <summary>
        /// Uses the Match-specific filter and asks for JobScans as the job return type. The wait
        /// dialog starts only after the job list loads, and it spans loading standard libraries and
        /// showing the window.
        /// </summary>
        public static void GotoMatchBranch(Control parent, bool showHomeButton)
        {
            if (!checkBeforeGoto(parent))
                return;

            TimeLogger.GlobalTimeLogger.Action = "Match";

            JobFilter jobFilter = HomeWin.initChromaMatchJobFilter();
            jobFilter.IncludeRunJobs = MatchWindow.GlobalMatchWindow.ShowJobs;

            JobBatchParams jobBatchParams = HomeWin.initJobBatchParams();
            jobBatchParams.JobTemplateReturnType = JobTemplateReturnType.BatchJobSummary;
            jobBatchParams.JobReturnType = QueryReturn.JobScans;
            jobBatchParams.JobFilter = jobFilter;

            bool ok = ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(parent, jobBatchParams);

            if (ok)
            {
                WaitDlg.StartWait(parent, telraLor.Strings.WaitMessageStrings.LoadingColorStandards);

                MatchWindow.GlobalMatchWindow.LoadStandardLibraries();
                MatchWindow.GlobalMatchWindow.LoadBatchJobs(jobFilter, jobBatchParams, false, false, false);
                GUITools.CenterFormOnParent(MatchWindow.GlobalMatchWindow, parent);
                MatchWindow.GlobalMatchWindow.Show();
                WaitDlg.EndWait();
                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
        }

        /// <summary>
        /// Carries the job id and scan index that GotoReportBranch passes to RunReportImediately;
        /// the defaults are 0 and -1.
        /// </summary>
        public class GoToJobInfo
        {
            public int JobId = 0;
            public int ScanIndex = -1;
        }

        /// <summary>
        /// Requests BatchJobReport templates. When gtji is given, the report runs immediately
        /// instead of this method calling Show on the report window.
        /// </summary>
        public static void GotoReportBranch(Control parent, bool showHomeButton, GoToJobInfo gtji = null)
        {
            if (!checkBeforeGoto(parent))
                return;

            TimeLogger.GlobalTimeLogger.Action = "Report";

            JobFilter jobFilter = HomeWin.initJobFilter();
            JobBatchParams jobBatchParams = HomeWin.initJobBatchParams();
            jobBatchParams.JobTemplateReturnType = JobTemplateReturnType.BatchJobReport;
            jobBatchParams.JobFilter = jobFilter;

            bool ok = ChromaDatabase.GlobalChromaDatabase.LoadJobListBatch(parent, jobBatchParams);

            if (ok)
            {
                ReportWindow.GlobalReportWindow.LoadBatchJobs(jobFilter, jobBatchParams, false);
                GUITools.CenterFormOnParent(ReportWindow.GlobalReportWindow, parent);
                if (gtji != null)
                    ReportWindow.GlobalReportWindow.RunReportImediately(gtji.JobId, gtji.ScanIndex);
                else
                    ReportWindow.GlobalReportWindow.Show();

                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
            else
            {
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
            }
        }

        /// <summary>
        /// Needs no job list: it only builds the color tree under a wait dialog. A failure returns
        /// silently with the parent still shown.
        /// </summary>
        public static void GotoStandardBranch(Control parent, bool showMenuButton)
        {
            if (!checkBeforeGoto(parent))
                return;

            TimeLogger.GlobalTimeLogger.Action = "Standards";

            WaitDlg.StartWait(parent, telraLor.Strings.WaitMessageStrings.LoadingColorStandards);

            bool ok = StandardsWindow.GlobalStandardsWindow.InitializeColorTree(false);

            WaitDlg.EndWait();

            if (ok)
            {
                GUITools.CenterFormOnParent(StandardsWindow.GlobalStandardsWindow, parent);
                StandardsWindow.GlobalStandardsWindow.Show();
                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
        }

        /// <summary>
        /// The query window loads its own data from the parent; as with standards, a failure shows
        /// no message here.
        /// </summary>
        public static void GotoQueryBranch(Control parent, bool showHomeButton)
        {
            if (!checkBeforeGoto(parent))
                return;

            TimeLogger.GlobalTimeLogger.Action = "Query";

            bool ok = QueryWindow.GlobalQueryWindow.LoadQueries(parent);
            if (ok)
            {
                GUITools.CenterFormOnParent(QueryWindow.GlobalQueryWindow, parent);
                QueryWindow.GlobalQueryWindow.Show();
                parent.Hide();
                if (parent is HomeWin)
                    (parent as HomeWin).HasLeftHome = true;
            }
        }

        /// <summary>
        /// Hides the caller, centers the global home window on it and returns to the Home panel.
        /// HasLeftHome is left as is.
        /// </summary>
        public static void GotoHome(Control parent)
        {
            if (!checkBeforeGoto(parent))
                return;

            TimeLogger.GlobalTimeLogger.Action = "Home";

            parent.Hide();
            GUITools.CenterFormOnParent(Program.HomeWindow, parent);
            Program.HomeWindow.SelectPanel(PanelType.Home);
            Program.HomeWindow.Show();
        }
        /// <summary>
        /// Only a StandardsWindow parent can block navigation, through prepareClose returning
        /// false; every other parent passes.
        /// </summary>
        internal static bool checkBeforeGoto(Control parent)
        {
            if (parent is StandardsWindow)
            {
                if (!(parent as StandardsWindow).prepareClose()) return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the database dialog modally, hiding its database ID field while the license panel
        /// is active. On OK it reloads the login panel's ID, re-evaluates the demo selector and
        /// points the global database at the saved server address. The account guid is null when no
        /// database is selected.
        /// </summary>
        private void cloudButton_Click(object sender, EventArgs e)
        {
            DatabaseDlg dlg = new DatabaseDlg();
            if (m_selectedPanel == PanelType.License)
                dlg.HideDatabaseID();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                this.homeLoginPanel1.LoadDatabaseID();
                this.ShowHideDemoProductComboBox();
                ChromaDatabase.GlobalChromaDatabase.setChromaQALocation(UserSettings.ServerAddress);
                ChromaDatabase.GlobalChromaDatabase.setAccountGuid(UserSettings.SelectedDatabase?.DatabaseGuid);
            }
        }

        /// <summary>
        /// Also fires when ShowHideDemoProductComboBox assigns SelectedIndex; the choice is saved
        /// only while a demo key is in use.
        /// </summary>
        private void demoProductKeyChoicesBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UserSettings.IsDemoKey)
            {
                UserSettings.ChromaProductType = getProductTypeFromComboBox();
                UserSettings.Save();
            }
        }
        /// <summary>
        /// Applies the lower-cased code on every change, for example "EN" becomes "en", but writes
        /// UserSettings only when the code differs. The initial selection from initLanguageMenu
        /// therefore sets the language without re-saving settings.
        /// </summary>
        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string lang = (string)languageComboBox.SelectedItem;
            Zalterix.Proxy.ProxyTools.Globals.SetLanguage(lang.ToLowerInvariant());
            if (lang != UserSettings.Language)
            {
                UserSettings.Language = lang;
                UserSettings.Save();
            }
        }

        /// <summary>
        /// Maps indexes 0–4 to the same numbers; no selection (-1) or any other index yields 0.
        /// </summary>
        private int getProductTypeFromComboBox()
        {
            switch (demoProductComboBox.SelectedIndex)
            {
                case 0: return 0; //Suite
                case 1: return 1; //Lite
                case 2: return 2; //Prepress
                case 3: return 3; //Press
                case 4: return 4; //Inspex
            }
            return 0;
        }

    }
}
