using System;
using System.Windows.Forms;
using DaldaVex.OmniConnect.Interfaces;
using Zalterix.Devices;
using Zalterix.DradeVio;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// The status bar at the foot of every module window. It shows the logged-in user (with a
    /// drop-down to log out), the database connection, whether a measuring device is connected
    /// (with a drop-down to the SpectroDens's SpectroCheck and Wi-Fi set-up), and the open job
    /// with its type and measurement condition.
    /// </summary>
    public class StatusStrip : System.Windows.Forms.StatusStrip
    {
        private readonly ToolStripDropDownButton userDropDown;
        private readonly ToolStripMenuItem logOutMenuItem;
        private readonly ToolStripStatusLabel databaseLabel;
        private readonly ToolStripDropDownButton deviceLabel;
        private readonly ToolStripStatusLabel jobLabel;
        private readonly ToolStripStatusLabel jobTypeLabel;
        private readonly ToolStripStatusLabel measCondLabel;

        private Job m_job;

        public StatusStrip()
        {
            userDropDown = new ToolStripDropDownButton();
            logOutMenuItem = new ToolStripMenuItem();
            logOutMenuItem.Click += (s, e) => LogOutCurrentUser();
            userDropDown.DropDownItems.Add(logOutMenuItem);
            databaseLabel = new ToolStripStatusLabel();
            deviceLabel = new ToolStripDropDownButton();
            deviceLabel.DropDownItems.Add("SpectroCheck", null, (s, e) =>
            {
                var dlg = new SpectroCheckDlg();
                dlg.LoadDeviceData();
                dlg.ShowDialog(FindForm());
            });
            deviceLabel.DropDownItems.Add("SpectroDens Wi-Fi", null, (s, e) => new SpectroDensWiFiDlg().ShowDialog(FindForm()));
            jobLabel = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            jobTypeLabel = new ToolStripStatusLabel();
            measCondLabel = new ToolStripStatusLabel();
            Items.AddRange(new ToolStripItem[] { userDropDown, databaseLabel, deviceLabel, jobLabel, jobTypeLabel, measCondLabel });
            ReloadResources();
        }

        /// <summary>
        /// The job whose name the strip shows; null shows none.
        /// </summary>
        public Job Job
        {
            get { return m_job; }
            set
            {
                m_job = value;
                jobLabel.Text = value?.Name ?? string.Empty;
                jobTypeLabel.Text = value == null ? string.Empty : value.JobType.ToString();
                if (value == null) measCondLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// False hides the sizing grip (fixed-size windows).
        /// </summary>
        public bool IsResizable
        {
            get { return SizingGrip; }
            set { SizingGrip = value; }
        }

        public void ReloadResources()
        {
            // The text comes from StatusStrip.resx in the interface language.
            new System.ComponentModel.ComponentResourceManager(typeof(StatusStrip)).ApplyResources(logOutMenuItem, "logOutMenuItem");
            RefreshAll();
        }

        /// <summary>
        /// Updates the user, database, device and job texts from their current state.
        /// </summary>
        public void RefreshAll()
        {
            userDropDown.Text = ChromaDatabase.GlobalChromaDatabase.User?.Name ?? string.Empty;
            databaseLabel.Text = ChromaDatabase.GlobalChromaDatabase.IsConnected()
                ? ChromaDatabase.DataBaseIdFromUserSettings()
                : Strings.MasterLocalizationList.NotConnected;
            showDeviceStatus();
            Job = m_job;
            EnableDisableMenuItems();
        }

        private void showDeviceStatus()
        {
            deviceLabel.Text = Program.DeviceIsConnected
                ? Strings.MasterLocalizationList.Connected
                : Strings.MasterLocalizationList.NotConnected;
        }

        /// <summary>
        /// The instrument item follows the SpectroDens (through the device service), the Konica
        /// spectro and the OmniSim devices as they come and go, while the strip has a handle.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            TDService.GlobalTDService.ConnectionChanged += deviceChanged;
            KonicaSpectro.GlobalKonicaSpectro.OnConnect += konicaChanged;
            KonicaSpectro.GlobalKonicaSpectro.OnDisConnect += konicaChanged;
            Program.OmniRegistry.DeviceAdded += omniDeviceChanged;
            Program.OmniRegistry.DeviceRemoved += omniDeviceChanged;
            showDeviceStatus();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            TDService.GlobalTDService.ConnectionChanged -= deviceChanged;
            KonicaSpectro.GlobalKonicaSpectro.OnConnect -= konicaChanged;
            KonicaSpectro.GlobalKonicaSpectro.OnDisConnect -= konicaChanged;
            Program.OmniRegistry.DeviceAdded -= omniDeviceChanged;
            Program.OmniRegistry.DeviceRemoved -= omniDeviceChanged;
            base.OnHandleDestroyed(e);
        }

        private void konicaChanged(KonicaSpectro sender) => deviceChanged(sender, EventArgs.Empty);

        private void omniDeviceChanged(object sender, IDevice device) => deviceChanged(sender, EventArgs.Empty);

        /// <summary>
        /// The devices report from their own threads; the text is set on the UI thread.
        /// </summary>
        private void deviceChanged(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)showDeviceStatus);
        }

        /// <summary>
        /// The home window refreshes the strip through this when the user changes: the database
        /// and device status are shown with the user, as in the module windows.
        /// </summary>
        public void RefreshUserStatus()
        {
            RefreshAll();
        }

        /// <summary>
        /// Log out is offered only while a user is logged in.
        /// </summary>
        public void EnableDisableMenuItems()
        {
            logOutMenuItem.Enabled = ChromaDatabase.GlobalChromaDatabase.User != null;
        }

        public void SetJobType(JobType jobType)
        {
            jobTypeLabel.Text = jobType.ToString();
        }

        public void ShowMeasCondString(Job job)
        {
            measCondLabel.Text = job == null ? string.Empty : job.GetMeasurementCondition().ToString();
        }

        /// <summary>
        /// Ends the alert check as DeactivateMachine does, logs the current user out on the server
        /// and ends the connection (no user is signed in afterwards), empties the login panel's
        /// password box, closes the window the strip sits in and brings back the home window on its
        /// login panel; first, as going Home does, Standards asks about unsaved changes (Cancel stays).
        /// </summary>
        public void LogOutCurrentUser()
        {
            User user = ChromaDatabase.GlobalChromaDatabase.User;
            if (user == null || !HomeWin.checkBeforeGoto(FindForm()))
                return;

            AlertPoll.Stop();
            if (!ChromaDatabase.GlobalChromaDatabase.Disconnect())
                MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);

            Form form = FindForm();
            HomeWin home = Program.HomeWindow;
            if (form != null && form != home)
                form.Hide();
            home.LoginPanel.Controls.Find("passwordBox", true)[0].Text = string.Empty;
            home.SelectPanel(PanelType.Login);
            home.Show();
        }
    }
}
